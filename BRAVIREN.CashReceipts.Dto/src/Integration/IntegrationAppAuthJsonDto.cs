using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// This object is used when updating integration app configuration since 
    /// client secrets are accepted via PATCH
    /// </summary>
    public class IntegrationAppAuthJsonDto : ReadonlyIntegrationAppAuthJsonDto
    {
        public string Secret { get; set; }
    }

    /// <summary>
    /// Auth settings without the secret, so GET responses never include it.
    /// </summary>
    public class ReadonlyIntegrationAppAuthJsonDto : IDto
    {
        public string ClientId { get; set; }

        public string Scope { get; set; }
    }
}
