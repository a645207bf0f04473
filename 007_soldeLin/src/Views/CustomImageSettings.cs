/*
 * Manages the custom header image stored in the application's global settings row. A source file
 * is accepted only if it exists and ends in one of the supported format names. It is then resized,
 * saved as a JPEG in the application folder, and its path and set flag are written to the row. The
 * Image property loads the saved file as a BitmapImage, and PropertyChanged tells bindings when
 * Image or IsSet change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using _soldeLin.Helpers;

namespace _soldeLin.Views
{
    /// <summary>
    /// Custom image settings
    /// </summary>
    public class CustomImageSettings : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Fetched once in the constructor; every read and write of the image settings goes through
        /// this row.
        /// </summary>
        private readonly AccountsData.ApplicationGlobalSettingsRow _settings;
        private readonly string[] _supportedFormats = { "png", "jpeg", "jpg", "gif", "bmp" };

        #endregion

        #region Members

        public CustomImageSettings()
        {
            _settings = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
        }

        public bool IsImageFile(string file)
        {
            // Only the end of the name is compared, ignoring case, so "photo.JPG" passes.
            return SupportedFormats.Any(x => file.EndsWith(x, StringComparison.InvariantCultureIgnoreCase));
        }

        public string[] SupportedFormats
        {
            get { return _supportedFormats; }
        }

        public bool IsSet
        {
            get { return _settings.IsCustomImageSet; }
            // Raises only IsSet; a binding on Image must be notified separately.
            set
            {
                _settings.IsCustomImageSet = value;
                OnPropertyChanged("IsSet");
            }
        }

        public static BitmapImage BitmapFromUri(Uri source)
        {
            var bitmap = new BitmapImage();

            bitmap.BeginInit();
            bitmap.UriSource = source;
            // OnLoad reads the whole file at EndInit, so the file is not held open.
            // IgnoreImageCache makes it read again even for a cached URI, which matters because
            // SetFromFile always rewrites the same path.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            bitmap.EndInit();

            return bitmap;
        }

        public BitmapImage Image
        {
            get
            {
                // It returns null when no image is set, and also when building the URI or loading
                // the file fails in any way.
                if (!IsSet)
                {
                    return null;
                }

                try
                {
                    var imageUri = new Uri(_settings.CustomImagePath);
                    return BitmapFromUri(imageUri);
                }
                catch
                {
                    return null;
                }
            }
        }

        public void SetFromFile(string pathToSrcfile)
        {
            // A missing or unsupported file is ignored silently, with no exception and no settings
            // change.
            if (!File.Exists(pathToSrcfile)) return;
            if (!IsImageFile(pathToSrcfile)) return;

            string appFolder = AppDomain.CurrentDomain.BaseDirectory;
            // The target name is fixed, so each new image overwrites the previous one.
            string targetFile = Path.Combine(appFolder, "HeaderImage.jpeg");

            // Both images are disposed before the settings are updated, which releases the source
            // file.
            using (var image = System.Drawing.Image.FromFile(pathToSrcfile))
            using (Bitmap transformedImage = ImageUtilities.ResizeImage(image, 270, 100))
            {
                ImageUtilities.SaveJpeg(targetFile, transformedImage, 90);
            }

            _settings.CustomImagePath = targetFile;
            _settings.IsCustomImageSet = true;
            // Image is announced before IsSet; the IsSet setter then raises its own notification.
            OnPropertyChanged("Image");
            IsSet = true;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when property value changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies property changed
        /// </summary>
        /// <param name="propertyName">Property name</param>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
