/*
 * Handles a POST search by parcel. It decodes the form fields and fills a dynamically typed
 * service object with a return type, an order code, up to ten dash-separated parcel parts and a
 * row count. It then executes the service, logs the output and returns it. When the criteria are
 * blank, only the action code and row count are set.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using NLog;

namespace FusionServices.Controllers {
    public partial class PermitController : ApiController {

        [HttpPost]
        [Route("Application/Search/ByParcel")]
        public Result PostSearchByParcel([FromBody] PostPermitFormBody formData) {
            dynamic service = new FusionService("K3APII30", this.Request);
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());
            string parcelSearchCriteria = HttpUtility.UrlDecode(formData.parcelSearchCriteria);
            // A missing row count falls back to "050", and a longer value keeps its last three
            // characters, so "00100" becomes "100".
            string rows = HttpUtility.UrlDecode(formData.rows) ?? "050";
            if (rows.Length > 3) {
                rows = rows.Substring(rows.Length - 3, 3);
            }
            string returnType = formData.returnType ?? "O";

            if (!string.IsNullOrWhiteSpace(parcelSearchCriteria)) {
                service.RETTYP = returnType;
                service.ORDER = "7";
                string[] parcelIdParts = parcelSearchCriteria.Split('-');
                // Parts past the tenth are ignored, and blank parts keep their position, so
                // "12--34" sets LK01 and LK03 but leaves LK02 unset.
                for (var i = 1; i <= 10 && i <= parcelIdParts.Length; i++) {
                    string part = parcelIdParts[i - 1];
                    if (string.IsNullOrWhiteSpace(part)) { continue; }
                    switch (i) {
                        case 1: service.LK01 = part; break;
                        case 2: service.LK02 = part; break;
                        case 3: service.LK03 = part; break;
                        case 4: service.LK04 = part; break;
                        case 5: service.LK05 = part; break;
                        case 6: service.LK06 = part; break;
                        case 7: service.LK07 = part; break;
                        case 8: service.LK08 = part; break;
                        case 9: service.LK09 = part; break;
                        case 10: service.LK10 = part; break;
                    }
                }
            }

            service.ACTCDE = "I";     // INQUIRY
            service.ROWS = rows;

            // The output is logged and then returned unchanged.
            var output = service.Execute();
            Global.LogInfo(FusionServices.Controllers.PermitController.classLogger, this.ControllerContext, output);
            return output;

        }
    }
}
