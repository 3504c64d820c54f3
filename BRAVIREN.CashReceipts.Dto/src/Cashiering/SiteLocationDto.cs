using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class SiteLocationDto : UpdateSiteLocationDto
    {
        /// <summary>
        /// Gets or sets created date for the register  
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets created user name for the register  
        /// </summary>
        [MaxLength(100)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// Gets or sets updated user name for the register  
        /// </summary>
        [MaxLength(100)]
        public string UpdatedByUserName { get; set; }

        public bool CanInactivate { get; set; }
        
    }
}
