/*
 * Two POST endpoints that read form fields, URL-decode and validate them, and forward them to a
 * back-end FusionService message. Each builds its message and calls Authorize before touching the
 * form. All validation errors are gathered first, then returned together as one error result with
 * code "8888". Only when the list is empty are the values copied onto the dynamic message, which
 * is executed. Its result is logged through classLogger and returned unchanged.
 */
using Newtonsoft.Json;

using NLog;

using System.Collections.Generic;

using System.Linq;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        /// <summary>
        /// Expects itemNumber, bldgCode, commodityCode and subCommodityCode, and rejects the
        /// request if any one is blank or too long.
        /// </summary>
        [HttpPost]
        [Route("ItemInformation")]
        public Result PostItemInformation(FormDataCollection formData)
        {
            // The message is dynamic, so the I_ field names set below are resolved only at run
            // time, and a misspelled name is not caught at compile time.
            dynamic message = new FusionService("PIFS001", this.Request);
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());

            //Request Parameters
            List<string> validationErrors = new List<string>();
            string itemNumber = formData.Get("itemNumber"); 
            // Each value is decoded a second time after form parsing, so a '+' left in the parsed
            // value becomes a space here; for example "AB+C" is checked and sent as "AB C".
            itemNumber = HttpUtility.UrlDecode( itemNumber );
            if (string.IsNullOrWhiteSpace(itemNumber))
            {
                validationErrors.Add("itemNumber is required.");
            }
            else if (itemNumber.Length != 5)
            {
                // Length is measured after decoding, so "1234" fails this check while "12345"
                // passes.
                validationErrors.Add("itemNumber is invalid.  Must be 5 chars.");
            }
            string bldgCode = formData.Get("bldgCode");  
            bldgCode = HttpUtility.UrlDecode( bldgCode );
            if (string.IsNullOrWhiteSpace(bldgCode))
            {
                validationErrors.Add("bldgCode is required.");
            }
            else if (bldgCode.Length > 2)
            {
                // One- or two-character codes pass; "ABC" is rejected.
                validationErrors.Add("bldgCode is invalid.  Must be 2 chars.");
            }
            string commodityCode = formData.Get("commodityCode"); 
            commodityCode = HttpUtility.UrlDecode( commodityCode );
            if (string.IsNullOrWhiteSpace(commodityCode))
            {
                validationErrors.Add("commodityCode is required.");
            }
            else if (commodityCode.Length > 3)
            {
                validationErrors.Add("commodityCode is invalid.  Max length is 3 chars.");
            }
            string subCommodityCode = formData.Get("subCommodityCode");  
            subCommodityCode = HttpUtility.UrlDecode( subCommodityCode );
            if (string.IsNullOrWhiteSpace(subCommodityCode))
            {
                validationErrors.Add("subCommodityCode is required.");
            }
            else if (subCommodityCode.Length > 3)
            {
                validationErrors.Add("subCommodityCode is invalid.  Max length is 3 chars.");
            }

            //Validation

            if (validationErrors.Count > 0)
            {
                // Messages are joined in field order, so a form missing both itemNumber and
                // bldgCode yields "itemNumber is required., bldgCode is required.".
                return FusionService.ErrorResult("8888", string.Join(", ", validationErrors.ToArray()));
            }

            //Maps
            message.I_ITEM_HASH = itemNumber;
            message.I_BLDG = bldgCode;
            message.I_COM = commodityCode;
            message.I_SUBCOM = subCommodityCode;

            // Runs only after every field has passed, so the message never receives a blank or
            // oversized value.
            dynamic result = message.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }

        [HttpPost]
        [Route("ItemChangeInformation")]
        public Result PostItemChangeInformation(FormDataCollection formData)
        {
            dynamic message = new FusionService("PIFS002", this.Request);
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());

            //Request Parameters
            List<string> validationErrors = new List<string>();
            string addFromDate = formData.Get("addFromDate"); 
            addFromDate = HttpUtility.UrlDecode( addFromDate );
            // All four dates are optional: a null or empty value skips the format check and is
            // forwarded as is, and only non-empty text must satisfy Global.IsValidMMddyy.
            if (string.IsNullOrEmpty(addFromDate) == false && Global.IsValidMMddyy(addFromDate) == false)
            {
                validationErrors.Add("addFromDate must be a valid date in format: MMddyy");
            }
            string addToDate = formData.Get("addToDate");  
            addToDate = HttpUtility.UrlDecode( addToDate );
            if (string.IsNullOrEmpty(addToDate) == false && Global.IsValidMMddyy(addToDate) == false)
            {
                validationErrors.Add("addToDate must be a valid date in format: MMddyy");
            }
            string chgFromDate = formData.Get("chgFromDate"); 
            chgFromDate = HttpUtility.UrlDecode( chgFromDate );
            if (string.IsNullOrEmpty(chgFromDate) == false && Global.IsValidMMddyy(chgFromDate) == false)
            {
                validationErrors.Add("chgFromDate must be a valid date in format: MMddyy");
            }
            string chgToDate = formData.Get("chgToDate");  
            chgToDate = HttpUtility.UrlDecode( chgToDate );
            if (string.IsNullOrEmpty(chgToDate) == false && Global.IsValidMMddyy(chgToDate) == false)
            {
                validationErrors.Add("chgToDate must be a valid date in format: MMddyy");
            }

            //Validation

            if (validationErrors.Count > 0)
            {
                // From and to dates are checked only one by one, so a from date later than its to
                // date is still passed on.
                return FusionService.ErrorResult("8888", string.Join(", ", validationErrors.ToArray()));
            }

            //Maps
            message.i_addfrm = addFromDate;
            message.i_addto = addToDate;
            message.i_chgfrm = chgFromDate;
            message.i_chgto = chgToDate;

            dynamic result = message.Execute();

            Global.LogInfo(classLogger, this.ControllerContext, result);

            return result;
        }
    }
}
