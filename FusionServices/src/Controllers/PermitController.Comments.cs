/*
 * Accepts a posted form of permit application comments, checks the type code and session number,
 * fits the comment text into ten fields of at most 40 characters each, and hands them to a
 * FusionService call whose Execute result is returned. Comment text comes either from separate
 * line1 to line10 fields or from one comment field that is cut into 40-character pieces. The
 * separate lines win whenever any of them has text. Validation problems are collected and returned
 * together as one error result instead of calling the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using FusionServices;

namespace FusionServices.Controllers
{
    public partial class PermitController : ApiController
    {
        /// <summary>
        /// Every form value is URL-decoded after it is read, so encoded text is stored in decoded
        /// form.
        /// </summary>
        [HttpPost]
        [Route("Application/Comments")]
        public Result PostComments([FromBody]FormDataCollection formData)
        {
            // The service object is dynamic, so the field names assigned below are only resolved
            // at run time.
            dynamic fs = new FusionService("K3APII56A", this.Request);
            FusionService.Authorize(this.Request, MethodBase.GetCurrentMethod());

            //NL fields
            List<string> errors = new List<string>();

            // A missing type falls back to "W", but a type sent blank still fails as required, and
            // any value longer than one character is rejected.
            string type = (formData.Get("type") ?? "W");
            type = System.Web.HttpUtility.UrlDecode(type);
            if (String.IsNullOrWhiteSpace(type))
            {
                errors.Add("type is required.");
            }
            else if (type.Length > 1)
            {
                errors.Add("type is invalid.  Max length is 1 char.");
            }

            // A session number must be non-blank, numeric and at most 9 characters long. Valid
            // values are left-filled with '0' to exactly 9 characters, so "123" becomes
            // "000000123".
            string sessionNumber = (formData.Get("sessionNumber") ?? "");
            sessionNumber = System.Web.HttpUtility.UrlDecode(sessionNumber);
            if (String.IsNullOrWhiteSpace(sessionNumber))
            {
                errors.Add("sessionNumber is required.");
            }
            else if (!Global.IsNumeric(sessionNumber) || sessionNumber.Length > 9)
            {
                errors.Add("sessionNumber is invalid.  Must be numeric, max of 9 digits.");
            }
            else
            {
                sessionNumber = Helpers.FillLeft(sessionNumber, '0', 9);
            }

            // Every slot starts as an empty string, so unused lines are sent as "" rather than
            // null.
            string[] comments = new string[10];
            bool multiLine = false;

            for (int i = 0; i < 10; i++)
            {
                comments[i] = "";
            }

            // Each non-blank lineN goes to slot N-1, truncated to 40 characters, and sets
            // multiLine. A blank line leaves its slot empty, so gaps between lines are kept.
            string line1 = (formData.Get("line1") ?? "");
            line1 = System.Web.HttpUtility.UrlDecode(line1);
            if (!String.IsNullOrWhiteSpace(line1))
            {
                line1 = Helpers.Truncate(line1, 40);
                comments[0] = line1;
                multiLine = true;
            }

            string line2 = (formData.Get("line2") ?? "");
            line2 = System.Web.HttpUtility.UrlDecode(line2);
            if (!String.IsNullOrWhiteSpace(line2))
            {
                line2 = Helpers.Truncate(line2, 40);
                comments[1] = line2;
                multiLine = true;
            }

            string line3 = (formData.Get("line3") ?? "");
            line3 = System.Web.HttpUtility.UrlDecode(line3);
            if (!String.IsNullOrWhiteSpace(line3))
            {
                line3 = Helpers.Truncate(line3, 40);
                comments[2] = line3;
                multiLine = true;
            }

            string line4 = (formData.Get("line4") ?? "");
            line4 = System.Web.HttpUtility.UrlDecode(line4);
            if (!String.IsNullOrWhiteSpace(line4))
            {
                line4 = Helpers.Truncate(line4, 40);
                comments[3] = line4;
                multiLine = true;
            }

            string line5 = (formData.Get("line5") ?? "");
            line5 = System.Web.HttpUtility.UrlDecode(line5);
            if (!String.IsNullOrWhiteSpace(line5))
            {
                line5 = Helpers.Truncate(line5, 40);
                comments[4] = line5;
                multiLine = true;
            }

            string line6 = (formData.Get("line6") ?? "");
            line6 = System.Web.HttpUtility.UrlDecode(line6);
            if (!String.IsNullOrWhiteSpace(line6))
            {
                line6 = Helpers.Truncate(line6, 40);
                comments[5] = line6;
                multiLine = true;
            }

            string line7 = (formData.Get("line7") ?? "");
            line7 = System.Web.HttpUtility.UrlDecode(line7);
            if (!String.IsNullOrWhiteSpace(line7))
            {
                line7 = Helpers.Truncate(line7, 40);
                comments[6] = line7;
                multiLine = true;
            }

            string line8 = (formData.Get("line8") ?? "");
            line8 = System.Web.HttpUtility.UrlDecode(line8);
            if (!String.IsNullOrWhiteSpace(line8))
            {
                line8 = Helpers.Truncate(line8, 40);
                comments[7] = line8;
                multiLine = true;
            }

            string line9 = (formData.Get("line9") ?? "");
            line9 = System.Web.HttpUtility.UrlDecode(line9);
            if (!String.IsNullOrWhiteSpace(line9))
            {
                line9 = Helpers.Truncate(line9, 40);
                comments[8] = line9;
                multiLine = true;
            }

            string line10 = (formData.Get("line10") ?? "");
            line10 = System.Web.HttpUtility.UrlDecode(line10);
            if (!String.IsNullOrWhiteSpace(line10))
            {
                line10 = Helpers.Truncate(line10, 40);
                comments[9] = line10;
                multiLine = true;
            }

            //support single-line comment param in ajax post
            string comment = (formData.Get("comment") ?? "");
            comment = System.Web.HttpUtility.UrlDecode(comment);
            // The single comment is used only when no lineN field had text; otherwise it is
            // ignored.
            if (!String.IsNullOrWhiteSpace(comment) && !multiLine)
            {
                //parse the comment data and tokenize into multilines
                int index = 0;

                // Splits off full 40-character chunks while more than 40 characters remain, at
                // most nine times. For a 95-character comment, slots 0 and 1 get 40 characters
                // each and 15 remain for slot 2.
                while (comment.Length > 40 && index < 9)
                {
                    comments[index] = comment.Substring(0, 40);
                    int createNewLen = comment.Length - 40;
                    comment = comment.Substring(40, createNewLen);
                    index++;
                }

                // The remainder goes into the next slot, truncated to 40 characters. After nine
                // chunks anything beyond those 40 is dropped, so at most 400 characters survive:
                // with 450 in, the last 50 are lost.
                comments[index] = Helpers.Truncate(comment, 40);
            }

            // Errors are checked only after all parsing, so every type and session problem is
            // reported together in one comma-joined message under code 8888.
            if (errors.Count > 0)
            {
                return FusionService.BuildResultList(new string[] { "ErrorCode", "ErrorMessage" }, new string[] { "8888", String.Join(", ", errors.ToArray()) });
            }

            // Values are assigned only after validation passes, so the service never receives an
            // invalid or unpadded session number.
            fs.AT_AT_WSESS_HASH = sessionNumber;
            fs.AT_AT_TYPE = type;
            fs.AT_AT_LINE1 = comments[0];
            fs.AT_AT_LINE2 = comments[1];
            fs.AT_AT_LINE3 = comments[2];
            fs.AT_AT_LINE4 = comments[3];
            fs.AT_AT_LINE5 = comments[4];
            fs.AT_AT_LINE6 = comments[5];
            fs.AT_AT_LINE7 = comments[6];
            fs.AT_AT_LINE8 = comments[7];
            fs.AT_AT_LINE9 = comments[8];
            fs.AT_AT_LINE10 = comments[9];

            return fs.Execute();
        }
    }
}
