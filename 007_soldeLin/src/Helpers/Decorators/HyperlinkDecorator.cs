using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;

namespace _soldeLin.Helpers.Decorators
{
    static class HyperlinkDecorator
    {
        public static void Decorate(Paragraph paragraph, string text, string uriStr)
        {
            try
            {
                Uri uri;

                try
                {
                    uri = new Uri(uriStr);
                }
                catch (UriFormatException)
                {
                    uri = new Uri("http://" + uriStr);
                }

                // Other schemes, such as file or mailto, are written as plain text, so only web
                // addresses become links.
                if (!IsWebUri(uri))
                {
                    paragraph.Inlines.Add(uriStr);
                    return;
                }

                var hyperlink = new Hyperlink
                {
                    NavigateUri = uri,
                    Foreground = paragraph.Foreground,
                    TargetName = "_blank",
                    ToolTip = Application.Current.TryFindResource("Chat_Message_Hyperlink_ToolTip").ToString()
                };

                hyperlink.Inlines.Add(text);
                hyperlink.Click += hyperlink_Click;

                paragraph.Inlines.Add(hyperlink);
            }
            catch (Exception)
            {
                paragraph.Inlines.Add(uriStr);
            }
        }

        private static void hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var hyperlink = sender as Hyperlink;

                if (hyperlink != null)
                {
                    // The scheme is checked again at click time because NavigateUri is a settable
                    // property.
                    if (hyperlink.NavigateUri != null && IsWebUri(hyperlink.NavigateUri))
                    {
                        Process.Start(new ProcessStartInfo(hyperlink.NavigateUri.AbsoluteUri));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when trying to navigate hyperlink in group chat message window");
                Log.Exception(ex);
            }
        }

        private static bool IsWebUri(Uri uri)
        {
            return uri.IsAbsoluteUri &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
