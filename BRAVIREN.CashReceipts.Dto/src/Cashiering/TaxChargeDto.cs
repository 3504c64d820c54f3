using System;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class TaxChargeDto : UpdateTaxChargeDto
    {
        /// <summary>
        /// Gets or sets created date for the Tax.  
        /// </summary>
        public DateTimeOffset CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets created user name for the Tax. 
        /// </summary>
        [MaxLength(100)]
        public string CreatedByUserName { get; set; }

        /// <summary>
        /// Gets or sets updated user name for the Tax.  
        /// </summary>
        [MaxLength(100)]
        public string UpdatedByUserName { get; set; }
    }
}
