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
            dynamic self = new FusionService("K3APII30", this.Request);
            FusionService.Authorize(this.Request, System.Reflection.MethodBase.GetCurrentMethod());
            string parcelSearchCriteria = HttpUtility.UrlDecode(formData.parcelSearchCriteria);
            // A null or absent rows value falls back to "050"; a non-null value is used as given,
            // so an empty string is passed on empty.
            string rows = HttpUtility.UrlDecode(formData.rows) ?? "050";
            // Only the last three characters are kept, e.g. "01000" becomes "000".
            if (rows.Length > 3) {
                rows = rows.Substring(rows.Length - 3, 3);
            }
            string returnType = formData.returnType ?? "O";

            // With blank criteria, no key, order or return type is set, yet the inquiry still
            // runs.
            if (!string.IsNullOrWhiteSpace(parcelSearchCriteria)) {
                self.RETTYP = returnType;
                self.ORDER = "7";
                // Empty parts are skipped, but each part keeps its position, so "12--5" sets LK01
                // and LK03 and leaves LK02 unset.
                string[] parcelIdParts = parcelSearchCriteria.Split('-');
                // Parts after the tenth are dropped.
                for (var i = 1; i <= 10 && i <= parcelIdParts.Length; i++) {
                    string part = parcelIdParts[i - 1];
                    if (string.IsNullOrWhiteSpace(part)) { continue; }
                    switch (i) {
                        case 1: self.LK01 = part; break;
                        case 2: self.LK02 = part; break;
                        case 3: self.LK03 = part; break;
                        case 4: self.LK04 = part; break;
                        case 5: self.LK05 = part; break;
                        case 6: self.LK06 = part; break;
                        case 7: self.LK07 = part; break;
                        case 8: self.LK08 = part; break;
                        case 9: self.LK09 = part; break;
                        case 10: self.LK10 = part; break;
                    }
                }
            }

            self.ACTCDE = "I";     // INQUIRY
            self.ROWS = rows;

            var output = self.Execute();
            Global.LogInfo(FusionServices.Controllers.PermitController.classLogger, this.ControllerContext, output);
            return output;

        }
    }
}
