/*
 * Tests of the CRM call, location event and case search endpoints: each test posts a form through
 * TestServer and checks either the request row in the returned Result or its output parameters.
 * The assertions show how posted values are reshaped before they are sent. Ids are left-padded
 * with zeros, a ten-digit phone is split into area code and number, and license text is
 * upper-cased. When a license is given, it is the search key chosen over the date of birth.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class CRMTests
    {
        /// <summary>
        /// Builds the form every call test posts. A null comments leaves the Comments key out
        /// entirely, while any string, even an empty one, adds it.
        /// </summary>
        private static Dictionary<string, string> Call(string comments)
        {
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "EntityCode", "E1" }, { "ContactID", "42" }, { "CallType", "PTHL" }, { "CallFromPhoneNumber", "5551234567" }
            };
            if (comments != null)
            {
                form.Add("Comments", comments);
            }
            return form;
        }

        [Fact]
        public void CallIsWrittenWithPaddedIdsSplitPhoneAndTheContactsName()
        {
            // No ContactName is posted: the host stand-in's HTABAPIW gives DOE JOHN.
            Result result = TestServer.Post("v2/Naviline/CRM/Call", Call(null)).ReadResult();

            // The contact id 42 and the unposted call id are both padded to nine digits, giving
            // 000000042 and 000000000. The phone 5551234567 is split into its first three digits
            // and the remaining seven.
            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("000000042", row["COID"]);
            Assert.Equal("000000000", row["CAID"]);
            Assert.Equal("DOE JOHN", row["CONM"]);
            Assert.Equal("555", row["FRAR"]);
            Assert.Equal("1234567", row["FRPH"]);
            Assert.Equal("000000000", row["CSID"]);
            // With no Comments field posted, no output with the _comment suffix appears in the
            // result.
            Assert.False(result.OutputParms.ContainsKey("ErrorCode_comment"));
        }

        [Fact]
        public void CommentsArePostedAfterTheCallAndTheirOutputIsAdded()
        {
            Result result = TestServer.Post("v2/Naviline/CRM/Call", Call("Pothole on Main St")).ReadResult();

            // The call's own outputs keep their names, and the comment step's outputs appear
            // beside them with a _comment suffix, so two ErrorCode values come back.
            Assert.Equal("0", result.OutputParms["ErrorCode"]);
            Assert.Equal("000004711", result.OutputParms["CallID"]);
            Assert.Equal("0", result.OutputParms["ErrorCode_comment"]);
        }

        [Fact]
        public void LocationEventIsPostedForThePaddedCall()
        {
            Result result = TestServer.Post("v2/Naviline/CRM/PostLocation", new Dictionary<string, string>
            {
                { "callID", "4711" }, { "eventText", "Truck on site" }
            }).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            // The callID 4711 is padded to nine digits, and EVEG is N even though the form posts
            // no such field.
            Assert.Equal("000004711", row["I_CAID"]);
            Assert.Equal("Truck on site", row["TEXT"]);
            Assert.Equal("N", row["EVEG"]);
        }

        [Fact]
        public void CaseSearchByPlanPrefersTheLicenseAndWantsItsState()
        {
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "paymentPlanNumber", "42" }, { "defendentDriversLicense", "d123" }, { "defendentDOB", "01021990" }
            };
            // The same dictionary is posted twice. Adding defendentLicenseState between the posts
            // means the second request differs from the first only by the state.
            Result missingState = TestServer.Post("v2/Naviline/CaseManagement/SearchCase", form).ReadResult();
            form.Add("defendentLicenseState", "fl");
            Result result = TestServer.Post("v2/Naviline/CaseManagement/SearchCase", form).ReadResult();

            // A driver's license without its state is refused with code 8888 and a message naming
            // the missing state.
            Assert.Equal("8888", missingState.OutputParms["ErrorCode"]);
            Assert.Equal("Drivers License state required with Drivers License", missingState.OutputParms["ErrorMessage"]);
            FusionResultRow row = Assert.Single(result.Rows);
            // The plan number is padded to eleven digits, and both license and state are
            // upper-cased. DOB stays null although it was posted, because the license is preferred
            // when both are given.
            Assert.Equal("00000000042", row["PLANID"]);
            Assert.Equal("I", row["OPTION"]);
            Assert.Equal("D123", row["DL"]);
            Assert.Equal("FL", row["DLST"]);
            Assert.Null(row["DOB"]);
        }
    }
}
