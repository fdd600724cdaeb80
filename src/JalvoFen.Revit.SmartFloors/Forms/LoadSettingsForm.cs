using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JalvoFen.ElementUtils;

namespace JalvoFen.Revit.SmartFloors.Forms
{
    /// <summary>
    /// The void-spacing definitions: the family files in the suite's void-spacing folder, which the dialogs
    /// of the smart floors offer. Families are loaded into the folder or removed from it.
    /// </summary>
    public class LoadSettingsForm : Form
    {
        private readonly ListBox listBoxVoidSpacings = new ListBox { Name = "listBoxVoidSpacings", Location = new Point(12, 12), Size = new Size(300, 200) };
        private readonly Button buttonLoad = new Button { Name = "buttonLoad", Text = "Load...", Location = new Point(320, 12), Width = 90 };
        private readonly Button buttonRemove = new Button { Name = "buttonRemove", Text = "Remove", Location = new Point(320, 42), Width = 90 };
        private readonly Button buttonOk = new Button { Name = "buttonOk", Text = "OK", Location = new Point(236, 222), Width = 80, DialogResult = DialogResult.OK };
        private readonly Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", Location = new Point(320, 222), Width = 90, DialogResult = DialogResult.Cancel };

        public LoadSettingsForm()
        {
            Name = "LoadSettingsForm";
            Text = "Void spacings";
            ClientSize = new Size(422, 256);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { listBoxVoidSpacings, buttonLoad, buttonRemove, buttonOk, buttonCancel });
            buttonLoad.Click += ButtonLoad_Click;
            buttonRemove.Click += ButtonRemove_Click;
            Ac.Mui.Localization.SetControlsText(this);
            FillList();
        }

        private void FillList()
        {
            listBoxVoidSpacings.Items.Clear();
            listBoxVoidSpacings.Items.AddRange(DirectoryVoidSpacingsExtractor.GetFileNames().ToArray());
            buttonRemove.Enabled = listBoxVoidSpacings.Items.Count > 0;
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Revit families (*.rfa)|*.rfa", Multiselect = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Directory.CreateDirectory(DirectoryVoidSpacingsExtractor.VoidSpacingsFolder);
                foreach (var file in dialog.FileNames)
                {
                    File.Copy(file, Path.Combine(DirectoryVoidSpacingsExtractor.VoidSpacingsFolder, Path.GetFileName(file)), true);
                }
            }
            FillList();
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            if (listBoxVoidSpacings.SelectedItem is string name)
            {
                File.Delete(Path.Combine(DirectoryVoidSpacingsExtractor.VoidSpacingsFolder, name + ".rfa"));
                FillList();
            }
        }
    }
}
