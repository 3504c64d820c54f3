using BRAVIREN.Shared.Dto;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// Create FileMappingFilePaymentType Object to add.
    /// </summary>
    public class CreateFileMappingPaymentTypeCodeDto : BaseDtoV2
    {
        /// <summary>
        /// File Payment Type Name. aka File Field Value.
        /// </summary>
        [Required(ErrorMessage = "NameRequired")]
        [MaxLength(100, ErrorMessage = "FileFieldValueMaxLength")]
        public string FileFieldValue { get; set; }

        /// <summary>
        /// File mapping which this value is tied to.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public System.Guid FileMappingId { get; set; }

        /// <summary>
        /// Intended Payment Type Id the user wants this File Field Value to represent.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public System.Guid PaymentTypeCodeId { get; set; }
    }
}
