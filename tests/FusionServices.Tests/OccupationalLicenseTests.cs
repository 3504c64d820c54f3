/*
 * Tests of the occupational license endpoints under one route prefix, each checking either the
 * request row that is sent or the 8888 error that comes back. They pin down the field formats.
 * License, control and record numbers are left-padded, and a four-digit year is cut to two. Money
 * loses its dollar sign and commas and is sent in cents, charges are sent as whole units and
 * decimal places, and dates are checked as MMddyyyy or MMddyy. A phone number is split into area
 * code and number.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class OccupationalLicenseTests
    {
        private const string Prefix = "v2/Naviline/OccupationalLicense/";

        /// <summary>
        /// Builds a renewal form in which only the gross receipts amount varies between tests.
        /// </summary>
        private static Dictionary<string, string> GrossReceipts(string amount)
        {
            return new Dictionary<string, string>
            {
                { "businessName", "ACME" }, { "licenseYear", "2019" }, { "licenseNumber", "123" },
                { "licenseClass", "B100" }, { "grossReceipts", amount }
            };
        }

        [Fact]
        public void RenewingGrossReceiptsSendsThePaddedLicenseAndTheAmountInCents()
        {
            Result result = TestServer.Post(Prefix + "RenewGrossReceipts", GrossReceipts("$1,234.5")).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("ACME", row["JOBNAM"]);
            // The year 2019 becomes 19, and the license number 123 is padded to eight digits.
            // $1,234.5 is read as 1234.50 dollars and sent as 123450 cents, padded to eleven
            // digits.
            Assert.Equal("19", row["LICYER"]);
            Assert.Equal("00000123", row["LICNO"]);
            Assert.Equal("B100", row["CLASS"]);
            Assert.Equal("00000123450", row["GRCPTS"]);
        }

        // A fraction fills the decimal places from the left; a whole number has none.
        [Theory]
        [InlineData("12.5", "3.5", "0001250000", "000000350")]
        [InlineData("12", "3", "0001200000", "000000300")]
        public void ChargesAreSentAsWholeUnitsAndDecimalPlaces(string unitCharge, string quantity, string sentCharge, string sentQuantity)
        {
            Result result = TestServer.Post(Prefix + "ExploreCalcCharges", new Dictionary<string, string>
            {
                { "licenseClass", "B100" }, { "grossReceipts", "100" }, { "unitCharge", unitCharge }, { "quantity", quantity }
            }).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            // The charge takes ten digits and the quantity nine. A quantity of 3.5 is sent as
            // 000000350 and 3 as 000000300, so the last two digits hold the fraction, and a whole
            // number fills them with zeros.
            Assert.Equal(sentCharge, row["UNTCHG"]);
            Assert.Equal(sentQuantity, row["QUANTY"]);
        }

        [Theory]
        [InlineData("12.345", "grossReceipts is invalid.  Must be dollar amount. Ex. $12.34.   Max length is 11 digits.")]
        [InlineData("$1234567890.00", "grossReceipts is invalid.  Max length is 11 digits.")]
        public void GrossReceiptsThatAreNoAmountOrTooLongAreRejected(string amount, string message)
        {
            // 12.345 has three decimal places, so it is refused as not being a dollar amount.
            // $1234567890.00 has twelve digits once the sign and point are dropped, one more than
            // the eleven allowed, so it gets the length message only.
            Result result = TestServer.Post(Prefix + "RenewGrossReceipts", GrossReceipts(amount)).ReadResult();

            Assert.Equal("8888", result.OutputParms["ErrorCode"]);
            Assert.Equal(message, result.OutputParms["ErrorMessage"]);
            // A rejected amount leaves the Result with no rows at all.
            Assert.Empty(result.Rows);
        }

        [Theory]
        [InlineData("LicensesByDate/13012019/12312019", "StartDate is invalid.  Must be valid date in MMddyyyy format")]
        [InlineData("LicensesByDate/01022019/02302019", "EndDate is invalid.  Must be valid date in MMddyyyy format")]
        public void DatesThatAreNotMMddyyyyAreRejected(string path, string message)
        {
            // 13012019 fails on month 13 in the start date. 02302019 follows a valid start date,
            // 01022019, but is February 30, so the end date is checked on its own.
            Result result = TestServer.Get(Prefix + path).ReadResult();

            Assert.Equal("8888", result.OutputParms["ErrorCode"]);
            Assert.Equal(message, result.OutputParms["ErrorMessage"]);
        }

        [Theory]
        [InlineData("123119", null)]
        [InlineData("12312019", "changeDate is invalid.  Must be valid date in MMddyy format")]
        public void ChangeDateOfAnOfficerIsAnMMddyyDate(string changeDate, string message)
        {
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "controlNumber", "123" }, { "changeDate", changeDate }, { "changeTime", "101500" }, { "name", "JOE" },
                { "addressLine1", "1 MAIN ST" }, { "zipCode", "30062" }, { "phone", "(404) 555-1234" }, { "recordNumber", "5" }
            };

            // 123119 is a valid six-digit MMddyy date and is accepted. The eight-digit 12312019 is
            // refused even though it is a real date in MMddyyyy.
            Result result = TestServer.Post(Prefix + "UpdateBusinessOfficers", form).ReadResult();

            if (message == null)
            {
                FusionResultRow row = Assert.Single(result.Rows);
                // The control number 123 is padded to seven digits, and record number 5 is padded
                // to fourteen. The phone (404) 555-1234 loses its punctuation and is split into
                // 404 and 5551234.
                Assert.Equal("0000123", row["CTLNO"]);
                Assert.Equal("123119", row["CHGDAT"]);
                Assert.Equal("404", row["AREAC"]);
                Assert.Equal("5551234", row["PHONE"]);
                Assert.Equal("00000000000005", row["DBRN"]);
            }
            else
            {
                Assert.Equal(message, result.OutputParms["ErrorMessage"]);
            }
        }
    }
}
