/*
 * Checks the data-annotation rules on the cash-receipt and shared DTOs by running
 * System.ComponentModel.DataAnnotations.Validator directly. The tests cover payment rules across a
 * master and detail charge, and the Amount minimum that differs between misc and tax charges. They
 * also cover messages read from resources, joining missing-field names across parsed import
 * records, and mapping card action codes to ThirdPartyPayActionType.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BRAVIREN.CashReceipts.Dto;
using BRAVIREN.CashReceipts.Dto.Cashiering;
using BRAVIREN.CashReceipts.Dto.Integration;
using BRAVIREN.Shared.Dto;
using Xunit;

namespace FusionServices.Tests
{
    public class DtoTests
    {
        /// <summary>
        /// Passing true as the last argument makes every property attribute run, not only Required.
        /// Only the message texts are returned, so callers can assert with Contains.
        /// </summary>
        private static List<string> Messages(object dto)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            Validator.TryValidateObject(dto, new ValidationContext(dto), results, true);
            return results.Select(r => r.ErrorMessage).ToList();
        }

        /// <summary>
        /// Paying 60 against 50 due fails only without OverPaymentAllowed, and paying 20 fails only
        /// without PartialPaymentAllowed. A zero amount passes even with both flags off. The
        /// expected messages keep their {0} and {1} placeholders unformatted.
        /// </summary>
        [Theory]
        [InlineData(60, false, true, "The amount of {0} exceeds the amount due of {1}.")]
        [InlineData(20, true, false, "Partial payments are not allowed for the account {0}.")]
        [InlineData(0, false, false, null)]
        [InlineData(60, true, true, null)]
        public void PaymentRulesNameTheFailingCharge(int amountToPay, bool overPaymentAllowed, bool partialPaymentAllowed, string message)
        {
            // The master charge is paid exactly at 50 and only the detail charge varies against
            // its 50 due, so any failure must belong to CHG-2.
            ChargeMasterDto charges = new ChargeMasterDto
            {
                MasterCharge = new ChargeDto { Id = "CHG-1", Description = "Water", AmountDue = 50m, AmountToPay = 50m },
                DetailCharges = new List<ChargeDto> { new ChargeDto { Id = "CHG-2", Description = "Sewer", AmountDue = 50m, AmountToPay = amountToPay } },
                OverPaymentAllowed = overPaymentAllowed,
                PartialPaymentAllowed = partialPaymentAllowed
            };
            List<ValidationResult> results = new List<ValidationResult>();
            Validator.TryValidateObject(charges, new ValidationContext(charges), results, true);

            // SingleOrDefault also requires that at most one rule fails, since a second result
            // would make it throw.
            Assert.Equal(message, results.SingleOrDefault()?.ErrorMessage);
            // The failing charge is reported in MemberNames by its Id, not by a property name.
            Assert.Equal(message == null ? "" : "CHG-2", string.Join(",", results.SelectMany(r => r.MemberNames)));
        }

        /// <summary>
        /// A flat-rate tax charge refuses 0.01 while a non-flat tax charge accepts 0.005. A misc
        /// charge refuses 0.01 but accepts 0.02, and every refusal carries the same message.
        /// </summary>
        [Theory]
        [InlineData(true, true, "0.01", false)]
        [InlineData(true, false, "0.005", true)]
        [InlineData(false, false, "0.01", false)]
        [InlineData(false, false, "0.02", true)]
        public void MiscAndTaxChargeAmountsHaveTheirMinimum(bool taxCharge, bool isFlatRate, string amount, bool valid)
        {
            BaseChargeDto charge = taxCharge ? (BaseChargeDto)new CreateTaxChargeDto { IsFlatRate = isFlatRate } : new CreateMiscChargeDto();
            // Parsing with the invariant culture reads the dot as the decimal separator on any
            // machine.
            charge.Amount = decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture);
            List<ValidationResult> results = new List<ValidationResult>();

            // TryValidateProperty runs only the attributes on Amount, so the fields left unset
            // cannot add results.
            Assert.Equal(valid, Validator.TryValidateProperty(charge.Amount, new ValidationContext(charge) { MemberName = "Amount" }, results));
            Assert.Equal(valid ? null : "The amount must be greater than 0.", results.SingleOrDefault()?.ErrorMessage);
        }

        [Fact]
        public void AnnotationsReadTheirTextsFromTheResources()
        {
            // Contains tolerates other messages raised by fields these objects leave empty.
            Assert.Contains("Please enter a valid URL.", Messages(new IntegrationAppConfigurationDto { HostUrl = "no url" }));
            Assert.Contains("Please enter a valid URL.", Messages(new UpdateIntegrationAppConfigurationDto { HostUrl = "no url" }));
            Assert.Contains("AmountDue must be greater than or equal to 0.", Messages(new ChargeDto { Id = "CHG-1", Description = "Water" }));
            Assert.Contains("CashDrawerId is required.", Messages(new ImportReceiptsDto { CashierName = "Ann" }));
        }

        [Fact]
        public void MissingFieldNamesAreJoinedOverAllRecords()
        {
            // The constructor argument is the record's number. Only MissingField errors are
            // joined, so the Date error, built without a type, is left out.
            RecordParseResult first = new RecordParseResult(1);
            first.AddErrors(new ImportError("Name", "", "Name is missing", "E1", ImportErrorType.MissingField), new ImportError("Date", "13/45", "Date is invalid", "E2"));
            RecordParseResult second = new RecordParseResult(2);
            second.AddErrors(new ImportError("Amount", "", "Amount is missing", "E1", ImportErrorType.MissingField));

            Assert.Equal("Name,Amount", new[] { first, second }.GetNamesOfMissingFieldsFromErrors());
            // Called as an extension on a null array, it returns an empty string rather than
            // throwing.
            Assert.Equal("", ((RecordParseResult[])null).GetNamesOfMissingFieldsFromErrors());
        }

        /// <summary>
        /// Matching is case-sensitive, and a suffix after a colon still gives Sale. CCSALE and null
        /// both give None.
        /// </summary>
        [Theory]
        [InlineData("ccGet", ThirdPartyPayActionType.GetStatus)]
        [InlineData("ccVoid", ThirdPartyPayActionType.Void)]
        [InlineData("ccSale", ThirdPartyPayActionType.Sale)]
        [InlineData("ccSale:device", ThirdPartyPayActionType.Sale)]
        [InlineData("CCSALE", ThirdPartyPayActionType.None)]
        [InlineData(null, ThirdPartyPayActionType.None)]
        public void CardActionCodesMapToPayActions(string code, ThirdPartyPayActionType action)
        {
            Assert.Equal(action, code.ToThirdPartyPayActionType());
        }
    }
}
