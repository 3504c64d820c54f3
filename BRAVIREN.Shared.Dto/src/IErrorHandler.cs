/*
 * Contracts for collecting errors, plus a simple list-backed implementation; IRecordErrorHandler
 * adds grouping of errors by record on top of the plain error list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BRAVIREN.Shared.Dto
{
    public interface IErrorHandler<T>
    {
        bool HasErrors { get; }
        ReadOnlyCollection<T> Errors { get; }

        void AddError(T error);
    }

    public interface IRecordErrorHandler
    {
        ReadOnlyCollection<RecordParseResult> RecordParseResults { get; }

        void AddRecordParseResult(RecordParseResult result);
    }

    public class ErrorHandler<T> : IErrorHandler<T>
    {
        private readonly List<T> _errors = new List<T>();

        public bool HasErrors => _errors.Any();

        /// <summary>
        /// AsReadOnly wraps the live list, so a view taken earlier also shows errors added later.
        /// </summary>
        public ReadOnlyCollection<T> Errors => _errors.AsReadOnly();

        public void AddError(T error)
        {
            // Null errors are skipped; when T is a value type, this check always passes.
            if (error != null)
            {
                _errors.Add(error);
            }
        }
    }
}
