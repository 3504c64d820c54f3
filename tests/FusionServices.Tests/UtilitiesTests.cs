/*
 * Calls the utilities endpoints on the v2, v3 and conventional api routes through TestServer, and
 * checks each answer. Account numbers come back zero-padded to nine digits, and every invalid path
 * field is reported in one 8888 error. AutoPay bank details come back masked, and PendingAutoPay
 * returns only its expected output parameters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace FusionServices.Tests
{
    public class UtilitiesTests
    {
        [Theory]
        [InlineData("v2/Naviline/Utilities/123/45/billing", "Customer", "Location")]
        [InlineData("v3/Naviline/Utilities/AccountHolderInfo/123/45", "@CustomerNumber", "@LocationNumber")]
        public void AccountLookupsSendTheAccountPaddedToNineDigits(string path, string customer, string location)
        {
            Result result = TestServer.Get(path).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            // The two routes name their columns differently, so the theory passes the names in;
            // 123 and 45 each come back as nine characters.
            Assert.Equal("000000123", row[customer]);
            Assert.Equal("000000045", row[location]);
        }

        [Fact]
        public void EveryBadFieldIsReportedInOne8888Answer()
        {
            Result result = TestServer.Get("v2/Naviline/Utilities/12a/1234567890/billing").ReadResult();

            Assert.Equal("8888", result.OutputParms["ErrorCode"]);
            // 12a fails for not being numeric and 1234567890 for having ten digits, and the two
            // messages are joined with a comma and a space into one ErrorMessage.
            Assert.Equal("customerNumber is invalid.  Must be numeric.  Max length is 9 digits., "
                + "locationNumber is invalid.  Must be numeric.  Max length is 9 digits.", result.OutputParms["ErrorMessage"]);
        }

        // The host stand-in answers K2C2G020A with BankRate 063100277 and AccountNumber 000123456789.
        [Theory]
        [InlineData("GET", "v3/Naviline/Utilities/AutoPay/123/45")]
        [InlineData("POST", "v3/Naviline/Utilities/AutoPay")]
        public void AutoPayAnswersMaskTheBankDetails(string method, string path)
        {
            // GET carries the account in the path and POST in the form body, and both answers must
            // be masked the same way.
            Dictionary<string, string> form = method == "POST" ? new Dictionary<string, string> { { "customerNumber", "123" }, { "locationNumber", "45" } } : null;
            Result result = TestServer.Send(new HttpMethod(method), path, form).ReadResult();

            Assert.Equal("*********", result.OutputParms["BankRate"]);
            // BankRate becomes nine asterisks, while AccountNumber keeps only its last four digits
            // after nine asterisks.
            Assert.Equal("*********6789", result.OutputParms["AccountNumber"]);
            Assert.Equal("0000", result.OutputParms["ErrorCode"]);
        }

        // GetPINInfo has no [Route]: Web API's conventional route reaches it.
        [Fact]
        public void PinInfoSendsTheAccountZeroPaddedThroughTheConventionalRoute()
        {
            Result result = TestServer.Get("api/Utilities?accountNumber=4410").ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            // The four-digit 4410 shows in AccountId as 000004410, padded to nine digits.
            Assert.Equal("000004410", row["AccountId"]);
            Assert.Equal("4321", row["PIN"]);
        }

        [Fact]
        public void PendingAutoPayAnswersOnlyItsNineFields()
        {
            Result result = TestServer.Get("v3/Naviline/Utilities/PendingAutoPay/123/45").ReadResult();

            // Assert.Equal compares the arrays element by element, so an extra, missing or
            // reordered key fails the test.
            Assert.Equal(new[] { "CustomerNumber", "LocationNumber", "AutoPayFlag", "AutoPayDate", "BudgetBillAmount",
                "PaymentAmountDue", "BankAccountType", "ErrorCode", "ErrorMessage" }, result.OutputParms.Keys.ToArray());
        }
    }
}
