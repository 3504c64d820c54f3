/*
 * Checks that a tag search sends the tag upper-cased and only the first two letters of the state,
 * upper-cased, so Florida goes out as FL.
 */
using Xunit;

namespace FusionServices.Tests
{
    public class ParkingTicketTests
    {
        [Fact]
        public void TagSearchUppercasesTheTagAndCutsTheStateToTwoLetters()
        {
            Result result = TestServer.Get("v2/Naviline/ParkingTicket/SearchByTag/abc123/Florida").ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("ABC123", row["TAGNO"]);
            Assert.Equal("FL", row["STATE"]);
        }
    }
}
