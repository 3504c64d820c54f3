/*
 * Serves two GET lookups against the PTAPI700 program, one by plate tag and state and one by
 * ticket number. Each builds a dynamic FusionService from the request and runs
 * FusionService.Authorize with the current method. It then URL-decodes, trims, length-checks and
 * upper-cases the route values. If any check fails it returns an error result; otherwise it sets
 * the service fields, executes it, logs the result with the shared class logger and returns it.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using IBM.Data.DB2.iSeries;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NLog;
using System.Web;
using Newtonsoft.Json;
using System.Data.Sql;

namespace FusionServices.Controllers
{
    [RoutePrefix("v{id:int}/Naviline/ParkingTicket")]
    public class ParkingTicketController : ApiController
    {

        #region Naviline Payment Processing


        [AcceptVerbs("GET")]
        [HttpGet]
        [Route("SearchByTag/{tagNumber}/{tagState}")]
        public Result SearchByTag(string tagNumber, string tagState)
        {

            dynamic fsn = new FusionService("PTAPI700", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //validate parms
            var errors = new List<string>();

            //validate tagNumber
            var myTagNumber = tagNumber;
            // Decoding and trimming come before the checks, so "%20AB%201%20" becomes "AB 1" and
            // counts as 4 characters.
            myTagNumber = HttpUtility.UrlDecode(myTagNumber).Trim();
            if (string.IsNullOrWhiteSpace(myTagNumber))
            {
                errors.Add("tagNumber is required.");
            }
            else
            {
                // An overlong tag is reported but still upper-cased, so validation of tagState
                // continues and both problems can be returned together.
                if (myTagNumber.Length > 12)
                {
                    errors.Add("tagNumber invalid.  Max of 12 chars.");
                }

                myTagNumber = myTagNumber.ToUpper();
            }

            //validate tagState
            var myTagState = tagState;
            myTagState = HttpUtility.UrlDecode(myTagState).Trim();
            if (string.IsNullOrWhiteSpace(myTagState))
            {
                errors.Add("tagState is required.");
            }
            else
            {
                // An overlong state is not rejected; it goes through Helpers.Truncate with a limit
                // of 2 and is then upper-cased.
                myTagState = Helpers.Truncate(myTagState, 2);
                myTagState = myTagState.ToUpper();

            }

            // All messages share code 8888 and are joined with ", ", e.g. "tagNumber is required.,
            // tagState is required.".
            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }


            // These member names are resolved at run time on the dynamic service.
            fsn.TAGNO = myTagNumber;
            fsn.STATE = myTagState;
            var res = fsn.Execute();
            Global.LogInfo(classLogger, ControllerContext, res);

            return res;
        }

        #endregion Naviline Payment Processing


        [AcceptVerbs("GET")]
        [HttpGet]
        [Route("SearchByTicketNumber/{ticketNumber}")]
        public Result SearchByTicketNumber(string ticketNumber)
        {

            dynamic fsn = new FusionService("PTAPI700", Request);
            FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

            //validate parms
            var errors = new List<string>();

            //validate ticketNumber
            var myTicketNumber = ticketNumber;
            myTicketNumber = HttpUtility.UrlDecode(myTicketNumber).Trim();
            if (string.IsNullOrWhiteSpace(myTicketNumber))
            {
                errors.Add("ticketNumber is required.");
            }
            else
            {
                // Ticket numbers allow 10 characters after decoding and trimming, against 12 for
                // tags.
                if (myTicketNumber.Length > 10)
                {
                    errors.Add("ticketNumber invalid.  Max of 10 chars.");
                }

                myTicketNumber = myTicketNumber.ToUpper();
            }

            if (errors.Count > 0)
            {
                return FusionService.ErrorResult("8888", string.Join(", ", errors.ToArray()));
            }


            fsn.TICKET = myTicketNumber;
            var res = fsn.Execute();
            Global.LogInfo(classLogger, ControllerContext, res);

            return res;
        }

        /// <summary>
        /// One logger instance is shared by both actions.
        /// </summary>
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

    }
}
