/*
 * Carries an uploaded file's name, raw content and type code. GetFileContents returns the text,
 * decoding base64 first when IsBase64Encoded is set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;
using BRAVIREN.CashReceipts.Resources;

namespace BRAVIREN.CashReceipts.Dto {
    public class FileDto {

        [MaxLength(Int32.MaxValue)]
        public string FileName { get; set; }

        [Required(ErrorMessageResourceType = typeof(ErrorMessages), ErrorMessageResourceName = nameof(ErrorMessages.FileRequired))]
        public string File { get; set; }

        /// <summary>
        /// Indicates whether the file content is base64 encoded.
        /// </summary>
        public bool IsBase64Encoded { get; set; }

        public int FileType { get; set; }

        /// <summary>
        /// Null or empty content comes back unchanged.
        /// </summary>
        public string GetFileContents() {
            if (string.IsNullOrEmpty(this.File)) { 
                return this.File; 
            }

            // Content that is only a "data:" prefix plus surrounding whitespace yields the
            // leftover whitespace, possibly empty, without decoding.
            if (this.File.Trim().Equals("data:", StringComparison.OrdinalIgnoreCase)) {
                return this.File.Replace("data:", string.Empty);
            }

            if (IsBase64Encoded) {
                // Only the Excel and CSV data-URL prefixes are stripped. Any other prefix stays in
                // and makes FromBase64String throw FormatException. The decoded bytes become text
                // through Encoding.Default.
                byte[] bytes = Convert.FromBase64String(this.File.Replace("data:application/vnd.ms-excel;base64,", string.Empty)
                                                                  .Replace("data:text/csv;base64,", string.Empty));
                return Encoding.Default.GetString(bytes);
            }
            else {
                return this.File;
            }
        }

    }
}
