/*
 * Routes ASP.NET Web API tracing into NLog. Trace builds a TraceRecord and lets the caller's
 * action fill it in. Log then flattens the record into one space-separated line and writes it
 * through the NLog method mapped to the record's level.
 */
namespace FusionServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Web.Http.Tracing;

    using NLog;

    public sealed class NLogger : ITraceWriter
    {
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Built once on first use and shared by all instances; Info records are written at NLog's
        /// Trace level, and the other levels go to their namesakes.
        /// </summary>
        private static readonly Lazy<Dictionary<TraceLevel, Action<string>>> loggingMap =
            new Lazy<Dictionary<TraceLevel, Action<string>>>(
                () => new Dictionary<TraceLevel, Action<string>>
                {
                    { TraceLevel.Info, classLogger.Trace },
                    { TraceLevel.Debug, classLogger.Debug },
                    { TraceLevel.Error, classLogger.Error },
                    { TraceLevel.Fatal, classLogger.Fatal },
                    { TraceLevel.Warn, classLogger.Warn },
                });

        private Dictionary<TraceLevel, Action<string>> Logger
        {
            get
            {
                return loggingMap.Value;
            }
        }

        public void Trace(
            HttpRequestMessage request,
            string category,
            TraceLevel level,
            Action<TraceRecord> traceAction)
        {
            // Off has no entry in the map, so skipping it here keeps the lookup in Log from
            // failing; every other TraceLevel has an entry.
            if (level != TraceLevel.Off)
            {
                TraceRecord record = new TraceRecord(request, category, level);
                // The action must run before Log, since it fills in the message, operation and
                // exception that Log reads.
                traceAction(record);
                Log(record);
            }
        }

        /// <summary>
        /// Joins only the parts that are present, e.g. a GET request with category C and message M
        /// gives "GET &lt;uri&gt; C M"; only the innermost exception's message is added.
        /// </summary>
        private void Log(TraceRecord record)
        {
            StringBuilder builder = new StringBuilder();

            if (record.Request != null)
            {
                if (record.Request.Method != null)
                {
                    builder.Append(record.Request.Method);
                }

                if (record.Request.RequestUri != null)
                {
                    builder.Append(" ").Append(record.Request.RequestUri);
                }
            }

            if (!String.IsNullOrWhiteSpace(record.Category))
            {
                builder.Append(" ").Append(record.Category);
            }

            if (!String.IsNullOrWhiteSpace(record.Operator))
            {
                builder.Append(" ").Append(
                    record.Operator).Append(" ").Append(record.Operation);
            }

            if (!String.IsNullOrWhiteSpace(record.Message))
            {
                builder.Append(" ").Append(record.Message);
            }

            if (record.Exception != null &&
                !String.IsNullOrWhiteSpace(record.Exception.GetBaseException().Message))
            {
                builder.Append(" ").Append(
                    record.Exception.GetBaseException().Message);
            }

            Logger[record.Level](builder.ToString());
        }
    }
}
