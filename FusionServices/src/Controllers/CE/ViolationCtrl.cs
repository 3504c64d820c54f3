using System;
using System.Net.Http;
using FusionServices.Controllers.CE;
using System.Xml.Serialization;
using NLog;

using System.Web.Http;

namespace FusionServices.Controllers.CE
{
    public class ViolationRequest
    {
      /// <summary>
      /// The only input sent for this lookup.
      /// </summary>
      public String case_no {get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public  class ViolationResponse
    {
        public String case_no { get; set; }
    }



}
