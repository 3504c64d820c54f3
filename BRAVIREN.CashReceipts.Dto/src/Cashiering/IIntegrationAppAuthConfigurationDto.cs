using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Interface for <see cref="IIntegrationAppAuthConfiguration"/> that defines a concrete implementation
    /// used to talk to the owning application.
    /// </summary>
    public interface IIntegrationAppAuthConfigurationDto
    {
        /// <summary>
        /// If secret has value, indicates a new secret should be created.
        /// </summary>
        /// <returns>Null if secret should not be updated. New value if it should be.</returns>
        Guid? UpdateSecretFrom();
    }
}
