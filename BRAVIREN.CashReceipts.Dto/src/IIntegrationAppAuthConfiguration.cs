using System;
using BRAVIREN.CashReceipts.Dto.Cashiering;
using BRAVIREN.CashReceipts.Dto.Integration;

namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Interface for the Configuration identifying credentials
    /// used for accessing Integrated Applications.
    /// </summary>
    public interface IIntegrationAppAuthConfiguration
    {
        /// <summary>
        /// Parent tenant
        /// </summary>
        Guid TenantId { get; set; }

        /// <summary>
        /// This record identifier key.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Identifier of the Authorization Provider.
        /// </summary>
        string AuthProvider { get; set; }

        #region Audit Fields

        /// <summary>
        /// Date of creation.
        /// </summary>
        DateTimeOffset CreatedDate { set; get; }

        /// <summary>
        /// User created.
        /// </summary>
        string CreatedByUserName { set; get; }

        /// <summary>
        /// Date of last update made to the users.
        /// </summary>
        DateTimeOffset UpdatedDate { set; get; }

        /// <summary>
        /// Last user to update
        /// </summary>
        string UpdatedByUserName { set; get; }

        #endregion
        /// <summary>
        /// Convert the confgiruation into a JSON object with descriptive settings.
        /// </summary>
        /// <returns>@see IntegrationJsonDto` JSON dto that defines each type and setting.</returns>
        IntegrationAppAuthJsonDto GetConfiguration();

        /// <summary>
        /// Convert the url identifier to a uri class
        /// </summary>
        /// <returns>New URI instance based upon the url configured.</returns>
        Uri GetHostUrl();
    }
}
