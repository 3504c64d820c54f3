/*
 * Declares the kinds of request the land controller distinguishes and a flat carrier class for
 * misc-info and property values, with no behavior of its own. The enum is nested and private, so
 * only LandController code can name it. The carrier class is public and top level. Every field is
 * a string except two boolean flags, so nothing here parses, trims or length-checks a value.
 */
using System.Web;
using System.Web.Http;
using FusionServices.Models;
using IBM.Data.DB2.iSeries;

namespace FusionServices.Controllers
{
    public partial class LandController : ApiController
    {
        /// <summary>
        /// Values are numbered in declaration order: Land is 0, MiscCode 1, MiscInfo 2, MiscInfoUpd
        /// 3, LandAdd 4 and LandUpdate 5. Inserting or reordering members shifts these numbers,
        /// which matters anywhere a value is cast to or from int.
        /// </summary>
        private enum RequestType 
        {
            Land,
            MiscCode,
            MiscInfo,
            MiscInfoUpd,
            LandAdd,
            LandUpdate
        }
    }
    /// <summary>
    /// Every property is auto-implemented with a public setter. A string left unset stays null
    /// rather than empty, and a bool left unset stays false, so readers must handle null for any
    /// field not supplied.
    /// </summary>
    public class PostLandFormBody
    {
        // For MiscInfo...
        public string            Order                { get; set; }
        public string            Function             { get; set; }

        public string            LocationID           { get; set; }

        public string            MiscCode             { get; set; }
        public string            MiscCodeAppl         { get; set; }
        public string            MiscCodeDesc         { get; set; }
        public string            UserDefSubCode       { get; set; }
        public string            MiscSeqNo            { get; set; }
        public string            MiscInfoText         { get; set; }
        /// <summary>
        /// The date is held as three independent strings with no check that they form a real date
        /// together. For example, MM "02" with DD "30" is accepted as is.
        /// </summary>
        public string            MiscInfoDateMM       { get; set; }
        public string            MiscInfoDateDD       { get; set; }
        public string            MiscInfoDateYY       { get; set; }
        public string            SpecialNote          { get; set; }
        /// <summary>
        /// This flag defaults to false and is never tied to SpecialNote here. A SpecialNote value
        /// can be present while this stays false, so code reading the pair must decide which one
        /// governs.
        /// </summary>
        public bool              SpecialNoteSpecified { get; set; }
        public string            DocumentSearch       { get; set; }
        /// <summary>
        /// This works like SpecialNoteSpecified: it is independent of DocumentSearch and false
        /// unless set.
        /// </summary>
        public bool              DocumentSearchSpecified { get; set; }

        // For Property...
        public string            RecordNo       { get; set; }
        public string            Subdivision1     { get; set; }
        public string            Subdivision2     { get; set; }
        public string            StreetNo       { get; set; }
        public string            StreetDir      { get; set; }
        public string            StreetName     { get; set; }
        public string            Apartment      { get; set; }
        public string            StreetQualifier { get; set; }
        public string            ZipCode        { get; set; }
        public string            CarrierRoute   { get; set; }
        public string            OwnerName      { get; set; }
        public string            OwnerType      { get; set; }
        public string            OwnerAddress   { get; set; }
        public string            OwnerAddress2  { get; set; }
        public string            OwnerAddress3  { get; set; }
        public string            OwnerZipCode   { get; set; }
        public string            OwnerCarrierRoute { get; set; }
        public string            OwnerAreaCode { get; set; }
        public string            OwnerPhoneNo  { get; set; }
        /// <summary>
        /// The parcel number is spread over ten separate properties rather than a collection. Code
        /// that joins or loops over them must name each of ParcelNo1 through ParcelNo10, and
        /// supporting more parts means adding properties.
        /// </summary>
        public string            ParcelNo1     { get; set; }
        public string            ParcelNo2     { get; set; }
        public string            ParcelNo3     { get; set; }
        public string            ParcelNo4     { get; set; }
        public string            ParcelNo5     { get; set; }
        public string            ParcelNo6     { get; set; }
        public string            ParcelNo7     { get; set; }
        public string            ParcelNo8     { get; set; }
        public string            ParcelNo9     { get; set; }
        public string            ParcelNo10     { get; set; }
        public string            ParcelTypeCode { get; set; }
        public string            AlternateId    { get; set; }
        public string            Acreage        { get; set; }
        public string            PropertyCode   { get; set; }
        public string            UndividedInterest { get; set; }
        public string            TownshipCode   { get; set; }
        public string            InsideOutsideCode { get; set; }
        public string            CommissionerCode { get; set; }
        public string            FormattedAddress { get; set; }
        public string            GeneralLocationCode { get; set; }
        public string            StreetPostQual { get; set; }
        public string            StreetSuffix   { get; set; }
        public string            StreetPostDir  { get; set; }
        public string            StreetPreQual  { get; set; }
        public string            ParcelDeliveryPoint { get; set; }
        public string            OwnerDeliveryPoint  { get; set; }
        public string            ParcelStatus        { get; set; }
        public string            AddressType   { get; set; }
        public string            UseZone       { get; set; }
        /// <summary>
        /// Unlike the misc-info date, this date arrives as a single unparsed string, so its format
        /// is whatever the sender supplies.
        /// </summary>
        public string            OwnerEffectiveDate { get; set; }
        public string            AddressHistory { get; set; }
        public string            OwnerHistory   { get; set; }
        public string            RelatedPartyId { get; set; }
        public string            AddressStatus { get; set; }
        public string            AddressEffectiveDate { get; set; }
        public string            IntersectionStreet { get; set; }
        public string            IntersectionDir { get; set; }
        public string            IntersectionSuffix { get; set; }
        /// <summary>
        /// CensusTract7 and CensusTract11 are separate strings. Nothing here keeps them consistent
        /// with each other.
        /// </summary>
        public string            CensusTract7 { get; set; }
        public string            PlatBookPage { get; set; }
        /// <summary>
        /// This pair and Longitude15/Latitude15 are two independent coordinate pairs stored as
        /// text. Setting one pair leaves the other unchanged.
        /// </summary>
        public string            Longitude11 { get; set; }
        public string            Latitude11 { get; set; }
        public string            OwnerDOB { get; set; }
        public string            ExtendedAddress { get; set; }
        public string            FreeFormAddress { get; set; }
        public string            FireZone { get; set; }
        public string            VarianceCode { get; set; }
        public string            InspectionArea { get; set; }
        public string            ParcelSplitCode { get; set; }
        public string            Longitude15 { get; set; }
        public string            Latitude15 { get; set; }
        /// <summary>
        /// MapX and MapY are also kept as text. Any numeric use requires parsing, which can fail on
        /// empty or null values.
        /// </summary>
        public string            MapX { get; set; }
        public string            MapY { get; set; }
        public string            CensusTract11 { get; set; }
    }
}
