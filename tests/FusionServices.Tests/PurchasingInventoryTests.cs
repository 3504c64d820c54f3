/*
 * Drives the product-inventory routes under Base and checks the single row the host received. PO
 * numbers are zero-filled to six, quantities to nine, costs to eleven and line numbers to three.
 * It also checks a non-system vendor's phone split and bill-to copy, and the joined 8888 message
 * for an invalid receipt.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class PurchasingInventoryTests
    {
        private const string Base = "v2/Naviline/ProductInventory/";

        /// <summary>
        /// A shared purchase-order line form in which only the action letter changes between
        /// routes.
        /// </summary>
        private static Dictionary<string, string> PoLine(string action)
        {
            return new Dictionary<string, string>
            {
                { "action", action }, { "poNumber", "42" }, { "poLineNumber", "7" }, { "buildingCode", "B1" },
                { "commodityCode", "ABC" }, { "subCommodityCode", "DEF" }, { "itemQuantity", "5" },
                { "itemUnitOfMeasure", "EA" }, { "itemCost", "1250" }
            };
        }

        [Fact]
        public void PoLineItemReachesTheHostPadded()
        {
            FusionResultRow row = Assert.Single(TestServer.Post(Base + "CreatePOLineItem", PoLine("A")).ReadResult().Rows);

            Assert.Equal("000042", row["i_ponbr"]);
            Assert.Equal("000000005", row["i_qty"]);
            // itemCost 1250 is sent without a dot and only padded, giving 00000001250.
            Assert.Equal("00000001250", row["i_uc"]);
        }

        /// <summary>
        /// The second update route names the line parameter io_line# instead of i_line#, yet all
        /// three routes send 007.
        /// </summary>
        [Theory]
        [InlineData("UpdatePOLineItem", "i_line#")]
        [InlineData("UpdatePOLineItem2", "io_line#")]
        [InlineData("CancelPOLineItem", "i_line#")]
        public void PoLineNumberIsZeroFilled(string route, string parameter)
        {
            FusionResultRow row = Assert.Single(TestServer.Post(Base + route, PoLine("U")).ReadResult().Rows);

            Assert.Equal("007", row[parameter]);
        }

        [Fact]
        public void NonSystemVendorTakesTheAreaCodeFromATenDigitPhoneAndBillsToItsAddress()
        {
            // The ten-digit phone splits into area code 407 and number 5551234. The vendor's own
            // address and area code appear in the @@BD fields, and the vendor number is
            // zero-filled to ten.
            var form = new Dictionary<string, string>
            {
                { "vendorNumber", "77" }, { "vendorName", "Acme" }, { "vendorAddress1", "1 Main" }, { "vendorCity", "Town" },
                { "vendorState", "FL" }, { "vendorZip", "32801" }, { "vendorPhone", "4075551234" },
                { "vendorContactName", "Bob" }, { "vendorEmail", "bob@acme.test" }, { "busOrIndividual", "B" }
            };
            FusionResultRow row = Assert.Single(TestServer.Post(Base + "AddNonSystemVendor", form).ReadResult().Rows);

            Assert.Equal("0000000077", row["@@NSV#"]);
            Assert.Equal("407", row["@@PHAC"]);
            Assert.Equal("5551234", row["@@PHNO"]);
            Assert.Equal("1 Main", row["@@BDA1"]);
            Assert.Equal("407", row["@@BDAC"]);
        }

        [Fact]
        public void SearchPoByNumber2ReturnsEveryResultSetOfThePaddedSearch()
        {
            // The PO number 42 must come back padded to six digits in i_pono.
            Result result = TestServer.Post(Base + "SearchPOByNumber2", new Dictionary<string, string> { { "poNumber", "42" } }).ReadResult();

            Assert.Equal("000042", Assert.Single(result.Rows)["i_pono"]);
        }

        [Fact]
        public void InvalidInputIsReportedTogetherUnder8888()
        {
            // All failures are joined in a fixed order with a comma and a space: a seven-character
            // PO number, a missing rcvBy, month 13 and a missing lineQuantity.
            Result result = TestServer.Post(Base + "AddReceipt", new Dictionary<string, string> { { "poNumber", "1234567" }, { "rcvDate", "133124" } }).ReadResult();

            Assert.Equal("8888", result.OutputParms["ErrorCode"]);
            Assert.Equal("poNumber is invalid.  Must be 6 chars or less., rcvBy is required., rcvDate must be a valid date in format: MMddyy, lineQuantity is required.",
                result.OutputParms["ErrorMessage"]);
        }
    }
}
