using System.Drawing;
using System.Windows.Forms;

namespace JalvoFen.ProgressBar
{
    /// <summary>
    /// A progress window shown beside a long job, with a comment, a moving bar and a cancel button; the
    /// job asks WasTerminatedByUser between its steps. Each call lets the window answer the user.
    /// </summary>
    public static class Progress
    {
        private static Form _window;
        private static Label _status;
        private static Label _comment;
        private static System.Windows.Forms.ProgressBar _bar;
        private static Button _cancel;

        public static bool IsShown => _window != null && _window.Visible;

        public static bool WasTerminatedByUser
        {
            get
            {
                Application.DoEvents();
                return _terminated;
            }
        }

        private static bool _terminated;

        /// <summary>Shows the window with the caption; topMost keeps it above the others, the cancel button shows only when asked.</summary>
        public static void Show(string caption, bool topMost, bool showCancel)
        {
            Hide();
            _terminated = false;
            _status = new Label { Dock = DockStyle.Top, Height = 20, Name = "labelStatus" };
            _comment = new Label { Dock = DockStyle.Top, Height = 20, Name = "labelComment" };
            _bar = new System.Windows.Forms.ProgressBar { Dock = DockStyle.Top, Name = "progressBar" };
            _cancel = new Button { Text = Ac.Mui.Localization.GetString("buttonCancel", "Cancel"), Dock = DockStyle.Bottom, Visible = showCancel, Name = "buttonCancel" };
            _cancel.Click += (sender, args) => _terminated = true;
            _window = new Form
            {
                Name = "Progress", Text = caption, TopMost = topMost, ClientSize = new Size(360, 110), FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false,
            };
            _window.Controls.Add(_cancel);
            _window.Controls.Add(_bar);
            _window.Controls.Add(_comment);
            _window.Controls.Add(_status);
            _window.Show();
            Application.DoEvents();
        }

        public static void SetStatus(string status)
        {
            if (_status == null) return;
            _status.Text = status;
            Application.DoEvents();
        }

        public static void SetComment(string comment)
        {
            if (_comment == null) return;
            _comment.Text = comment;
            Application.DoEvents();
        }

        public static void ShowCancelButton()
        {
            if (_cancel == null) return;
            _cancel.Visible = true;
            Application.DoEvents();
        }

        public static void HideCancelButton()
        {
            if (_cancel != null) _cancel.Visible = false;
        }

        /// <summary>The bar counts the steps of the job from none up to count.</summary>
        public static void InitCounter(int count)
        {
            if (_bar == null) return;
            _bar.Style = ProgressBarStyle.Continuous;
            _bar.Maximum = count;
            _bar.Value = 0;
            Application.DoEvents();
        }

        public static void IncrementCounter()
        {
            if (_bar == null) return;
            _bar.Value = System.Math.Min(_bar.Maximum, _bar.Value + 1);
            Application.DoEvents();
        }

        /// <summary>The bar moves without end: the job does not know how far it is.</summary>
        public static void ProgressMargue()
        {
            if (_bar == null) return;
            _bar.Style = ProgressBarStyle.Marquee;
            Application.DoEvents();
        }

        public static void Hide()
        {
            Hide(false);
        }

        /// <summary>Closes the window; with resetTermination, a cancel the user gave is forgotten too.</summary>
        public static void Hide(bool resetTermination)
        {
            if (_window != null)
            {
                _window.Close();
                _window.Dispose();
                _window = null;
                _status = null;
                _comment = null;
                _bar = null;
                _cancel = null;
            }
            if (resetTermination)
            {
                _terminated = false;
            }
        }
    }
}
