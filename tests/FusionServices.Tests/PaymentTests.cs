/*
 * Posts utility payments, a legacy payment and a batch request, then reads the host's reply from
 * the output parameters. Amount checks happen in two places. A third decimal place is refused by
 * the controller with 8888, while a negative amount passes the controller and is refused by the
 * host with its own code and text. A misc receivables charge checks how customer and location IDs
 * are padded.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    // Needs the host stand-in (stubs/HostServices) answering crwebpymtc and crwebpostc.
    public class PaymentTests
    {
        /// <summary>
        /// Key, date and time are fixed and only the amount varies, so the routing and message
        /// expectations stay the same across tests.
        /// </summary>
        private static Result PostPayment(string totalPaidAmount)
        {
            return TestServer.Post("v2/Naviline/Payment/Utilities", new Dictionary<string, string>
                { { "ForeignKey", "web-1001" }, { "TotalPaidAmount", totalPaidAmount }, { "PaymentDate", "20240131" }, { "PaymentTime", "093000" } }).ReadResult();
        }

        [Fact]
        public void PaymentIsPostedThroughThePaymentService()
        {
            Result result = PostPayment("25.00");

            // The default application code, the upper-cased key and one detail line reach the host.
            Assert.Equal("0000", result.OutputParms["ErrorCode"]);
            Assert.Equal("OK", result.OutputParms["ErrorResponse"]);
            Assert.Equal("CX payment WEB-1001 of 25.00 posted, 1 detail line(s)", result.OutputParms["ErrorMessage"]);
            // RoutingID is the application code followed by the payment date and time exactly as
            // sent.
            Assert.Equal("CX20240131093000", result.OutputParms["RoutingID"]);
        }

        [Fact]
        public void OldPaymentIsPostedThroughTheWcfProxy()
        {
            // Unlike PostPayment, this form supplies ApplCode itself and the fields of one detail
            // line directly.
            Result result = TestServer.Post("v2/Naviline/Payment/Utilities/Old", new Dictionary<string, string>
            {
                { "ApplCode", "CX" }, { "OrigCode", "WEB" }, { "PaymentStatus", "99" }, { "PaymentDate", "20240131" }, { "PaymentTime", "093000" }, { "ForeignKey", "WEB-1002" }, { "TotalPaidAmount", "9.50" }, { "PaymentAmount", "9.50" },
                { "Quantity", "1" }, { "CustomerID", "1" }, { "LocationID", "2" }, { "LienNbr", "0" }, { "BankCode", "0" }
            }).ReadResult();

            Assert.Equal("0000", result.OutputParms["ErrorCode"]);
            Assert.Equal("CX payment WEB-1002 of 9.50 posted, 1 detail line(s)", result.OutputParms["ErrorMessage"]);
        }

        [Fact]
        public void BatchPostIsSubmittedToThePostService()
        {
            // appCode names the application, and jobData comes back inside the host's message.
            Result result = TestServer.Post("v2/Naviline/Payment/BatchRequest", new Dictionary<string, string>
                { { "appCode", "UB" }, { "jobData", "CYCLE 01" } }).ReadResult();

            Assert.Equal("0000", result.OutputParms["ErrorCode"]);
            Assert.Equal("OK", result.OutputParms["ErrorResponse"]);
            Assert.Equal("Batch post for UB submitted: CYCLE 01", result.OutputParms["ErrorMessage"]);
        }

        [Theory]
        [InlineData("25.001", "8888", "TotalPaidAmount is invalid.  Must be a decimal number with 2 decimal places.  I.e.  12.34.  No $ or commas.")]
        [InlineData("-5.00", "9996", "Invalid total paid amount -5.00 for CX payment WEB-1001")]
        public void BadAmountIsRefusedByTheControllerOrTheHost(string amount, string errorCode, string message)
        {
            Result result = PostPayment(amount);

            Assert.Equal(errorCode, result.OutputParms["ErrorCode"]);
            Assert.Equal(message, result.OutputParms["ErrorMessage"]);
        }

        [Fact]
        public void MiscReceivablesChargeReachesTheHostPadded()
        {
            Result result = TestServer.Post("v2/Naviline/MiscReceivables/Charge", new Dictionary<string, string>
                { { "customerID", "34" }, { "chargeCode", "FEE1" }, { "chargeAmt", "12.50" }, { "transDate", "013124" } }).ReadResult();

            // LocationID is not sent, so PXCLOC is nine zeros. Customer 34 is zero-filled to nine
            // digits, and the amount keeps its dot.
            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("000000034", row["PXCSID"]);
            Assert.Equal("000000000", row["PXCLOC"]);
            Assert.Equal("12.50", row["PXCTAM"]);
        }
    }
}
