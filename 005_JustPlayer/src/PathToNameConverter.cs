/*
 * Turns a bound path string into its file name through Path.GetFileName, so a path ending in
 * media\clip.mp4 displays as clip.mp4. The shared static Instance can be used instead of creating
 * new converters, and converting back is not supported.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
namespace JustPlayer
{
    [System.Windows.Data.ValueConversion(typeof(string), typeof(string))]
    public class PathToNameConverter : System.Windows.Data.IValueConverter
    {
        public static PathToNameConverter Instance = new PathToNameConverter();

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws for a value that is not a string; a null string passes through and
            // Path.GetFileName returns null.
            string _path = (string)value;
            return Path.GetFileName(_path);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
