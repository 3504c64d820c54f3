/*
 * Handles a POST that searches by street address. It authorizes the request, then reads and
 * normalizes the form fields. It copies them onto a dynamic FusionService object as named fields,
 * runs Execute, logs the result and returns it. A missing or blank street name returns an error
 * result before any fields are set or Execute runs.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using NLog;
using System.Linq.Expressions;
using System.Reflection;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {

        /// <summary>
        /// Searches permit applications by street address.
        /// </summary>
        /// <param name="formBody"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Application/Search/ByAddress")]
        public Result PostSearchByAddress(
            [FromBody]PostPermitFormBody formBody)
        {
            dynamic navi = new FusionService("K3APII30", Request);

            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            string streetName = formBody.streetName;
            string streetNumber = formBody.streetNumber;
            // UrlDecode returns null for null, so a missing rows value falls back to the default
            // "050".
            string rows = HttpUtility.UrlDecode(formBody.rows) ?? "050";
            string returnType = formBody.returnType ?? "O";

            //validate and clean
            if (rows.Length > 3)
            {
                // Keeps only the last three characters, so "0100" becomes "100". Values shorter
                // than four characters are left unchanged.
                rows = rows.Substring(rows.Length - 3, 3);
            }

            //check required params
            if (String.IsNullOrWhiteSpace(streetName))
            {
                string strErrorMessage = "missing 'streetName' parameters in POST data";
                string[] names = { "ErrorCode", "ErrorMessage" };
                string[] values = { "8888", strErrorMessage };
                // Returning here means no search runs when streetName is missing or whitespace.
                return FusionService.BuildResultList(names, values);
            }

            //apply transforms
            streetName = HttpUtility.UrlDecode(streetName) + "%";
            // A missing street number becomes an empty string. A given one goes through
            // Helpers.FillLeft with '0' and 7 and is then decoded.
            if (streetNumber == null)
            {
                streetNumber = "";
            }
            else
            {
                streetNumber = Helpers.FillLeft(streetNumber, '0', 7);
                streetNumber = HttpUtility.UrlDecode(streetNumber);
            }

            //build call to helper
            navi.APPCDE = "K3";
            navi.ACTCDE = "I";
            navi.RETTYP = returnType;
            navi.NAMETPS = "";
            navi.SHRNMTP = "B";

            navi.STRNBR = streetNumber;
            navi.STRNAME = streetName;
            // Direction and suffix default to empty strings when absent.
            navi.STRDIR = HttpUtility.UrlDecode(formBody.streetDirection) ?? "";
            navi.STRSUFF = HttpUtility.UrlDecode(formBody.streetSuffix) ?? "";
            navi.ORDER = "3,4,5";
            navi.ROWS = rows; //format to 3 digits like "050"

            //execute call and return results
            dynamic results = navi.Execute();

            //log info
            Global.LogInfo(classLogger, ControllerContext, results);

            // The dynamic result of Execute is converted to Result at runtime when it is returned.
            return results;
        }

    }
}
