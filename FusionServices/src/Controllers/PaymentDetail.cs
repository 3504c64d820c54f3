using System.Dynamic;
using System.Net.Http;

namespace FusionServices.Controllers
{
    /// <summary>
    /// One detail line of a payment, holding the same fields as the detail section of
    /// PostPaymentFormBody. Instances arrive through PaymentDetailList, and Validate does not apply
    /// the body's detail defaults to them, so any of these values may be null or blank as sent. The
    /// class derives from DynamicObject but overrides none of its members, so its declared
    /// properties are the members it defines itself.
    /// </summary>
    public class PaymentDetail : System.Dynamic.DynamicObject
    {
        /// <summary>
        /// The additional fee code
        /// </summary>
        public string AddtlFeeCode { get; set; }
        /// <summary>
        /// The misc. revenue flag
        /// </summary>
        public string AfcMiscRevFlag { get; set; }
        /// <summary>
        /// The other key field
        /// </summary>
        public string OtherKeyFld { get; set; }
        /// <summary>
        /// The comment special instruction
        /// </summary>
        public string CommentSpcInstr { get; set; }
        /// <summary>
        /// The quantity
        /// </summary>
        public string Quantity { get; set; }
        /// <summary>
        /// The payment amount
        /// </summary>
        public string PaymentAmount { get; set; }
        /// <summary>
        /// The payment description
        /// </summary>
        public string PaymentDesc { get; set; }
        /// <summary>
        /// The customer id
        /// </summary>
        public string CustomerID { get; set; }
        /// <summary>
        /// The location id
        /// </summary>
        public string LocationID { get; set; }
        /// <summary>
        /// The service code
        /// </summary>
        public string ServiceCode { get; set; }
        /// <summary>
        /// The liened code
        /// </summary>
        public string LienableNonlienableCode { get; set; }
        /// <summary>
        /// The lien number
        /// </summary>
        public string LienNbr { get; set; }
        /// <summary>
        /// The citation number
        /// </summary>
        public string CitationNbr { get; set; }
        /// <summary>
        /// The case number
        /// </summary>
        public string CaseNbr { get; set; }
        /// <summary>
        /// The stock number
        /// </summary>
        public string StockNbr { get; set; }
        /// <summary>
        /// The bank code
        /// </summary>
        public string BankCode { get; set; }
        /// <summary>
        /// The project number
        /// </summary>
        public string ProjectNbr { get; set; }
        /// <summary>
        /// The credit account
        /// </summary>
        public string CreditAcct { get; set; }
        /// <summary>
        /// The debit account
        /// </summary>
        public string DebitAcct { get; set; }
        /// <summary>
        /// Comments for this line
        /// </summary>
        public string PaymentComment { get; set; }
    }
}
