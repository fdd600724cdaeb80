using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalvoFen.Tests
{
    /// <summary>Plays the user at the dialogs a job opens: each is handled as soon as it shows.</summary>
    public static class Dialogs
    {
        /// <summary>Runs the job; each form it opens is given to the handler (which closes it by default).</summary>
        public static List<string> Handle(Action job, Action<Form> handler = null)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, args) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    shown.Add(form.Text);
                    if (handler != null) handler(form); else form.Close();
                }
            };
            timer.Start();
            try { job(); }
            finally { timer.Dispose(); }
            return shown;
        }
    }
}
