using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers;
using JalvoFen.Utilities.Extensions;

namespace JalvoFen.Revit.Extentions.Common.Controls.Modify2
{
    /// <summary>
    /// The element browser window: the elements of CategoryIds with the FormController's commands; the
    /// categories can be picked and the selection shown in the model (Adjust View). The settings files
    /// default to names made of the categories' names.
    /// </summary>
    public class MODIFY2_TEST : Form
    {
        public ElementBrowserModify2 elementBrowser;
        public Button buttonAdjustView;
        public Button buttonPickCategories;
        public Button buttonOk, buttonCancel;
        private readonly bool _multiSelect;
        private readonly string _groupingFileName;
        private readonly string _selectedParametersFileName;
        private UIApplication _uiApp;

        public MODIFY2_TEST(bool showAdjustView, bool multiSelect, string groupingFileName, string selectedParametersFileName)
        {
            _multiSelect = multiSelect;
            _groupingFileName = groupingFileName;
            _selectedParametersFileName = selectedParametersFileName;
            Name = "MODIFY2_TEST";
            Width = 900;
            Height = 500;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            elementBrowser = new ElementBrowserModify2 { Name = "elementBrowser", Dock = DockStyle.Fill };
            buttonPickCategories = Button("buttonPickCategories", "Categories...", DialogResult.None);
            buttonPickCategories.Click += buttonPickCategories_Click;
            buttonAdjustView = Button("buttonAdjustView", "Adjust View", DialogResult.None);
            buttonAdjustView.Visible = showAdjustView;
            buttonAdjustView.Click += (s, e) => _uiApp.ActiveUIDocument.ShowElements(elementBrowser.GetSelectedElements().Select(el => el.Id).ToList());
            buttonOk = Button("buttonOk", "OK", DialogResult.OK);
            buttonCancel = Button("buttonCancel", "Cancel", DialogResult.Cancel);
            var buttons = new FlowLayoutPanel { Name = "flowLayoutPanelButtons", Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOk, buttonAdjustView, buttonPickCategories });
            Controls.Add(elementBrowser);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
        }

        public Modify2CommonCommandsCntroller FormController { get; set; } = new Modify2CommonCommandsCntroller();
        public HashSet<long> CategoryIds { get; set; } = new HashSet<long>();

        public void DissablePickCategoriesButton(bool disable) => buttonPickCategories.Enabled = !disable;

        /// <summary>Shows the browser on the application's document; a caption that is not empty replaces the title.</summary>
        public DialogResult ShowDialog(UIApplication uiApp, string caption)
        {
            _uiApp = uiApp;
            if (!string.IsNullOrEmpty(caption)) Text = caption;
            return ShowDialog();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var names = string.Concat(CategoryIds.OrderBy(i => i).Select(i => Category.GetCategory(_uiApp.ActiveUIDocument.Document, new ElementId(i))?.Name.Replace(" ", "")));
            FormController.groupingFileName = string.IsNullOrEmpty(_groupingFileName) ? "Grouping" + names + ".xml" : _groupingFileName;
            FormController.selectedParametersFileName = string.IsNullOrEmpty(_selectedParametersFileName) ? "Columns" + names + ".xml" : _selectedParametersFileName;
            elementBrowser.bidBrowser.dataGridView.MultiSelect = _multiSelect;
            elementBrowser.Init(_uiApp, FormController, CategoryIds);
        }

        private void buttonPickCategories_Click(object sender, EventArgs e)
        {
            var categories = new FilteredElementCollector(_uiApp.ActiveUIDocument.Document).Select(el => el.Category).Where(c => c != null)
                .GroupBy(c => c.Id).Select(g => g.First()).ToList();
            var chosen = ElementBrowserModify2.ChooseFrom(buttonPickCategories.Text, categories.Select(c => c.Name).OrderBy(n => n).ToList(),
                categories.Where(c => CategoryIds.Contains(c.Id.IntOrLong())).Select(c => c.Name).ToList());
            if (chosen == null) return;
            CategoryIds.Clear();
            CategoryIds.UnionWith(categories.Where(c => chosen.Contains(c.Name)).Select(c => c.Id.IntOrLong()));
            elementBrowser.RefreshAllData(false);
        }

        private static Button Button(string name, string text, DialogResult result) =>
            new Button { Name = name, Text = Localization.GetString(name, text), AutoSize = true, DialogResult = result };
    }
}
