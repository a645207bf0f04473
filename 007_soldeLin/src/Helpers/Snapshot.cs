using System.IO;
using System.Windows.Media.Imaging;

namespace _soldeLin.Helpers
{
    public static class Snapshot
    {
        /// <summary>
        /// Saves a video frame as a PNG file.
        /// </summary>
        public static void SaveBitmap(BitmapSource frame, string fileName)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(frame));
            using (var file = File.Create(fileName))
                encoder.Save(file);
        }
    }
}
