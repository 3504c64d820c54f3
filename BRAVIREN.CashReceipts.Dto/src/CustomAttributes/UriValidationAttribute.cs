using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.CustomAttributes
{
    /// <summary>
    /// Validate if the string is a valid URI.
    /// </summary>
    public sealed class UriValidationAttribute : ValidationAttribute
    {
        public UriKind Kind { get; private set; }

        /// <summary>
        /// Absolute URIs are required unless another kind is passed.
        /// </summary>
        public UriValidationAttribute(UriKind kind = UriKind.Absolute)
        {
            Kind = kind;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            validationContext = validationContext ?? throw new ArgumentNullException(nameof(validationContext));

            // Null and non-string values pass; only strings are checked.
            if (value is string uriStr && !Uri.IsWellFormedUriString(uriStr, Kind))
            {
                var memberNames = new List<string> { validationContext.MemberName };
                // ErrorMessageString is used as a resource key, else as the text itself. The message
                // is formatted with the display name as {0} and the rejected value as {1}.
                var errorMsg = ValidationResources.ResourceManager.GetString(ErrorMessageString) ?? ErrorMessageString;
                var parameter = validationContext.DisplayName ?? validationContext.MemberName;
                return new ValidationResult(
                    string.Format(System.Globalization.CultureInfo.CurrentCulture, errorMsg, parameter, uriStr),
                    memberNames);
            }

            return ValidationResult.Success;
        }
    }
}
