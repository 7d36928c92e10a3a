/*
 * Picks an alternating background for each ListView row. It finds the ListView that owns the row
 * container and asks its ItemContainerGenerator for the row's position. Even positions get light
 * gray and odd ones white, so rows 0, 2 and 4 are gray and rows 1 and 3 are white. Converting back
 * is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media;

namespace JustPlayer
{
    public sealed class BackgroundStripe : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value,
    Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var item = (ListViewItem)value;
            var listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            int index = listView.ItemContainerGenerator.IndexFromContainer(item);

            // A new brush is made on every call, so each row gets its own instance.
            return (index % 2 == 0) ? new SolidColorBrush(Colors.LightGray) : new SolidColorBrush(Colors.White);
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
