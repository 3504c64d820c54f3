/*
 * String, XML and path helpers. FillLeft and FillRight pad a string to a fixed width, and the
 * zero-fill, account and amount helpers build on FillLeft. The amount helpers scale a decimal
 * string by 100 and drop the fraction before padding. Other helpers pretty-print and serialize
 * XML, parse enums with a fallback value, and resolve a mapped drive letter through the current
 * user's registry.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Text;
using System.Linq;

namespace FusionServices
{
    public static class Helpers
    {
        /// <summary>
        /// Malformed XML throws from XElement.Parse. The output is indented and has no XML
        /// declaration.
        /// </summary>
        public static string AsPrettyXml(this string xml)
        {
            StringBuilder sb = new StringBuilder();

            XElement element = XElement.Parse(xml);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            settings.NewLineOnAttributes = false;

            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                element.Save(writer);
            }

            return sb.ToString();
        }

        public static string FillLeft(this string str, char fillChar, int maxLen)
        {
            var len = maxLen - str.Length;
            // A string already at or beyond maxLen comes back unchanged, not cut short. For
            // example, "42".FillLeft('0', 5) gives "00042".
            if (len < 1)
                return str;

            str = new string(fillChar, len) + str;

            return str;
        }

        public static string FillRight(this string str, char fillChar, int maxLen)
        {
            var len = maxLen - str.Length;
            if (len < 1)
                return str;

            str = str + new string(fillChar, len);
            return str;
        }

        public static string FillZero(this string str)
        {
            // Commas are removed before padding, so "1,234" becomes "000001234".
            return str.Replace(",", "").FillLeft('0', 9);
        }

        public static string FillZero(this string str, int len)
        {
            return str.Replace(",", "").FillLeft('0', len);
        }

        public static string FillZeroCaseNumber(this string str)
        {
            return str.FillLeft('0', 8);
        }

        public static string FillZeroAccount(this string str)
        {
            // expecting acct and acctsfx
            var parts = str.Split(new char[]{ '-' });
            // With no hyphen, the whole string is zero-filled to 9 characters.
            if (parts.Length == 1)
                return FillZero(str);

            // Two or more hyphens leave the string as given.
            if (parts.Length > 2)
                return str;

            // For example, "12-3" gives "000000012-000000003".
            return parts[0].FillZero() + '-' + parts[1].FillZero();
        }

        public static string GetAmount112(this string str)
        {
            // str can be just a string representation of a number, or a string first converted from a decimal
            // if string is in form of 1234.56, convert to full amount 12345600, assume no currency
            int decPointIdx = str.IndexOf('.');
            if (decPointIdx > -1)
            {
                // For example, "1234.56" times 100 prints as "123456.00", which is cut at the dot
                // to "123456" and padded to "00000123456". Text without a dot is padded as given.
                str = ((decimal.Parse(str)) * 100m).ToString();
                decPointIdx = str.IndexOf('.');
                if (decPointIdx > -1)
                {
                    str = str.Substring(0, decPointIdx);
                }
            }

            return str.FillLeft('0', 11);
        }

        public static string GetAmount92(this string str, bool signed = true)
        {
            // str can be just a string representation of a number, or a string first converted from a decimal
            // this one is used for TD records.  There is no currency, there is no 100% but there is sign at end

            bool isNeg = str.IndexOf('-') > -1;
            // A hyphen anywhere marks the value negative. All hyphens are removed so that
            // decimal.Parse sees an unsigned number.
            str = str.Replace("-", "");

            // if string is in form of 1234.56, convert to full amount 12345600, assume no currency
            if (str.IndexOf('.') > -1)
            {
                // Truncate drops any fraction of a cent, and the Replace removes a ".00" suffix if
                // the text has one. For example, "-12.34" gives "000001234-" when signed.
                str = decimal.Truncate((decimal.Parse(str)) * 100m).ToString().Replace(".00","");
            }

            var ret = str.FillLeft('0', 9);
            // When unsigned, no trailing character is added, so the width stays 9 digits.
            if (signed)
            {
                if (isNeg) ret += "-";
                else ret += " ";
            }

            return ret;
        }

            public static string GetAmount82(this string str)
        {
            bool isNeg = str.IndexOf('-') > -1;
            str = str.Replace("-", "");

            if (str.IndexOf('.') > -1)
            {
                str = decimal.Truncate((decimal.Parse(str)) * 100m).ToString().Replace(".00", "");
            }

            // Like the signed form of GetAmount92, but 8 digits wide, and the sign character is
            // always appended.
            var ret = str.FillLeft('0', 8);
            if (isNeg) ret += "-";
            else ret += " ";

            return ret;
        }

        public static T ParseEnum<T>(string value, T defaultValue) where T : struct
        {
            try
            {
                T result;
                // Matching ignores case. The catch also returns defaultValue if TryParse throws,
                // such as when T is not an enum.
                if (!Enum.TryParse<T>(value, true, out result))
                {
                    return defaultValue;
                }
                return result;
            }
            catch (Exception ex)
            {
                return defaultValue;
            }
        }

        public static string SerializeToString(object obj)
        {
            // The serializer is built from the runtime type, so a derived object is written with
            // its own members.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (var sm = new StringWriter())
            {
                serializer.Serialize(sm, obj);
                return sm.ToString();
            }
        }

        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            // Null or empty values are returned unchanged.
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }

        public static string UNCPath(string path)
        {
            // UNC paths are returned unchanged.
            if (path.StartsWith(@"\\"))
                return path;

            // The key is chosen by the first character, the drive letter. Substring(3) then drops
            // "X:\". For example, "Z:\dir\f.txt" with RemotePath "\\srv\share" gives
            // "\\srv\share\dir\f.txt".
            using (var rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Network\" + path[0]))
            {
                if (rk != null)
                {
                    return Path.Combine(rk.GetValue("RemotePath").ToString(), path.Substring(3));
                }
            }

            // When no mapping is found, the original path is returned.
            return path;
        }
    }
}
