/*
 * Posts a work request status update that gives only the request number, status and date. It
 * checks the single answer row: 1234 is padded to 000001234, the omitted job order becomes 000,
 * and In_SpawnJO is No.
 */
using System.Collections.Generic;
using Xunit;

namespace FusionServices.Tests
{
    public class WorkOrdersTests
    {
        [Fact]
        public void StatusUpdatePadsTheWorkRequestAndDefaultsTheJobOrder()
        {
            Result result = TestServer.Post("v1/Naviline/WorkOrders/WRJobOrderStatusUpdate",
                new Dictionary<string, string> { { "workReqNbr", "1234" }, { "reqStatus", "C" }, { "statusChgDate", "20240131" } }).ReadResult();

            FusionResultRow row = Assert.Single(result.Rows);
            Assert.Equal("000001234", row["In_WrkReqNbr"]);
            Assert.Equal("000", row["In_JobOrdNbr"]);
            Assert.Equal("No", row["In_SpawnJO"]);
        }
    }
}
