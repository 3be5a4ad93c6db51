/*
 * Maps a bound value to a Visibility: an empty string gives Visible, while a non-empty string,
 * null or any non-string gives Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace FenmeVex.View
{
    public class NullToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string)
            {
                var str = value as string;
                if (str == null || str.Length == 0)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
            return System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Because this always throws, the converter only suits one-way bindings; a two-way
            // binding would throw when writing back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
