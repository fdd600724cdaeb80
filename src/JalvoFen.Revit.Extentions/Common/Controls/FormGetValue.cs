using System;
using System.Globalization;
using System.Windows.Forms;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    /// <summary>Asks for one value of a given type; OK only takes a value of that type.</summary>
    public class FormGetValue : Form
    {
        private readonly Type _valueType;
        private readonly TextBox textBoxValue;

        public FormGetValue(string caption, Type valueType, string label)
        {
            _valueType = valueType;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 90);
            var labelValue = new Label { Name = "labelValue", Text = label, Left = 10, Top = 10, Width = 300 };
            textBoxValue = new TextBox { Name = "textBoxValue", Left = 10, Top = 30, Width = 300 };
            var buttonOk = new Button { Name = "buttonOk", Text = Ac.Mui.Localization.GetString("buttonOk"), Left = 150, Top = 60, Width = 75 };
            var buttonCancel = new Button { Name = "buttonCancel", Text = Ac.Mui.Localization.GetString("buttonCancel"), Left = 235, Top = 60, Width = 75, DialogResult = DialogResult.Cancel };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { labelValue, textBoxValue, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        public string ReturnValue => textBoxValue.Text.Trim();

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (ReturnValue.Length == 0) throw new FormatException();
                Convert.ChangeType(ReturnValue, _valueType, CultureInfo.CurrentCulture);
                DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                MessageBox.Show(Ac.Mui.Localization.GetString("messageWrongDataType"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
