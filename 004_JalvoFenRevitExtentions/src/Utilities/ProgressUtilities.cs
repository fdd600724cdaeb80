using JalvoFen.ProgressBar;

namespace JalvoFen.Revit.Extentions.Utilities
{
    /// <summary>The progress window as the forms use it.</summary>
    public static class ProgressUtilities
    {
        public static void Hide()
        {
            Progress.Hide();
        }
    }
}
