using System;
using System.Linq.Expressions;
using System.Xml;

namespace _soldeLin.ViewModel.WebMeeting
{
    public static class XmlHelper
    {
        /// <summary>
        /// Returns the text of the first non-empty child of the reply node with the given name
        /// </summary>
        public static string GetSingleNodeValue(XmlDocument doc, string nodeName)
        {
            string key = string.Empty;
            // Only direct children of the reply root are searched. A document without that root
            // gives a null node, and the loop then throws.
            XmlNode node = doc.SelectSingleNode("/reply");
            foreach (XmlNode xn in node.ChildNodes)
            {
                // Names match without regard to case. Empty string is returned when no child
                // matches.
                if ((xn.InnerText != null) && (xn.InnerText.Length != 0) && (string.Compare(xn.Name, nodeName, StringComparison.InvariantCultureIgnoreCase) == 0))
                {
                    key = xn.InnerText;
                    break;
                }
            }       
            return key;
        }
    }
}
