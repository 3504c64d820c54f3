/*
 * Runs a series of numbered service programs against one case and hands each program's rows to
 * DumpList, without collecting any results. For each loop value it builds a fresh dynamic
 * FusionService named from that value, sets fixed sample parameters chosen by a switch, and adds
 * the case year and zero-filled case number unless the flag was cleared. It then executes the
 * query. The query objects are independent and share only the caller's Request.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using NLog;
using NLog.Time;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;

namespace FusionServices.Controllers
{
    public partial class CodeEnforcementController : ApiController
    {
        private static readonly NLog.Logger classLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// caseYear is passed on unchanged, while caseNumber goes through
        /// Helpers.FillZeroCaseNumber before it is set on each query.
        /// </summary>
        public System.Collections.Generic.List<FusionResultRow> Test(string caseYear, string caseNumber)
        {
            // With 2 and 4 skipped below, the programs actually run are 3 and 5 through 12, nine
            // in all, in ascending order.
            for (int i = 2; i <= 12; i++)
            {
                switch (i)
                {
                    case 2:
                    case 4:
                    case 18:
                        continue;
                }

                // The "00" format pads to two digits, so i = 3 gives the program name "CEAPII03"
                // and i = 10 gives "CEAPII10".
                dynamic query = new FusionService("CEAPII" + i.ToString("00"), this.Request);
                bool setCaseKeys = true;
                // Values 8 and 12 match no case here, so they run with only the case keys.
                switch (i)
                {
                    case 3:
                        query.DISP = "PRIVATE";
                        query.MODE = "F";
                        break;
                    case 4:
                        query.INSP_HASH = "001";
                        break;
                    case 5:
                        query.LNBR_HASH = "001";
                        break;
                    case 6:
                        query.MNBR_HASH = "001";
                        break;
                    case 7:
                        query.ONBR_HASH = "001";
                        break;
                    case 9:
                        query.VLNSEQ = "00001";
                        query.VLNCOD = " ";
                        break;
                    case 10:
                        query.CECTCD = "0001";
                        break;
                    case 11:
                        query.CASLOC = "000000001";
                        break;
                    case 14:
                        query.LOCATN = "000009258";
                        break;
                    case 15:
                        query.LOCATN = "000009258";
                        query.LIEN_HASH = "000000000";
                        break;
                    case 16:
                        query.LOCNID = "000009258";
                        query.MODE = "F";
                        setCaseKeys = false;
                        break;
                    case 19:
                        query.OWNER = "A";
                        query.MODE = "F";
                        setCaseKeys = false;
                        break;
                    case 20:
                        setCaseKeys = false;
                        break;
                    case 21:
                        setCaseKeys = false;
                        break;
                }

                if (setCaseKeys)
                {
                    // Program 2 takes its keys as CASEYR and CASENBR, while every other program
                    // uses CASYER and CASNBR.
                    if (i == 2)
                    {
                        query.CASEYR = caseYear;
                        query.CASENBR = Helpers.FillZeroCaseNumber(caseNumber);
                    }
                    else
                    {
                        query.CASYER = caseYear;
                        query.CASNBR = Helpers.FillZeroCaseNumber(caseNumber);
                    }
                }

                // This runs whatever the setCaseKeys flag says, so a program run without case keys
                // gets only its sample parameters.
                Result result = query.Execute();
                // Each execution's rows are handed to that query's own DumpList before the next
                // program is built.
                query.DumpList(result.Rows);

            }
            // The method returns null whatever ran, so a caller receives no rows from it.
            return null;
        }
    }
}
