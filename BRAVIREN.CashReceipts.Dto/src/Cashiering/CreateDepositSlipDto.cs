/*
 * Holds the fields for creating a deposit slip tied to a deposit by DepositId.
 * UpdateDepositSlipDto adds Id and UpdatedDate, and DepositSlipDto adds audit fields on top of
 * that.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class CreateDepositSlipDto : BaseDtoV2
    {
        public Guid DepositId { get; set; }

        [MaxLength(ValidationConstants.SecurityBagMaxLength, ErrorMessage = "SecurityBagMaxLength")]
        public string SecurityBag { get; set; }

        [MaxLength(ValidationConstants.ReferenceNumberMaxLength, ErrorMessage = "ReferenceNumberMaxLength")]
        public string ReferenceNumber { get; set; }

        public bool IsPrimary { get; set; }

        public int CurrencyTypeId { get; set; }

        /// <summary>
        /// Nullable, so a slip may be created without a template.
        /// </summary>
        public Guid? DepositTemplateId { get; set; }

    }
}
