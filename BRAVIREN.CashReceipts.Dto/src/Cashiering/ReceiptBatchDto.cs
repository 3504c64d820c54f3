/*
 * Extends the update batch DTO with audit fields and a read view of the batch: receipt counts,
 * totals per tender type and per primary and secondary currency, drawer and site names, and status
 * flags. Through the inheritance chain it also carries the creation fields, status default and
 * validation rules of the create and update DTOs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptBatchDto : UpdateReceiptBatchDto
    {
        public DateTimeOffset CreatedDate { get; set; }
        /// <summary>
        /// These lengths come from the shared constants, not this module's ValidationConstants.
        /// </summary>
        [MaxLength(SharedValidationConstants.UserNameCreatedByMaxLength)]
        public string CreatedByUserName { get; set; }
        [MaxLength(SharedValidationConstants.UserNameUpdatedByMaxLength)]
        public string UpdatedByUserName { get; set; }

        /// <summary>
        /// Counts and totals with private setters can only be read from outside the class, and this
        /// class does not compute them.
        /// </summary>
        public int ReceiptCount { get; private set; }
        public int AllReceiptCount { get; private set; }
        public decimal ReceiptTotal { get; private set; }
        public decimal CashTenderTotal { get; private set; }
        public decimal CheckTenderTotal { get; private set; }
        /// <summary>
        /// The per-currency tender totals have public setters, unlike the cash, check and credit
        /// totals above.
        /// </summary>
        public decimal PrimaryCurrencyCashTenderTotal { get; set; }
        public decimal PrimaryCurrencyCheckTenderTotal { get; set; }
        public decimal PrimaryCurrencyTenderTotal { get; set; }
        public int PrimaryCurrencyCheckCount { get; private set; }
        public decimal SecondaryCurrencyCashTenderTotal { get; set; }
        public decimal SecondaryCurrencyCheckTenderTotal { get; set; }
        public decimal SecondaryCurrencyTenderTotal { get; set; }
        public int SecondaryCurrencyCheckCount { get; private set; }
        public decimal CreditTenderTotal { get; private set; }
        public decimal TotalChangeDue { get; private set; }
        public string CashDrawerName { get; private set; }
        public Guid? SiteLocationId { get; set; }
        public string SiteLocationName { get; private set; }
        public bool HasDeposit { get; private set; }
        public bool HasJob { get; private set; }
        public string ReceiptBatchStatusTypeName { get; private set; }
        public bool LockboxBatch { get; private set; }

    }
}
