using System.Collections.Generic;
using BRAVIREN.CashReceipts.Dto.CustomAttributes;
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// A master charge with its detail charges and the payment rules that apply to them.
    /// </summary>
    public class ChargeMasterDto : IDto
    {
        public ChargeDto MasterCharge { get; set; }

        public List<ChargeDto> DetailCharges { get; set; }

        /// <summary>
        /// Value indicating that we can accept an amount greater than amount due
        /// </summary>
        [OverPaymentValidation]
        public bool OverPaymentAllowed { get; set; }

        /// <summary>
        /// Value indicating that we can accept less than amount due
        /// </summary>
        [PartialPaymentValidation]
        public bool PartialPaymentAllowed { get; set; }

        public bool TaxExempt { get; set; }

        /// <summary>
        /// List of notices that need to be shown when adding the charges to the cart
        /// </summary>
        public List<NoticeDto> ChargeNotices { get; set; }

        /// <summary>
        /// List of pending payments to notify the integration site of
        /// </summary>
        public List<ChargePendingPaymentDto> PendingPayments { get; set; }

        /// <summary>
        /// Stamps one application id on the master and every detail charge; null members are
        /// skipped.
        /// </summary>
        public void Assign(int applicationId)
        {
            if (MasterCharge != null)
                MasterCharge.ApplicationId = applicationId;
            if (DetailCharges != null)
                DetailCharges.ForEach(chg => chg.ApplicationId = applicationId);
        }
    }
}
