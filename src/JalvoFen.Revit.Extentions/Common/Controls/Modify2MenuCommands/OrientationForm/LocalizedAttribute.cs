using JalvoFen.SplitExtentions.HelperClasses;

namespace JalvoFen.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>The description of an enum value in the UI language: the text of the key, else the default.</summary>
    public class LocalizedAttribute : LocalizedAttributeSplitExtensions
    {
        public LocalizedAttribute(string key, string defaultValue) : base(key, defaultValue)
        {
        }
    }
}
