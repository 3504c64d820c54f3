/*
 * Describes a terminal transaction as a payment method, two custom strings and a list of payment
 * details.
 */
using BRAVIREN.Shared.Dto;
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto.VelnovioHub
{
    public class VelnovioHubTerminalTransaction : BaseDto
    {
        public string PaymentMethod { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        /// <summary>
        /// The list is not initialised, so it stays null until it is assigned.
        /// </summary>
        public List<CsqlHubPaymentDetail> PaymentDetailList { get; set; }
    }
}
