/*
 * Covers the General routes end to end: PIN checks against the value the host returns, and
 * parameter renaming to host names. It also covers how ReportError ends a request with its status
 * and text, and the user-key check that guards the routes.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace FusionServices.Tests
{
    public class GeneralTests
    {
        /// <summary>
        /// The consolidated-accounts and master-PIN routes take the same user and pin form fields.
        /// </summary>
        private static Dictionary<string, string> Form(string user, string pin)
        {
            return new Dictionary<string, string> { { "user", user }, { "pin", pin } };
        }

        [Fact]
        public void MasterPinIsCheckedAgainstTheHostsPin()
        {
            // The host stand-in answers K1APII02 with CONPIN 1234.
            Result match = TestServer.Post("v2/NaviLine/General/C2GValidateMasterPIN", Form("12345", "1234")).ReadResult();
            Result other = TestServer.Post("v2/NaviLine/General/C2GValidateMasterPIN", Form("12345", "9999")).ReadResult();

            Assert.Equal("0000", match.OutputParms["ErrorCode"]);
            Assert.Equal("8888", other.OutputParms["ErrorCode"]);
        }

        [Fact]
        public void ParametersReachTheHostUnderTheirHostNames()
        {
            // The user value appears twice, as PXACID and @@USER. The pin goes out as @@PIN#, and
            // the action is fixed to I.
            Result result = TestServer.Post("v2/NaviLine/General/C2GConsolidatedAccounts", Form("777", "4321")).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("777", row["PXACID"]);
            Assert.Equal("I", row["@@ACTN"]);
            Assert.Equal("4321", row["@@PIN#"]);
            Assert.Equal("777", row["@@USER"]);
        }

        [Fact]
        public void ReportErrorEndsTheRequestWithItsStatus()
        {
            // With no form at all, the route answers 501 NotImplemented with the plain text body
            // asserted below.
            HttpResponseMessage noBody = TestServer.Send(HttpMethod.Post, "v2/NaviLine/General/C2GValidateAccountPIN");
            // An unknown code file name in the path ends the same way, with 501.
            HttpResponseMessage otherFile = TestServer.Get("v2/NaviLine/Code/XX");

            Assert.Equal(HttpStatusCode.NotImplemented, noBody.StatusCode);
            Assert.Equal("Missing Post Data", noBody.Content.ReadAsStringAsync().Result);
            Assert.Equal(HttpStatusCode.NotImplemented, otherFile.StatusCode);
        }

        [Theory]
        [InlineData(null, HttpStatusCode.Unauthorized)]
        [InlineData("not-a-key", HttpStatusCode.Forbidden)]
        public void AuthorizeTurnsAwayMissingAndRefusedKeys(string userKey, HttpStatusCode status)
        {
            // A missing key gives 401 Unauthorized, while a key that is present but not accepted
            // gives 403 Forbidden.
            Assert.Equal(status, TestServer.Get("v2/Naviline/General/GenericCodes/LMAYCPP", userKey).StatusCode);
        }
    }
}
