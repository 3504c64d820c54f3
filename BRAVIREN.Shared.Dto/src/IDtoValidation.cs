/*
 * Collects the errors found while importing records from a file. Each ImportError wraps a PAError
 * together with the field name and value it concerns, and a RecordParseResult groups errors under
 * one record number. FileImportErrorHandler keeps these per-record results in the order they were
 * added and flattens them whenever all errors are requested. Callers either add whole record
 * results, or add loose errors, which attach to whichever record result was added last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace BRAVIREN.Shared.Dto
{
    public enum ImportErrorType
    {
        None,
        MissingField,
        InvalidData,
        MissingHeader,
        InactivePaymentType
    }
    public class ImportError
    {

        public string FieldName { get; set; }

        public string FieldValue { get; set; }

        public PAError Error { get; set; }

        public ImportErrorType ErrorType { get; set; }

        /// <summary>
        /// The PAError is required, while the field name and value may be null; the error type
        /// defaults to InvalidData.
        /// </summary>
        public ImportError(string fieldName, string fieldValue, PAError error, ImportErrorType errorType = ImportErrorType.InvalidData)
        {
            if (error == null)
            {
                throw new ArgumentNullException("error");
            }
            Error = error;
            ErrorType = errorType;
            FieldName = fieldName;
            FieldValue = fieldValue;
        }

        /// <summary>
        /// Builds a PAError with result type Error and error code 0 from the message and its id,
        /// then hands it to the main constructor.
        /// </summary>
        public ImportError(string fieldName, string fieldValue, string error, string errorMessageId, ImportErrorType errorType = ImportErrorType.InvalidData) : this(fieldName, fieldValue, new PAError(PAResultType.Error, error, errorMessageId), errorType)
        {

        }
    }

    public class RecordParseResult
    {
        public int RecordNumber { get; set; }

        public bool HasErrors
        {
            get
            {
                return Errors.Any();
            }
        }

        /// <summary>
        /// Starts empty, so HasErrors is false until AddErrors is called; the setter is private,
        /// but callers can still change the list itself.
        /// </summary>
        public List<ImportError> Errors { get; private set; } = new List<ImportError>();

        public RecordParseResult()
        {

        }

        public RecordParseResult(int recordNumber)
        {
            RecordNumber = recordNumber;
        }

        public void AddErrors(params ImportError[] errors)
        {
            // A null array is ignored, but null entries inside a non-null array are added as they
            // are.
            if (errors != null)
            {
                Errors.AddRange(errors);
            }
        }
    }

    public class FileImportErrorHandler : IErrorHandler<ImportError>, IRecordErrorHandler
    {
        private readonly List<RecordParseResult> _recordParseResults = new List<RecordParseResult>();

        public bool HasErrors => Errors.Any();

        public ReadOnlyCollection<ImportError> Errors
        {
            get
            {
                // Builds a new flattened list on every read, in record order and then error order,
                // so HasErrors walks every record each time it is checked.
                return _recordParseResults.SelectMany( x => x.Errors).ToList().AsReadOnly();
            }
        }

        public ReadOnlyCollection<RecordParseResult> RecordParseResults => _recordParseResults.AsReadOnly();

        /// <summary>
        /// Add an error to the handler. This function cannot be used in BatchOperation cases because the record
        /// number matters
        /// </summary>
        /// <param name="error"></param>
        public void AddError(ImportError error)
        {
            if (error != null)
            {
                // When no result exists yet, one numbered 1 is created so that the error has
                // somewhere to go.
                if (!_recordParseResults.Any())
                {
                    _recordParseResults.Add(new RecordParseResult() { RecordNumber = 1 });
                }
                _recordParseResults.Last().AddErrors(error);
            }
        }

        public void AddRecordParseResult(RecordParseResult result)
        {
            // Null results are dropped, while duplicate or out-of-order record numbers are
            // accepted as given.
            if(result != null)
            {
                _recordParseResults.Add(result);
            }
        }
    }
}
