/*
 * Handles a POST that updates a purchase-order line item through a FusionService object tied to
 * the "PIFS007" identifier. After the authorization call, each form field is read, URL-decoded and
 * checked for presence and length, and some are passed through Helpers.FillZero. All problems are
 * gathered in one list, so a caller sees every bad field at once in a single error result with
 * code "8888". Only when the list is empty are the values copied onto the dynamic service object,
 * executed, logged and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Net.Http.Formatting;

namespace FusionServices.Controllers
{
	public partial class PurchasingInventoryController : ApiController
	{
		[HttpPost, Route("UpdatePOLineItem2")]
		public Result PostUpdatePOLineItem2(FormDataCollection formData)
		{
			// Because fs is dynamic, the property names set on it below are resolved only at run
			// time, so a misspelled name will not fail at compile time.
			dynamic fs = new FusionService("PIFS007", Request);
			// The current method's metadata is passed in, and this runs before any form field is
			// read.
			FusionService.Authorize(Request, MethodInfo.GetCurrentMethod());

			List<String> errors = new List<String>();

			// required
			var action = formData.Get("action") ?? "U";
			// When the field is absent, the default "U" is used. A field that is sent but blank
			// still fails the check below.
			action = HttpUtility.UrlDecode(action);
			if (String.IsNullOrWhiteSpace(action))
				errors.Add("action is required.");
			else if (action.Length > 1)
				errors.Add("action is invalid.  Must be 1 char.");

			// required
			var poNumber = formData.Get("poNumber");
			// UrlDecode on a missing field yields null, which IsNullOrWhiteSpace then reports as
			// required.
			poNumber = HttpUtility.UrlDecode(poNumber);
			if (String.IsNullOrWhiteSpace(poNumber))
				errors.Add("poNumber is required.");
			else
			{
				// Length is measured after decoding, so an encoded sequence such as %41 counts as
				// one character.
				if (poNumber.Length > 6)
					errors.Add("poNumber is invalid.  Must be 6 chars or less.");
				// Padding runs even when the length check failed. That does no harm, because any
				// entry in errors makes the method return before the value is used.
				poNumber = Helpers.FillZero(poNumber, 6);
			}


			// required
			var poLineNumber = formData.Get("poLineNumber");
			poLineNumber = HttpUtility.UrlDecode(poLineNumber);
			if (String.IsNullOrWhiteSpace(poLineNumber))
				errors.Add("poLineNumber is required.");
			else
			{
				if (poLineNumber.Length > 3)
					errors.Add("poLineNumber is invalid.  Must be 3 chars or less.");
				// FillZero runs even if the length check failed, because the errors list stops the
				// method before the value is used.
				poLineNumber = Helpers.FillZero(poLineNumber, 3);
			}

			// required
			var buildingCode = formData.Get("buildingCode");
			buildingCode = HttpUtility.UrlDecode(buildingCode);
			// A value of exactly 2 characters passes, and 3 or more adds an error.
			if (String.IsNullOrWhiteSpace(buildingCode))
				errors.Add("buildingCode is required.");
			else if (buildingCode.Length > 2)
				errors.Add("buildingCode is invalid.  Max length is 2 chars.");

			// required
			var commodityCode = formData.Get("commodityCode");
			commodityCode = HttpUtility.UrlDecode(commodityCode);
			if (String.IsNullOrWhiteSpace(commodityCode))
				errors.Add("commodityCode is required.");
			else if (commodityCode.Length > 3)
				errors.Add("commodityCode is invalid.  Max length is 3 chars.");

			// required
			var subCommodityCode = formData.Get("subCommodityCode");
			subCommodityCode = HttpUtility.UrlDecode(subCommodityCode);
			if (String.IsNullOrWhiteSpace(subCommodityCode))
				errors.Add("subCommodityCode is required.");
			else if (subCommodityCode.Length > 3)
				errors.Add("subCommodityCode is invalid.  Max length is 3 chars.");

			// optional
			var itemNumber = formData.Get("itemNumber") ?? "";
			// Optional fields default to an empty string, so the Length check cannot hit a null
			// value. Empty values pass and are sent as they are.
			itemNumber = HttpUtility.UrlDecode(itemNumber);
			if (itemNumber.Length > 5)
				errors.Add("itemNumber is invalid.  Max length is 5 chars.");

			// optional
			var itemDesc = formData.Get("itemDesc") ?? "";
			itemDesc = HttpUtility.UrlDecode(itemDesc);
			if (itemDesc.Length > 50)
				errors.Add("itemDesc is invalid.  Max length is 50 chars.");

			// optional
			var chargeCostCode = formData.Get("chargeCostCode") ?? "";
			chargeCostCode = HttpUtility.UrlDecode(chargeCostCode);
			if (chargeCostCode.Length > 2)
				errors.Add("chargeCostCode is invalid.  Must be 2 chars.");

			// required
			var itemQuantity = formData.Get("itemQuantity");
			itemQuantity = HttpUtility.UrlDecode(itemQuantity);
			if (String.IsNullOrWhiteSpace(itemQuantity))
				errors.Add("itemQuantity is required.");
			else
			{
				// A non-numeric value and a value longer than 9 characters get the same message.
				// For example, "12a" fails as non-numeric even though it is short.
				if (!Global.IsNumeric(itemQuantity) || itemQuantity.Length > 9)
					errors.Add("itemQuantity is invalid.  Must be 9 chars or less.");
				itemQuantity = Helpers.FillZero(itemQuantity, 9);
			}

			// required
			var itemUnitOfMeasure = formData.Get("itemUnitOfMeasure");
			itemUnitOfMeasure = HttpUtility.UrlDecode(itemUnitOfMeasure);
			if (String.IsNullOrWhiteSpace(itemUnitOfMeasure))
				errors.Add("itemUnitOfMeasure is required.");
			else if (itemUnitOfMeasure.Length > 3)
				errors.Add("itemUnitOfMeasure is invalid.  Must be 3 chars or less.");

			// required
			var itemCost = formData.Get("itemCost");
			itemCost = HttpUtility.UrlDecode(itemCost);
			if (String.IsNullOrWhiteSpace(itemCost))
				errors.Add("itemCost is required.");
			else
			{
				// Same rule as quantity, with an 11-character limit before FillZero is applied at
				// width 11.
				if (!Global.IsNumeric(itemCost) || itemCost.Length > 11)
					errors.Add("itemCost is invalid.  Must be 11 chars or less.");
				itemCost = Helpers.FillZero(itemCost, 11);
			}

			// optional
			var accountNumber = formData.Get("accountNumber") ?? "";
			accountNumber = HttpUtility.UrlDecode(accountNumber);
			if (accountNumber.Length > 50)
				errors.Add("accountNumber is invalid.  Max length is 50 chars.");

			// optional
			var projectNumber = formData.Get("projectNumber") ?? "";
			projectNumber = HttpUtility.UrlDecode(projectNumber);
			if (projectNumber.Length > 6)
				errors.Add("projectNumber is invalid.  Max length is 6 chars.");

			// optional
			var fleetEquipNum = formData.Get("fleetEquipNum") ?? "";
			fleetEquipNum = HttpUtility.UrlDecode(fleetEquipNum);
			if (fleetEquipNum.Length > 5)
				errors.Add("fleetEquipNum is invalid.  Max length is 5 chars.");

			// optional
			var fleetJobNum = formData.Get("fleetJobNum") ?? "";
			fleetJobNum = HttpUtility.UrlDecode(fleetJobNum);
			if (fleetJobNum.Length > 7)
				errors.Add("fleetJobNum is invalid.  Max length is 7 chars.");

			// optional
			var fleetJobRepairNum = formData.Get("fleetJobRepairNum") ?? "";
			fleetJobRepairNum = HttpUtility.UrlDecode(fleetJobRepairNum);
			if (fleetJobRepairNum.Length > 5)
				errors.Add("fleetJobRepairNum is invalid.  Max length is 5 chars.");

			// optional
			var fleetWorkOrderNum = formData.Get("fleetWorkOrderNum") ?? "";
			fleetWorkOrderNum = HttpUtility.UrlDecode(fleetWorkOrderNum);
			if (fleetWorkOrderNum.Length > 9)
				errors.Add("fleetWorkOrderNum is invalid.  Max length is 9 chars.");

			// optional
			var fleetWorkOrderJobNum = formData.Get("fleetWorkOrderJobNum") ?? "";
			fleetWorkOrderJobNum = HttpUtility.UrlDecode(fleetWorkOrderJobNum);
			if (fleetWorkOrderJobNum.Length > 3)
				errors.Add("fleetWorkOrderJobNum is invalid.  Max length is 3 chars.");

			// optional
			var returnCredit = formData.Get("returnCredit") ?? "";
			returnCredit = HttpUtility.UrlDecode(returnCredit);
			// Only an empty value or a single character is accepted.
			if (returnCredit.Length > 1)
				errors.Add("returnCredit is invalid.  Max length is 1 char.");

			// optional
			var reqNumber = formData.Get("reqNumber") ?? "";
			reqNumber = HttpUtility.UrlDecode(reqNumber);
			// reqNumber is validated last but is assigned second below. The order of the
			// assignments does not depend on the order of the checks.
			if (reqNumber.Length > 10)
				errors.Add("reqNumber is invalid.  Max length is 10 char.");


			// any missing required fields or errors should cause the service to exit here
			if (errors.Count > 0)
				return FusionService.ErrorResult("8888", String.Join(", ", errors.ToArray()));


			// The padded forms of poNumber, poLineNumber, itemQuantity and itemCost are what get
			// assigned here, not the raw input.
			fs.i_action = action;
			fs.i_ponbr = poNumber;
			fs.i_reqn = reqNumber;
			// The line number goes to an io_ property, unlike the i_ inputs around it.
			fs.io_line_HASH = poLineNumber;
			fs.i_bldg = buildingCode;
			fs.i_com = commodityCode;
			fs.i_subcom = subCommodityCode;
			fs.i_item_HASH = itemNumber;
			fs.i_itemdesc = itemDesc;
			fs.i_qty = itemQuantity;
			fs.i_uom = itemUnitOfMeasure;
			fs.i_uc = itemCost;
			fs.i_acct_HASH = accountNumber;
			fs.i_proj_HASH = projectNumber;
			fs.i_costcd = chargeCostCode;
			fs.i_eqp_HASH = fleetEquipNum;
			fs.i_job_HASH = fleetJobNum;
			fs.i_repair_HASH = fleetJobRepairNum;
			fs.i_wrkord_HASH = fleetWorkOrderNum;
			fs.i_jobord_HASH = fleetWorkOrderJobNum;
			fs.i_rtrncred = returnCredit;
			// Execute returns a dynamic value, which is converted to Result at run time when it is
			// returned.
			var result = fs.Execute();
			// The outcome is logged before returning, so a failed execution is logged too, as long
			// as Execute returns rather than throws.
			Global.LogInfo(classLogger, ControllerContext, result);
			return result;
		}
	}
}
