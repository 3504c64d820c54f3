using FusionServices.Models;
using IBM.Data.DB2.iSeries;
using Newtonsoft.Json;
using NLog;
using System.ComponentModel.DataAnnotations;
using System.Web.Http;

namespace FusionServices.Controllers
{
    [RoutePrefix("v{id:int}/Naviline/ProductInventory")]
    public partial class PurchasingInventoryController : ApiController
    {
    }
}
