/*
 * Posts an XRef update and checks the single row the host received. The year keeps only its last
 * two digits, the application number is zero-filled to eight (77 becomes 00000077), and the
 * project ID passes unchanged.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class EPRTests
    {
        [Fact]
        public void XRefUpdateKeepsTheYearsLastTwoDigitsAndPadsTheApplication()
        {
            Result result = TestServer.Post("v1/Naviline/EPR/UpdateXRef",
                new Dictionary<string, string> { { "applicationYear", "2024" }, { "applicationNumber", "77" }, { "projectID", "P-1" } }).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("24", row["APPYER"]);
            Assert.Equal("00000077", row["APPNBR"]);
            Assert.Equal("P-1", row["PROJID"]);
        }
    }
}
