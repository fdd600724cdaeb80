using System;
using System.Globalization;
using System.Windows.Data;

namespace JalvoFen.Wpf.Extensions.Converters
{
    /// <summary>
    /// Binds a radio button to an enum value: checked when the value is the converter parameter, and
    /// checking it sets the value to the parameter.
    /// </summary>
    public class EnumMatchToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isChecked && isChecked && parameter != null ? Enum.Parse(targetType, parameter.ToString()) : Binding.DoNothing;
        }
    }
}
