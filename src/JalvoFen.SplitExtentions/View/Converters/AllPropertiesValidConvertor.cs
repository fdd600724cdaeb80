using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace JalvoFen.SplitExtentions.View.Converters
{
    /// <summary>True when every bound validity flag is true, such as to enable a Save button.</summary>
    public class AllPropertiesValidConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.All(value => value is bool valid && valid);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
