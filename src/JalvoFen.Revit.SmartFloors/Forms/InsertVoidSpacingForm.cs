using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.SmartFloors.Common;

namespace JalvoFen.Revit.SmartFloors.Forms
{
    /// <summary>
    /// Places the chosen void spacing in each selected smart floor, in the caller's open transaction: an
    /// instance of the void-spacing family, of its type named as the floor's type where there is one, in
    /// the middle of the floor and hosted by it, in place of the void spacing the floor had.
    /// </summary>
    public class InsertVoidSpacingForm : Form
    {
        private readonly Document _document;
        private readonly ComboBox comboBoxVoidSpacing = new ComboBox { Name = "comboBoxVoidSpacing", Location = new Point(12, 12), Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button buttonOk = new Button { Name = "buttonOk", Text = "OK", Location = new Point(146, 46), Width = 80 };
        private readonly Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", Location = new Point(232, 46), Width = 80, DialogResult = DialogResult.Cancel };

        public InsertVoidSpacingForm(UIApplication uiApp)
        {
            _document = uiApp.ActiveUIDocument.Document;
            var families = DirectoryVoidSpacingsExtractor.GetFileNames();
            var symbols = new FilteredElementCollector(_document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .Where(symbol => families.Contains(symbol.FamilyName)).ToList();
            Name = "InsertVoidSpacingForm";
            Text = "Void spacing";
            ClientSize = new Size(324, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { comboBoxVoidSpacing, buttonOk, buttonCancel });
            comboBoxVoidSpacing.Items.AddRange(symbols.Select(symbol => symbol.FamilyName).Distinct().ToArray<object>());
            if (comboBoxVoidSpacing.Items.Count > 0)
            {
                comboBoxVoidSpacing.SelectedIndex = 0;
            }
            buttonOk.Enabled = comboBoxVoidSpacing.Items.Count > 0;
            buttonOk.Click += ButtonOk_Click;
        }

        public List<Floor> SelectedFloors { get; set; } = new List<Floor>();

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            try
            {
                var family = (string)comboBoxVoidSpacing.SelectedItem;
                var voidSpacings = VoidSpacingExtractor.GetVoidSpacesInstancec(_document);
                var records = GeneralSmartFloorFuctions.GetExistingSmartFloors(_document);
                foreach (var floor in SelectedFloors)
                {
                    var record = records.First(r => r.floorGeneralInformation.smartFloorId == floor.Id.Value);
                    var old = VoidSpacingExtractor.FindAppropriateVoidInstanceForFloor(voidSpacings, floor);
                    if (old != null)
                    {
                        _document.Delete(old.Id);
                    }
                    VoidSpacingExtractor.PlaceVoidSpacing(_document, family, floor, record.floorGeneralInformation.contour.GetPoints());
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                MessageBox.Show(Ac.Mui.Localization.GetString("messageVoidSpacingInsertionFail") + exception.Message, Ac.Products.CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Abort;
            }
        }
    }
}
