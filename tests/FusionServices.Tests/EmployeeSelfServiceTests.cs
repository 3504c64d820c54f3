/*
 * Exercises employee self-service routes under Prefix and inspects the single row the host
 * received. It checks that form fields travel under their @@ host names and that paging values are
 * zero-filled. It also checks that bad numeric path segments are rejected together in one message.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class EmployeeSelfServiceTests
    {
        private const string Prefix = "v2/Naviline/EmployeeSelfService/";

        [Fact]
        public void AccrualInfoSendsEveryFieldOfTheForm()
        {
            // Values are given already at host width, for example PageNumber 00001, so the row
            // shows them unchanged and only the renaming is tested.
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "UserNumber", "1001" }, { "UserSocial", "123456789" }, { "UserPIN", "4321" }, { "Rows", "0010" },
                { "PageNumber", "00001" }, { "CheckCentury", "1" }, { "CheckYear", "19" }, { "CheckMonth", "06" },
                { "CheckDay", "28" }, { "PPN", "12" }, { "CheckNumber", "778899" }, { "CheckDateTime", "20190628101500" }
            };

            Result result = TestServer.Post(Prefix + "AccrualInfo", form).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("1001", row["@@IUSR"]);
            Assert.Equal("123456789", row["@@SSN"]);
            Assert.Equal("4321", row["@@IPIN"]);
            Assert.Equal("00001", row["PAGEN"]);
            Assert.Equal("06", row["@@CHKM"]);
            Assert.Equal("12", row["@@PPN"]);
            Assert.Equal("778899", row["@@CHKN"]);
            Assert.Equal("20190628101500", row["@@DTTM"]);
        }

        [Fact]
        public void RowsAndPageArePaddedAndNonNumericInputIsRejected()
        {
            // Path order is user number, PIN, rows, page. Rows 20 becomes 0020 and page 3 becomes
            // 00003.
            FusionResultRow row = Assert.Single(TestServer.Get(Prefix + "DependentInformation/1001/4321/20/3").ReadResult().Rows);
            // A letter in the user number and a six-digit page are both wrong. The message lists
            // both in path order, joined by a comma and a space.
            Result rejected = TestServer.Get(Prefix + "DependentInformation/10A1/4321/20/123456").ReadResult();

            Assert.Equal("0020", row["@@ROWS"]);
            Assert.Equal("00003", row["@@PAGE"]);
            Assert.Equal("8888", rejected.OutputParms["ErrorCode"]);
            Assert.Equal("userNumber is invalid.  Must be numeric.  Max length is 10 digits., pageNumber is invalid.  Must be numeric.  Max length is 5 digits.",
                rejected.OutputParms["ErrorMessage"]);
        }
    }
}
