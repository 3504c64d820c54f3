/*
 * Adds the deposit Id, a required deposit number and UpdatedDate to the create fields. DepositDto
 * builds its read model on top of this class.
 */
using BRAVIREN.CashReceipts.Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateDepositDto : CreateDepositDto
    {
        public Guid Id { get; set; }

        [Required]
        [MaxLength(ValidationConstants.DepositNumberMaxLength, ErrorMessage = "DepositNumberMaxLength")]
        public string DepositNumber { get; set; }
        
        public DateTimeOffset UpdatedDate { get; set; }
    }
}
