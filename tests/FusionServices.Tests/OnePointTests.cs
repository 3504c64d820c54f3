/*
 * Calls the OnePoint card gateway through its WCF client over a plain BasicHttpBinding. The same
 * manual-entry request is sent twice, with a separate HTTP post to the gateway's approve address
 * in between. The first reply must therefore be a decline and the second an approval, so the order
 * of the three calls carries the test.
 */
using System.Net;
using System.ServiceModel;
using FusionServices.OnePoint;
using Xunit;

namespace FusionServices.Tests
{
    /// <summary>The OnePoint card gateway client, against the gateway's stand-in in the host stand-in.</summary>
    public class OnePointTests
    {
        private const string Gateway = "http://127.0.0.1:81/OnePoint";

        [Fact]
        public void ManualEntryAuthorizationIsDeclinedUnlessTheGatewayIsSetToApprove()
        {
            var client = new OnePointPortClient(new BasicHttpBinding(), new EndpointAddress(Gateway));
            var request = new ManualEntryCCAuthRequest
            {
                Merchant = "TEST-OP",
                Bill = new Bill { TotalAmt = new Money { amount = 25.10m, currency = ISO3CurrencyCodes.USD } }
            };

            AuthResponse declined = client.authorizeManualEntryCC(request);
            // Posts the merchant name as form text, after which a request for that same merchant
            // is approved.
            new WebClient().UploadString(Gateway + "/approve", "merchant=TEST-OP");
            AuthResponse approved = client.authorizeManualEntryCC(request);

            Assert.Equal("DECLINED", declined.ResponseCode);
            Assert.Equal("Manual entry authorization of 25.10 USD for merchant TEST-OP declined", declined.ResponseDesc);
            Assert.Equal("APPROVED", approved.ResponseCode);
        }
    }
}
