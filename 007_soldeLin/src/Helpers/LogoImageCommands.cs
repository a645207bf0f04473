/*
 * Backs two bindable logo commands. One lets the user pick an image file, which is stored
 * re-encoded as PNG at the configured logo path. The other deletes that file so the default logo
 * applies. Both then ask LogoImage to reload.
 */
using System;
using System.Windows.Input;
using Microsoft.Win32;
using Telerik.Windows.Controls;

namespace _soldeLin.Helpers
{
    public class LogoImageCommands
    {
        public ICommand Browse
        {
            // Each read of the property builds a new command object.
            get { return new DelegateCommand(x => Browse_Execute()); }
        }

        public ICommand Default
        {
            get { return new DelegateCommand(x => Default_Execute()); }
        }

        private void Browse_Execute()
        {
            var openFileDialog = new OpenFileDialog
                {
                    Filter =
                        "Images|*.bmp; *.gif; *.jpg; *.jpeg; *.jpe; *.jif; *.jfif; *.jfi; *.png; *.tiff",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    RestoreDirectory = true
                };

            bool? result = openFileDialog.ShowDialog();
            if (result.Value && !string.IsNullOrEmpty(openFileDialog.FileName))
            {
                // The image is disposed before the reload, so the picked source file is no longer
                // held open.
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(openFileDialog.FileName))
                {
                    image.Save(ConfigurationConsts.LogoImageFullPath, System.Drawing.Imaging.ImageFormat.Png);
                }
                LogoImage.SetUserDefinedImage();
            }
        }

        private void Default_Execute()
        {
            try
            {
                // File.Delete does not throw for an absent file, so resetting works even with no
                // custom logo; any other failure is ignored.
                System.IO.File.Delete(ConfigurationConsts.LogoImageFullPath);
                LogoImage.SetUserDefinedImage();
            }
            catch (Exception)
            {
            }
        }
    }
}
