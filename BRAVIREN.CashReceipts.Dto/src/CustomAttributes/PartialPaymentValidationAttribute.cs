/*
 * Rejects payments below the amount due when the validated charge master does not allow partial
 * payment. The master charge and each detail charge are checked with the same rule. The Id of each
 * failing charge is collected, and those Ids are the member names of the one error result
 * returned.
 */
using BRAVIREN.CashReceipts.Dto.Cashiering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BRAVIREN.CashReceipts.Dto.Integration;

namespace BRAVIREN.CashReceipts.Dto.CustomAttributes
{
    public sealed class PartialPaymentValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var memberNames = new List<string>();
            // A context of another type makes this cast throw InvalidCastException; a null context
            // gives null, and validation then passes.
            var chargeMasterDto = (ChargeMasterDto)validationContext?.ObjectInstance;

            if (chargeMasterDto != null && !chargeMasterDto.PartialPaymentAllowed)
            {
                memberNames.AddRange(ValidatePartialPayment(chargeMasterDto.MasterCharge));
                chargeMasterDto.DetailCharges?.ForEach(subCharge =>
                {
                    memberNames.AddRange(ValidatePartialPayment(subCharge));
                });
            }

            return memberNames.Count > 0 ? new ValidationResult(ValidationResources.PartialPaymentValidationError, memberNames) : ValidationResult.Success;
        }

        /// <summary>
        /// Validates Partial Payment
        /// </summary>
        /// <param name="chargeDto"></param>
        /// <returns>The list of charge ids that fail validation</returns>
        private static List<string> ValidatePartialPayment(ChargeDto chargeDto)
        {
            var memberNames = new List<string>();

            // Zero means the charge is not being paid, so it is allowed. With AmountDue 100, an
            // AmountToPay of 40 is flagged, while 0 and 100 pass.
            if (chargeDto.AmountToPay != decimal.Zero && chargeDto.AmountToPay < chargeDto.AmountDue)
            {
                memberNames.Add(chargeDto.Id);
            }

            return memberNames;
        }
    }
}
