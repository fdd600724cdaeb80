using System.Windows.Forms;

namespace JalvoFen.ElementUtils
{
    /// <summary>The suite's one progress window: a status line and a cancel button.</summary>
    public static class ProgressUtilities
    {
        private static Form _window;
        private static Label _status;
        private static Button _cancel;

        public static bool Cancelled { get; private set; }

        public static void ShowProgress(string status)
        {
            if (_window == null || _window.IsDisposed)
            {
                Cancelled = false;
                _status = new Label { Dock = DockStyle.Fill, AutoSize = false };
                _cancel = new Button { Dock = DockStyle.Bottom, Text = Ac.Mui.Localization.GetString("buttonCancel") };
                _cancel.Click += (sender, args) => Cancelled = true;
                _window = new Form { Width = 360, Height = 110, FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false };
                _window.Controls.Add(_status);
                _window.Controls.Add(_cancel);
                _window.Show();
            }
            _status.Text = status;
            Application.DoEvents();
        }

        public static void HideCancel()
        {
            if (_cancel != null) _cancel.Visible = false;
        }

        public static void Hide()
        {
            _window?.Close();
            _window = null;
        }
    }
}
