/*
 * Drives the code-enforcement routes through TestServer and reads back what reached the host. A
 * posted case narrative must arrive with a two-digit year and an eight-digit zero-filled case
 * number. Over-long search keys must come back with ErrorCode 8888 and a message naming the field.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class CodeEnforcementTests
    {
        [Fact]
        public void ACaseNarrativeIsSavedUnderThePaddedCaseNumber()
        {
            // A four-digit year and a four-digit number go in. The row must show only the year's
            // last two digits, and the number zero-filled on the left to eight, so 1234 becomes
            // 00001234.
            Dictionary<string, string> form = new Dictionary<string, string> { { "caseYear", "2019" }, { "caseNumber", "1234" }, { "caseText", "Grass over 12 inches" } };

            Result result = TestServer.Post("v2/Naviline/CodeEnforcement/CaseNarrative", form).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("19", row["CASYER"]);
            Assert.Equal("00001234", row["CASNBR"]);
            Assert.Equal("Grass over 12 inches", row["TEXT"]);
        }

        [Theory]
        [InlineData("201/1234", "caseYear is invalid.  Must be numeric.  Max length is 2 digits.")]
        [InlineData("19/123456789", "caseNumber is invalid.  Must be numeric.  Max length is 8 digits.")]
        public void CaseKeysTooLongForTheHostAreRejected(string keys, string message)
        {
            // Keys are year/number path segments. The first case has a three-digit year and the
            // second a nine-digit number.
            Result result = TestServer.Get("v2/Naviline/CodeEnforcement/SearchCases/" + keys).ReadResult();

            Assert.Equal("8888", result.OutputParms["ErrorCode"]);
            Assert.Equal(message, result.OutputParms["ErrorMessage"]);
        }
    }
}
