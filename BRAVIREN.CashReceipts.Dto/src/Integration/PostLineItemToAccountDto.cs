using System;
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Object to post a line item to account.
    /// </summary>
    public class PostLineItemToAccountDto : IDto
    {
        /// <summary>
        /// Line item number.
        /// </summary>
        public int LineItemNumber { get; set; }

        /// <summary>
        /// Source application we are intergrating with.
        /// </summary>
        public int SourceApplicationId { get; set; }

        /// <summary>
        /// Line item amount.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Tax.
        /// </summary>
        public decimal? Tax { get; set; }

        /// <summary>
        /// Account number.
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Customer name.
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// Charge type.
        /// </summary>
        public ChargeEnumType ChargeType { get; set; }

        /// <summary>
        /// List of Taxes.
        /// </summary>
        public List<PostTaxInfoDto> Taxes { get; set; }
    }
}
