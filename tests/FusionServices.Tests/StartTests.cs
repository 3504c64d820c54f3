/*
 * Attaches an in-memory NLog target, requests an unknown route, and expects a 404 plus a line from
 * the FusionServices.NLogger logger naming the path. This shows that Web API traces are routed
 * into NLog.
 */
using System.Linq;
using System.Net;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace FusionServices.Tests
{
    public class StartTests
    {
        [Fact]
        public void WebApiTracesReachNLogThroughNLogger()
        {
            MemoryTarget memory = new MemoryTarget { Layout = "${logger}|${message}" };
            // Any configuration loaded at startup is kept and the memory rule is added to it.
            // ReconfigExistingLoggers makes loggers that already exist pick up the new target.
            LogManager.Configuration = LogManager.Configuration ?? new LoggingConfiguration();
            LogManager.Configuration.AddRuleForAllLevels(memory);
            LogManager.ReconfigExistingLoggers();

            HttpStatusCode status = TestServer.Get("v2/NoSuchRoute/trace-check").StatusCode;

            Assert.Equal(HttpStatusCode.NotFound, status);
            Assert.Contains(memory.Logs, l => l.StartsWith("FusionServices.NLogger|") && l.Contains("/v2/NoSuchRoute/trace-check"));
        }
    }
}
