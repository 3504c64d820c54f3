/*
 * Describes one error by its message, message id, result type and numeric code, and can tie it to
 * several context ids. Expand splits an error with many contexts into one error per id. Equality
 * compares only the code, message and message id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRAVIREN.Shared.Dto
{
    public class PAError
    {
        public string ErrorMessage { get; set; }

        public string ErrorMessageId { get; set; }

        public PAResultType ErrorType { get; set; }

        public int ErrorCode { get; set; }

        public string[] ContextIds { get; set; }

        public PAError()
        {

        }

        public PAError(PAResultType errorType, string message, string messageId, int errorCode = 0)
        {
            ErrorMessage = message;
            ErrorMessageId = messageId;
            ErrorType = errorType;
            ErrorCode = errorCode;
        }

        public PAError(PAResultType errorType, string message, string messageId, int errorCode, params string[] contextIds)
            : this(errorType, message, messageId, errorCode)
        {
            ContextIds = contextIds;
        }

        public List<PAError> Expand()
        {
            // With no ids, the same instance is returned in a one-item list. Ids ["a","b"] instead
            // give two new errors, each carrying one id and copies of the other fields.
            if (ContextIds == null || !ContextIds.Any())
            {
                return new List<PAError> { this };
            }
            return ContextIds.Select(id => new PAError(ErrorType, ErrorMessage, ErrorMessageId, ErrorCode, new string[] { id })).ToList();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return Equals(obj as PAError);
        }

        public bool Equals(PAError compareTo)
        {
            if (compareTo == null)
            {
                return false;
            }
            // ErrorType and ContextIds play no part here, so two errors that differ only in those
            // fields are equal.
            return (compareTo.ErrorCode == this.ErrorCode && string.Equals(compareTo.ErrorMessage, this.ErrorMessage) && string.Equals(compareTo.ErrorMessageId, this.ErrorMessageId));
        }

        public override int GetHashCode()
        {
            // Hashes the first non-null of message, message id and code; equal errors agree on all
            // three, so they pick the same field and get the same hash.
            if (ErrorMessage != null)
            {
                return ErrorMessage.GetHashCode();
            }
            if (ErrorMessageId != null)
            {
                return ErrorMessageId.GetHashCode();
            }
            return this.ErrorCode.GetHashCode();
        }
    }
}
