using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Controllers;
using CS_threescale;
using IBM.Data.DB2.iSeries;
using NLog;

namespace FusionServices
{
    /// <summary>
    /// Calls a stored procedure of the back office on IBM i. The procedure's parameters are set as
    /// dynamic members; C# names can't hold @ or #, so AT_ stands for @ at the start of a name and
    /// _HASH for # (AT_AT_PIN_HASH is @@PIN#). One connection serves every call of an instance, so
    /// a back-office program called several times in a row keeps its place.
    /// </summary>
    public class FusionService : DynamicObject, IDisposable
    {
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        private readonly string procedureName;
        private readonly HttpRequestMessage request;
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private iDB2Connection connection;

        public FusionService(string procedureName)
            : this(procedureName, null)
        {
        }

        public FusionService(string procedureName, HttpRequestMessage request)
        {
            this.procedureName = procedureName;
            this.request = request;
            if (request != null)
            {
                request.RegisterForDispose(this);
            }
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            parameters[ParameterName(binder.Name)] = value;
            return true;
        }

        /// <summary>The host's name of a parameter: AT_ at the start is @, _HASH is #.</summary>
        public static string ParameterName(string memberName)
        {
            string prefix = "";
            while (memberName.StartsWith("AT_"))
            {
                prefix += "@";
                memberName = memberName.Substring(3);
            }
            return prefix + memberName.Replace("_HASH", "#");
        }

        /// <summary>Calls the procedure: its result set becomes Rows, its output parameters OutputParms.</summary>
        public Result Execute()
        {
            return Call(true, false);
        }

        /// <summary>Calls a procedure that answers only through its parameters; they all come back in OutputParms.</summary>
        public Result ExecuteReturnParms()
        {
            return Call(false, false);
        }

        /// <summary>Like Execute, for a procedure that returns several result sets: their rows all go to Rows.</summary>
        public Result Execute2()
        {
            return Call(true, true);
        }

        public void DumpList(List<FusionResultRow> rows)
        {
            foreach (FusionResultRow row in rows ?? new List<FusionResultRow>())
            {
                classLogger.Info("{0}: {1}", procedureName, string.Join(", ", row.Select(c => c.Key + "=" + c.Value)));
            }
        }

        public void Dispose()
        {
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }

        private Result Call(bool readRows, bool allResultSets)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            if (connection == null)
            {
                connection = new iDB2Connection(ConnectionString());
                connection.Open();
            }

            iDB2Command command = new iDB2Command(procedureName, connection);
            command.CommandType = CommandType.StoredProcedure;
            command.DeriveParameters();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                command.Parameters[parameter.Key].Value = parameter.Value == null ? (object)DBNull.Value : Convert.ToString(parameter.Value);
            }

            Result result = new Result { Rows = new List<FusionResultRow>() };
            if (readRows)
            {
                DataSet dataSet = new DataSet();
                new iDB2DataAdapter(command).Fill(dataSet);
                foreach (DataTable table in dataSet.Tables.Cast<DataTable>().Take(allResultSets ? int.MaxValue : 1))
                {
                    result.Rows.AddRange(table.Rows.Cast<DataRow>().Select(r => new FusionResultRow(r)));
                }
            }
            else
            {
                command.ExecuteNonQuery();
            }

            DataTable parms = new DataTable();
            foreach (iDB2Parameter parameter in command.Parameters.Where(p => !readRows || p.Direction != ParameterDirection.Input))
            {
                parms.Columns.Add(parameter.ParameterName, typeof(object));
            }
            parms.Rows.Add(parms.Columns.Cast<DataColumn>().Select(c => command.Parameters[c.ColumnName].Value).ToArray());
            result.OutputParms = new FusionResult(parms.Rows[0]);
            result.ServerElapsedTime = stopwatch.Elapsed;

            if (request == null)
            {
                Dispose();
            }
            return result;
        }

        /// <summary>
        /// The apienv header (Default or Backup, case-insensitive) names the connection string;
        /// without it, or for another name, the Production one is used.
        /// </summary>
        private string ConnectionString()
        {
            IEnumerable<string> values;
            string env = request != null && request.Headers.TryGetValues("apienv", out values) ? values.First() : "";
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings.Cast<ConnectionStringSettings>()
                .FirstOrDefault(s => string.Equals(s.Name, env, StringComparison.OrdinalIgnoreCase));
            return (settings ?? ConfigurationManager.ConnectionStrings["Production"]).ConnectionString;
        }

        #region Static helpers

        /// <summary>
        /// Checks the caller's user_key (query string or header) with the access service for the
        /// calling method: 401 without a key, 403 when the service refuses it.
        /// </summary>
        public static bool Authorize(HttpRequestMessage request, MethodBase method)
        {
            IEnumerable<string> values;
            string userKey = request.GetQueryNameValuePairs().Where(p => p.Key == "user_key").Select(p => p.Value).FirstOrDefault();
            if (string.IsNullOrEmpty(userKey) && request.Headers.TryGetValues("user_key", out values))
            {
                userKey = values.First();
            }
            if (string.IsNullOrEmpty(userKey))
            {
                throw new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.Unauthorized, "user_key is required"));
            }

            AuthorizeResponse response = new Api().Authorize(userKey, method.DeclaringType.Name + "." + method.Name);
            if (!response.Authorized)
            {
                classLogger.Warn("{0}.{1} refused: {2}", method.DeclaringType.Name, method.Name, response.Reason);
                throw new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.Forbidden, response.Reason));
            }
            return true;
        }

        public static Result ErrorResult(string errorCode, string errorMessage)
        {
            return BuildResultList(new[] { "ErrorCode", "ErrorMessage" }, new[] { errorCode, errorMessage });
        }

        public static Result BuildResultList(string name, string value)
        {
            return BuildResultList(new[] { name }, new[] { value });
        }

        /// <summary>Pairs names and values by position into OutputParms.</summary>
        public static Result BuildResultList(string[] names, string[] values)
        {
            DataTable table = new DataTable();
            foreach (string name in names)
            {
                table.Columns.Add(name, typeof(object));
            }
            table.Rows.Add(values.Cast<object>().ToArray());
            classLogger.Trace("BuildResultList: {0}", string.Join(";", names.Select((n, i) => n + "=" + values[i])));
            return new Result { OutputParms = new FusionResult(table.Rows[0]), Rows = new List<FusionResultRow>() };
        }

        /// <summary>The service's base folder, which holds ProcedureMetadata.</summary>
        public static string GetBasePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static void LogInfo(Type type, Logger logger, HttpControllerContext context, object data)
        {
            Global.LogInfo(type, logger, context, data);
        }

        #endregion Static helpers
    }
}
