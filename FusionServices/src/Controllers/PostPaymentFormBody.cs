using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;

namespace FusionServices.Controllers
{
    /// <summary>
    /// Request body for posting a payment. Header and tender fields sit first and one detail line's
    /// fields follow, so a single-line payment can be sent without building PaymentDetailList.
    /// Every value, amounts and dates included, is carried as a string, and none is parsed here.
    /// </summary>
    public class PostPaymentFormBody
    {
        /// <summary>
        /// The application code
        /// </summary>
        public string ApplCode { get; set; }
        /// <summary>
        /// The original code
        /// </summary>
        public string OrigCode { get; set; }
        /// <summary>
        /// The modifier
        /// </summary>
        public string Modifier { get; set; }
        /// <summary>
        /// The foreign key
        /// </summary>
        public string ForeignKey { get; set; }
        /// <summary>
        /// The linked foreign key
        /// </summary>
        public string LinkedForeignKey { get; set; }
        /// <summary>
        /// THe reference number
        /// </summary>
        public string ReferenceNumber { get; set; }
        /// <summary>
        /// A special note
        /// </summary>
        public string SpecialNote { get; set; }
        /// <summary>
        /// The tender process flag
        /// </summary>
        public string TenderProcessFlag { get; set; }
        /// <summary>
        /// The date of the payment
        /// </summary>
        public string PaymentDate { get; set; }
        /// <summary>
        /// The time of the payment
        /// </summary>
        public string PaymentTime { get; set; }
        /// <summary>
        /// The status of the payment
        /// </summary>
        public string PaymentStatus { get; set; }
        /// <summary>
        /// The total amount that was paid
        /// </summary>
        public string TotalPaidAmount { get; set; }
        /// <summary>
        /// The payment method to use
        /// </summary>
        public string OverrideTenderMethod { get; set; }
        /// <summary>
        /// Comment line 1
        /// </summary>
        public string Comment1 { get; set; }
        /// <summary>
        /// Comment line 2
        /// </summary>
        public string Comment2 { get; set; }
        /// <summary>
        /// Comment line 3
        /// </summary>
        public string Comment3 { get; set; }
        /// <summary>
        /// Comment line 4
        /// </summary>
        public string Comment4 { get; set; }
        /// <summary>
        /// The authorization code
        /// </summary>
        public string AuthCode { get; set; }
        /// <summary>
        /// The card type
        /// </summary>
        public string CardType { get; set; }
        /// <summary>
        /// The credit card number
        /// </summary>
        public string CardNumber { get; set; }
        /// <summary>
        /// The operator id
        /// </summary>
        public string OperatorID { get; set; }
        /// <summary>
        /// The batch date
        /// </summary>
        public string BatchDate { get; set; }
        /// <summary>
        /// The batch number
        /// </summary>
        public string BatchNbr { get; set; }
        /// <summary>
        /// The receipt number
        /// </summary>
        public string ReceiptNbr { get; set; }
        /// <summary>
        /// The tender sequence number
        /// </summary>
        public string TenderSeqNbr { get; set; }

        // DETAIL FIELDS BELOW
        // ------------------------------------------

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
        /// <summary>
        /// A list of payment details
        /// </summary>
        public List<PaymentDetail> PaymentDetailList { get; set; }


        /// <summary>
        /// Validates the body
        /// </summary>
        /// <returns></returns>
        public List<string> Validate()
        {
            // Collects one message per missing required field. An empty list means the header
            // passed, and callers should treat a non-empty list as a rejected request.
            List<string> ret = new List<string>();

            // Only the seven header fields below are required. Null, empty and whitespace-only
            // values all count as missing, so " " is rejected the same as an absent field.
            if (String.IsNullOrWhiteSpace(this.ApplCode))
            {
                ret.Add("ApplCode is required");
            }
            if (String.IsNullOrWhiteSpace(this.OrigCode))
            {
                ret.Add("OrigCode is required");
            }
            if (String.IsNullOrWhiteSpace(this.ForeignKey))
            {
                ret.Add("ForeignKey is required");
            }
            if (String.IsNullOrWhiteSpace(this.PaymentDate))
            {
                ret.Add("PaymentDate is required");
            }
            if (String.IsNullOrWhiteSpace(this.PaymentTime))
            {
                ret.Add("PaymentTime is required");
            }
            if (String.IsNullOrWhiteSpace(this.PaymentStatus))
            {
                ret.Add("PaymentStatus is required");
            }
            if (String.IsNullOrWhiteSpace(this.TotalPaidAmount))
            {
                ret.Add("TotalPaidAmount is required");
            }

            // From here on Validate also writes to the object. Detail fields that are null or
            // blank are replaced with defaults. This runs even when required fields are missing,
            // so the object is changed whatever the result.
            if (String.IsNullOrWhiteSpace(this.AddtlFeeCode))
            {
                // A blank value is turned into an empty string so later code sees "" and not null.
                // Whitespace-only input such as "  " is also reduced to "".
                this.AddtlFeeCode = "";
            }
            if (String.IsNullOrWhiteSpace(this.AfcMiscRevFlag))
            {
                this.AfcMiscRevFlag = "";
            }
            if (String.IsNullOrWhiteSpace(this.Quantity))
            {
                // When no quantity is given the line counts as a single unit, so "" or null
                // becomes "1".
                this.Quantity = "1";
            }
            if (String.IsNullOrWhiteSpace(this.PaymentDesc))
            {
                this.PaymentDesc = "";
            }
            if (String.IsNullOrWhiteSpace(this.PaymentComment))
            {
                this.PaymentComment = "";
            }
            if (String.IsNullOrWhiteSpace(this.OtherKeyFld))
            {
                this.OtherKeyFld = "";
            }
            // This default depends on TotalPaidAmount, which is why it has to stay after the
            // required-field checks and must read the header value as received. If TotalPaidAmount
            // is "25.00" and PaymentAmount is blank, the line amount becomes "25.00". When
            // TotalPaidAmount is itself blank, its null or whitespace value is copied unchanged
            // and an error has already been added above.
            if (String.IsNullOrWhiteSpace(this.PaymentAmount))
            {
                this.PaymentAmount = this.TotalPaidAmount;
            }
            // CustomerID and LocationID get the same empty-string default as the other optional
            // detail fields. CommentSpcInstr, ServiceCode, the lien, citation, case, stock, bank,
            // project and account fields are left as received, so they can still be null.
            if (String.IsNullOrWhiteSpace(this.CustomerID))
            {
                this.CustomerID = "";
            }
            if (String.IsNullOrWhiteSpace(this.LocationID))
            {
                this.LocationID = "";
            }
            if (String.IsNullOrWhiteSpace(this.LocationID))
            {
                this.LocationID = "";
            }

            // Returns only the messages about the header. No errors are raised for the detail
            // defaults, and nothing in PaymentDetailList is checked or defaulted here.
            return ret;
        }
    }
}
