using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class RouteConfigurationTypeDto : Shared.Dto.IDto
    {
        public RouteConfigurationTypeDto()
        {

        }
        /// <summary>
        /// Lookup pair of id and name, built directly rather than through BaseTypeDto.
        /// </summary>
        public RouteConfigurationTypeDto(int id, string typeName)
        {
            this.RouteConfigurationTypeId = id;
            this.RouteConfigurationTypeName = typeName;
        }
        //
        // Summary:
        //     Gets or sets ID
        public int RouteConfigurationTypeId { get; set; }
        //
        // Summary:
        //     Gets or sets Route Configuration Type Name
        public string RouteConfigurationTypeName { get; set; }
    }
}
