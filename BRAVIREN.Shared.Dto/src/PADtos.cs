/*
 * Defines the response envelope returned by service calls: an optional payload and paging info,
 * plus a list of PAError. HasError and ErrorMessage are worked out from that list on each read.
 * Errors can be merged in from a response with any payload type through Concat. The non-generic
 * PAResponse fixes the payload type to object, for responses that carry only errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRAVIREN.Shared.Dto
{
    public enum PAResultType : short
    {
        None,
        Error,
        NotFound,
        ValidationError,
        RecordAlreadyExists,
        RecordInUse,
        ConcurrencyException,
	ForbiddenAccess
    }

    public class PAResponse : PAResponse<object>
    {

        public PAResponse()
        {

        }

        public PAResponse(params PAError[] errors)
        {
            AddDetailedErrors(errors);
        }

        public PAResponse(List<PAError> errors)
        {
            AddDetailedErrors(errors);
        }
    }

    public class PAResponse<T> where T : class
    {

        public string ErrorMessage
        {
            get
            {
                return BuildErrorMessage();
            }
        }
        /// <summary>
        /// Virtual; by default it is true when at least one error is present.
        /// </summary>
        public virtual bool HasError
        {
            get
            {
                return Errors.Any();
            }
        }

        [System.Obsolete("Use Path property instead.")]
        public string NewUri
        {
            get
            {
                return Path;
            }
        }

        public string Path { get; set; }

        public PAPagingInfo PagingInfo { get; set; }

        public T Payload { get; set; }

        public List<PAError> Errors { get; private set; } = new List<PAError>();

        public PAResponse()
        {
        }

        /// <summary>
        /// Leaves Errors empty, so a response built this way reports no error.
        /// </summary>
        public PAResponse(T payload, PAPagingInfo pagingInfo = null)
        {
            Payload = payload;
            PagingInfo = pagingInfo;
        }

        public PAResponse(params PAError[] errors)
        {
            AddDetailedErrors(errors);
        }

        public PAResponse(List<PAError> errors)
        {
            AddDetailedErrors(errors);
        }

        /// <summary>
        /// Both arguments are required, and either one being null throws with the parameter name
        /// "message". The error is tagged ValidationError with code 400.
        /// </summary>
        public void AddValidationError(string messageId, string message)
        {
            if (message == null || messageId == null)
            {
                throw new ArgumentNullException("message");
            }

            var error = new PAError
            {
                ErrorMessage = message,
                ErrorMessageId = messageId,
                ErrorType = PAResultType.ValidationError,
                ErrorCode = SharedErrorContants.ValidationError
            };

            Errors.Add(error);
        }

        public void AddDetailedErrors(params PAError[] errors)
        {
            // A null array becomes a null list, which the list overload rejects with
            // ArgumentNullException.
            AddDetailedErrors(errors?.ToList());
        }

        public virtual void AddDetailedErrors(List<PAError> errors)
        {
            if (errors == null)
            {
                throw new ArgumentNullException("errors");
            }

            // Null entries are skipped, while duplicates are kept.
            Errors.AddRange(errors.Where(x => x != null));
        }

        /// <summary>
        /// Joins the messages with a comma and a space, so messages A and B give "A, B"; a null
        /// message becomes an empty segment, and with no errors the result is null rather than an
        /// empty string.
        /// </summary>
        public string BuildErrorMessage()
        {
                if (Errors.Any())
                {
                    var errors = this.Errors.Select(e => e.ErrorMessage).ToArray();
                    return String.Join(", ", errors);
                }
            return null;
        }

        public void Concat<TAny>(PAResponse<TAny> add) where TAny : class
        {
            if (add == null)
            {
                throw new ArgumentNullException("add");
            }
            // Only the errors are copied; the payload, path and paging info of add are left
            // behind.
            this.AddDetailedErrors(add.Errors ?? new List<PAError>());
        }

        public bool ContainsError(PAError error)
        {
            // Relies on PAError.Equals, so a match needs the same code, message and message id,
            // and ignores type and context ids.
            return Errors.Contains(error);
        }

        public bool ContainsError(string errorMessage)
        {
            // Compares messages ordinally and case-sensitively; a null argument matches an error
            // whose message is null.
            return Errors.Find(x => String.Equals(x.ErrorMessage, errorMessage)) != null;
        }
    }

    public class PAPagingInfo
    {
        public int FirstRowNumber { get; private set; }

        public int TotalRowCount { get; private set; }

        public int PageRowCount { get; private set; }

        /// <summary>
        /// The arguments come in the order first row, page row count, total row count, which
        /// differs from the property order; no range checks are made.
        /// </summary>
        public PAPagingInfo(int firstRowNumber, int pageRowCount, int totalRowCount)
        {
            FirstRowNumber = firstRowNumber;
            TotalRowCount = totalRowCount;
            PageRowCount = pageRowCount;
        }
    }
}
