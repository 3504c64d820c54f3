/*
 * Declares an empty part of the PermitController API controller, plus a class whose properties are
 * all strings: permit, inspection, street address, parcel and owner values, along with a row count
 * and a return type.
 */
using System.Web.Http;
#pragma warning disable 1591

namespace FusionServices.Controllers
{
	//=======================================================================
	public partial class PermitController : ApiController
	{
	}
	//=======================================================================

	public class PostPermitFormBody
	{
		/// <summary>
		/// Number-like values such as years, sequences and numbers are stored as strings, so they
		/// arrive here unparsed and unchecked.
		/// </summary>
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
		/// <summary>
		/// No property sets a default, so any value that is not supplied stays null.
		/// </summary>
		public string rows { get; set; }
		public string returnType { get; set; }
	}
}
