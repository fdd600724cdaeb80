using JalvoFen.ProgressBar;

namespace JalvoFen.ElementUtils
{
    /// <summary>The suite's one progress window (JalvoFen.ProgressBar.Progress) as the forms and element browsers use it.</summary>
    public static class ProgressUtilities
    {
        public static bool Cancelled => Progress.WasTerminatedByUser;

        /// <summary>Whether the steps of a job may set the status line; a job that counts its steps itself turns it off.</summary>
        public static bool AllowProgressChange { get; set; } = true;

        /// <summary>Shows the window, with a cancel button, when it is not shown, and the status.</summary>
        public static void ShowProgress(string status)
        {
            if (!Progress.IsShown)
            {
                Progress.Show(status, true, true);
                AllowProgressChange = true;
            }
            if (AllowProgressChange)
            {
                Progress.SetStatus(status);
            }
        }

        public static void ShowProgress(string caption, bool topMost, bool showCancel)
        {
            Progress.Show(caption, topMost, showCancel);
            AllowProgressChange = true;
        }

        public static void SetStatus(string status) => Progress.SetStatus(status);

        public static void SetComment(string comment, bool refresh) => Progress.SetComment(comment);

        public static void InitCounter(int count, bool refresh) => Progress.InitCounter(count);

        public static void IncrementProgressCounter(bool refresh) => Progress.IncrementCounter();

        public static void HideCancel() => Progress.HideCancelButton();

        public static void Hide() => Progress.Hide();

        public static void Hide(bool resetCancel) => Progress.Hide(resetCancel);
    }
}
