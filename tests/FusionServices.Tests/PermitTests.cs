/*
 * Sends requests through TestServer to the permit routes and checks the parameters the service
 * builds from route, query and form values. These are zero-padded numbers, a two-digit year with a
 * century flag, a phone split into area code and number, a truncated name, and a contractor key or
 * error. Each test reads either the single row or the output parameters of the returned Result.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class PermitTests
    {
        private const string Base = "v2/Naviline/Permit/";

        /// <summary>
        /// For 2024 the row should hold year "24" and century "1"; for 1999, "99" and "0".
        /// Application 123 is padded to eight digits and PIN 4321 to ten.
        /// </summary>
        [Theory]
        [InlineData("2024", "24", "1")]
        [InlineData("1999", "99", "0")]
        public void ApplicationPinIsValidatedWithTheApplicationsCentury(string year, string hostYear, string century)
        {
            FusionResultRow row = Assert.Single(TestServer.Get(Base + "Application/Validate/" + year + "/123/4321").ReadResult().Rows);

            Assert.Equal(hostYear, row["@@APPY"]);
            Assert.Equal("00000123", row["@@APP#"]);
            Assert.Equal("0000004321", row["@@PPIN"]);
            Assert.Equal(century, row["@@APCC"]);
        }

        [Fact]
        public void NamesSplitATenDigitPhoneAndTruncate()
        {
            // The 35-character name should come back cut to 30, and "4075551234" split into area
            // code "407" and number "5551234".
            var form = new Dictionary<string, string>
            {
                { "sessionNumber", "5" }, { "name", new string('N', 35) }, { "phone2", "4075551234" }, { "licNumber", "12" }
            };
            FusionResultRow row = Assert.Single(TestServer.Post(Base + "Application/Names", form).ReadResult().Rows);

            Assert.Equal("000000005", row["@@WSESS#"]);
            Assert.Equal(new string('N', 30), row["@@NAME"]);
            Assert.Equal("407", row["@@PAC2"]);
            Assert.Equal("5551234", row["@@PHN2"]);
            Assert.Equal("00000012", row["@@NLIC"]);
        }

        [Fact]
        public void StructureDataPadsSessionAndCodeNumber()
        {
            var form = new Dictionary<string, string> { { "type", "A" }, { "sessionNumber", "5" }, { "description", "Shed" }, { "codeNumber", "42" } };
            FusionResultRow row = Assert.Single(TestServer.Post(Base + "Application/StructureData", form).ReadResult().Rows);

            Assert.Equal("000000005", row["@@WSESS#"]);
            Assert.Equal("000000042", row["@@CODENBR"]);
        }

        [Fact]
        public void PlusPermitRunsUnderTheCallersSession()
        {
            // The path already has a query string, so TestServer appends user_key with "&".
            FusionResultRow row = Assert.Single(TestServer.Get("v2/PLUS/Permit/123?sessionNumber=4711").ReadResult().Rows);

            Assert.Equal("000004711", row["@@WSESS#"]);
        }

        /// <summary>
        /// Lowercase "b123" should give "B0000123", an uppercase type letter and seven digits. Any
        /// other first letter should give ErrorCode "8888" with the message.
        /// </summary>
        [Theory]
        [InlineData("b123", null, "B0000123")]
        [InlineData("X123", "contractorNumber must start with B or O to indicate contractor type.", null)]
        public void ContractorBalanceKeyIsTypeAndSevenDigits(string contractor, string error, string key)
        {
            Result result = TestServer.Get(Base + "Application/Contractor/BalDue/" + contractor).ReadResult();

            if (error == null)
            {
                Assert.Equal(key, Assert.Single(result.Rows)["@@CNTRCTR#"]);
            }
            else
            {
                Assert.Equal("8888", result.OutputParms["ErrorCode"]);
                Assert.Equal(error, result.OutputParms["ErrorMessage"]);
            }
        }
    }
}
