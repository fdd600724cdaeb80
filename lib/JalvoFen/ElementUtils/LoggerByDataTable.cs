using System;
using System.Data;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    /// <summary>Collects a row for each element a batch handles and shows them in a table window at its end.</summary>
    public static class LoggerByDataTable
    {
        private static DataTable _log;
        private static bool _errorsOnly;

        /// <summary>Starts a log; with the time of each row, the id of its element, and only the errors, as asked.</summary>
        public static void Init(bool withTime, bool withElementId, bool errorsOnly)
        {
            _errorsOnly = errorsOnly;
            _log = new DataTable("Log");
            if (withTime) _log.Columns.Add("Time", typeof(DateTime));
            if (withElementId) _log.Columns.Add("Id", typeof(long));
            _log.Columns.Add("Element", typeof(string));
            _log.Columns.Add("Message", typeof(string));
        }

        public static void Log(Element element, string message, bool isError)
        {
            if (_log == null || (_errorsOnly && !isError)) return;
            var row = _log.NewRow();
            if (_log.Columns.Contains("Time")) row["Time"] = DateTime.Now;
            if (_log.Columns.Contains("Id")) row["Id"] = element?.Id.Value ?? -1;
            row["Element"] = element?.Name ?? string.Empty;
            row["Message"] = message;
            _log.Rows.Add(row);
        }

        /// <summary>Shows the rows, if there are any, modally or not.</summary>
        public static void Show(bool modal)
        {
            if (_log == null || _log.Rows.Count == 0) return;
            var window = new Form { Text = _log.TableName, Width = 600, Height = 300 };
            window.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = _log, ReadOnly = true, AllowUserToAddRows = false });
            if (modal) window.ShowDialog(); else window.Show();
        }

        public static void Dispose()
        {
            _log?.Dispose();
            _log = null;
        }
    }
}
