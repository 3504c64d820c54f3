/*
 * Carries an uploaded lockbox file, its file name and the details of the receipt batch to create
 * for it. As an IToReceiptBatchDto, it turns its batch fields into an UpdateReceiptBatchDto
 * through ToReceiptBatchDto. It also implements IFileProvider.
 */
using BRAVIREN.CashReceipts.Resources;
using BRAVIREN.Shared.Dto;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class LockboxDto : IToReceiptBatchDto, IFileProvider
    {
        [Required(ErrorMessage = "CashierNameRequired")]
        [MaxLength(ValidationConstants.CashierNameMaxLength, ErrorMessage = "CashierNameMaxLength")]
        public string CashierName { get; set; }

        [MaxLength(ValidationConstants.BatchNameMaxLength, ErrorMessage = "BatchNameMaxLength")]
        public string BatchName { get; set; }

        [MaxLength(ValidationConstants.BatchDescriptionMaxLength, ErrorMessage = "BatchDescriptionMaxLength")]
        public string BatchDescription { get; set; }

        public DateTimeOffset OpenDate { get; set; }

        public Guid PaymentTypeCodeId { get; set; }

        /// <summary>
        /// The application that the request originates from.
        /// </summary>
        public int SourceApplicationId { get; set; }

        [Required(ErrorMessage = "LockboxFileNameRequired")]
        [MaxLength(int.MaxValue)]
        public string FileName { get; set; }

        [Required(ErrorMessage = "LockboxFileRequired")]
        public string File { get; set; }

        /// <summary>
        /// Always false, so a lockbox batch does not call for a cash drawer.
        /// </summary>
        public bool RequiresCashDrawer => false;

        /// <summary>
        /// Copies the cashier name, batch name, description and open date into a new
        /// UpdateReceiptBatchDto, and sets CanAddManualReceipt to false. PaymentTypeCodeId,
        /// SourceApplicationId and the file fields are not copied.
        /// </summary>
        public UpdateReceiptBatchDto ToReceiptBatchDto()
        {
            return new UpdateReceiptBatchDto { 
                BatchDescription = BatchDescription, 
                BatchName = BatchName, 
                CanAddManualReceipt = false, 
                CashierName = CashierName, 
                OpenDate = OpenDate 
            };
        }
        
    }

}
