using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    /// <summary>LandController against the host stand-in's Land services (stubs/HostServices/Land.cs).</summary>
    public class LandTests
    {
        /// <summary>
        /// Posts a location inquiry with the given id and function. Order is always LOCATIONID, so
        /// only these two values vary between the tests that use this helper.
        /// </summary>
        private static Result Inquiry(string locationId, string function)
        {
            return TestServer.Post("v2/Naviline/Land/LocationInquiry", new Dictionary<string, string>
            {
                { "LocationID", locationId }, { "Function", function }, { "Order", "LOCATIONID" }
            }).ReadResult();
        }

        [Fact]
        public void LocationInquiryComesBackFromTheSoapService()
        {
            Result result = Inquiry("123", "READRECORD");

            Assert.Equal("0000", result.OutputParms["ErrorCode"]);
            FusionResultRow row = Assert.Single(result.Rows);
            // Location 123 is sent as 000000123, and the function name comes back unchanged in the
            // row.
            Assert.Equal("000000123", row["LocationId"]);
            Assert.Equal("READRECORD", row["Function"]);
        }

        [Fact]
        public void LocationUpdateSendsTheCheckedValues()
        {
            Result result = TestServer.Post("v2/Naviline/Land/LocationUpdate", new Dictionary<string, string>
            {
                { "LocationID", "4567" }, { "OwnerName", "John Roe" }, { "OwnerAreaCode", "407" }, { "OwnerEffectiveDate", "20240115" }
            }).ReadResult();
            // Posts an update that has an owner name but no LocationID, to show the id is
            // required.
            Result noLocation = TestServer.Post("v2/Naviline/Land/LocationUpdate", new Dictionary<string, string>
            {
                { "OwnerName", "John Roe" }
            }).ReadResult();

            Assert.Equal("0000", result.OutputParms["ErrorCode"]);
            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("000004567", row["LocationId"]);
            // The owner name is upper-cased and the area code is kept as posted. The eight-digit
            // date 20240115 is sent as the seven digits 1240115.
            Assert.Equal("JOHN ROE", row["OwnerName"]);
            Assert.Equal("407", row["OwnerAreaCode"]);
            Assert.Equal("1240115", row["OwnerEffectiveDate"]);
            Assert.Equal("8888", noLocation.OutputParms["ErrorCode"]);
            Assert.Equal("LocationID required for Location update.", noLocation.OutputParms["ErrorMessage"]);
        }

        // The stand-in has no location 0, refuses unknown functions and faults on characters
        // outside iso-8859-1.
        [Theory]
        [InlineData("0", "READRECORD", "0001", "Not Found")]
        [InlineData("5", "BOGUS", "0002", "Function BOGUS is not valid for LXAPI135")]
        [InlineData("5", "READ\u20AC", "0004", "Character conversion error in Function: READ\u20AC")]
        public void ReplyStatusBecomesTheErrorCode(string locationId, string function, string errorCode, string message)
        {
            // Each case's reply status becomes the ErrorCode together with its message. This lets
            // a missing record (0001), an unknown function (0002) and a conversion fault (0004) be
            // told apart.
            Result result = Inquiry(locationId, function);

            Assert.Equal(errorCode, result.OutputParms["ErrorCode"]);
            Assert.Equal(message, result.OutputParms["ErrorMessage"]);
        }

        [Fact]
        public void TemplateRequestsComeBackAsResult()
        {
            // The GET route takes the location id from the path and returns the same Result shape
            // as the posted inquiry. The id 77 is padded to 000000077, and location 0 gives 0001,
            // as in the inquiry theory.
            Result found = TestServer.Get("v2/Naviline/Land/ByLocID/77").ReadResult();
            Result notFound = TestServer.Get("v2/Naviline/Land/ByLocID/0").ReadResult();

            Assert.Equal("0000", found.OutputParms["ErrorCode"]);
            Assert.Equal("000000077", Assert.Single(found.Rows)["LocationId"]);
            Assert.Equal("0001", notFound.OutputParms["ErrorCode"]);
        }

        [Fact]
        public void PropertyDescriptionsRunTheHostProgramsModes()
        {
            // "C" reads the first description, "R" calls read on until the end of the file.
            Result read = TestServer.Get("v2/Naviline/Land/GetPropertyDesc/123/2024").ReadResult();
            // "C" finds the location, then "U" updates it.
            Result update = TestServer.Post("v2/Naviline/Land/PostUpdatePropertyDesc", new Dictionary<string, string>
            {
                { "locationID", "123" }, { "year", "2024" }, { "legalDesc", "LOT 2 BLOCK B" }, { "recordNumber", "1" }
            }).ReadResult();

            // The read gives exactly one row, holding the description LOT 1 BLOCK A.
            Assert.Equal("LOT 1 BLOCK A", Assert.Single(read.Rows)["Description"]);
            FusionResultRow row = Assert.Single(update.Rows);
            // The update's row carries transaction type U, the location padded to nine digits and
            // the new legal description as posted.
            Assert.Equal("U", row["@@TRTYPE"]);
            Assert.Equal("000000123", row["@@LMLCID"]);
            Assert.Equal("LOT 2 BLOCK B", row["@@LMLGDS"]);
        }
    }
}
