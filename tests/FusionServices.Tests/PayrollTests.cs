/*
 * Posts form fields to the payroll endpoints on a test server, then checks either the returned
 * rows or the error output parameters. Enrollment builds the shared base form, and each test adds
 * or swaps fields before posting.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class PayrollTests
    {
        /// <summary>
        /// The amount field's name is a parameter, so the theory below can put each malformed value
        /// into a different field.
        /// </summary>
        private static Dictionary<string, string> Enrollment(string amountField, string amount)
        {
            return new Dictionary<string, string> { { "employeeKey", "123456789" }, { "categoryCode", "H" }, { "addlPayCode", "D" }, { amountField, amount } };
        }

        [Fact]
        public void OpenEnrollmentAddsARowForTheEmployee()
        {
            Dictionary<string, string> form = Enrollment("addlPayAmount", "2000.00");
            form.Add("dedCode", "=HS");
            Result result = TestServer.Post("v3/Naviline/Payroll/OpenEnrollment", form).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("A", row["@@ACTION"]);
            Assert.Equal("123456789", row["@@EMPKEY"]);
            Assert.Equal("H", row["@@CATCODE"]);
            Assert.Equal("D", row["@@PAYCODE"]);
            Assert.Equal("2000.00", row["@@PAYAMT"]);
            Assert.Equal("=HS", row["@@DEDCODE"]);
            // dedAmount was never posted, yet the row still has that column, as an empty string.
            Assert.Equal("", row["@@DEDAMT"]);
        }

        /// <summary>
        /// Dollar amounts need exactly two decimals, so both "12.345" and "$12.34" fail; a percent
        /// only has to be a decimal, so "5%" fails on its sign.
        /// </summary>
        [Theory]
        [InlineData("addlPayAmount", "12.345", "addlPayAmount is invalid.  Must be dollar amount with 2 decimal.  I.e. 12.34. ")]
        [InlineData("dedAmount", "$12.34", "dedAmount is invalid.  Must be dollar amount with 2 decimal.  I.e. 12.34. ")]
        [InlineData("benPercent", "5%", "benPercent is invalid.  Must be decimal.  I.e. 12.34. ")]
        public void AmountsAndPercentsThatAreNoDecimalsAreRejected(string field, string value, string message)
        {
            Result result = TestServer.Post("v3/Naviline/Payroll/OpenEnrollment", Enrollment(field, value)).ReadResult();

            // Validation failures come back in the output parameters, with error code "8888", not
            // as rows.
            Assert.Equal("8888", result.OutputParms["ErrorCode"]);
            Assert.Equal(message, result.OutputParms["ErrorMessage"]);
        }

        [Fact]
        public void ADependentsBirthDateMustBeYyyyMMdd()
        {
            // "06282019" puts the month first, so it fails the yyyyMMdd check.
            Dictionary<string, string> form = new Dictionary<string, string> { { "action", "A" }, { "depBirthDate", "06282019" } };

            Result result = TestServer.Post("v3/Naviline/Payroll/EmployeeDependentUpdate", form).ReadResult();

            Assert.Equal("8888", result.OutputParms["ErrorCode"]);
            // Contains is used because the message may carry more text after this sentence.
            Assert.Contains("depBirthDate is invalid.  Must be valid date in yyyyMMdd format.", (string)result.OutputParms["ErrorMessage"]);
        }
    }
}
