using System.Net.Http;
using System.Web.Http;
using IBM.Data.DB2.iSeries;
using NLog;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
    public partial class OccupationalLicenseController : ApiController
    {
    }
}
