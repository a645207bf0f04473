/*
 * Builds readable error text from an exception and pulls an error code out of an XML error
 * fragment.
 */
using System;
using System.Xml;

namespace CRMPluginUtils
{
    public class ErrorHelper
    {
        public const string EXPIRED_AUTH_TICKET = "8004A101";

        public static string GetErrorDescription(Exception exc)
        {
            if (GeneralConfiguration.IsDebugEnabled)
                return exc.ToString();

            // Outside debug mode, messages are chained from the outermost in: an "A" wrapping a
            // "B" gives "A --> B".
            string str = exc.Message;

            if (exc.InnerException != null)
                str += " --> " + GetErrorDescription(exc.InnerException);
            
            return str;
        }

        public static string GetErrorCode(XmlNode errorInfo)
        {
            if (errorInfo == null)
                return String.Empty;

            // "//code" is an absolute XPath, so it matches the first code element anywhere in
            // errorInfo's document, not just under errorInfo.
            XmlNode node = errorInfo.SelectSingleNode("//code");
            if (node == null)
                return String.Empty;

            return node.InnerText;
        }
    }
}
