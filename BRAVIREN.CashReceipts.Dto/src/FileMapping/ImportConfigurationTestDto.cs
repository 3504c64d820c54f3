using BRAVIREN.CashReceipts.Dto.Cashiering;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    /// <summary>
    /// Input for a trial run of a mapping against an uploaded file. Both the file and the mapping
    /// are required.
    /// </summary>
    public class ImportConfigurationTestDto
    {
        /// <summary>
        /// File to test with; Sent by user.
        /// </summary>
        [Required(ErrorMessage = "FileRequired")]
        public FileDto File { get; set; }

        /// <summary>
        /// Mapping which one would like to test.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public FileMappingDto FileMapping { get; set; }
    }
}
