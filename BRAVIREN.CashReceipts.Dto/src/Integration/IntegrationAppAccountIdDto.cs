using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Key of an account in a linked application.
    /// </summary>
    public class IntegrationAppAccountIdDto : IDto
    {
        public int ApplicationId { get; set; }

        public string AccountNumber { get; set; }

        public string SubModule { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// Default constructor for JSON deserialization.
        /// </summary>
        public IntegrationAppAccountIdDto()
        {

        }

        /// <summary>
        /// Helper constructor for a complex business object.
        /// </summary>
        public IntegrationAppAccountIdDto(int appId, string accountNumber, string subModule = "", string id = "")
        {
            ApplicationId = appId;
            AccountNumber = accountNumber;
            SubModule = subModule;
            Id = id;
        }
    }
}
