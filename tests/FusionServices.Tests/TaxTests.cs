/*
 * Posts a tax account search through TestServer and checks the single answer row: taxID 123 comes
 * back as 000000123, the owner " smith " as SMITH, and the year unchanged.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class TaxTests
    {
        [Fact]
        public void AccountSearchPadsTheTaxIdAndUppercasesTheOwner()
        {
            Result result = TestServer.Post("v3/Naviline/Tax/AccountSearch",
                new Dictionary<string, string> { { "taxID", "123" }, { "ownerName", " smith " }, { "taxYear", "2024" } }).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("000000123", row["TAXIDA"]);
            Assert.Equal("SMITH", row["OWNERNM"]);
            Assert.Equal("2024", row["TAXYEAR"]);
        }
    }
}
