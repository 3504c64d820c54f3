/*
 * Turns a payment processor's flat key/value reply into a ThirdPartyPayResponse. Fields maps
 * response property names, matched ignoring case, to reply keys, and its "result" entry names the
 * reply key whose value is searched for in the Success, Error and Decline strings of Statuses.
 * ConvertToResponse copies a reply holding "failureReason" straight into an error response, and
 * sends any other reply through reflection mapping and the status checks. ThirdPartyPayType must
 * be set before conversion, since IsVoided picks its rule from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ThirdPartyPayResponseConfig
    {
        public Dictionary<string, string> Fields { get; set; }

        public ThirdPartyPayResponseStatusMappings Statuses { get; set; }

        public ThirdPartyPayEnumType ThirdPartyPayType { get; set; }

        /// <summary>
        /// Statuses holds plain strings, so Contains is a substring test: Decline "D,X" with a
        /// result of "X" gives true. Decline and Success must be non-null, because only Error is
        /// null-checked.
        /// </summary>
        public bool IsDeclined(System.Collections.Generic.Dictionary<string, string> response)
        {
            string result = GetResultValue(response);

            return result != null && Statuses.Decline.Contains(result);
        }

        public bool IsErrored(System.Collections.Generic.Dictionary<string, string> response)
        {
            if(Statuses.Error == null)
                return false;

            string result = GetResultValue(response);

            return result != null && (Statuses.Error.Contains(result));
        }

        public bool IsApproved(System.Collections.Generic.Dictionary<string, string> response)
        {
            string result = GetResultValue(response);

            return result != null && Statuses.Success.Contains(result);
        }

        public bool IsVoided(Dictionary<string, string> response)
        {
            if (response == null)
                return false;

            if(ThirdPartyPayType == ThirdPartyPayEnumType.Cardknox) {
                // Cardknox does not have a transaction state "VOIDED" and uses 'xVoid:1' in transaction detail response to indicate voided transaction
                string voidStatus;
                // A missing xVoid key leaves voidStatus null, which gives false.
                response.TryGetValue("xVoid", out voidStatus);
                return voidStatus == "1";
            }
            else if(ThirdPartyPayType == ThirdPartyPayEnumType.Paymentus) {
                // Paymentus reports cancellation in the result field itself, compared ignoring
                // case. Any other processor type never counts as voided.
                string resultStatus = Fields["result"];
                string canceled;
                response.TryGetValue(resultStatus, out canceled);
                return string.Equals(canceled, "CANCELED", StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        public ThirdPartyPayResponse ConvertToResponse(System.Collections.Generic.Dictionary<string, string> response, string ccrTransactionId, ThirdPartyPayActionType action)
        {
            // A null reply becomes empty, so it takes the non-failure path and every status flag
            // comes out false.
            response = response ?? new Dictionary<string, string>();
            ThirdPartyPayResponse resp = new ThirdPartyPayResponse(action);

            // This branch reads ccrPamentTransactionId and refNum through the indexer, so a
            // failure reply must carry both keys.
            if (response.ContainsKey("failureReason")) {
                resp.Error = response["failureReason"];
                resp.CCRTransactionId = response["ccrPamentTransactionId"];
                resp.RefNum = response["refNum"];
                resp.IsApproved = false;
                resp.IsErrored = true;

                if (response.ContainsKey("TransactionNotFound")) {
                    bool transactionNotFound;
                    if (bool.TryParse(response["TransactionNotFound"], out transactionNotFound)) {
                        resp.TransactionNotFound = transactionNotFound;
                    }
                }
            }
            else {
                ConvertNonFailureResponse(resp, response, action);
            }

            // An id mapped from the reply wins, and ccrTransactionId fills in only when none was
            // found.
            resp.CCRTransactionId = resp.CCRTransactionId ?? ccrTransactionId;
            resp.IsPrimaryTransaction = true;
            return resp;
        }

        private void ConvertNonFailureResponse(ThirdPartyPayResponse resp, Dictionary<string, string> response, ThirdPartyPayActionType action)
        {
            var properties = typeof(ThirdPartyPayResponse).GetProperties();

            foreach (var property in properties) {
                // A Fields entry mapping "refnum" to "xRefNum", with reply {"xRefNum":"123"}, sets
                // RefNum to "123".
                string field = Fields.Keys.ToList().Find(x => x.ToLower() == (property.Name).ToLower());
                if (!string.IsNullOrEmpty(field) && response.ContainsKey(Fields[field])) {
                    string value = response[Fields[field]];
                    // Decimal targets go through Convert.ToDecimal, which throws on non-numeric
                    // text. Every other mapped property gets the raw string.
                    if (property.PropertyType.Name == "Decimal") {
                        property.SetValue(resp, Convert.ToDecimal(value));
                    }
                    else {
                        property.SetValue(resp, value);
                    }
                }
            }

            resp.IsDeclined = IsDeclined(response);
            resp.IsErrored = IsErrored(response);
            // A successful result under a Void action counts as voided, not approved: a matching
            // Success with action Void gives IsApproved false and IsVoided true.
            resp.IsApproved = IsApproved(response) && action != ThirdPartyPayActionType.Void && !IsVoided(response);
            resp.IsVoided = IsVoided(response) || (IsApproved(response) && action == ThirdPartyPayActionType.Void);
        }

        /// <summary>
        /// Returns null when the reply is null or lacks the key. Fields must hold "result", or the
        /// indexer throws.
        /// </summary>
        private string GetResultValue(System.Collections.Generic.Dictionary<string, string> response)
        {
            string resultField = Fields["result"]; // The field in the data representing the result status
            string result = null;
            response?.TryGetValue(resultField, out result);
            return result;
        }
    }
}
