/*
 * Short-backed enums: the record status that BaseDtoV2 stores and compares, and a set of
 * integration application kinds.
 */
using System;

namespace BRAVIREN.Shared.Dto
{
    public enum StatusType : Int16
    {
        /// <summary>
        /// DTOs store these values as raw shorts, so the numbers must stay fixed.
        /// </summary>
        InActive = 0,
        Active = 1,
        Deleted = 2
    }

    public enum IntegrationAppEnumType : Int16
    {
        /// <summary>
        /// Default is -1, which keeps it distinct from None at 0.
        /// </summary>
        Default = -1,
        None = 0,
        FinanceEnterprise = 1,
        FinancePro = 2,
        UtilityBilling = 3,
        CommunityDevelopment = 4,
        PropertyTax = 5,
        NaviLine = 6,
        CommonCashReceipts = 7,
        CommonEntity = 8,
        MiscellaneousBilling = 9,
        Workflow = 10,
        CitizenEngagement = 11
    }

}
