/*
 * Handles the SearchBusinessByAddress POST. It reads address and paging fields from the posted
 * form, URL-decodes and trims each one, and checks its length or numeric form, collecting every
 * problem in one list. If any problem was found, it returns one error result. Otherwise it copies
 * the normalized values onto a dynamic FusionService created for "OLAPII01", executes it, logs the
 * returned object and casts it to Result. For paging, Pager chooses whether the first or the last
 * business control/location pair is sent as the paging keys.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Routing;

namespace FusionServices.Controllers
{
    /// <summary>
    /// OccupationalLicenseController
    /// </summary>
    public partial class OccupationalLicenseController : ApiController
    {
        /// <summary>
        /// Search Business by Address
        /// </summary>
        [HttpPost, Route("SearchBusinessByAddress")]
        public Result PostSearchBusinessByAddress([FromBody] FormDataCollection formData)
        {
            // svc is dynamic, so the property names assigned to it further down are resolved only
            // at run time.
            dynamic svc = new FusionService("OLAPII01", base.Request);
            // Authorization runs before any form field is read, and it receives the current
            // method's metadata.
            FusionService.Authorize(base.Request, MethodBase.GetCurrentMethod());

            // Errors are collected rather than returned one at a time, so a single response can
            // report every invalid field.
            var errMsg = new List<string>();

            /*****  PARAMETERS *****/

            //STREET NAME
            var streetName = (formData.Get("StreetName") ?? "");
            // Each field is URL-decoded before it is trimmed, so encoded spaces are also removed
            // from the ends.
            streetName = HttpUtility.UrlDecode(streetName).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(streetName))
            {
                // StreetName is the only required field. An over-long name is cut to 25 characters
                // instead of being rejected, unlike every other field below.
                errMsg.Add("StreetName is required. ");
            }
            else
            {
                // Truncate to Max field length
                streetName = Helpers.Truncate(streetName, 25);
            }

            //STREET NUMBER
            var streetNumber = (formData.Get("StreetNumber") ?? "");
            // A missing StreetNumber is sent as an empty string, not as a zero-padded value.
            streetNumber = HttpUtility.UrlDecode(streetNumber).Trim();
         
            //Validation 
            if (String.IsNullOrWhiteSpace(streetNumber))
            {
                streetNumber = "";
            }
            else
            {
                //Must be integer and less than 7 digits
                if (!Global.IsNumeric(streetNumber) || streetNumber.Length > 7)
                {
                    // Numeric form and length are tested together, so "12A" and "12345678" get the
                    // same message.
                    errMsg.Add("StreetNumber is invalid.  Must be numeric.  Max length is 7 digits.");
                }
                // FillZero runs even after an error is recorded. This does no harm, because any
                // error returns before the value is used.
                streetNumber = Helpers.FillZero(streetNumber, 7);
            }

            //STREET SUFFIX - rd, st, avenue
            var streetSuffix = (formData.Get("StreetSuffix") ?? "");
            // StreetSuffix has no numeric rule. Any text of up to 4 characters passes, and it is
            // uppercased afterwards.
            streetSuffix = HttpUtility.UrlDecode(streetSuffix).Trim();
        
            //Validation 
            if (string.IsNullOrWhiteSpace(streetSuffix))
            {
                streetSuffix = "";
            }
            else
            {
                //Length
                if (streetSuffix.Length > 4)
                    errMsg.Add("StreetSuffix is invalid.  Max length is 4 char");

                //Uppercase NAVILINE field is uppercase
                streetSuffix = streetSuffix.ToUpper();
            }

            //STREET DIRECTION
            var streetDirection = (formData.Get("StreetDirection") ?? "");
            // StreetDirection allows at most 2 characters, for example "n" becomes "N".
            streetDirection = HttpUtility.UrlDecode(streetDirection).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(streetDirection))
            {
                streetDirection = "";
            }
            else
            {
                //Length
                if (streetDirection.Length > 2)
                    errMsg.Add("StreetDirection is invalid.  Max length is 2 char");

                //Uppercase NAVILINE field is uppercase
                streetDirection = streetDirection.ToUpper();
            }

            
            //ZIP CODE
            var zipCode = (formData.Get("ZipCode") ?? "");
            // Only the length of ZipCode is checked, so up to 9 characters of any kind are
            // accepted as given.
            zipCode = HttpUtility.UrlDecode(zipCode).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(zipCode))
            {
                zipCode = "";
            }
            else
            {
                //Length
                if (zipCode.Length > 9)
                    errMsg.Add("ZipCode is invalid.  Max length is 9 char");
            }


            //APARTMENT - apt 22
            var apartment = (formData.Get("Apartment") ?? "");
            // Apartment, StreetPostQualifier and StreetPreQualifier are only length-checked (5, 5
            // and 10) and keep their original case.
            apartment = HttpUtility.UrlDecode(apartment).Trim();
    
            //Validation 
            if (String.IsNullOrWhiteSpace(apartment))
            {
                apartment = "";
            }
            else
            {
                //Length
                if (apartment.Length > 5)
                    errMsg.Add("StreetApartment is invalid.  Max length is 5 char");
            }



            //STREET POST QUALIFIER
            var streetPostQualifier = (formData.Get("StreetPostQualifier") ?? "");
            streetPostQualifier = HttpUtility.UrlDecode(streetPostQualifier).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(streetPostQualifier))
            {
                streetPostQualifier = "";
            }
            else
            {
                //Length
                if (streetPostQualifier.Length > 5)
                    errMsg.Add("StreetPostQualifier is invalid.  Max length is 5 char");
            }


            //STREET PRE QUALIFIER
            var streetPreQualifier = (formData.Get("StreetPreQualifier") ?? "");
            streetPreQualifier = HttpUtility.UrlDecode(streetPreQualifier).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(streetPreQualifier))
            {
                streetPreQualifier = "";
            }
            else
            {
                //Length
                if (streetPreQualifier.Length > 10)
                    errMsg.Add("StreetPreQualifier is invalid.  Max length is 10 char");
            }


            //STREET POST DIRECTION
            var streetPostDirection = (formData.Get("StreetPostDirection") ?? "");
            // StreetPostDirection follows the same 2-character, uppercased rule as
            // StreetDirection.
            streetPostDirection = HttpUtility.UrlDecode(streetPostDirection).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(streetPostDirection))
            {
                streetPostDirection = "";
            }
            else
            {
                //Length
                if (streetPostDirection.Length > 2)
                    errMsg.Add("StreetPostDirection is invalid.  Max length is 2 char");

                //Uppercase NAVILINE field is uppercase
                streetPostDirection = streetPostDirection.ToUpper();
            }


            //ROWS
            var rows = (formData.Get("rows") ?? "0008");
            // A missing "rows" key defaults to "0008". The key is read in lowercase, unlike the
            // other fields.
            rows = HttpUtility.UrlDecode(rows).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(rows))
            {
                // A key that is present but blank also falls back to the same default page size.
                rows = "0008";
            }
            else
            {
                //Must be integer and at most 4 digits
                if (!Global.IsNumeric(rows) || rows.Length > 4)
                {
                    errMsg.Add("rows is invalid.  Must be 4 digit numeric");
                }
                // A supplied value is padded to 4 digits through FillZero, so "8" and "0008"
                // should reach the service alike.
                rows = Helpers.FillZero(rows, 4);
            }



            //FST BUS
            var fstBus = (formData.Get("FirstBizControl") ?? "");
            // FirstBizControl and LastBizControl are 7-digit keys, and FirstLocID and LastLocID
            // are 9-digit keys. A blank one stays empty instead of being padded.
            fstBus = HttpUtility.UrlDecode(fstBus).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(fstBus))
            {
                fstBus = "";
            }
            else
            {
                //Must be integer and less than 7 digits
                if (!Global.IsNumeric(fstBus) || fstBus.Length > 7)
                {
                    errMsg.Add("FirstBizControl is invalid.  Must be 7 digit numeric");
                }
                fstBus = Helpers.FillZero(fstBus, 7);
            }


            //FST LOC
            var fstLoc = (formData.Get("FirstLocID") ?? "");
            fstLoc = HttpUtility.UrlDecode(fstLoc).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(fstLoc))
            {
                fstLoc = "";
            }
            else
            {
                //Must be integer and less than 9 digits
                if (!Global.IsNumeric(fstLoc) || fstLoc.Length > 9)
                {
                    errMsg.Add("FirstLocID is invalid.  Must be 9 digit numeric");
                }
                fstLoc = Helpers.FillZero(fstLoc, 9);
            }


            //LST BUS
            var lstBus = (formData.Get("LastBizControl") ?? "");
            lstBus = HttpUtility.UrlDecode(lstBus).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(lstBus))
            {
                lstBus = "";
            }
            else
            {
                //Must be integer and less than 7 digits
                if (!Global.IsNumeric(lstBus) || lstBus.Length > 7)
                {
                    errMsg.Add("LastBizControl is invalid.  Must be 7 digit numeric");
                }
                lstBus = Helpers.FillZero(lstBus, 7);
            }


            //LST LOC
            var lstLoc = (formData.Get("LastLocID") ?? "");
            lstLoc = HttpUtility.UrlDecode(lstLoc).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(lstLoc))
            {
                lstLoc = "";
            }
            else
            {
                //Must be integer and less than 9 digits
                if (!Global.IsNumeric(lstLoc) || lstLoc.Length > 9)
                {
                    errMsg.Add("LastLocID is invalid.  Must be 9 digit numeric");
                }
                lstLoc = Helpers.FillZero(lstLoc, 9);
            }


            //PAGER
            var pager = (formData.Get("Pager") ?? "");
            // Pager has to be read after fstBus and fstLoc, because its default depends on them.
            pager = HttpUtility.UrlDecode(pager).Trim();

            //Validation 
            if (String.IsNullOrWhiteSpace(pager))
            {
                // With no Pager and no first keys, the default "1" is used, and it leaves both
                // paging keys at zero below.
                pager = "1";

                //If Null and First is provided default to Next
                if (fstLoc.Length > 0 || fstBus.Length > 0)
                {
                    // Example: Pager is blank and FirstBizControl is "42", so pager becomes "N".
                    // The paging keys are then taken from LastBizControl and LastLocID, not from
                    // the first pair.
                    pager = "N";
                }
                
            }
            else
            {
                //Length should be 1
                if (pager.Length > 1)
                {
                    // Only the length is checked. Any single character is accepted, but only "N"
                    // and "P" change the paging keys.
                    errMsg.Add("Pager is invalid.  Must be 1 char.");
                }
            }







            //PAGBUS
            var pagBus = "0";

            // "N" takes the last business control as the paging key. If LastBizControl was blank,
            // the empty string is padded by FillZero on the following step.
            if ("N" == pager)
                pagBus = lstBus;
            // "P" takes the first business control instead. Any other pager value keeps "0".
            if ("P" == pager)
                pagBus = fstBus;
            
            //Pad with zeros for Naviline
            pagBus = Helpers.FillZero(pagBus, 7);


            //PAGLOC
            var pagLoc = "0";
            // The location key follows the same N/P choice as pagBus, so both keys always come
            // from the same first or last pair.
            if ("N" == pager)
                pagLoc = lstLoc;
            if ("P" == pager)
                pagLoc = fstLoc;

            //Pad with zeros for Naviline
            pagLoc = Helpers.FillZero(pagLoc, 9);








            //No errors - process request
            if (errMsg.Count > 0)
            {
                // All collected messages are joined with ", " into one error result with code
                // "8888". Nothing is sent to the service in this case.
                return FusionService.ErrorResult("8888", String.Join(", ", errMsg.ToArray()));
            }
            else
            {




                //PARAMS
                svc.AT_AT_STRNAM = streetName;
                // streetNumber and every other optional field reach the service as an empty string
                // when not supplied.
                svc.AT_AT_STRNBR = streetNumber;
                svc.AT_AT_STRSFX = streetSuffix;
                svc.AT_AT_STRDIR = streetDirection;
                svc.AT_AT_STRPRQ = streetPreQualifier;
                svc.AT_AT_STRPDR = streetPostDirection;
                svc.AT_AT_STRPQL = streetPostQualifier;
                svc.AT_AT_APTMNT = apartment;
                svc.AT_AT_ZIPCDE = zipCode;
                svc.AT_AT_ROWS   = rows;
                // The pager value is sent as well as the derived PAGBUS/PAGLOC keys.
                svc.AT_AT_PAGER  = pager;
                svc.AT_AT_PAGBUS = pagBus;
                svc.AT_AT_PAGLOC = pagLoc;
                // The raw first and last keys are also sent, in addition to the paging pair chosen
                // from them.
                svc.AT_AT_FSTBUS = fstBus;
                svc.AT_AT_FSTLOC = fstLoc;
                svc.AT_AT_LSTBUS = lstBus;
                svc.AT_AT_LSTLOC = lstLoc;
                // Execute is called only after all properties have been assigned.
                var obj = svc.Execute();

                // The service's returned object is logged before it is cast.
                Global.LogInfo(classLogger, base.ControllerContext, obj);

                // The cast assumes Execute returned a Result. Any other type would throw here.
                return (Result)obj;
            }

        }


    }
}
