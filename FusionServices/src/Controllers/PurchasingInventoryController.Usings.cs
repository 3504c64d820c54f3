using IBM.Data.DB2.iSeries;
using Newtonsoft.Json;
using NLog;
using System.ComponentModel.DataAnnotations;
using System.Web.Http;

namespace FusionServices.Controllers
{
    public partial class PurchasingInventoryController : ApiController
    {
    }
}
