// Stand-in for IBM's IBM.Data.DB2.iSeries provider (IBM i Access .NET, not served by NuGet), with
// only the members FusionService calls, and behind it a plain stand-in of the back-office host's
// database. The host is not rebuilt: its stored procedures are listed in the catalog files
// (catalog/*.txt, copied beside this assembly as HostCatalog/*.txt), one line per procedure:
//
//     NAME  [IN|OUT|INOUT] parameter[=literal], ... [| column[=literal], ...]
//
// Parameters are in order; IN is the default direction. A CALL sets each output parameter to its
// literal, else to the input it was given (INOUT), else to empty; its result set is one row that
// holds every parameter and every result column (a column's literal, else the parameter of the
// same name, else empty). A line named NAME[parameter=value] is the procedure's answer when that
// input has that value (the same parameters, other literals), for a host program that answers a
// call by its mode. An unknown procedure fails with an exception that names it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace IBM.Data.DB2.iSeries
{
    public sealed class iDB2Connection : IDisposable
    {
        public iDB2Connection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public ConnectionState State { get; private set; }

        public void Open()
        {
            if (string.IsNullOrEmpty(ConnectionString) || ConnectionString.IndexOf("DataSource", StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new iDB2SQLErrorException("The connection string has no DataSource.");
            }
            State = ConnectionState.Open;
        }

        public void Close()
        {
            State = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class iDB2Command
    {
        public iDB2Command(string commandText, iDB2Connection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new iDB2ParameterCollection();
        }

        public string CommandText { get; set; }

        public iDB2Connection Connection { get; set; }

        public CommandType CommandType { get; set; }

        public iDB2ParameterCollection Parameters { get; private set; }

        /// <summary>Fills Parameters with the procedure's parameters, as the host lists them.</summary>
        public void DeriveParameters()
        {
            Parameters.Clear();
            foreach (HostItem item in HostCatalog.Find(CommandText).Parameters)
            {
                Parameters.Add(new iDB2Parameter { ParameterName = item.Name, Direction = item.Direction, Value = DBNull.Value });
            }
        }

        public int ExecuteNonQuery()
        {
            Call();
            return -1;
        }

        /// <summary>Runs the procedure: sets the output parameters and returns its result set.</summary>
        internal DataTable Call()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            HostProcedure procedure = HostCatalog.Find(CommandText, Parameters);
            DataTable table = new DataTable();
            foreach (HostItem item in procedure.Parameters)
            {
                iDB2Parameter parameter = Parameters[item.Name];
                if (parameter.Direction != ParameterDirection.Input)
                {
                    parameter.Value = item.Literal ?? (parameter.Direction == ParameterDirection.InputOutput && parameter.Value != DBNull.Value ? parameter.Value : "");
                }
                table.Columns.Add(item.Name, typeof(object));
            }
            foreach (HostItem column in procedure.Columns.Where(c => !table.Columns.Contains(c.Name)))
            {
                table.Columns.Add(column.Name, typeof(object));
            }
            DataRow row = table.NewRow();
            foreach (iDB2Parameter parameter in Parameters)
            {
                row[parameter.ParameterName] = parameter.Value;
            }
            foreach (HostItem column in procedure.Columns)
            {
                row[column.Name] = column.Literal ?? (row.IsNull(column.Name) ? "" : row[column.Name]);
            }
            table.Rows.Add(row);
            return table;
        }
    }

    public sealed class iDB2DataAdapter
    {
        private readonly iDB2Command command;

        public iDB2DataAdapter(iDB2Command selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            DataTable table = command.Call();
            table.TableName = "Table" + (dataSet.Tables.Count == 0 ? "" : dataSet.Tables.Count.ToString());
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }
    }

    public sealed class iDB2Parameter
    {
        public string ParameterName { get; set; }

        public ParameterDirection Direction { get; set; }

        public object Value { get; set; }
    }

    public sealed class iDB2ParameterCollection : IEnumerable<iDB2Parameter>
    {
        private readonly List<iDB2Parameter> parameters = new List<iDB2Parameter>();

        /// <summary>The parameter of that name (DB2 names are not case-sensitive).</summary>
        public iDB2Parameter this[string parameterName]
        {
            get
            {
                iDB2Parameter parameter = parameters.FirstOrDefault(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
                if (parameter == null)
                {
                    throw new IndexOutOfRangeException("Parameter " + parameterName + " not found in the collection.");
                }
                return parameter;
            }
        }

        public void Add(iDB2Parameter parameter)
        {
            parameters.Add(parameter);
        }

        public void Clear()
        {
            parameters.Clear();
        }

        public IEnumerator<iDB2Parameter> GetEnumerator()
        {
            return parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class iDB2SQLErrorException : Exception
    {
        public iDB2SQLErrorException(string message) : base(message)
        {
        }
    }

    internal sealed class HostItem
    {
        public string Name;
        public ParameterDirection Direction;
        public string Literal;
    }

    internal sealed class HostProcedure
    {
        public List<HostItem> Parameters = new List<HostItem>();
        public List<HostItem> Columns = new List<HostItem>();
    }

    /// <summary>The host's procedures, read once from the catalog files beside this assembly.</summary>
    internal static class HostCatalog
    {
        private static readonly Lazy<Dictionary<string, HostProcedure>> procedures = new Lazy<Dictionary<string, HostProcedure>>(Load);

        private static readonly Regex itemPattern = new Regex(@"^(?:(IN|OUT|INOUT)\s+)?(\S+?)(?:\s*=\s*(?:'([^']*)'|(.*)))?$", RegexOptions.IgnoreCase);

        public static HostProcedure Find(string name, iDB2ParameterCollection parameters = null)
        {
            HostProcedure procedure;
            if (name == null || !procedures.Value.TryGetValue(name.Trim(), out procedure))
            {
                throw new iDB2SQLErrorException("SQL0204 " + name + " in *LIBL type *N not found.");
            }
            foreach (iDB2Parameter parameter in parameters ?? new iDB2ParameterCollection())
            {
                HostProcedure variant;
                if (procedures.Value.TryGetValue(name.Trim() + "[" + parameter.ParameterName + "=" + parameter.Value + "]", out variant))
                {
                    return variant;
                }
            }
            return procedure;
        }

        private static Dictionary<string, HostProcedure> Load()
        {
            Dictionary<string, HostProcedure> catalog = new Dictionary<string, HostProcedure>(StringComparer.OrdinalIgnoreCase);
            string folder = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HostCatalog).Assembly.CodeBase).LocalPath), "HostCatalog");
            foreach (string line in Directory.GetFiles(folder, "*.txt").SelectMany(File.ReadAllLines).Select(l => l.Trim()))
            {
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] parts = (line + " ").Split(new[] { ' ', '\t' }, 2);
                string[] lists = parts[1].Split('|');
                HostProcedure procedure = new HostProcedure();
                procedure.Parameters.AddRange(Items(lists[0]));
                if (lists.Length > 1)
                {
                    procedure.Columns.AddRange(Items(lists[1]));
                }
                catalog[parts[0]] = procedure;
            }
            return catalog;
        }

        private static IEnumerable<HostItem> Items(string list)
        {
            foreach (string text in Regex.Split(list, ",(?=(?:[^']*'[^']*')*[^']*$)").Select(t => t.Trim()).Where(t => t.Length > 0))
            {
                Match match = itemPattern.Match(text);
                string direction = match.Groups[1].Value.ToUpperInvariant();
                yield return new HostItem
                {
                    Name = match.Groups[2].Value,
                    Direction = direction == "OUT" ? ParameterDirection.Output : direction == "INOUT" ? ParameterDirection.InputOutput : ParameterDirection.Input,
                    Literal = match.Groups[3].Success ? match.Groups[3].Value : match.Groups[4].Success ? match.Groups[4].Value.Trim() : null
                };
            }
        }
    }
}
