using System;
using System.Windows;
using System.Windows.Media;

namespace _soldeLin
{
    /// <summary>
    /// Finds strings and images among the application's resources (App.xaml's merged
    /// dictionaries).
    /// </summary>
    public class ResourceLoader : IResourceLoader
    {
        private readonly Application _application;

        public ResourceLoader(Application application)
        {
            _application = application;
        }

        /// <summary>
        /// A key with no string resource gives the key itself.
        /// </summary>
        public String GetString(String resourceName)
        {
            object value = _application.TryFindResource(resourceName);
            return value != null ? value.ToString() : resourceName;
        }

        public ImageSource GetImage(String resourceName)
        {
            return _application.TryFindResource(resourceName) as ImageSource;
        }
    }
}
