/*
 * Checks that a two-digit permit IVR number reaches the host zero-filled on the left to nine
 * digits, so 24 becomes 000000024.
 */
using Xunit;

namespace FusionServices.Tests
{
    public class IVRTests
    {
        [Fact]
        public void PermitIVRNumberIsPaddedToNineDigits()
        {
            Result result = TestServer.Get("v1/Naviline/IVR/ValidatePermitIVRNumber/24").ReadResult();

            Assert.Equal("000000024", Assert.Single(result.Rows)["PMTIVR"]);
        }
    }
}
