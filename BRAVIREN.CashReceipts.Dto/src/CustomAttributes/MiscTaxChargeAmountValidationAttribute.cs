/*
 * Checks the Amount of a tax or miscellaneous charge against a lower and upper limit, reading the
 * amount from the validated object rather than from the value passed in. Tax charges get a lower
 * floor when they are not flat rate. Any other object type fails.
 */
using BRAVIREN.CashReceipts.Dto.Cashiering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.CustomAttributes
{
    public sealed class MiscTaxChargeAmountValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var memberNames = new List<string>();
            var isValidAmount = true;

            // A null context or a null object instance both throw here, before any amount is read.
            if (validationContext?.ObjectInstance == null)
            {
                throw new ArgumentNullException(nameof(validationContext));
            }

            if (validationContext.ObjectInstance is CreateTaxChargeDto createTaxChargeDto)
            {
                // A flat-rate amount of 0.01 fails and 0.02 passes; a non-flat amount of 0.002
                // passes and 0.001 fails.
                isValidAmount = (createTaxChargeDto.IsFlatRate && createTaxChargeDto.Amount > 0.01M || !createTaxChargeDto.IsFlatRate && createTaxChargeDto.Amount > 0.001M) && createTaxChargeDto.Amount < decimal.MaxValue;
            }
            else
            {
                // A miscellaneous charge has the same floor as a flat-rate tax: it must be above
                // 0.01.
                isValidAmount = validationContext?.ObjectInstance is CreateMiscChargeDto miscChargeDto && miscChargeDto.Amount > 0.01M && miscChargeDto.Amount < decimal.MaxValue;
            }

            return isValidAmount ? ValidationResult.Success : new ValidationResult(ValidationResources.MiscTaxChargeAmountRange, memberNames);
        }
    }
}
