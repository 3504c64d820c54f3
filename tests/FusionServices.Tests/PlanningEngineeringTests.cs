/*
 * Drives the planning and engineering searches under Base and checks what the host received or the
 * rejection returned. The cases cover splitting a dashed parcel into key parts, padding, a fixed
 * maximum row count, expanding a two-digit year with the current century, and joining several
 * validation failures into one 8888 message.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class PlanningEngineeringTests
    {
        private const string Base = "v2/Naviline/PlanningEngineering/";

        [Fact]
        public void ProjectSearchSendsParcelKeysAndPaddedPaging()
        {
            // The parcel is split on dashes, and the empty part between the double dash keeps 6 in
            // the fourth slot. Rows and LocationID are zero-filled, and MAXROW is 9999 although
            // the form does not send it.
            var form = new Dictionary<string, string> { { "SearchType", "l" }, { "parcel", "12-345--6" }, { "Rows", "5" }, { "LocationID", "77" } };
            FusionResultRow row = Assert.Single(TestServer.Post(Base + "SearchProjects", form).ReadResult().Rows);

            Assert.Equal("L", row["SCHTYP"]);
            Assert.Equal("12", row["LNDK01"]);
            Assert.Equal("345", row["LNDK02"]);
            Assert.Equal("6", row["LNDK04"]);
            Assert.Equal("0005", row["ROWSNU"]);
            Assert.Equal("000000077", row["LOCAID"]);
            Assert.Equal("9999", row["MAXROW"]);
        }

        [Fact]
        public void ShortYearsTakeTheCurrentCentury()
        {
            FusionResultRow row = Assert.Single(TestServer.Post(Base + "SearchProjectName", new Dictionary<string, string> { { "ProjectName", "Park" }, { "Year", "19" } }).ReadResult().Rows);

            // The expected value is built from the clock, so it follows the century the machine is
            // in.
            Assert.Equal(DateTime.Now.Year.ToString().Substring(0, 2) + "19", row["YEARAL"]);
            Assert.Equal("N", row["SCHTYP"]);
        }

        [Fact]
        public void LandParcelKeySearchRejectsBadSearchKindAndParcelParts()
        {
            // SearchKind x is neither M nor S, and 1234567 has seven digits in one section where
            // six is the maximum. Both complaints come back in one message.
            Result result = TestServer.Post(Base + "SearchLandParcelKey", new Dictionary<string, string> { { "SearchKind", "x" }, { "parcel", "1234567" } }).ReadResult();

            Assert.Equal("8888", result.OutputParms["ErrorCode"]);
            Assert.Equal("SearchKind must be either M=Multiple, S=Single, ParcelNo1 invalid.  Must be numeric.  Max of 6 digits per section, separated by '-'.  Ex. 1111-222-333-44-5-66",
                result.OutputParms["ErrorMessage"]);
        }
    }
}
