/*
 * Query helpers that read errors out of import record results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRAVIREN.Shared.Dto
{
    public static class RecordParseResultExtensions
    {
        public static IEnumerable<ImportError> GetErrorsOfType(this IEnumerable<RecordParseResult> results, params ImportErrorType[] errorTypes)
        {
            // A null sequence gives an empty list, and passing no types matches nothing.
            return results?.ToArray().SelectMany(x => x.Errors).Where(x => errorTypes.Contains(x.ErrorType)) ?? new List<ImportError>();
        }

        public static string GetNamesOfMissingFieldsFromErrors(this IEnumerable<RecordParseResult> results)
        {
            // Field names of MissingField errors across all records, joined by commas without
            // spaces (for example "Name,Date"), with duplicates kept.
            return String.Join(",",
                GetErrorsOfType(results, ImportErrorType.MissingField).Select(x => x.FieldName));
        }
    }
}
