using System;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Settings and UserSettings are JSON whose shape depends on the pay type.
    /// </summary>
    public class ThirdPartyPayConfigurationDto : BaseDto
    {
        /// <summary>
        /// Gets / Sets the configuration id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets / Sets the associated TPP partner type id foreign key.
        /// </summary>
        public int ThirdPartyPayTypeId { get; set; }

        /// <summary>
        /// Gets / Sets the Json string with the global set up for the third party pay type.
        /// </summary>
        /// <remarks>
        /// Ex: Device capabilities.  Contents will depend on the type.
        /// </remarks>
        public string Settings { get; set; }

        /// <summary>
        /// Gets / Sets the Json string with the global set up for the user by they type.
        /// </summary>
        /// <remarks>
        /// Ex: Device selection.  Contents will depend on the type.
        /// </remarks>
        public string UserSettings { get; set; }

        /// <summary>
        /// Gets / Sets the status of the TPP configuration itself.
        /// </summary>
        public short StatusType { get; set; }

        /// <summary>
        /// Gets or sets the third pary pay type if loaded/available.
        /// </summary>
        public ThirdPartyPayTypeDto ThirdPartyPayType { get; set; }

        /// <summary>
        /// Gets / Sets the name of the TPP type if loaded/available.
        /// </summary>
        public string ThirdPartyPayTypeName { get { return this.ThirdPartyPayType?.TypeName ?? string.Empty; } }
    }
}
