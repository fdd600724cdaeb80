using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.Extentions.Common.Controls;
using JalvoFen.Revit.Extentions.Common.Controls.DataReader;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.UnitUtilities;
using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Revit.Extentions.Common.Forms
{
    /// <summary>
    /// Writes the values of a data file onto elements: each element takes the row whose identifying
    /// columns (names holding "Id") match its parameters of those names, or, without matching, the one
    /// selected row. Columns the elements lack become shared parameters when asked.
    /// </summary>
    public class GeneralParameterCreatorForm : Form
    {
        private readonly UIApplication _uiApp;
        private readonly List<Element> _elements;
        private readonly bool _createMissingParameters;
        private readonly bool _matchByIdColumns;
        private readonly DataReaderControl dataReader;

        /// <summary>
        /// Opens the data file given; without one, with openMatchingFile, the one in the initial directory whose
        /// name holds the last word of the elements' category.
        /// </summary>
        public GeneralParameterCreatorForm(UIApplication uiApp, string title, List<Element> elements, string initialDirectory, string file,
            bool openMatchingFile, bool createMissingParameters, bool matchByIdColumns)
        {
            _uiApp = uiApp;
            _elements = elements;
            _createMissingParameters = createMissingParameters;
            _matchByIdColumns = matchByIdColumns;
            Name = "GeneralParameterCreatorForm";
            Text = title;
            Width = 900;
            Height = 450;
            ShowIcon = false;
            dataReader = new DataReaderControl { Name = "dataReader", Dock = DockStyle.Fill, UiApp = uiApp, LibraryDirectory = initialDirectory };
            dataReader.InitialDirectoryPath = File.Exists(file) ? Path.GetDirectoryName(file) : initialDirectory;
            var word = elements.FirstOrDefault()?.Category?.Name.Split(' ').Last();
            if (File.Exists(file))
                dataReader.InitialFilePath = file;
            else if (openMatchingFile && word != null && Directory.Exists(dataReader.InitialDirectoryPath))
                dataReader.InitialFilePath = Directory.GetFiles(dataReader.InitialDirectoryPath, "*.xlsx").OrderBy(f => f)
                    .FirstOrDefault(f => Path.GetFileName(f).IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0);
            var buttonOk = new Button { Name = "buttonUpdate", Text = Localization.GetString("buttonUpdate", "Update"), AutoSize = true };
            buttonOk.Click += buttonUpdate_Click;
            var buttonCancel = new Button { Name = "buttonCancel", Text = Localization.GetString("buttonCancel"), AutoSize = true, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOk });
            Controls.Add(dataReader);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            var table = dataReader.bidBrowser.DataTable;
            var selected = dataReader.bidBrowser.SelectedGridRows().Select(r => (r.DataBoundItem as DataRowView)?.Row).Where(r => r != null).ToList();
            if (table == null || (!_matchByIdColumns && selected.Count != 1))
            {
                MessageBox.Show(Localization.GetString("messagePleaseSelectOneDataRow"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var document = _uiApp.ActiveUIDocument.Document;
            var idColumns = table.Columns.Cast<DataColumn>().Where(c => IsIdColumn(c.ColumnName)).ToList();
            var valueColumns = table.Columns.Cast<DataColumn>().Where(c => !IsIdColumn(c.ColumnName)
                && !c.ColumnName.Equals(DataReaderGlobalParameters.columnName_Guid, StringComparison.OrdinalIgnoreCase)).ToList();
            if (_createMissingParameters) CreateMissingParameters(document, valueColumns);
            var updated = 0;
            foreach (var element in _elements)
            {
                var row = !_matchByIdColumns ? selected[0] : table.Rows.Cast<DataRow>().FirstOrDefault(r => idColumns.Count > 0 && idColumns.All(c =>
                    element.LookupParameter(c.ColumnName)?.AsString() is string value && value.Length > 0 && value == Convert.ToString(r[c], CultureInfo.InvariantCulture)));
                if (row == null) continue;
                foreach (var column in valueColumns.Where(c => row[c] != DBNull.Value))
                    Write(element.LookupParameter(column.ColumnName), column, row[column]);
                updated++;
            }
            MessageBox.Show(string.Format(Localization.GetString("messageUpdatedElements", "{0} of {1} elements updated."), updated, _elements.Count),
                Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
        }

        private static bool IsIdColumn(string name) =>
            name.Split(' ').Any(w => w.Equals(DataReaderGlobalParameters.header_ID, StringComparison.OrdinalIgnoreCase));

        private void CreateMissingParameters(Document document, List<DataColumn> columns)
        {
            var category = _elements.FirstOrDefault()?.Category;
            if (category == null) return;
            var definitions = columns.Where(c => _elements.All(el => el.LookupParameter(c.ColumnName) == null)).ToDictionary(c => c.ColumnName,
                c => new SharedParameters.Definition(c.ColumnName, dataReader.DataReaderParameterInfo[c.ColumnName].parameterType, new CategorySet(),
                    dataReader.PG_ParameterGroup ?? GroupTypeId.IdentityData, true, false));
            if (definitions.Count > 0)
                DataReaderSharedParametersManager.CreateSharedParametersFromColumns(document, category.BuiltInCategory,
                    ApplicationData.GetFilePath("SharedParameters.txt"), ConfigAppDomain.GetComponentName(), definitions, true);
        }

        private void Write(Parameter parameter, DataColumn column, object value)
        {
            if (parameter == null || parameter.IsReadOnly) return;
            var info = dataReader.DataReaderParameterInfo[column.ColumnName];
            switch (parameter.StorageType)
            {
                case StorageType.String: parameter.Set(Convert.ToString(value, CultureInfo.InvariantCulture)); break;
                case StorageType.Integer when value is double number: parameter.Set((int)Math.Round(number)); break;
                case StorageType.Double when value is double number:
                    parameter.Set(info.displayUnitType != null ? MyUnit.CovertToAPI(number, info.displayUnitType) : number);
                    break;
            }
        }
    }
}
