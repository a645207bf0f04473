/*
 * Looks up strings and WPF image sources by resource name.
 */
using System;
using System.Windows.Media;

namespace _soldeLin
{
    public interface IResourceLoader
    {
        String GetString(String resourceName);

        ImageSource GetImage(String resourceName);
    }
}
