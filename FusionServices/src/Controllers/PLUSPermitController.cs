using System.Net.Http;
using System.Web.Http;
using FusionServices.Controllers;

namespace FusionServices.Controllers
{
    /// <summary>
    /// not currently used, May be needed when we are posting as a logged in agent
    /// </summary>
    [System.Web.Http.RoutePrefix("v2/PLUS/Permit")]
    public class PLUSPermitController : ApiController
    {
        private static readonly NLog.Logger classLogger = NLog.LogManager.GetCurrentClassLogger();

        public PLUSPermitController()
        {
        }

        #region Form Model Class Definition

        public class PostPermitFormBody
        {
            public string applicationYear { get; set; }
            public string applicationNumber { get; set; }
            public string permitType { get; set; }
            public string permitSequence { get; set; }
            public string startSequence { get; set; }
            public string startNumber { get; set; }
            public string inspectionType { get; set; }
            public string inspectionSequence { get; set; }
            public string streetName { get; set; }
            public string streetNumber { get; set; }
            public string streetDirection { get; set; }
            public string streetSuffix { get; set; }
            public string parcelSearchCriteria { get; set; }
            public string ownerName { get; set; }
        }
        #endregion

        [System.Web.Http.Route("{permit_no}")]
        [System.Web.Http.HttpGet]
        public Result GetPermit(string permit_no, string sessionNumber = null)
        {
            // The target is passed as a string identifier to FusionService, and the property
            // assignments below go through dynamic dispatch, so misspelled names are only caught
            // at run time.
            dynamic svc = new FusionService("K3APII60", base.Request);

            /* make sure the call is authorized with the api gateway server */
            FusionService.Authorize(base.Request, System.Reflection.MethodBase.GetCurrentMethod());            
            // The caller's own work session, as sessionNumber in the query string.
            svc.AT_AT_WSESS_HASH = Helpers.FillZero(sessionNumber ?? "", 9);
            // permit_no is bound from the route but never passed to svc, so the call does not
            // depend on it.
            return svc.Execute();

        }

        [System.Web.Http.Route("Contractor/{cont_id}")]
        [System.Web.Http.HttpGet]
        public Result GetContractor(string cont_id, string sessionNumber = null)
        {
            dynamic svc = new FusionService("K3APII60", base.Request);

            /* make sure the call is authorized with the api gateway server */
            FusionService.Authorize(base.Request, System.Reflection.MethodBase.GetCurrentMethod());
            // cont_id is likewise never passed to svc; this action sets the same target and
            // session as GetPermit.
            svc.AT_AT_WSESS_HASH = Helpers.FillZero(sessionNumber ?? "", 9);

            return svc.Execute();

        }
    }
}
