/*
 * Shows a fixed six-row grid where the user sets an insertion level, an upper limit level, a limit
 * offset, a base offset and a default height, and reads back a calculated height. On Load,
 * InitializeLevelsAndTable binds the rows, reads the saved offsets and height from the
 * configuration file, and fills the grid, with FillLevelDataAndCalculatedHeight choosing both
 * levels. Later edits reach the CellEndEdit handler. It checks numbers, lets
 * SetNearestLevelByDefaultH pick the upper level whose height is closest to the default height,
 * and lets RecalCulateUnboundedHeight rewrite row 5. OK copies the rows back into the public
 * fields, saves the offsets and height, and closes with DialogResult.OK. Every method depends on
 * the row indexes 0 to 5 and on the level-name keys of _levelDic.
 */
using Ac.Mui;
using JalvoFen.Revit.UnitUtilities;
using JalvoFen.Utilities;
using JalvoFen.Utilities.Extensions;
using AppDomainUtils = JalvoFen.Utilities.AppDomainUtils;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;

using Color = System.Drawing.Color;

namespace JalvoFen.Revit.RAS.Forms
{
    public partial class ConfigurationPlaceRoomSpaceForm : System.Windows.Forms.Form
    {
        #region Fields

        /// <summary>
        /// Used for the active view's level and for GetNearestLevel's document; only the
        /// constructors taking a UIApplication set it.
        /// </summary>
        private UIApplication _uiApp;
        private Document _document;
        /// <summary>
        /// Level list from LevelUtils; "next level" and the fallback insertion level both follow
        /// the order of this list.
        /// </summary>
        private List<Level> _levels;
        /// <summary>
        /// Read back from grid row 0 when the dialog closes; a caller may also set it before Load,
        /// and FillLevelDataAndCalculatedHeight then keeps it as the starting insertion level.
        /// </summary>
        public Level InsertionLevel;
        /// <summary>
        /// Read back from row 1; preset by a caller, it becomes the upper level on load when the
        /// rounded default height is 0, or whenever useUpperLimit is true.
        /// </summary>
        public Level UpperLimit;
        public double LimitOffset = 0.0;
        public double BaseOffset = 0.0;
        /// <summary>
        /// Default height in document length units once a configuration is read; with no
        /// configuration the starting 4000 is taken as millimetres when row 4 is filled.
        /// </summary>
        public double _defaultH= 4000;
        /// <summary>
        /// Only ever set to true here, from the check box when OK is accepted.
        /// </summary>
        public bool GoToLevelView = false;
        /// <summary>
        /// When true, both level rows are locked, no level combos are built and edits never trigger
        /// recalculation.
        /// </summary>
        private bool _disableNotNeededFields = false;
        /// <summary>
        /// When true, rows 0 and 4 are locked and row 4 follows the calculated height after each
        /// recalculation.
        /// </summary>
        private bool _disableLevelSelection = false;
        /// <summary>
        /// Set by SetNearestLevelByDefaultH to the smallest gap between _defaultH and a candidate
        /// level height, and to 0 under _disableLevelSelection; a value near 0 grays row 5.
        /// </summary>
        public double insertionAndUpperHeight = 0.0; // The calculated height by default
        private string _configurationFile;
        /// <summary>
        /// Maps each level name to its Level; it is how grid values, which are names, are turned
        /// back into levels.
        /// </summary>
        private Dictionary<string, Level> _levelDic = new Dictionary<string, Level>();
        /// <summary>
        /// Stays false until the grid is filled, so CellEndEdit ignores edits made while the form
        /// is being set up.
        /// </summary>
        private bool isLoaded = false;
        public bool HideRows = false;
        /// <summary>
        /// Row indexes hidden on Load, only when HideRows is also true.
        /// </summary>
        public List<int> RowIndexesForHide = null;

        /// <summary>
        /// Null when no configuration file is given or reading fails; that null changes how row 4
        /// is filled and makes SetNearestLevelByDefaultH skip its second lookup.
        /// </summary>
        private RoomSpaceConfigurationMembers _configuration;
        private List<ViewPlan> _viewFloorPlans;
        /// <summary>
        /// When true and UpperLimit is a known level, SetNearestLevelByDefaultH keeps that level in
        /// row 1 and does not pick the nearest one.
        /// </summary>
        public bool useUpperLimit = false;

        #endregion Fields

        /// <summary>
        /// Raised each time a cell's editor appears; only combo box editors, used by the level
        /// rows, get the SelectedIndexChanged hook.
        /// </summary>
        private void dataGridViewParameters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                DataGridViewComboBoxEditingControl comboControl = e.Control as DataGridViewComboBoxEditingControl;

