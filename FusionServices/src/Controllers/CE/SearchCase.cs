using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FusionServices.Controllers.CE
{
    public class SearchCaseRequest
    {
		public String case_no	{ get; set; }
		public String owner	{ get; set; }
		public String house_num	{ get; set; }
		public String street	{ get; set; }
		public String sort_by	{ get; set; }
    }


    // define the classes need to deserialize the xml string
    // Note: only tags I need are defined here (so could be less than what is returned)
    public class item
    {
        /// <summary>
        /// Property names must match the returned XML tag names exactly, since no XmlElement
        /// renames are given; a renamed property silently reads as null.
        /// </summary>
        public string case_no { get; set; }
        public string owner { get; set; }
        public string p_adrs { get; set; }
        public string p_city { get; set; }
        public string p_state { get; set; }
        public string p_zip { get; set; }
        public string c_type { get; set; }
        public String parcel_id { get; set; }
    }

    public class field_list
    {
        /// <summary>
        /// XmlSerializer maps each repeated "item" child straight into this list with no wrapper
        /// element; without the attribute it would expect an "items" element and the list would
        /// stay empty.
        /// </summary>
        [XmlElement("item")]
        public List<item> items { get; set; }
    }

    public class SearchCaseResponse
    {
        /// <summary>
        /// Null when the returned XML has no field_list element, so callers must check before
        /// reading items.
        /// </summary>
        public field_list field_list { get; set; }
    }

}
