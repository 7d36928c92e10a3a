/*
 * A value converter that picks a tree header icon: any string containing a backslash, such as a
 * drive root "C:\", gets the disk image, and any other string gets the folder image.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows;
namespace JustPlayer {
	[ValueConversion(typeof(string), typeof(bool))]
	public class HeaderToImageConverter : IValueConverter {
		/// <summary>
		/// Shared instance for referencing from XAML without creating one per binding.
		/// </summary>
		public static HeaderToImageConverter Instance =
			new HeaderToImageConverter();

		#region IValueConverter Members

		public object Convert(object value, Type targetType,
		  object parameter, System.Globalization.CultureInfo culture) {
			if ((value as string).Contains(@"\")) {
				System.Uri uri = new Uri("pack://application:,,,/Images/diskdrive.png");
				return new BitmapImage(uri);
			} else {
				System.Uri uri = new Uri("pack://application:,,,/Images/folder.png");
				return new BitmapImage(uri);
			}
		}

		public object ConvertBack(object value, Type targetType,
		  object parameter, System.Globalization.CultureInfo culture) {
			// Only one-way binding is supported.
			throw new NotSupportedException("Cannot convert back");
		}
		#endregion
	}

}
