using System;
using System.Collections.Generic;
using System.Data;

namespace FusionServices
{
    /// <summary>
    /// What a back-office call returns: the output parameters, the rows of its result sets and the
    /// time the call took.
    /// </summary>
    public class Result
    {
        public FusionResult OutputParms { get; set; }

        public List<FusionResultRow> Rows { get; set; }

        public TimeSpan ServerElapsedTime { get; set; }
    }

    /// <summary>
    /// The output parameters of a call: one row, by parameter name, in column order.
    /// </summary>
    public class FusionResult : FusionResultRow
    {
        public FusionResult()
        {
        }

        public FusionResult(DataRow row) : base(row)
        {
        }

        public Dictionary<string, string> GetValues()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> pair in this)
            {
                values[pair.Key] = Convert.ToString(pair.Value);
            }
            return values;
        }
    }

    /// <summary>One row of a result set, by column name (case-insensitive, as DB2 names are).</summary>
    public class FusionResultRow : Dictionary<string, object>
    {
        public FusionResultRow() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public FusionResultRow(DataRow row) : this()
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                this[column.ColumnName] = row.IsNull(column) ? null : row[column];
            }
        }
    }
}
