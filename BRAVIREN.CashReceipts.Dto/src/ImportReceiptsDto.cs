/*
 * Captures a request to import receipts from a file into a new batch. ToReceiptBatchDto turns it
 * into the batch to open.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.CashReceipts.Dto.Cashiering;

namespace BRAVIREN.CashReceipts.Dto {
    public class ImportReceiptsDto : IToReceiptBatchDto, IFileProvider {
        [MaxLength(ValidationConstants.BatchNameMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.BatchNameMaxLength))]
        public string BatchName { get; set; }

        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.CashierNameRequired))]
        [MaxLength(ValidationConstants.CashierNameMaxLength, ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.CashierNameMaxLength))]
        public string CashierName { get; set; }

        /// <summary>
        /// Being nullable, a missing drawer id stays null and fails Required instead of passing as
        /// an empty Guid.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.Required))]
        public Guid? CashDrawerId { get; set; }

        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.FileRequired))]
        public FileDto File { get; set; }

        /// <summary>
        /// Only the name of the file for specific verification purposes!
        /// </summary>
        public string FileName => File?.FileName ?? string.Empty;

        public Guid FileMappingId { get; set; }
        /// <summary>
        /// Set when the object is constructed, so an import that never sets OpenDate opens at
        /// construction time, in UTC.
        /// </summary>
        public DateTimeOffset OpenDate { get; set; } = DateTimeOffset.UtcNow;
        /// <summary>
        /// Always true for imports.
        /// </summary>
        public bool RequiresCashDrawer => true;

        /// <summary>
        /// Copies only the batch fields. The file, FileMappingId and RequiresCashDrawer are not
        /// carried over, and manual receipts are always disabled on the resulting batch.
        /// </summary>
        public UpdateReceiptBatchDto ToReceiptBatchDto() {
            return new UpdateReceiptBatchDto {
                BatchName = this.BatchName,
                CanAddManualReceipt = false,
                CashDrawerId = this.CashDrawerId,
                CashierName = this.CashierName,
                OpenDate = this.OpenDate
            };
        }
    }
}