                if (comboControl != null)
                {
                    comboControl.SelectedIndexChanged += comboControl_SelectedIndexChanged;
                }
            }
        }

        private void comboControl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        #region constructors

        /// <summary>
        /// Constructor of the form (can change the form name)
        /// </summary>
        public ConfigurationPlaceRoomSpaceForm()
        {
            // Controls and the EditingControlShowing hook exist before Localization replaces
            // control texts.
            InitializeComponent();
            dataGridViewParameters.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridViewParameters_EditingControlShowing);
            Localization.SetControlsText(this);
        }

        /// <summary>
        /// Each longer constructor chains to the previous one and adds one setting; this one needs
        /// an active UI document to take its Document.
        /// </summary>
        public ConfigurationPlaceRoomSpaceForm(UIApplication uiApp)
            : this()
        {
            _uiApp = uiApp;
            _document = uiApp.ActiveUIDocument.Document;
        }

        public ConfigurationPlaceRoomSpaceForm(UIApplication uiApp, string formName)
            : this(uiApp)
        {
            Text = formName;
        }

        public ConfigurationPlaceRoomSpaceForm(UIApplication uiApp, string formName, string configurationFile)
            : this(uiApp, formName)
        {
            _configurationFile = configurationFile;
        }

        public ConfigurationPlaceRoomSpaceForm(UIApplication uiApp, string formName, string configurationFile, bool disableNotNeededFields)
            : this(uiApp, formName, configurationFile)
        {
            _disableNotNeededFields = disableNotNeededFields;
        }

        public ConfigurationPlaceRoomSpaceForm(UIApplication uiApp, string formName, string configurationFile, bool disableNotNeededFields, bool disableLevelSelection)
            : this(uiApp, formName, configurationFile, disableNotNeededFields)
        {
            _disableLevelSelection = disableLevelSelection;
        }

        #endregion constructors

        #region Button events

        /// <summary>
        /// Event to trigger on the Button OK click
        /// </summary>
        /// <param name="sender">The object and event Args from the button</param>
        /// <param name="e">The Params and Detailed info of the EventArg</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            OKClickMethod();
        }

        internal void OKClickMethod()
        {
            // A false result, from a default height under 0.001, keeps the dialog open.
            if (AssignRoomSpaceInsertionParameters())
            {
                try
                {
                    // Row 4 is parsed again because AssignRoomSpaceInsertionParameters returns
                    // true for text that does not parse; this check is what stops a missing or
                    // non-numeric height.
                    if (Convert.ToDouble(dataGridViewParameters.Rows[4].Cells["Value"].Value.ToString()) < 0.001)
                    {
                        MessageBox.Show(Localization.GetString("messageUnboundedHeightValue"), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(Localization.GetString("messageUnboundedHeightValue"), AppDomainUtils.ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (checkBoxGotoViewbyLevel.Checked)
                {
                    GoToLevelView = true;
                }

                // Saving comes before DialogResult is set, so a save error is shown while the form
                // is still open, yet the dialog still closes with OK.
                SerializeConfigurationData();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Offsets and height are held in document units while the form is open and are converted
        /// with Document_Length_DUT_ToApi before writing, so the file holds API units, the reverse
        /// of DeserializeConfigurationFile.
        /// </summary>
        private void SerializeConfigurationData()
        {
            if (!string.IsNullOrEmpty(_configurationFile))
            {
                try
                {
                    AppDomainUtils.ApplicationData.SerializeXml(
                        new RoomSpaceConfigurationMembers(LimitOffset.Document_Length_DUT_ToApi(_document), BaseOffset.Document_Length_DUT_ToApi(_document), _defaultH.Document_Length_DUT_ToApi(_document)), _configurationFile);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(
                        string.Format(Localization.GetString("messageUnexpectedError") + "\n" + exc.Message, AppDomainUtils.ApplicationData.GetFilePath(_configurationFile)),
                        AppDomainUtils.ConfigAppDomain.GetComponentName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                }
            }
            else
            {
                // Without a file name nothing is written and only a warning is shown.
                MessageBox.Show(
                    string.Format(Localization.GetString("messageFileNameWasNotDefined"), AppDomainUtils.ApplicationData.GetFilePath(_configurationFile)),
                     AppDomainUtils.ConfigAppDomain.GetComponentName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                    );
            }
        }

        /// <summary>
        /// Copies the grid into the public fields; callers are OKClickMethod and the element
        /// button, and the latter ignores the result.
        /// </summary>
        public bool AssignRoomSpaceInsertionParameters()
        {
            // Level rows are read only when they were editable combos.
            if (!_disableNotNeededFields)
            {
                // Insertion Level
                if (_levelDic != null && _levelDic.Count > 0)
                {
                    // A name that is not a key leaves the previous InsertionLevel or UpperLimit in
                    // place.
                    if (_levelDic.ContainsKey(dataGridViewParameters.Rows[0].Cells["Value"].Value.ToString()))
                    {
                        InsertionLevel = _levelDic[dataGridViewParameters.Rows[0].Cells["Value"].Value.ToString()];
                    }

                    // Upper Level
                    if (_levelDic.ContainsKey(dataGridViewParameters.Rows[1].Cells["Value"].Value.ToString()))
                    {
                        UpperLimit = _levelDic[dataGridViewParameters.Rows[1].Cells["Value"].Value.ToString()];
                    }
                }
            }

            // Offset of limit
            try
            {
                LimitOffset = Convert.ToDouble(dataGridViewParameters.Rows[2].Cells["Value"].Value.ToString());
            }
            catch
            {
                LimitOffset = 0.0;
            }

            // Offset of insertin
            try
            {
                BaseOffset = Convert.ToDouble(dataGridViewParameters.Rows[3].Cells["Value"].Value.ToString());
            }
            catch
            {
                BaseOffset = 0.0;
            }

            // Default height
            try
            {
                _defaultH = Convert.ToDouble(dataGridViewParameters.Rows[4].Cells["Value"].Value.ToString());
                // Heights under 0.001 return false before any other field is touched.
                if (_defaultH < 0.001)
                {
                    MessageBox.Show(Localization.GetString("messageDefaultHeight"),
                        AppDomainUtils.ConfigAppDomain.GetComponentDisplayName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }
            }
            catch
            {
                // A non-numeric height does not fail here. _defaultH, already in document units,
                // is kept and true is returned.
                _defaultH = Math.Round(_defaultH, 3);
            }

            return true;
        }

        /// <summary>
        /// Event that gets triggered on clicking the Cancel button
        /// </summary>
        /// <param name="sender">The object and event Args from the button</param>
        /// <param name="e">The Params and Detailed info of the EventArg</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion Button events

        #region RoomSpaceInsertionConfiguration

        /// <summary>
        /// Event Handle for loading of the form attaches all the nessecarry properties to the form before the showdialog command is used.
        /// </summary>
        /// <param name="sender">The object and event Args from the button</param>
        /// <param name="e">The Params and Detailed info of the EventArg</param>
        private void RoomSpaceInsertionConfigurationForm_Load(object sender, EventArgs e)
        {
            // Rows exist only after this binding step, so all later row styling and hiding in this
            // handler must come after it.
            InitializeLevelsAndTable();
            JalvoFen.Revit.Extentions.Common.Controls.MyGUI.SetFormLocationByMouse(this);

            // if disableNotNeededFields it is because just need the RasterDefaultHeight in the form
            if (_disableNotNeededFields)
            {
                DisableControls();
            }

            // if disableLevelSelection it is because just need the LimitOffset, BaseOffset in the form
            if (_disableLevelSelection)
            {
                // Locks the insertion level and the default height; row 4 is then written only by
                // RecalCulateUnboundedHeight.
                dataGridViewParameters.Rows[0].Cells["Value"].Style.BackColor = Color.LightGray;
                dataGridViewParameters.Rows[0].Cells["Value"].ReadOnly = true;

                dataGridViewParameters.Rows[4].Cells["Value"].Style.BackColor = Color.LightGray;
                dataGridViewParameters.Rows[4].Cells["Value"].ReadOnly = true;
            }

            // Both the flag and the list must be set by the caller before the form is shown.
            if (RowIndexesForHide != null && HideRows == true)
            {
                HideDataGridRows(RowIndexesForHide);
            }
        }

        public void HideDataGridRows(List<int> rowIndexes)
        {
            try
            {
                if (dataGridViewParameters != null && dataGridViewParameters.DataSource != null)
                {
                    // A bound row at the binding's current position cannot be made invisible, so
                    // the CurrencyManager is suspended while rows are hidden and resumed after.
                    CurrencyManager currencyManager = (CurrencyManager)this.BindingContext[dataGridViewParameters.DataSource];
                    currencyManager.SuspendBinding();

                    foreach (int rowIndex in rowIndexes)
                    {
                        // An index outside the row range throws; the empty catch below swallows
                        // any such exception.
                        dataGridViewParameters.Rows[rowIndex].Visible = false;
                    }

                    currencyManager.ResumeBinding();
                }
            }
            catch
            { }
        }
        #endregion RoomSpaceInsertionConfiguration

        #region Initialize LevelDataTable

        public void InitializeLevelsAndTable()
        {
            // Levels are loaded on every Load; SetDatagridViewValues needs at least one level to
            // fill anything.
            _levels = LevelUtils.GetLevelsFromDocument(_document);

            _viewFloorPlans = ViewUtils.GetFloorPlanViewsFromDocument(_document);

            // Create a data table to store level names and heights from selection in datagridview
            var dataLevels = new DataTable();
            // The column names "Parameter" and "Value" are the keys used by every Cells[...]
            // lookup in this class.
            dataLevels.Columns.Add("Parameter", typeof(string));
            dataLevels.Columns.Add("Value");

            // Add 6 rows to the data level table: Level, Upper limit, Offset limit, Offset height, Default height, Calculated height
            // the values of each cell as updated in the LoadForm event
            for (int i = 0; i < 6; i++)
            {
                var dataRow = dataLevels.NewRow();
                dataLevels.Rows.Add(dataRow);
            }

            // Binding the six empty rows creates grid rows 0 to 5, whose fixed meaning the other
            // methods rely on.
            dataGridViewParameters.DataSource = dataLevels;
            // Reading happens after binding and before filling because SetDatagridViewValues shows
            // the offsets and height this sets.
            if (!string.IsNullOrEmpty(_configurationFile))
            {
                DeserializeConfigurationFile();
            }

            SetDatagridViewValues();
        }

        private void DeserializeConfigurationFile()
        {
            try
            {
                //create a default configuration with default values
                _configuration = new RoomSpaceConfigurationMembers();
                //try to deserialize configuration file
                try
                {
                    // Any deserialization error drops to null here, so the fallback below supplies
                    // defaults.
                    _configuration = (RoomSpaceConfigurationMembers)AppDomainUtils.ApplicationData.DeserializeXml(_configuration.GetType(), _configurationFile);
                }
                //nullify configuration if deserialization has failed
                catch
                {
                    _configuration = null;
                }

                //if no exceptions then configuration file is valid
                if (_configurationFile != null && _configuration != null)
                {
                    // Stored values are in API units; each is converted to document length units
                    // and rounded to 3 decimals, so 4000.0004 would show as 4000.
                    _defaultH = _configuration.DefaultHeight.Document_Length_DUT_FromApi(_document);
                    _defaultH = Math.Round(_defaultH, 3);

                    LimitOffset = _configuration.LimitOffset.Document_Length_DUT_FromApi(_document);
                    LimitOffset = Math.Round(LimitOffset, 3);

                    BaseOffset = _configuration.BaseOffset.Document_Length_DUT_FromApi(_document);
                    BaseOffset = Math.Round(BaseOffset, 3);
                }
                else
                {
                    // Fallback: 4000 passed through DUT_MILLIMETERS_ToApi and back into document
                    // units, with both offsets 0.
                    var defaultH = 4000.0.DUT_MILLIMETERS_ToApi();
                    defaultH = defaultH.Document_Length_DUT_FromApi(_document);
                    _defaultH = defaultH;
                    LimitOffset = 0.0;
                    BaseOffset = 0.0;

                    _configuration = new RoomSpaceConfigurationMembers(0.0, 0.0, defaultH);
                }
            }
            catch (Exception)
            {
                // Any other error leaves _configuration null, so row 4 is filled by the
                // no-configuration path.
                _configuration = null;
            }
        }

        /// <summary>
        /// Used when only offsets and height are needed; the element button, the check box and both
        /// level rows are locked and grayed.
        /// </summary>
        private void DisableControls()
        {
            buttonSelectInsertionLimitByElement.Enabled = false;
            checkBoxGotoViewbyLevel.Enabled = false;
            // Disable Level row to edit
            dataGridViewParameters.Rows[0].Cells["Value"].ReadOnly = true;
            dataGridViewParameters.Rows[0].Cells["Parameter"].Style.BackColor = Color.LightGray;
            dataGridViewParameters.Rows[0].Cells["Value"].Style.BackColor = Color.LightGray;

            // Disable Top level row to edit
            dataGridViewParameters.Rows[1].Cells["Value"].ReadOnly = true;
            dataGridViewParameters.Rows[1].Cells["Parameter"].Style.BackColor = Color.LightGray;
            dataGridViewParameters.Rows[1].Cells["Value"].Style.BackColor = Color.LightGray;
        }

        private void SetDatagridViewValues()
        {
            // With no levels the Value cells stay empty, no labels are written, and only isLoaded
            // is set.
            if (_levels != null && _levels.Count > 0)
            {
                // Set the columns cells to not sortable
                dataGridViewParameters.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewParameters.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Add a header to the data grid
                dataGridViewParameters.Columns["Parameter"].HeaderText = Localization.GetString("labelParameter", "Parameter");
                dataGridViewParameters.Columns["Value"].HeaderText = Localization.GetString("checkBoxValue", "Value");

                // Set the values of the first column (named Parameter) of each row in the data grid
                dataGridViewParameters.Rows[0].Cells["Parameter"].Value = Localization.GetString("cellValueLevel");
                dataGridViewParameters.Rows[1].Cells["Parameter"].Value = Localization.GetString("cellValueUpperLimit");
                dataGridViewParameters.Rows[2].Cells["Parameter"].Value = Localization.GetString("cellValueLimitOffset");
                dataGridViewParameters.Rows[3].Cells["Parameter"].Value = Localization.GetString("cellValueBaseOffset");
                dataGridViewParameters.Rows[4].Cells["Parameter"].Value = Localization.GetString("cellValueDefaultHeight");
                dataGridViewParameters.Rows[5].Cells["Parameter"].Value =  Localization.GetString("cellValueCalculatedHeight");

                // Only the Value column is meant for input; labels are locked.
                dataGridViewParameters.Rows[0].Cells["Parameter"].ReadOnly = true;
                dataGridViewParameters.Rows[1].Cells["Parameter"].ReadOnly = true;
                dataGridViewParameters.Rows[2].Cells["Parameter"].ReadOnly = true;
                dataGridViewParameters.Rows[3].Cells["Parameter"].ReadOnly = true;
                dataGridViewParameters.Rows[4].Cells["Parameter"].ReadOnly = true;
                dataGridViewParameters.Rows[5].Cells["Parameter"].ReadOnly = true;

                // Disable the calculated height cell to be changed by the used
                dataGridViewParameters.Rows[5].Cells["Parameter"].Style.BackColor = Color.LightGray;
                dataGridViewParameters.Rows[5].Cells["Value"].ReadOnly = true;
                dataGridViewParameters.Rows[5].Cells["Value"].Style.BackColor = Color.LightGray;

                // Create a data table to store level names and heights from selection in datagridview
                DataTable dataLevels = new DataTable();
                // Key and Value both hold the level name, so a combo cell's value is a name that
                // _levelDic turns back into a Level.
                dataLevels.Columns.Add("Key");
                dataLevels.Columns.Add("Value");
                List<string> levelNames = new List<string>();

                // Fill the data table with Revit level info
                foreach (Level level in _levels)
                {
                    if (level != null)
                    {
                        dataLevels.Rows.Add(new object[] { level.Name, level.Name });
                        // Dictionary.Add throws on a repeated key, so two levels with the same
                        // name would stop the fill here.
                        _levelDic.Add(level.Name, level);

                        levelNames.Add(level.Name);
                    }
                }

                // Skipped when level fields are locked, leaving rows 0 and 1 as text cells and row
                // 5 empty.
                if (!_disableNotNeededFields)
                {
                    FillLevelDataAndCalculatedHeight(dataLevels, levelNames);
                }

                // Rows 0 and 1 where already implemented in the method FillLevelDataAndCalculatedHeight()
                // Set offset values to rows 2 and 3 and default height to row 4 (satinized the rounded value only) and calculated height value in row 5
                dataGridViewParameters.Rows[2].Cells["Value"].Value = LimitOffset;
                dataGridViewParameters.Rows[3].Cells["Value"].Value = BaseOffset;

                // With a configuration, _defaultH is already in document units; without one, the
                // starting 4000 is converted as millimetres.
                if (_configuration != null)
                {
                    dataGridViewParameters.Rows[4].Cells["Value"].Value = Math.Round(_defaultH, 3);
                }
                else
                {
                    // When configuration is not valid
                    var height = _defaultH.DUT_MILLIMETERS_ToApi();
                    height = height.Document_Length_DUT_FromApi(_document);
                    dataGridViewParameters.Rows[4].Cells["Value"].Value = Math.Round(height, 3);
                }
            }

            // From here on, user edits in CellEndEdit are processed.
            isLoaded = true;
        }

        private void FillLevelDataAndCalculatedHeight(DataTable dataLevels, List<string> levelNames)
        {
            // Create a comboBox cell in data grid
            var dataGridViewComboLevelCell = new DataGridViewComboBoxCell();
            var dataGridViewComboUpperLimitCell = new DataGridViewComboBoxCell();

            // Attach the data table source to respective combobox cell
            dataGridViewComboLevelCell.DataSource = new DataView(dataLevels);
            // Both members point to the name column, so the value written to the cell below must
            // be a level name to be a valid choice.
            dataGridViewComboLevelCell.ValueMember = "Key";
            dataGridViewComboLevelCell.DisplayMember = "Value";

            // Set combobox cell to first row in the data grid
            dataGridViewParameters.Rows[0].Cells["Value"] = dataGridViewComboLevelCell;

            // Set value to zzero in case or empty level
            double insertionLevelHeight = 0.0;
            // The insertion level is chosen in this order: one preset by the caller, then the
            // active view's level, then the first entry of _levels.
            if (InsertionLevel != null)
            {
                insertionLevelHeight = InsertionLevel.Elevation;
                insertionLevelHeight = insertionLevelHeight.Document_Length_DUT_FromApi(_document);
            }
            else if ((InsertionLevel == null) && _uiApp != null && _uiApp.ActiveUIDocument != null && _uiApp.ActiveUIDocument.ActiveView != null
                  && _uiApp.ActiveUIDocument.ActiveView.GenLevel != null)
            {
                InsertionLevel = _uiApp.ActiveUIDocument.ActiveView.GenLevel;
            }
            else
            {
                // A view without a level, such as a 3D view, starts on the first level.
                InsertionLevel = _levels[0];
            }

            // Elevation is read again here because the second and third branches above set
            // InsertionLevel without reading its height.
            if (InsertionLevel != null)
            {
                dataGridViewParameters.Rows[0].Cells["Value"].Value = InsertionLevel.Name;
                insertionLevelHeight = InsertionLevel.Elevation.Document_Length_DUT_FromApi(_document);
            }

            // Set the second cell (row) in the data table value colum to the combo cell
            dataGridViewComboUpperLimitCell.DataSource = new DataView(dataLevels);
            dataGridViewComboUpperLimitCell.ValueMember = "Key";
            dataGridViewComboUpperLimitCell.DisplayMember = "Value";

            // Set combobox cell to second row in the data grid
            dataGridViewParameters.Rows[1].Cells["Value"] = dataGridViewComboUpperLimitCell;

            // Set value to zero in case or empty level
            double upperLimitHeight = 0.0;
            // The int cast truncates, so any default height from -1 to 1 exclusive counts as 0;
            // for example 0.5 rounds to 0.5 and casts to 0, and the upper level is then chosen
            // without the default height.
            if (((int)Math.Round(_defaultH, 3) == 0) && UpperLimit != null)
            {
                dataGridViewParameters.Rows[1].Cells["Value"].Value = UpperLimit.Name;
                upperLimitHeight = UpperLimit.Elevation.Document_Length_DUT_FromApi(_document);
            }
            else if ((int)Math.Round(_defaultH, 3) == 0)
            {
                // The upper level is the entry after the insertion level in _levels, or the
                // insertion level itself when it is the last entry.
                int levelIndex = levelNames.IndexOf(InsertionLevel.Name);
                if (levelIndex == (_levels.Count - 1))
                {
                    dataGridViewParameters.Rows[1].Cells["Value"].Value = InsertionLevel.Name;
                    upperLimitHeight = InsertionLevel.Elevation.Document_Length_DUT_FromApi(_document);
                }
                else
                {
                    dataGridViewParameters.Rows[1].Cells["Value"].Value = _levels[levelIndex + 1].Name;
                    upperLimitHeight = _levels[levelIndex + 1].Elevation.Document_Length_DUT_FromApi(_document);
                }
            }
            else
            {
                // Writes the nearest level name into row 1, which is then looked up to get the
                // upper elevation.
                SetNearestLevelByDefaultH();
                try
                {
                    upperLimitHeight = _levelDic[dataGridViewParameters.Rows[1].Cells["Value"].Value.ToString()].Elevation;
                    upperLimitHeight = upperLimitHeight.Document_Length_DUT_FromApi(_document);
                }
                catch
                {
                    // When row 1 holds no known level name, the lookup throws and the default
                    // height above the insertion level is used in place of the upper elevation.
                    upperLimitHeight = insertionLevelHeight + _defaultH;
                }
            }

            // Height is upper minus insertion elevation, plus limit offset, minus base offset;
            // with levels at 0 and 3000, limit offset 200 and base offset 100, row 5 shows 3100.
            dataGridViewParameters.Rows[5].Cells["Value"].Value = Math.Round(upperLimitHeight - insertionLevelHeight + LimitOffset - BaseOffset, 3);
        }

        /// <summary>
        /// Unlike the level combos, this cell's Key column holds Level objects, so its value is a
        /// Level and the first entry of _levels is selected; _levels must be loaded and not empty.
        /// </summary>
        public void SetDataSource(ref DataGridViewCell cell)
        {
            // Create a data table to store level names and heights from selection in datagridview
            DataTable dataLevels = new DataTable();
            dataLevels.Columns.Add("Key");
            dataLevels.Columns.Add("Value");

            // Fill the data table with Revit level info
            foreach (Level level in _levels)
            {
                if (level != null)
                {
                    dataLevels.Rows.Add(new object[] { level, level.Name });
                }
            }

            // Create a comboBox cell in data grid
            DataGridViewComboBoxCell dataGridViewComboBoxCell = new DataGridViewComboBoxCell();

            // Attach the data table source to respective combobox cell
            dataGridViewComboBoxCell.DataSource = dataLevels;
            dataGridViewComboBoxCell.ValueMember = "Key";
            dataGridViewComboBoxCell.DisplayMember = "Value";

            // Select the first level in the combobox cell
            dataGridViewComboBoxCell.Value = _levels[0];

            cell = dataGridViewComboBoxCell;
        }

        /// <summary>
        /// For the level combos, ending the edit at once commits a new choice immediately, so
        /// CellEndEdit recalculates without waiting for the user to leave the cell.
        /// </summary>
        private void dataGridViewParameters_CurrentCellDirtyStateChanged_1(object sender, EventArgs e)
        {
            // Get current sender control (datagridview in this case)
            DataGridView dataGrid = sender as DataGridView;

            // Update the event if sender control is not null  and contain rows selected
            if ((dataGrid != null) && (dataGrid.SelectedCells.Count > 0))
            {
                // Call the event only for cells in level rows
                if ((dataGrid.SelectedCells[0].RowIndex == 0) || (dataGrid.SelectedCells[0].RowIndex == 1))
                {
                    dataGridViewParameters.EndEdit();
                }
            }
        }

        /// <summary>
        /// An empty handler keeps the grid from showing its default error dialog, for example for a
        /// combo value not found in its list.
        /// </summary>
        private void dataGridViewParameters_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion Initialize LevelDataTable

        #region DataGridViewEvents

        private void dataGridViewParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Elevations are compared in API units and only their difference is converted to document
        /// units before the offsets, which are already in document units, are added.
        /// </summary>
        private void RecalCulateUnboundedHeight()
        {
            double insertionLevelHeight = 0.0;
            double upperLimitHeight = 0.0;
            double offsetLimit = 0.0;
            double offsetHeight = 0.0;

            // Insertion level
            if (_levelDic != null && _levelDic.Count > 0)
            {
                // An insertion level not found in _levelDic leaves its elevation at 0. With no known
                // upper level, the default height above the insertion level is used, as on loading.
                if (_levelDic.ContainsKey(dataGridViewParameters.Rows[0].Cells["Value"].Value.ToString()))
                {
                    insertionLevelHeight = _levelDic[dataGridViewParameters.Rows[0].Cells["Value"].Value.ToString()].Elevation;
                }

                if (_levelDic.ContainsKey(dataGridViewParameters.Rows[1].Cells["Value"].Value.ToString()))
                {
                    upperLimitHeight = _levelDic[dataGridViewParameters.Rows[1].Cells["Value"].Value.ToString()].Elevation;
                }
                else
                {
                    // The default height is converted to API units so it can be added to an
                    // elevation; with insertion at 0, default 4000, limit offset 200 and base
                    // offset 100, row 5 shows 4100.
                    upperLimitHeight = insertionLevelHeight + _defaultH.Document_Length_DUT_ToApi(_document);
                }
            }

            // Offset limit
            try
            {
                offsetLimit = Convert.ToDouble(dataGridViewParameters.Rows[2].Cells["Value"].Value.ToString());
            }
            catch
            {
                offsetLimit = 0.0;
            }

            //Offset height
            try
            {
                offsetHeight = Convert.ToDouble(dataGridViewParameters.Rows[3].Cells["Value"].Value.ToString());
            }
            catch
            {
                offsetHeight = 0.0;
            }

            var calculatedHeight = Math.Round((upperLimitHeight - insertionLevelHeight).Document_Length_DUT_FromApi(_document) + offsetLimit - offsetHeight, 3);
            dataGridViewParameters.Rows[5].Cells["Value"].Value = calculatedHeight;

            // When level selection is locked, row 4 mirrors the calculated height and
            // insertionAndUpperHeight becomes 0, which grays row 5 in CellEndEdit.
            if (_disableLevelSelection)
            {
                _defaultH = calculatedHeight;
                dataGridViewParameters.Rows[4].Cells["Value"].Value = calculatedHeight;
                insertionAndUpperHeight = _defaultH - calculatedHeight;
            }
        }

        private void dataGridViewParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits made while loading, or while level rows are locked, change nothing else.
            if (isLoaded && !_disableNotNeededFields)
            {
                // Stays true for row 1 and any other row not handled below, so a new upper level
                // only triggers recalculation.
                bool update = true;

                // Get current sender control (datagridview in this case)
                DataGridView dataGrid = sender as DataGridView;

                // Update the event if sender control is not null  and contain rows selected
                if ((dataGrid != null) && (dataGrid.SelectedCells.Count > 0))
                {
                    // Call the event only for cells in level rows or default values
                    if ((e.RowIndex == 2) || (e.RowIndex == 3))
                    {
                        try
                        {
                            Convert.ToDouble(dataGridViewParameters.Rows[e.RowIndex].Cells["Value"].Value.ToString());
                        }
                        catch
                        {
                            MessageBox.Show(Localization.GetString("messageWrongDataType"),
                            AppDomainUtils.ConfigAppDomain.GetComponentName(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

                            // A bad offset is reset to 0 and recalculation is skipped for this
                            // edit.
                            dataGridViewParameters.Rows[e.RowIndex].Cells["Value"].Value = 0.0;

                            //abort for further calculations
                            update = false;
                        }
                    }
                    else if (e.RowIndex == 4)
                    {
                        try
                        {
                            // A valid height is stored at once, then the upper level is picked
                            // again to match it.
                            _defaultH = Convert.ToDouble(dataGridViewParameters.Rows[e.RowIndex].Cells["Value"].Value.ToString());

                            //abort for further calculations
                            update = false;

                            // Always true here because the outer check already excludes locked
                            // level fields.
                            if (!_disableNotNeededFields)
                            {
                                SetNearestLevelByDefaultH();
                                update = true;
                            }
                        }
                        catch
                        {
                            MessageBox.Show(Localization.GetString("messageWrongDataType"),
                            AppDomainUtils.ConfigAppDomain.GetComponentName(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                            // A bad height restores the last accepted value, rounded to 3
                            // decimals.
                            dataGridViewParameters.Rows[e.RowIndex].Cells["Value"].Value = Math.Round(_defaultH, 3);

                            //abort for further calculations
                            update = false;
                        }
                    }
                    else if (e.RowIndex == 0)
                    {
                        // Update the PlacingLevel
                        InsertionLevel = _levelDic[dataGridViewParameters.Rows[0].Cells["Value"].Value.ToString()];
                        // A new insertion level changes every candidate height, so the upper level
                        // is picked again.
                        SetNearestLevelByDefaultH();
                        update = true;
                    }
                }

                // Row 5 is recomputed after any level change, including the one
                // SetNearestLevelByDefaultH just wrote to row 1.
                if (update == true)
                {
                    RecalCulateUnboundedHeight();
                }

                // Gray marks either an exact match between the default height and a level, or a
                // height near 0.
                if (Math.Abs(insertionAndUpperHeight) < 0.0001 || _defaultH < 0.0001)
                {
                    dataGridViewParameters.Rows[5].Cells["Value"].Style.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Picks the level whose height above the insertion level, adjusted by the offsets, is
        /// closest to _defaultH, and writes its name into row 1; InsertionLevel must not be null.
        /// </summary>
        private void SetNearestLevelByDefaultH()
        {
            if (_levels != null && _levelDic != null)
            {
                // Elevation is in API units; only differences are converted, at each candidate.
                double insertionLevelHeight = InsertionLevel.Elevation;
                double difference = double.MaxValue;
                string nearestLevel = string.Empty;

                Level nearestLevelObject = null;

                for (int i = 0; i < _levels.Count; i++)
                {
                    if (_levels[i] != null)
                    {
                        // With insertion at 0, levels at 0, 3000 and 6000, no offsets and default
                        // 4000, the candidates are 0, 3000 and 6000.
                        double upperLimitHeight = (_levels[i].Elevation - insertionLevelHeight).Document_Length_DUT_FromApi(_document) + LimitOffset - BaseOffset;
                        upperLimitHeight = Math.Round(upperLimitHeight, 3);

                        // Levels at or below the insertion height, after offsets, are skipped; in
                        // the example 3000 wins with a gap of 1000, ahead of 6000 with 2000.
                        if (upperLimitHeight > 0)
                        {
                            var diff = Math.Abs(_defaultH - upperLimitHeight);
                            // A strict comparison keeps the first of two equally close levels in
                            // list order.
                            if (diff < difference)
                            {
                                difference = diff;
                                insertionAndUpperHeight = difference;
                                nearestLevel = _levels[i].Name;
                                nearestLevelObject = _levels[i];
                            }
                        }
                    }
                }

                try
                {
                    // The insertion level itself can win when limit offset exceeds base offset;
                    // then GetNearestLevel is asked instead, using the configuration's stored
                    // values in API units.
                    if ((nearestLevelObject != null) && (nearestLevelObject.Id.IntOrLong()) == InsertionLevel.Id.IntOrLong())
                    {
                        var adjustedUpperBound = _configuration.DefaultHeight + _configuration.LimitOffset - _configuration.BaseOffset;

                        nearestLevelObject = LevelUtils.GetNearestLevel(insertionLevelHeight, adjustedUpperBound, _uiApp.ActiveUIDocument.Document);

                        if (nearestLevelObject != null)
                        {
                            if (_levelDic.ContainsKey(nearestLevelObject.Name))
                            {
                                // A replacement is accepted only when its name is known to
                                // _levelDic.
                                nearestLevel = nearestLevelObject.Name;
                            }
                        }
                    }
                }
                catch
                { }

                // Row 1 is written only when the chosen name is a key of _levelDic; otherwise it
                // keeps its current value.
                if (_levelDic.ContainsKey(nearestLevel))
                {
                    if (useUpperLimit && UpperLimit != null && _levelDic.ContainsKey(UpperLimit.Name))
                    {
                        dataGridViewParameters.Rows[1].Cells["Value"].Value = _levelDic[UpperLimit.Name].Name;

                        // Recalculation runs here only for the preset upper limit; the
                        // nearest-level path leaves it to the caller.
                        RecalCulateUnboundedHeight();
                    }
                    else
                    {
                        dataGridViewParameters.Rows[1].Cells["Value"].Value = _levelDic[nearestLevel].Name;
                    }
                }
            }
        }

        #endregion DataGridViewEvents


        /// <summary>
        /// Stores the current grid values without the height check or saving, and returns
        /// DialogResult.Yes so the caller can tell this button from OK.
        /// </summary>
        private void buttonSelectInsertionLimitByElement_Click(object sender, EventArgs e)
        {
            AssignRoomSpaceInsertionParameters();
            DialogResult = DialogResult.Yes;
        }
    }
}
