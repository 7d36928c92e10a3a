using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JustPlayer
{
    /// <summary>
    /// Turns a path in a file picker's list into the picture drawn for it: a picture file shows itself,
    /// decoded at DefaultSize pixels wide; a folder shows the folder image; any other file shows the icon
    /// Windows associates with it. Pictures are kept until ClearInstanceCache.
    /// </summary>
    public class FileToIconConverter : IValueConverter
    {
        public int DefaultSize = 48;
        readonly Dictionary<string, ImageSource> cache = new Dictionary<string, ImageSource>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string path = value as string;
            if (string.IsNullOrEmpty(path)) return null;
            if (Directory.Exists(path)) return new BitmapImage(new Uri("pack://application:,,,/Images/folder.png"));
            ImageSource image;
            if (cache.TryGetValue(path, out image)) return image;
            try
            {
                switch (Path.GetExtension(path).ToLower())
                {
                    case ".jpg":
                    case ".jpeg":
                    case ".png":
                    case ".bmp":
                    case ".gif":
                        BitmapImage picture = new BitmapImage();
                        picture.BeginInit();
                        picture.UriSource = new Uri(path);
                        picture.DecodePixelWidth = DefaultSize;
                        picture.CacheOption = BitmapCacheOption.OnLoad;
                        picture.EndInit();
                        image = picture;
                        break;
                    default:
                        using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
                        {
                            image = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                        }
                        break;
                }
            }
            catch (Exception)
            {
                // An unreadable file gets no picture.
                image = null;
            }
            cache[path] = image;
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public void ClearInstanceCache()
        {
            cache.Clear();
        }
    }
}
