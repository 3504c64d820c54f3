/*
 * Bundles one payment service's request and response configuration. It forwards request building
 * to Request and reply conversion to Response. SetThirdPartyPayType writes the processor type into
 * Response, where IsVoided picks its void rule from it, so it must run before ConvertToResponse.
 * Request and Response must be set before any forwarding method is called.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ThirdPartyPayServiceConfig
    {
        public string ServiceType { get; set; }

        public string Description { get; set; }

        public ThirdPartyPayRequestConfig Request { get; set; }

        public ThirdPartyPayResponseConfig Response { get; set; }

        /// <summary>
        /// Both builders receive the same three inputs and leave how they are merged to Request.
        /// </summary>
        public NameValueCollection BuildNameValueCollection(System.Collections.Generic.Dictionary<string, string> globalSettings, System.Collections.Generic.Dictionary<string, UserSetting> userSettings, System.Collections.Generic.Dictionary<string, string> args)
        {
            return Request.BuildNameValueCollection(globalSettings, userSettings, args);
        }

        public System.Collections.Generic.Dictionary<string, string> BuildDictionaryCollection(System.Collections.Generic.Dictionary<string, string> globalSettings, System.Collections.Generic.Dictionary<string, UserSetting> userSettings, System.Collections.Generic.Dictionary<string, string> args)
        {
            return Request.BuildDictionaryCollection(globalSettings, userSettings, args);
        }

        public ThirdPartyPayResponse ConvertToResponse(System.Collections.Generic.Dictionary<string, string> resp, string ccrTransactionId, ThirdPartyPayActionType action)
        {
            return Response.ConvertToResponse(resp, ccrTransactionId, action);
        }

        public void SetThirdPartyPayType(ThirdPartyPayEnumType thirdPartyPayType)
        {
            Response.ThirdPartyPayType = thirdPartyPayType;
        }
    }
}
