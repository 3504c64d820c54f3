using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Controllers;
using Newtonsoft.Json;
using NLog;

namespace FusionServices
{
    /// <summary>
    /// The application class of Global.asax: starts Web API and holds the settings and the input
    /// checks the controllers share.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        public static readonly Logger classLogger = LogManager.GetCurrentClassLogger();

        protected void Application_Start(object sender, EventArgs e)
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }

        #region Settings

        /// <summary>Back-office environment sent in every host request header.</summary>
        public static string Env { get { return GetAppSetting("Env", ""); } }

        public static string DataLibrary { get { return GetAppSetting("DataLibrary", ""); } }

        public static string AppCode { get { return GetAppSetting("AppCode", ""); } }

        /// <summary>Program library; also the path of the host's web services.</summary>
        public static string ProgramLibrary { get { return GetAppSetting("ProgramLibrary", ""); } }

        /// <summary>Base address of the host's payment service, ending in "/".</summary>
        public static string PaymentService { get { return GetAppSetting("PaymentService", ""); } }

        /// <summary>Base address of the host's batch post service, ending in "/".</summary>
        public static string PostService { get { return GetAppSetting("PostService", ""); } }

        public static string PLUSService { get { return GetAppSetting("PLUSService", ""); } }

        /// <summary>Folder of this assembly (bin), without a trailing separator.</summary>
        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase, not Location: ASP.NET runs a shadow copy of the assembly.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        public static string GetAppSetting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        #endregion Settings

        #region Logging

        /// <summary>Logs a finished request with the result it returns.</summary>
        public static void LogInfo(Logger logger, HttpControllerContext context, object data)
        {
            LogInfo(typeof(Global), logger, context, data);
        }

        public static void LogInfo(Type type, Logger logger, HttpControllerContext context, object data)
        {
            HttpRequestMessage request = context == null ? null : context.Request;
            (logger ?? classLogger).Info("{0}: {1} {2} => {3}", type.Name,
                request == null ? "" : request.Method.ToString(),
                request == null ? "" : request.RequestUri.ToString(),
                JsonConvert.SerializeObject(data));
        }

        /// <summary>Logs the error, then ends the request with the given status.</summary>
        public static void ReportError(Logger logger, HttpStatusCode status, string message, string reasonPhrase, string method)
        {
            (logger ?? classLogger).Error("{0}: {1} ({2})", method, message, (int)status);
            throw new HttpResponseException(new HttpResponseMessage(status)
            {
                ReasonPhrase = reasonPhrase,
                Content = new StringContent(message)
            });
        }

        #endregion Logging

        #region Input checks

        /// <summary>Digits only.</summary>
        public static bool IsNumeric(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(c => c >= '0' && c <= '9');
        }

        /// <summary>A number with an optional sign and decimal point, e.g. 12.34.</summary>
        public static bool IsDecimal(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                CultureInfo.InvariantCulture, out number);
        }

        /// <summary>A decimal with at most two decimals; no $ or commas.</summary>
        public static bool IsDecimal2(string value)
        {
            return IsDecimal(value) && (value.IndexOf('.') < 0 || value.Length - value.IndexOf('.') <= 3);
        }

        /// <summary>A dollar amount, e.g. $12.34.</summary>
        public static bool IsAmount(string value)
        {
            return !string.IsNullOrEmpty(value) && IsDecimal2(RemoveDollar(value));
        }

        public static string RemoveDollar(string value)
        {
            return value.Replace("$", "").Replace(",", "");
        }

        /// <summary>An amount as implied-decimal digits (cents): "$300" gives "30000".</summary>
        public static string RemoveDecimal(string value)
        {
            decimal number;
            value = RemoveDollar(value);
            if (decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                value = number.ToString("0.00", CultureInfo.InvariantCulture);
            }
            return value.Replace(".", "");
        }

        public static bool IsValidMMddyy(string value) { return IsDate(value, "MMddyy"); }

        public static bool IsValidMMddyyyy(string value) { return IsDate(value, "MMddyyyy"); }

        public static bool IsValidyyyyMMdd(string value) { return IsDate(value, "yyyyMMdd"); }

        public static bool IsValidyyMMdd(string value) { return IsDate(value, "yyMMdd"); }

        public static bool IsValidHHmmss(string value) { return IsDate(value, "HHmmss"); }

        /// <summary>7 char date: format = CyyMMdd  C = 1 is for current century, 0 for previous century.</summary>
        public static bool IsValidCyyMMdd(string value)
        {
            return value != null && value.Length == 7 && (value[0] == '0' || value[0] == '1')
                && IsDate((value[0] == '1' ? "20" : "19") + value.Substring(1), "yyyyMMdd");
        }

        private static bool IsDate(string value, string format)
        {
            DateTime date;
            return value != null && value.Length == format.Length
                && DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        #endregion Input checks
    }

    /// <summary>The input checks of Global, for callers that write value.IsNumeric().</summary>
    public static class GlobalExtensions
    {
        public static bool IsNumeric(this string value) { return Global.IsNumeric(value); }

        public static bool IsDecimal2(this string value) { return Global.IsDecimal2(value); }

        public static bool IsAmount(this string value) { return Global.IsAmount(value); }

        public static bool IsValidMMddyyyy(this string value) { return Global.IsValidMMddyyyy(value); }

        public static bool IsValidCyyMMdd(this string value) { return Global.IsValidCyyMMdd(value); }

        public static string RemoveDollar(this string value) { return Global.RemoveDollar(value); }

        public static string RemoveDecimal(this string value) { return Global.RemoveDecimal(value); }
    }
}
