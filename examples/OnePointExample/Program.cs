using System;
using System.ServiceModel;
using FusionServices.OnePoint;

namespace OnePointExample
{
    /// <summary>
    /// Pings the OnePoint card gateway and asks it, through OnePointPortClient, for one manual-entry
    /// authorization of 12.50 USD; prints both answers. The gateway's URL is the first argument
    /// (default: the stand-in on this machine).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var client = new OnePointPortClient(new BasicHttpBinding(),
                new EndpointAddress(args.Length > 0 ? args[0] : "http://127.0.0.1:81/OnePoint"));
            PingResponse ping = client.ping(new PingRequest());
            Console.WriteLine("ping: " + ping.ResponseCode + " - " + ping.ResponseDesc);

            AuthResponse auth = client.authorizeManualEntryCC(new ManualEntryCCAuthRequest
            {
                Merchant = "EXAMPLE-1",
                Bill = new Bill { TotalAmt = new Money { amount = 12.50m, currency = ISO3CurrencyCodes.USD }, Description = "Water bill" }
            });
            Console.WriteLine("authorizeManualEntryCC: " + auth.ResponseCode + " - " + auth.ResponseDesc);
            client.Close();
        }
    }
}
