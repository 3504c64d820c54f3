/*
 * Two Web API endpoints each check and normalize their inputs, then send them through a dynamic
 * FusionService built with "OLAPII02" and the current request. Each endpoint first calls
 * FusionService.Authorize with its own method, then gathers every validation problem into one
 * list. If any problem was found, it returns an "8888" error result before the service gets any
 * input. Otherwise it sets the AT_AT_ properties, executes the service, logs the response and
 * returns it.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;
using System.Net.Http.Formatting;
using NLog;
using System.Security.Cryptography;
using IBM.Data.DB2.iSeries;

namespace FusionServices.Controllers
{
	public partial class OccupationalLicenseController:ApiController
	{
		/// <summary>
		/// Every form field here is optional and gets a default, so an empty form searches with
		/// page "1", no control number, zero dates, no class and "100" rows.
		/// </summary>
		[HttpPost]
		[Route("SearchLicenses")]
		public Result PostSearchLicenses([FromBody]FormDataCollection formData)
		{
			dynamic fusionService=new FusionService("OLAPII02",Request);
			FusionService.Authorize(Request,System.Reflection.MethodInfo.GetCurrentMethod());
			var errors=new List<string>();
			// Only the length is checked, so any single character passes while "12" is rejected.
			string pager=formData.Get("Pager")??"1";
			pager=HttpUtility.UrlDecode(pager).Trim();
			if(String.IsNullOrWhiteSpace(pager))
			{
				pager="1";
			}
			else { if(pager.Length>1) errors.Add("Pager is invalid.  Must be 1 char."); }
			string controlNumber=formData.Get("controlNumber")??"";
			controlNumber=HttpUtility.UrlDecode(controlNumber).Trim();
			if(String.IsNullOrWhiteSpace(controlNumber))
			{
				controlNumber="";
			}
			else
			{
				if(!Global.IsNumeric(controlNumber)||controlNumber.Length>7)
					errors.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");
				// This runs even when the value just failed validation, but the error return below
				// keeps such a value from being used.
				controlNumber=Helpers.FillZero(controlNumber,7);
			}
			string startDate=formData.Get("StartDate")??"";
			startDate=HttpUtility.UrlDecode(startDate).Trim();
			if(String.IsNullOrWhiteSpace(startDate))
			{
				// An empty start date becomes eight zeros, the same width as an MMddyyyy value.
				startDate="00000000";
			}
			else { if(!Global.IsValidMMddyyyy(startDate)||startDate.Length>8)
					errors.Add("StartDate is invalid.  Must be valid date in MMddyyyy format"); }
			string endDate=formData.Get("EndDate")??"";
			endDate=HttpUtility.UrlDecode(endDate).Trim();
			if(String.IsNullOrWhiteSpace(endDate))
			{
				endDate="00000000";
			}
			else { if("00000000"!=endDate)
				{
					if(!Global.IsValidMMddyyyy(endDate)||endDate.Length>8)
						errors.Add("EndDate is invalid.  Must be valid date in MMddyyyy format");
				}
			}
			string licenseClass=formData.Get("Class")??"";
			licenseClass=HttpUtility.UrlDecode(licenseClass).Trim();
			if(String.IsNullOrWhiteSpace(licenseClass))
			{
				// The "Classification" fallback is used without URL decoding or trimming.
				licenseClass=formData.Get("Classification")??"";
			}
			if(String.IsNullOrWhiteSpace(licenseClass))
			{
				licenseClass="";
			}
			else { if(licenseClass.Length>7)
					errors.Add(
						"licenseClass is invalid.  Must be numeric.  Max length is 7 char.");
			}
			string rows=formData.Get("rows")??"100";
			rows=HttpUtility.UrlDecode(rows).Trim();
			if(String.IsNullOrWhiteSpace(rows))
			{
				// A blank value becomes "100" without going through FillZero, while a supplied
				// "100" is passed to FillZero with width 4.
				rows="100";
			}
			else
			{
				if(!Global.IsNumeric(rows)||rows.Length>4)
					errors.Add("rows is invalid.  Must be 4 digit numeric");
				rows=Helpers.FillZero(rows,4);
			}
			if(errors.Count>0)
			{
				return FusionService.ErrorResult("8888",String.Join(", ",errors.ToArray()));
			}
			// These are dynamic members, so a misspelled property name fails only at run time.
			fusionService.AT_AT_BUSNBR=controlNumber;
			fusionService.AT_AT_STRDAT=startDate;
			fusionService.AT_AT_ENDDAT=endDate;
			fusionService.AT_AT_CLASS=licenseClass;
			fusionService.AT_AT_PAGER=pager;
			fusionService.AT_AT_ROWS=rows;
			var response=fusionService.Execute();
			Global.LogInfo(classLogger,ControllerContext,response);
			return response;
		}

		/// <summary>
		/// The same service runs with a required route control number, while pager "1" and rows
		/// "0100" are constants that always pass their checks; dates and class are left unset.
		/// </summary>
		[HttpGet]
		[Route("LicensesForBiz/{controlNumber}")]
		public Result GetLicensesForBiz(string controlNumber)
		{
			dynamic fusionService=new FusionService("OLAPII02",Request);
			FusionService.Authorize(Request,System.Reflection.MethodInfo.GetCurrentMethod());
			var errors=new List<string>();
			string pager="1";
			pager=HttpUtility.UrlDecode(pager).Trim();
			if(String.IsNullOrWhiteSpace(pager))
			{
				pager="1";
			}
			else { if(pager.Length>1) errors.Add("Pager is invalid.  Must be 1 char."); }
			string busNbr=controlNumber;
			busNbr=HttpUtility.UrlDecode(busNbr).Trim();
			if(String.IsNullOrWhiteSpace(busNbr))
			{
				// A missing control number is an error here, unlike in PostSearchLicenses.
				errors.Add("controlNumber is required.");
			}
			else
			{
				if(!Global.IsNumeric(busNbr)||busNbr.Length>7)
					errors.Add("controlNumber is invalid.  Must be numeric.  Max length is 7 digits.");
				busNbr=Helpers.FillZero(busNbr,7);
			}
			string rows="0100";
			rows=HttpUtility.UrlDecode(rows).Trim();
			if(String.IsNullOrWhiteSpace(rows))
			{
				rows="0100";
			}
			else
			{
				if(!Global.IsNumeric(rows)||rows.Length>4)
					errors.Add("rows is invalid.  Must be 4 digit numeric");
				rows=Helpers.FillZero(rows,4);
			}
			if(errors.Count>0)
			{
				return FusionService.ErrorResult("8888",String.Join(", ",errors.ToArray()));
			}
			fusionService.AT_AT_BUSNBR=busNbr;
			fusionService.AT_AT_PAGER=pager;
			fusionService.AT_AT_ROWS=rows;
			var response=fusionService.Execute();
			Global.LogInfo(classLogger,ControllerContext,response);
			return response;
		}
	}
}
