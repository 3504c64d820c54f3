using System.Net.Http;
using System.Web.Http;
using System.Reflection;
using NLog;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Linq;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Every route carries a numeric version segment, for example
    /// v1/Naviline/ProductInventory/GetUnitsOfMeasure.
    /// </summary>
    public partial class PurchasingInventoryController : ApiController
    {
        /// <summary>
        /// One logger is shared by every endpoint here, so log entries are tagged with this class
        /// name and not the route.
        /// </summary>
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        #region "Requisition Processing - RQP0/G004"

        /// <summary>
        /// Method will call PIC-02 - Table File Maintenance - M00001 (minority codes from purchasing file maintenance)
        /// Parameters:  AT-AT-CONO: company code (replicates production parameter but hard-coded)
        ///              AT-AT-CDTP: Table File Code (replicates production parameter but hard-coded)
        ///              ORDER:  Key field (replicated from production but blank)
        ///              ROWS:   optional (replicated from production but hard-coded)
        ///              PAGEN:  optional (replicated from production but hard-coded)
        /// 
        /// </summary>

        [HttpGet]
        [Route("GetMinorityCodes")]
        public Result GetMinorityCodes()
        {
            // cmd is dynamic, so the property names below are resolved only at run time and must
            // match the back-end parameter names exactly; a misspelling compiles and fails only
            // when called.
            dynamic cmd = new FusionService("PIC2G004", Request);
            // Authorization is keyed to this method through reflection, so renaming the method
            // changes what is checked. It returns before any parameter is set or Execute runs.
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            cmd.AT_AT_CONO = "000";
            // The table file code alone selects which lookup table comes back; MS, PS and UM are
            // the only differences between the three endpoints.
            cmd.AT_AT_CDTP = "MS";
            // A blank key means no starting position.
            cmd.ORDER = "";
            // ROWS 9999 with PAGEN 00001 asks for the first page of up to 9999 rows, so the whole
            // table arrives in one call. Values are passed as fixed-width, zero-padded strings.
            cmd.ROWS = "9999";
            cmd.PAGEN = "00001";
            var result = cmd.Execute();

            // The result is logged before it is returned, so each call is recorded with its
            // result.
            Global.LogInfo(classLogger, ControllerContext,
                result);

            return result;
        }

        /// <summary>
        /// Method will call PIC-02 - Table File Maintenance - D00003 (purchase order status from purchasing file maintenance)
        /// Parameters:  AT-AT-CONO: company code (replicates production parameter but hard-coded)
        ///              AT-AT-CDTP: Table File Code (replicates production parameter but hard-coded)
        ///              ORDER:  Key field (replicated from production but blank)
        ///              ROWS:   optional (replicated from production but hard-coded)
        ///              PAGEN:  optional (replicated from production but hard-coded)
        /// 
        /// </summary>

        [HttpGet]
        [Route("GetPurchaseOrderStatus")]
        public Result GetPurchaseOrderStatus()
        {
            dynamic cmd = new FusionService("PIC2G004", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            cmd.AT_AT_CONO = "000";
            cmd.AT_AT_CDTP = "PS";
            cmd.ORDER = "";
            cmd.ROWS = "9999";
            cmd.PAGEN = "00001";
            var result = cmd.Execute();

            Global.LogInfo(classLogger, ControllerContext,
                result);

            return result;
        }

        /// <summary>
        /// Method will call PIC-02 - Table File Maintenance - UM00 (units of measure)
        /// Parameters:  AT-AT-CONO: company code (replicates production parameter but hard-coded)
        ///              AT-AT-CDTP: Table File Code (replicates production parameter but hard-coded)
        ///              ORDER:  Key field (replicated from production but blank)
        ///              ROWS:   optional (replicated from production but hard-coded)
        ///              PAGEN:  optional (replicated from production but hard-coded)
        /// 
        /// </summary>

        [HttpGet]
        [Route("GetUnitsOfMeasure")]
        public Result GetUnitsOfMeasure()
        {
            dynamic cmd = new FusionService("PIC2G004", Request);
            FusionService.Authorize(Request, MethodBase.GetCurrentMethod());

            cmd.AT_AT_CONO = "000";
            cmd.AT_AT_CDTP = "UM";
            cmd.ORDER = "";
            cmd.ROWS = "9999";
            cmd.PAGEN = "00001";
            var result = cmd.Execute();

            Global.LogInfo(classLogger, ControllerContext,
                result);

            return result;
        }
                    
        #endregion "Requisition Processing - RQP0/G004"
    }  //end of PurchasingInventoryController Class
}  //end of Controllers Namespace
