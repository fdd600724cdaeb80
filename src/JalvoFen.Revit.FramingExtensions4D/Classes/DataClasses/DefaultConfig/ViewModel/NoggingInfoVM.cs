using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Forms.RP;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    /// <summary>The rule row of one nogging row; the rows after the first are told apart by a Roman number.</summary>
    public class NoggingInfoVM : RuleParameterProviderExtended
    {
        private static readonly string[] Numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
        private static readonly int[] Values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };

        public NoggingInfoVM(string tag, string groupName, int index) : base(tag, groupName, StudType.NoggingStud)
        {
            Index = index;
        }

        public int Index { get; }

        /// <summary>"" for the first row (index 0), " II" for the second, and so on.</summary>
        public static string GetRomanNumberFromIndexSkipFirst(int index)
        {
            if (index <= 0) return "";
            var number = index + 1;
            var roman = "";
            for (var i = 0; i < Values.Length; i++)
                for (; number >= Values[i]; number -= Values[i]) roman += Numerals[i];
            return " " + roman;
        }
    }
}
