/*
 * Binding converter that ignores the bound value and returns the label of the field whose number
 * is given as the converter parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace JalvaRix
{
    public class LabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            string s = parameter as string;
            try
            {
                var i = Int32.Parse(s);
                return Converters.Model.FieldLabels[i];
            }
            catch
            {
                // A null or non-numeric parameter, an index outside 0 to 9, or an unset
                // Converters.Model all end here and give an empty label.
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
