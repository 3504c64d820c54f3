/*
 * Holds plain data classes that carry request and response values, and every scalar property is a
 * string, so nothing here converts or checks a value. Most responses hold single values.
 * ActionInfoResponse, NotesResponse and ActCodesResponse each wrap a list class whose entries the
 * XML serializer writes as repeated item elements directly inside the field_list element, with no
 * extra element around the list. Because all three lists map their entries to the element name
 * item, the row classes item, item2 and item3 share one element name and are told apart only by
 * the response that holds them.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Serialization;
using System.Xml;
using NLog;
using Newtonsoft.Json;

namespace FusionServices.Controllers
{
    public class ActionInfoRequest
    {
        public string cust_no { get; set; }
        public string act_id { get; set; }
        public string entity_id { get; set; }
        public string house_num { get; set; }
        public string street { get; set; }
        public string sort_by { get; set; }

    }

    /// <summary>
    /// One row of the ActionInfoResponse list; the serializers match its fields by property name,
    /// so renaming a property changes the element or JSON name it reads and writes.
    /// </summary>
    public class item
    {
        public string act_id { get; set; }
        public string inc_addr { get; set; }
        public string inc_city { get; set; }
        public string inc_stat { get; set; }
        public string inc_zip { get; set; }
        public string ent_date { get; set; }
        public string act_code { get; set; }
        public string descript { get; set; }
        public string parcel_id { get; set; }

    }

    public class field_list
    {
        /// <summary>
        /// Writes each entry as a sibling item element; without this attribute the serializer would
        /// add an items element around the list and name each entry after its type.
        /// </summary>
        [XmlElement("item")]
        public List<item> items { get; set; }
    }

    public class ActionInfoResponse
    {
        /// <summary>
        /// When the field_list element is absent on deserialization this stays null, so code
        /// reading the items needs to check it first.
        /// </summary>
        public field_list field_list { get; set; }

    }

    public class IncidentRequest
    {
        public string act_id { get; set; }

    }

    public class IncidentResponse
    {
        public string inc_addr { get; set; }
        public string inc_city { get; set; }
        public string inc_stat { get; set; }
        public string inc_zip { get; set; }
        public string cust_no { get; set; }
        public string stat_cod { get; set; }
        public string subject { get; set; }
        public string assg_to { get; set; }
        public string stat_dat { get; set; }
        public string due_date { get; set; }
        public string due_time { get; set; }
        public string descript { get; set; }
        public string cust_id { get; set; }
        public string or_id { get; set; }
        public string inc_id { get; set; }
        public string ent_oper { get; set; }
        public string parcel_id { get; set; }

    }

    public class MastchkRequest
    {
        public string tab_code { get; set; }
        public string key_code { get; set; }

    }

    public class MastchkResponse
    {
        public string key_desc { get; set; }
    }

    public class NotesRequest
    {
        public string act_id { get; set; }

    }


    public class field_list2
    {
        /// <summary>
        /// Maps each item2 entry to an element named item rather than item2, so notes rows use the
        /// same element name as the other two lists.
        /// </summary>
        [XmlElement("item")]
        public List<item2> items { get; set; }
    }

    public class item2
    {
        public string w_date { get; set; }
        public string w_type { get; set; }
        public string w_seq { get; set; }
        public string w_note { get; set; }

    }

    public class NotesResponse
    {
        public field_list2 field_list { get; set; }

    }

    public class InsertNotesRequest
    {
        public string act_id { get; set; }
        public string new_comm { get; set; }

    }

    public class InsertNotesResponse
    {
        public string stuff { get; set; }
        public string seq { get; set; }

    }

    public class ActCodesRequest
    {
        public string line_no { get; set; }
        public string trans_no { get; set; }

    }

    public class field_list3
    {
        /// <summary>
        /// As with the other lists, each item3 entry is written and read as an item element, not
        /// item3, with no wrapper around the list.
        /// </summary>
        [XmlElement("item")]
        public List<item3> items { get; set; }
    }

    public class item3
    {
        public string line_no { get; set; }
        public string trans_no { get; set; }
        public string act_code { get; set; }
        public string descript { get; set; }

    }

    public class ActCodesResponse
    {
        public field_list3 field_list { get; set; }

    }

    /// <summary>
    /// All seventeen fields are strings, so values such as zip, h_phone and email arrive here with
    /// no format or length check.
    /// </summary>
    public class InsertActRequest
    {
        public string line_no { get; set; }
        public string trans_no { get; set; }
        public string name { get; set; }
        public string u_name { get; set; }
        public string entity_id { get; set; }
        public string addr { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string h_phone { get; set; }
        public string h_ext { get; set; }
        public string email { get; set; }
        public string subject { get; set; }
        public string loc { get; set; }
        public string actcode { get; set; }
        public string details { get; set; }
        public string web_cust { get; set; }

    }

    public class InsertActResponse
    {
        public string line_no { get; set; }
        public string trans_no { get; set; }
        public string y_n_flag { get; set; }
        public string actid { get; set; }
        public string reason { get; set; }

    }

    public class WorkOrderRequest
    {
        public string act_id { get; set; }

    }

    public class WorkOrderResponse
    {
        public string work_no { get; set; }

    }

    public class WorkOrderDetailRequest
    {
        public string work_no { get; set; }

    }
    
    /// <summary>
    /// Each date and time pair (req_date and req_time, due_date and due_time, comp_date and
    /// comp_time) stays as two separate strings, so no parsing or time zone handling happens in
    /// this class.
    /// </summary>
    public class WorkOrderDetailResponse
    {
        public string work_no { get; set; }
        public string wostatus { get; set; }
        public string statdesc { get; set; }
        public string wkcategory { get; set; }
        public string catdesc { get; set; }
        public string svc_type { get; set; }
        public string plevel { get; set; }
        public string pleveldesc { get; set; }
        public string req_source { get; set; }
        public string req_desc { get; set; }
        public string asset_id { get; set; }
        public string adescrip { get; set; }
        public string req_dept { get; set; }
        public string parcel_id { get; set; }
        public string bldg_num { get; set; }
        public string p_adrs { get; set; }
        public string p_city { get; set; }
        public string p_state { get; set; }
        public string p_zip { get; set; }
        public string c_name { get; set; }
        public string c_phone { get; set; }
        public string c_email { get; set; }
        public string resp_dept { get; set; }
        public string req_date { get; set; }
        public string req_time { get; set; }
        public string due_date { get; set; }
        public string due_time { get; set; }
        public string prob_desc { get; set; }
        public string sched_instr { get; set; }
        public string comp_date { get; set; }
        public string comp_time { get; set; }
        public string stype { get; set; }
        public string sol_desc { get; set; }
        public string follow_date { get; set; }
        public string slevel { get; set; }
        public string sdescrip { get; set; }
        public string follow_comm { get; set; }

    }


}
