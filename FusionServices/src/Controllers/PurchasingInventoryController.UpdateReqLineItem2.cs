/*
 * Handles a POST that updates one requisition line. It reads about twenty form fields, URL-decodes
 * each one and checks required fields and maximum lengths. Three numeric fields are passed through
 * Helpers.FillZero. Every failed check is added to one error list, so the caller gets all problems
 * at once. If the list is empty, the values are copied onto a dynamic FusionService bound to
 * "PIFS005", that service is executed, and its response is logged and returned unchanged.
 */
using Microsoft.CSharp.RuntimeBinder;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;

using System.Web;
using System.Xml.Serialization;

using IBM.Data.DB2.iSeries;
using System.Net.Http.Formatting;

using System.Xml.XPath;

using System.Linq;
using System.ServiceModel.Activation;
using System.ServiceModel;

//NLog
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
        /// <summary>
        /// The route is exposed under the action name "UpdateReqLineItem2", and only POST is
        /// accepted; the body arrives as URL-encoded form data.
        /// </summary>
        [HttpPost]
        [Route("UpdateReqLineItem2")]
        public Result PostUpdateReqLineItem2(FormDataCollection formData)
        {
            // The service is typed dynamic, so the i_/io_ property names set below are resolved
            // only at run time. A misspelled name compiles but throws a RuntimeBinderException
            // when the request runs.
            dynamic service = new FusionService("PIFS005", Request);
            // Authorization runs after the service is created but before any form field is read,
            // and it is passed this method's MethodBase to identify the action.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            // Validation keeps going after the first failure, so a single request can report
            // several problems.
            List<string> errorList = new List<string>();
            // FormDataCollection.Get returns null for a missing key, and UrlDecode passes that
            // null through, so the required check below also catches absent fields.
            string action = formData.Get("action");
            action = HttpUtility.UrlDecode(action);
            // Together with the length check, action must be exactly one non-whitespace character:
            // a single space fails as missing, and "AB" fails as too long.
            if (string.IsNullOrWhiteSpace(action))
            {
                errorList.Add("action is required.");
            }
            else if (action.Length > 1)
            {
                errorList.Add("action is invalid.  Must be 1 char.");
            }

            string i_req_HASH = formData.Get("reqNumber");
            i_req_HASH = HttpUtility.UrlDecode(i_req_HASH);
            if (string.IsNullOrWhiteSpace(i_req_HASH))
            {
                errorList.Add("reqNumber is required.");
            }
            else if (i_req_HASH.Length > 30)
            {
                errorList.Add("reqNumber is invalid.  Must be 30 chars or less.");
            }

            // The line number is checked for length before it is padded, so the 3-character limit
            // applies to the value the client sent.
            string io_line_HASH = formData.Get("reqLineNumber");
            io_line_HASH = HttpUtility.UrlDecode(io_line_HASH);
            if (string.IsNullOrWhiteSpace(io_line_HASH))
            {
                errorList.Add("reqLineNumber is required.");
            }
            else
            {
                if (io_line_HASH.Length > 3)
                {
                    errorList.Add("reqLineNumber is invalid.  Must be 3 chars or less.");
                }
                // The width passed here matches the maximum length. When the value is already too
                // long, it is still padded, but the error in the list stops the request before the
                // value is used.
                io_line_HASH = Helpers.FillZero(io_line_HASH, 3);
            }
            
            string i_com = formData.Get("commodityCode");
            i_com = HttpUtility.UrlDecode(i_com);
            if (string.IsNullOrWhiteSpace(i_com))
            {
                errorList.Add("commodityCode is required.");
            }
            else if (i_com.Length > 3)
            {
                errorList.Add("commodityCode is invalid.  Max length is 3 chars.");
            }

            string i_subcom = formData.Get("subCommodityCode");
            i_subcom = HttpUtility.UrlDecode(i_subcom);
            if (string.IsNullOrWhiteSpace(i_subcom))
            {
                errorList.Add("subCommodityCode is required.");
            }
            else if (i_subcom.Length > 3)
            {
                errorList.Add("subCommodityCode is invalid.  Max length is 3 chars.");
            }

            // Optional fields get their default only when the key is absent. A field sent as an
            // empty string stays empty and passes the length check.
            string i_item_HASH = formData.Get("itemNumber") ?? "     ";
            i_item_HASH = HttpUtility.UrlDecode(i_item_HASH);
            if (i_item_HASH.Length > 5)
            {
                errorList.Add("itemNumber is invalid.  Max length is 5 chars.");
            }

            // The free-text description may be omitted or empty; only its length after decoding is
            // limited.
            string i_itemdesc = formData.Get("itemDesc") ?? "";
            i_itemdesc = HttpUtility.UrlDecode(i_itemdesc);
            if (i_itemdesc.Length > 50)
            {
                errorList.Add("itemDesc is invalid.  Max length is 50 chars.");
            }

            string i_vpart_HASH = formData.Get("vendorPartNumber") ?? "";
            i_vpart_HASH = HttpUtility.UrlDecode(i_vpart_HASH);
            if (i_vpart_HASH.Length > 20)
            {
                errorList.Add("vendorPartNumber is invalid.  Max length is 20 chars.");
            }

            // shipToCode may be one or two characters, even though the message says "Must be 2
            // chars".
            string i_shipto = formData.Get("shipToCode");
            i_shipto = HttpUtility.UrlDecode(i_shipto);
            if (string.IsNullOrWhiteSpace(i_shipto))
            {
                errorList.Add("shipToCode is required.");
            }
            else if (i_shipto.Length > 2)
            {
                errorList.Add("shipToCode is invalid.  Must be 2 chars.");
            }

            string i_qty = formData.Get("itemQuantity");
            i_qty = HttpUtility.UrlDecode(i_qty);
            if (string.IsNullOrWhiteSpace(i_qty))
            {
                errorList.Add("itemQuantity is required.");
            }
            else
            {
                // Both the numeric test and the 9-character limit report the same message, so a
                // non-numeric quantity is told only about length.
                if (!Global.IsNumeric(i_qty) || i_qty.Length > 9)
                {
                    errorList.Add("itemQuantity is invalid.  Must be 9 chars or less.");
                }
                // The quantity is padded to the same width as its maximum length, 9. The cost
                // below uses the same pattern with 11.
                i_qty = Helpers.FillZero(i_qty, 9);
            }

            string i_uom = formData.Get("itemUnitOfMeasure");
            i_uom = HttpUtility.UrlDecode(i_uom);
            if (string.IsNullOrWhiteSpace(i_uom))
            {
                errorList.Add("itemUnitOfMeasure is required.");
            }
            else if (i_uom.Length > 3)
            {
                errorList.Add("itemUnitOfMeasure is invalid.  Must be 3 chars or less.");
            }

            string i_uc = formData.Get("itemCost");
            i_uc = HttpUtility.UrlDecode(i_uc);
            if (string.IsNullOrWhiteSpace(i_uc))
            {
                errorList.Add("itemCost is required.");
            }
            else
            {
                if (!Global.IsNumeric(i_uc) || i_uc.Length > 11)
                {
                    errorList.Add("itemCost is invalid.  Must be 11 chars or less.");
                }
                i_uc = Helpers.FillZero(i_uc, 11);
            }

            // accountNumber is optional and defaults to an empty string, unlike the space-filled
            // or zero-filled defaults of the fleet and item fields.
            string i_acct_HASH = formData.Get("accountNumber") ?? "";
            i_acct_HASH = HttpUtility.UrlDecode(i_acct_HASH);
            if (i_acct_HASH.Length > 50)
            {
                errorList.Add("accountNumber is invalid.  Max length is 50 chars.");
            }


            // The default is four spaces, while values up to six characters are accepted.
            string i_proj_HASH = formData.Get("projectNumber") ?? "    ";
            i_proj_HASH = HttpUtility.UrlDecode(i_proj_HASH);
            if (i_proj_HASH.Length > 6)
            {
                errorList.Add("projectNumber is invalid.  Max length is 6 chars.");
            }


            string i_costcd = formData.Get("fleetCostCode") ?? "  ";
            i_costcd = HttpUtility.UrlDecode(i_costcd);
            if (i_costcd.Length > 2)
            {
                errorList.Add("fleetCostCode is invalid.  Max length is 2 chars.");
            }

            // Fleet numbers default to zero-filled strings when absent. These defaults are not run
            // through FillZero, so their widths are exactly as written here.
            string i_eqp_HASH = formData.Get("fleetEquipNum") ?? "00000";
            i_eqp_HASH = HttpUtility.UrlDecode(i_eqp_HASH);
            if (i_eqp_HASH.Length > 5)
            {
                errorList.Add("fleetEquipNum is invalid.  Max length is 5 chars.");
            }

            // The default has six zeros, while a supplied job number may be up to seven
            // characters.
            string i_job_HASH = formData.Get("fleetJobNum") ?? "000000";
            i_job_HASH = HttpUtility.UrlDecode(i_job_HASH);
            if (i_job_HASH.Length > 7)
            {
                errorList.Add("fleetJobNum is invalid.  Max length is 7 chars.");
            }

            string i_repair_HASH = formData.Get("fleetJobRepairNum") ?? "00000";
            i_repair_HASH = HttpUtility.UrlDecode(i_repair_HASH);
            if (i_repair_HASH.Length > 5)
            {
                errorList.Add("fleetJobRepairNum is invalid.  Max length is 5 chars.");
            }

            // The work-order number defaults to nine spaces, which is also its maximum length.
            string i_wrkord_HASH = formData.Get("fleetWorkOrderNum") ?? "         ";
            i_wrkord_HASH = HttpUtility.UrlDecode(i_wrkord_HASH);
            if (i_wrkord_HASH.Length > 9)
            {
                errorList.Add("fleetWorkOrderNum is invalid.  Max length is 9 chars.");
            }

            string i_jobord_HASH = formData.Get("fleetWorkOrderJobNum") ?? "000";
            i_jobord_HASH = HttpUtility.UrlDecode(i_jobord_HASH);
            if (i_jobord_HASH.Length > 3)
            {
                errorList.Add("fleetWorkOrderJobNum is invalid.  Max length is 3 chars.");
            }

            // returnCredit may be absent or empty; when present, it must be a single character.
            string i_rtrncred = formData.Get("returnCredit") ?? "";
            i_rtrncred = HttpUtility.UrlDecode(i_rtrncred);
            if (i_rtrncred.Length > 1)
            {
                errorList.Add("returnCredit is invalid.  Max length is 1 char.");
            }

            // Any failure returns error code "8888" with the messages joined by ", ". For example,
            // a request missing both action and reqNumber gets "action is required., reqNumber is
            // required.".
            if (errorList.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errorList.ToArray()));
            }

            // Values are assigned only after every check has passed, so the service never sees a
            // partly validated set. Names with io_ are kept as they stand.
            service.i_action = action;
            service.i_req_HASH = i_req_HASH;
            service.io_line_HASH = io_line_HASH;
            service.i_com = i_com;
            service.i_subcom = i_subcom;
            service.i_item_HASH = i_item_HASH;
            service.i_itemdesc = i_itemdesc;
            service.i_vpart_HASH = i_vpart_HASH;
            service.i_shipto = i_shipto;
            service.i_qty = i_qty;
            service.i_uom = i_uom;
            service.i_uc = i_uc;
            service.i_acct_HASH = i_acct_HASH;
            service.i_proj_HASH = i_proj_HASH;
            service.i_costcd = i_costcd;
            service.i_eqp_HASH = i_eqp_HASH;
            service.i_job_HASH = i_job_HASH;
            service.i_repair_HASH = i_repair_HASH;
            service.i_wrkord_HASH = i_wrkord_HASH;
            service.i_jobord_HASH = i_jobord_HASH;
            service.i_rtrncred = i_rtrncred;
            // The response comes back untyped. It is logged and returned as the Result without any
            // inspection here.
            dynamic response = service.Execute();

            // Logging
            Global.LogInfo(classLogger, ControllerContext, response);

            // At run time, the dynamic response must be convertible to Result, or the return
            // fails.
            return response;
        }
    }
}
