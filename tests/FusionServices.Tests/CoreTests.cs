/*
 * Unit checks of the shared FusionService and Global helpers, run without a server. They cover
 * mapping member names to host names and building a Result from parallel name and value arrays.
 * They also cover the string validators for digits, decimals, amounts, implied cents and
 * fixed-format dates and times. Each theory lists inputs beside the expected outcome, so a new
 * case is one more InlineData line.
 */
using Xunit;

namespace FusionServices.Tests
{
    public class CoreTests
    {
        [Theory]
        [InlineData("AT_AT_PIN_HASH", "@@PIN#")]
        [InlineData("AT_FileName", "@FileName")]
        [InlineData("ACCT_HASHA", "ACCT#A")]
        [InlineData("In_UserID", "In_UserID")]
        public void MemberNamesMapToHostNames(string member, string host)
        {
            Assert.Equal(host, FusionService.ParameterName(member));
        }

        [Fact]
        public void BuildResultListPairsNamesAndValuesByPosition()
        {
            Result result = FusionService.BuildResultList(new[] { "ErrorCode", "ErrorMessage", "RoutingID" }, new[] { "0000", "", "R1" });

            Assert.Equal(new[] { "ErrorCode", "ErrorMessage", "RoutingID" }, result.OutputParms.GetValues().Keys);
            // The lookup uses lower case while the key was added as RoutingID, so lookups must
            // ignore case. Keys still keep their insertion order, as the line above checks.
            Assert.Equal("R1", result.OutputParms["routingid"]);
            Assert.Empty(result.Rows);
        }

        /// <summary>
        /// Only plain digits count: a dot, a minus sign, an empty string and null all fail.
        /// </summary>
        [Theory]
        [InlineData("0123", true)]
        [InlineData("12.5", false)]
        [InlineData("-1", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void IsNumericAcceptsDigitsOnly(string value, bool expected)
        {
            Assert.Equal(expected, Global.IsNumeric(value));
        }

        /// <summary>
        /// IsDecimal2 rejects a third decimal place. IsAmount accepts a dollar sign and thousands
        /// commas, which both decimal checks refuse, yet it still refuses three places.
        /// </summary>
        [Theory]
        [InlineData("12.34", true, true, true)]
        [InlineData("12.345", true, false, false)]
        [InlineData("$1,234.50", false, false, true)]
        [InlineData("abc", false, false, false)]
        public void DecimalAndAmountChecks(string value, bool isDecimal, bool isDecimal2, bool isAmount)
        {
            Assert.Equal(isDecimal, Global.IsDecimal(value));
            Assert.Equal(isDecimal2, Global.IsDecimal2(value));
            Assert.Equal(isAmount, value.IsAmount());
        }

        /// <summary>
        /// The result is the amount in cents with symbols dropped. $300 gains two zeros to 30000,
        /// and 12.3 is filled to two places and becomes 1230.
        /// </summary>
        [Theory]
        [InlineData("$300", "30000")]
        [InlineData("12.3", "1230")]
        [InlineData("$1,234.56", "123456")]
        public void RemoveDecimalGivesImpliedCents(string value, string expected)
        {
            Assert.Equal(expected, Global.RemoveDecimal(value));
        }

        /// <summary>
        /// The leading century digit decides the year, so a leap day passes only where that year is
        /// a leap year. A century digit of 2 fails, and so does a six-character value.
        /// </summary>
        [Theory]
        [InlineData("1240229", true)]
        [InlineData("0000229", false)]
        [InlineData("1230229", false)]
        [InlineData("2240101", false)]
        [InlineData("240101", false)]
        public void CyyMMddDatesUseTheirCentury(string value, bool expected)
        {
            Assert.Equal(expected, Global.IsValidCyyMMdd(value));
        }

        /// <summary>
        /// Both the layout and the calendar are checked: month 13, day 30 of February and hour 24
        /// all fail.
        /// </summary>
        [Theory]
        [InlineData("022924", "MMddyy", true)]
        [InlineData("13012024", "MMddyyyy", false)]
        [InlineData("20240230", "yyyyMMdd", false)]
        [InlineData("235959", "HHmmss", true)]
        [InlineData("240000", "HHmmss", false)]
        public void DatesAndTimesMustMatchTheirFormat(string value, string format, bool expected)
        {
            // The format string only picks which validator runs, and any format not named falls
            // through to IsValidHHmmss.
            bool valid = format == "MMddyy" ? Global.IsValidMMddyy(value)
                : format == "MMddyyyy" ? Global.IsValidMMddyyyy(value)
                : format == "yyyyMMdd" ? Global.IsValidyyyyMMdd(value)
                : Global.IsValidHHmmss(value);
            Assert.Equal(expected, valid);
        }
    }
}
