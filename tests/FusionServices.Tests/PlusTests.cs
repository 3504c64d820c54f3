/*
 * Calls the PLUS code-enforcement case search and CRM profile routes and reads the replies as the
 * controllers' response types with ReadAsAsync. The search sends house number and street
 * separately and expects them joined with a space in p_adrs. The profile route must echo the dummy
 * value in inc_nam.
 */
using System.Collections.Generic;
using System.Net.Http;
using FusionServices.Controllers;
using FusionServices.Controllers.CE;
using Xunit;

namespace FusionServices.Tests
{
    // Needs the host stand-in (stubs/HostServices) answering SPS:PLUSService.
    public class PlusTests
    {
        [Fact]
        public void CaseSearchComesBackFromThePlusService()
        {
            HttpResponseMessage response = TestServer.Post("v2/PLUS/CE/SearchCase", new Dictionary<string, string>
                { { "case_no", "CE24-0042" }, { "owner", "JONES" }, { "house_num", "88" }, { "street", "OAK AVE" } });

            // The reply reaches the caller through the error template (ProcedureMetadata/PostPaymentError.xml).
            var row = Assert.Single(response.Content.ReadAsAsync<SearchCaseResponse>().Result.field_list.items);
            Assert.Equal("CE24-0042", row.case_no);
            Assert.Equal("88 OAK AVE", row.p_adrs);
        }

        [Fact]
        public void CrmProfileComesBackFromThePlusService()
        {
            HttpResponseMessage response = TestServer.Post("v2/PLUS/CRM/Profile", new Dictionary<string, string> { { "dummy", "crm-check" } });

            Assert.Equal("crm-check", response.Content.ReadAsAsync<ProfileResponse>().Result.inc_nam);
        }
    }
}
