/*
 * Drives the inspection routes under Base and reads what the host got, either as output parameters
 * or as the single returned row. The cases cover year trimming, zero-filling, upper-casing of
 * codes and a fixed-width fee key built from path segments. They also cover single-quote escaping
 * for a query value and the Y/N rule for the final flag.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class InspectionTests
    {
        private const string Base = "v2/Naviline/Inspection/";

        [Fact]
        public void ScheduledInspectionReturnsTheParametersTheHostGot()
        {
            // Lower-case permitType and inspectionCode must come back upper-cased, and
            // startSequence arrives as REQD.
            var form = new Dictionary<string, string>
            {
                { "applicationYear", "2024" }, { "applicationNumber", "15" }, { "structureNumber", "7" }, { "startSequence", "1" },
                { "permitType", "bld" }, { "permitSequence", "1" }, { "inspectionCode", "fr" }, { "inspectionDate", "073124" }
            };
            Result result = TestServer.Post(Base + "ScheduleInspection", form).ReadResult();

            Assert.Equal("24", result.OutputParms["APPYER"]);
            Assert.Equal("00000015", result.OutputParms["APPNBR"]);
            Assert.Equal("7", result.OutputParms["STNO"]);
            Assert.Equal("BLD", result.OutputParms["PMTYP"]);
            Assert.Equal("FR", result.OutputParms["CODE"]);
            Assert.Equal("1", result.OutputParms["REQD"]);
        }

        [Fact]
        public void FeeKeyIsTheFixedWidthPermitKey()
        {
            // Segments are year, application, structure, start sequence, permit type, permit
            // sequence and code. The key joins them as 24, 00000015, 007, 001, BLD plus a space,
            // 01 and FR.
            Result result = TestServer.Get(Base + "InspectionTypeFees/2024/15/7/1/bld/1/fr").ReadResult();

            Assert.Equal("2400000015007001BLD 01FR", Assert.Single(result.Rows)["INSDTA"]);
        }

        [Fact]
        public void InspectionTypeInfoQuotesTheTypeForTheQuery()
        {
            // The value is upper-cased, the embedded quote doubled and the whole wrapped in single
            // quotes, so o'k becomes 'O''K'.
            Result result = TestServer.Get(Base + "InspectionTypeInfo/o'k").ReadResult();

            Assert.Equal("'O''K'", Assert.Single(result.Rows)["IN_VAL_01"]);
        }

        /// <summary>
        /// yes is sent as Y and an empty flag as N, but x is refused.
        /// </summary>
        [Theory]
        [InlineData("yes", "Y", null)]
        [InlineData("", "N", null)]
        [InlineData("x", null, "finalFlag is invalid.  Must be Y/N")]
        public void FinalFlagIsYOrN(string flag, string sent, string error)
        {
            var form = new Dictionary<string, string> { { "inspectionIVR", "1234" }, { "inspectorIVR", "AB" }, { "state", "PA" }, { "finalFlag", flag } };
            Result result = TestServer.Post(Base + "PostInspection", form).ReadResult();

            // For refused input, ErrorCode is read instead of FNLFLG and must be 8888.
            Assert.Equal(sent ?? "8888", result.OutputParms[sent == null ? "ErrorCode" : "FNLFLG"]);
            if (error != null)
            {
                Assert.Equal(error, result.OutputParms["ErrorMessage"]);
            }
            else
            {
                // On success the inspection IVR is zero-filled to nine digits.
                Assert.Equal("000001234", result.OutputParms["INIVR"]);
                Assert.Equal("AB", result.OutputParms["INVRU#"]);
            }
        }
    }
}
