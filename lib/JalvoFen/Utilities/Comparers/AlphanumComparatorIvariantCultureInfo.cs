using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace JalvoFen.Utilities.Comparers
{
    /// <summary>
    /// Natural order of the items' texts, the same in every culture: runs of digits compare as numbers,
    /// the rest as text ("A2" before "A10").
    /// </summary>
    public class AlphanumComparatorIvariantCultureInfo<T> : IComparer<T>
    {
        private static readonly Regex Runs = new Regex(@"\d+|\D+");

        public int Compare(T x, T y)
        {
            var a = Runs.Matches(x?.ToString() ?? string.Empty);
            var b = Runs.Matches(y?.ToString() ?? string.Empty);
            for (var i = 0; i < a.Count && i < b.Count; i++)
            {
                int result;
                if (char.IsDigit(a[i].Value[0]) && char.IsDigit(b[i].Value[0]))
                    result = decimal.Parse(a[i].Value, CultureInfo.InvariantCulture).CompareTo(decimal.Parse(b[i].Value, CultureInfo.InvariantCulture));
                else
                    result = string.Compare(a[i].Value, b[i].Value, CultureInfo.InvariantCulture, CompareOptions.None);
                if (result != 0) return result;
            }
            return a.Count.CompareTo(b.Count);
        }
    }
}
