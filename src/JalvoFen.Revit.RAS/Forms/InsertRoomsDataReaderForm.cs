/*
 * Lets the user pick one row from a room data table loaded through the embedded data reader
 * control, and hands that row back to the caller, which places a room and copies the row's values
 * onto it. When the grid's data source binds, SetColors works out which table columns have no
 * matching room parameter yet. It does this by creating a throwaway room inside a rolled-back
 * sub-transaction, then marks those headers dark gray and keeps their definitions. The Insert
 * button creates those shared parameters, records the selected row, sets the exit code and closes.
 * Rows whose HVAC id matches an existing room are tinted using a per-form cache that
 * SetValuesFromDataGridViewForRoom extends after each placement.
 */
using Ac.Mui;
using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common;
using JalvoFen.Revit.Extentions.Common.Controls.DataReader;
using JalvoFen.Revit.Extentions.Common.Controls.DataReader.DataReaderForRooms;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.RAS.GlobalParameters;
using JalvoFen.Revit.UnitUtilities;
using JalvoFen.Utilities.AppDomainUtils;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Definition = JalvoFen.Revit.Extentions.Utilities.SharedParameters.Definition;
using Form = System.Windows.Forms.Form;
using Point = System.Drawing.Point;

namespace JalvoFen.Revit.RAS.Forms
{
    public partial class InsertRoomsDataReaderForm : Form, IF1Help
    {
        /// <summary>
        /// Column-to-parameter mapping read from the first opened file. While it is null, every
        /// column is matched to a room parameter by its own name.
        /// </summary>
        public ParametersMappingData parameterMappingData;
        private UIApplication _uiApp;
        private Document _document;
        /// <summary>
        /// Linked documents' info with the host document appended last by the
        /// constructor-subscribed Load handler.
        /// </summary>
        private List<DocumentInfo> _allDocumentInformationData;
        private PhaseArray _phaseArray;
        /// <summary>
        /// Per-column info (parameter type and units) copied from the reader each time a data
        /// source with columns binds. Used to build definitions and to convert double values.
        /// </summary>
        public Dictionary<string, DataReaderParameterInfo> _dataReaderParameterInfo;
        /// <summary>
        /// Definitions built for candidate columns that the probe room lacks, keyed by column name;
        /// forCreationParamDefs keeps only those the shared-parameter check reports as not created
        /// and that are visible, non-group grid columns.
        /// </summary>
        private Dictionary<string, Definition> paramDefs;
        private Dictionary<string, Definition> forCreationParamDefs;
        /// <summary>
        /// Set only by InitializePlaceRoom; SetValuesFromDataGridViewForRoom reads its cells, so it
        /// must be set before a placed room is filled.
        /// </summary>
        public DataGridViewRow SelectedRow;
        private string _formName;

        /// <summary>
        /// Insert only the row fields that are yellow colored, to serve the window for configuration
        /// Only when opend the form from configuration window
        /// </summary>
        public bool InsertOnlyYellowFieldsToConfigure { get; set; }

        /// <summary>
        /// HVAC id value mapped to the rooms carrying it. Stays null until the first colouring pass
        /// that sees rows, then is built once per form and only grows through
        /// SetValuesFromDataGridViewForRoom.
        /// </summary>
        private Dictionary<string, List<Room>> _roomsWithHVACID;
        private string _configurationFormName;
        private string _configurationFile;

        public string SharedParametersGroupName { get; set; }

        /// <summary>
        /// Reset to None on load and on OK; only the Insert path sets it to the add-rooms code, so
        /// callers can tell Insert from OK after the dialog returns.
        /// </summary>
        public FormExitCodes ExitCode = FormExitCodes.ExitCode_None;
        private string _fileName = string.Empty;
        private string _initialDirectory = string.Empty;
        private string _initialFile = string.Empty;
        public Level insertionLevel;
        public bool GoToLevelView;
        /// <summary>
        /// Defaults to true, so both Load handlers dispose the extra grid buttons unless the caller
        /// clears this before showing the form.
        /// </summary>
        public bool DisableButtons = true;

        public InsertRoomsDataReaderForm()
        {
            // Must run first: every following line reaches into dataReader. It also subscribes
            // DataReaderForm_Load, so that handler runs before InsertRoomsDataReaderForm_Load,
            // which is added on the next line.
            InitializeComponent();
            HelpRequested += OpenHelp;
            Load += InsertRoomsDataReaderForm_Load;
            // A grid refresh after a row insert is triggered here; when a file source changes, the
            // column mapping is reloaded.
            dataReader.OnOpenOpenTemplateLibrary = true;
            dataReader.bidBrowser.hideCopyRow = false;
            dataReader.bidBrowser.AfterInsert += bidBrowser_AfterInsert;
            dataReader.FileSourceChanged += dataReader_FileSourceChanged;
            menuItemDuplicateWithoutHvacId = new ToolStripMenuItem();
            menuItemDuplicateWithoutHvacId.Name = "menuItemDuplicateWithoutHvacId";
            menuItemDuplicateWithoutHvacId.Size = new Size(203, 22);
            menuItemDuplicateWithoutHvacId.Text = Localization.GetString("menuItemDuplicateWithoutHvacId");
            menuItemDuplicateWithoutHvacId.Click += menuItemDuplicateWithoutHvacId_Click;
            // Index 2 puts the new item third in the grid's context menu; Insert needs at least
            // two items already present there.
            dataReader.bidBrowser.GridContextMenu.Items.Insert(2, menuItemDuplicateWithoutHvacId);
            buttonCancel.Text = Localization.GetString("buttonCancel");
            buttonOk.Text = Localization.GetString("buttonOk");
        }

        /// <summary>
        /// Rereads the mapping from the first opened file. The field is cleared just before the
        /// read, but if the file list is empty or the path is blank or missing, the old mapping is
        /// left as it was; any exception is swallowed.
        /// </summary>
        private void dataReader_FileSourceChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(dataReader._openFiles[0]) && File.Exists(dataReader._openFiles[0]))
                {
                    // Cleared so the read starts from null rather than merging into the previous
                    // file's mapping.
                    parameterMappingData = null;
                    GlobalParameters.GlobalParameters.ReadFileForParameterMapingData(dataReader._openFiles[0], ref parameterMappingData);
                }
            }
            catch
            {
            }
        }

        protected ToolStripMenuItem menuItemDuplicateWithoutHvacId;

        /// <summary>
        /// Needs _document, which only the constructors taking a UIApplication set.
        /// </summary>
        private void menuItemDuplicateWithoutHvacId_Click(object sender, EventArgs e)
        {
            CommonFunctions.DuplicateWithoutHvacId(dataReader, _document.DisplayUnitSystem);
        }

        /// <summary>
        /// Refreshes the grid's UI data after a row insert; failures are ignored so the insert
        /// itself stands.
        /// </summary>
        private void bidBrowser_AfterInsert(object sender, EventArgs e)
        {
            try
            {
                dataReader.bidBrowser.SetUiData();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the exit code and, unless disabled, disposes the extra buttons again. It then
        /// gathers linked-document info for the host document.
        /// </summary>
        private void InsertRoomsDataReaderForm_Load(object sender, EventArgs e)
        {
            ExitCode = FormExitCodes.ExitCode_None;
            if (DisableButtons)
            {
                DisableButtonsForForm();
            }

            try
            {
                List<Element> linkedDocumentsInstances = DocumentUtils.GetLinkedDocumentsInstances(_document);
                _allDocumentInformationData = DocumentInfo.GetLinkedDocumentsInformation(_document, DocumentUtils.GetLinkedDocumentsFromLinkElements(linkedDocumentsInstances, _document));
            }
            catch
            {
            }

            // If the linked-document lookup threw or returned null, the list starts empty, so the
            // host document is still always present as the last entry.
            if (_allDocumentInformationData == null)
            {
                _allDocumentInformationData = new List<DocumentInfo>();
            }
            _allDocumentInformationData.Add(new DocumentInfo(_document, null));
        }
        /// <summary>
        /// Static, so every instance shares the bounds last saved in FormClosing and the next form
        /// reopens where the previous one closed.
        /// </summary>
        private static int locationX;
        private static int locationY;
        private static int height;
        private static int width;

        public InsertRoomsDataReaderForm(UIApplication uiApp) : this()
        {
            _uiApp = uiApp;
            // The library folder is the installed library location joined with a name chosen from
            // the document's display unit system.
            string libraryName = LibraryUtilities.GetLibraryName(uiApp.ActiveUIDocument.Document.DisplayUnitSystem);
            dataReader.LibraryDirectory = Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), libraryName);
            _document = uiApp.ActiveUIDocument.Document;
            dataReader.UiApp = uiApp;
            dataReader.MustContainWord = RoomSpaceGlobalParameters.wordRooms;
            // SetColors later takes the first phase from this array for its probe room.
            _phaseArray = uiApp.ActiveUIDocument.Document.Phases;
            // Runs after all controls exist; the reader's inner browser is localized by its own
            // call.
            Localization.SetControlsText(this);
            Localization.SetControlText(dataReader.bidBrowser);
        }

        public InsertRoomsDataReaderForm(UIApplication uiApp, string FormName) : this(uiApp)
        {
            Text = FormName;
            _formName = FormName;
            // Only this constructor and those chaining to it subscribe these grid events. A form
            // built with just a UIApplication never colours columns or rows and never builds
            // definitions, so forCreationParamDefs stays null and Insert creates no parameters.
            dataReader.bidBrowser.DataGridView.DataSourceChanged += bidBrowser_DataSourceChanged;
            dataReader.bidBrowser.DataGridView.Sorted += DataGridView_Sorted;
            dataReader.bidBrowser.DataGridView.DataBindingComplete += DataGridView_DataBindingComplete;
        }

        public InsertRoomsDataReaderForm(UIApplication uiApp, string FormName, string initialDirectory, string initialFile) :
            this(uiApp, FormName)
        {
            _initialDirectory = initialDirectory;
            _initialFile = initialFile;
            dataReader.InitialDirectoryPath = initialDirectory;
            dataReader.InitialFilePath = initialFile;
        }

        public InsertRoomsDataReaderForm(UIApplication uiApp, string FormName, string initialDirectory, string initialFile, string configurationFormName, string configurationFile) :
            this(uiApp, FormName, initialDirectory, initialFile)
        {
            _configurationFormName = configurationFormName;
            _configurationFile = configurationFile;
        }

        public InsertRoomsDataReaderForm(UIApplication uiApp, string FormName, string initialDirectory, string initialFile, string configurationFormName, string configurationFile, bool InsertOnlyYellowFieldsToConfigure) :
            this(uiApp, FormName, initialDirectory, initialFile, configurationFormName, configurationFile)
        {
            // Copied into the reader too; changing the form property afterwards does not update
            // the reader's copy.
            this.InsertOnlyYellowFieldsToConfigure = InsertOnlyYellowFieldsToConfigure;
            dataReader.InsertOnlyYellowFieldsToConfigure = InsertOnlyYellowFieldsToConfigure;
        }

        /// <summary>
        /// Row colouring is reapplied after every binding and every sort.
        /// </summary>
        private void DataGridView_DataBindingComplete(object sender,
            DataGridViewBindingCompleteEventArgs e)
        {
            ColorInsertedRooms();
        }

        private void DataGridView_Sorted(object sender, EventArgs e)
        {
            ColorInsertedRooms();
        }

        private void bidBrowser_DataSourceChanged(object sender, EventArgs e)
        {
            // Ignores sources with no columns, so an empty binding leaves the previous column info
            // and definitions unchanged.
            if (dataReader.bidBrowser.dataGridView.Columns.Count > 0)
            {
                _dataReaderParameterInfo = dataReader.DataReaderParameterInfo;
                SetColors();
            }
        }

        /// <summary>
        /// Refreshes the title, colours ID columns pink, and recomputes which columns lack a room
        /// parameter. Those headers are marked dark gray and stored in forCreationParamDefs for the
        /// Insert path. This needs a transaction open on the active document, because the probe
        /// uses a sub-transaction.
        /// </summary>
        private void SetColors()
        {
            if (dataReader != null)
            {
                if (dataReader._openFiles != null && dataReader._openFiles.Count > 0)
                {
                    _fileName = dataReader._openFiles[0];
                }
            }

            SetFormNameWithOpendFileName();
            foreach (DataGridViewColumn dataGridViewColumn in dataReader.bidBrowser.DataGridView.Columns)
            {
                // Reset first so a column that now has its parameter loses the dark gray from an
                // earlier pass.
                dataGridViewColumn.HeaderCell.Style.BackColor = Control.DefaultBackColor;
                // Matching is by substring, so any non-group column whose name contains the ID
                // header text becomes pink and read-only.
                if (dataGridViewColumn.Name.Contains(DataReaderGlobalParameters.header_ID) && !dataReader.bidBrowser.GroupFields.Contains(dataGridViewColumn.Name))
                {
                    dataReader.bidBrowser.DataGridView.Columns[dataGridViewColumn.Name].DefaultCellStyle.BackColor =
                        Color.LightPink;
                    dataReader.bidBrowser.DataGridView.Columns[dataGridViewColumn.Name].ReadOnly = true;
                }
            }

            if (_dataReaderParameterInfo != null && _dataReaderParameterInfo.Count > 0)
            {
                List<string> paramsName = new List<string>();
                List<string> existingParameters = new List<string>();
                foreach (DataColumn dataColumn in dataReader.bidBrowser.DataTable.Columns)
                {
                    // Candidates are columns mapped to no built-in parameter, or every column when
                    // there is no mapping. With a mapping, a column mapped to a built-in parameter
                    // is skipped, and so is a column absent from the mapping, since neither branch
                    // matches it.
                    if (parameterMappingData != null && parameterMappingData.ContainsByColumnName(dataColumn.ColumnName) &&
                        parameterMappingData.GetParameterMapedDataByColumnName(dataColumn.ColumnName).builtInParameter == BuiltInParameter.INVALID)
                    {
                        paramsName.Add(dataColumn.ColumnName);
                    }
                    else if (parameterMappingData == null)
                    {
                        paramsName.Add(dataColumn.ColumnName);
                    }
                }

                // Creates an unplaced room in the first phase only to list the parameters rooms
                // carry, then rolls back so no room remains. If creation throws, the catch rolls
                // back and existingParameters stays empty or partial, so those candidates are
                // treated as missing.
                using (SubTransaction subTransaction = new SubTransaction(_uiApp.ActiveUIDocument.Document))
                {
                    subTransaction.Start();
                    try
                    {
                        // Index 0 requires the document to have at least one phase; otherwise the
                        // probe fails into the catch.
                        var phase = _phaseArray.get_Item(0);
                        var room = _uiApp.ActiveUIDocument.Document.Create.NewRoom(phase);
                        room.Name = Guid.NewGuid().ToString();
                        foreach (Parameter parameter in room.ParametersSet())
                        {
                            if (parameter != null && paramsName.Contains(parameter.Definition.Name))
                            {
                                existingParameters.Add(parameter.Definition.Name);
                            }
                        }
                        subTransaction.RollBack();
                    }
                    catch
                    {
                        if (subTransaction.GetStatus() == TransactionStatus.Started)
                        {
                            subTransaction.RollBack();
                        }
                    }
                    // New definitions are bound to the Rooms category only.
                    Categories categories = _document.Settings.Categories;
                    paramDefs = new Dictionary<string, Definition>();
                    {
                        CategorySet myCategories = new CategorySet();
                        myCategories.Insert(categories.get_Item(BuiltInCategory.OST_Rooms));

                        // A definition is built only for a candidate that has reader info, was not
                        // found on the probe room, and has a parameter type.
                        foreach (string param in paramsName)
                        {
                            if (_dataReaderParameterInfo.ContainsKey(param))
                            {
                                if (!existingParameters.Contains(param))
                                {
                                    if (_dataReaderParameterInfo[param].parameterType != null)
                                    {

                                        // Splits on single spaces and looks for a word equal to
                                        // "id" ignoring case, only when there are at least two
                                        // words. For example, "Room Id" gives words Room and Id,
                                        // so it counts as an id; "ID" alone or "Room_ID" does not.
                                        string[] words = param.Split(' ');
                                        bool isIdParameter = false;
                                        if (words.Length > 1)
                                        {
                                            for (int i = 0; i < words.Length; i++)
                                            {
                                                if (words[i].ToLower().Equals("id"))
                                                {
                                                    isIdParameter = true; break;
                                                }
                                            }
                                        }
                                        try
                                        {
                                            // Id columns always go to Identity Data; other columns
                                            // use the reader's chosen group, falling back to
                                            // Identity Data when none is set.
                                            if (isIdParameter)
                                            {
                                                paramDefs[param] = new Definition(param, _dataReaderParameterInfo[param].parameterType, myCategories, GroupTypeId.IdentityData, true, false);
                                            }
                                            else
                                            {
                                                if (dataReader.PG_ParameterGroup == null)
                                                {
                                                    paramDefs[param] = new Definition(param, _dataReaderParameterInfo[param].parameterType, myCategories, GroupTypeId.IdentityData, true, false);
                                                }
                                                else
                                                {
                                                    paramDefs[param] = new Definition(param, _dataReaderParameterInfo[param].parameterType, myCategories, dataReader.PG_ParameterGroup, true, false);
                                                }

                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            // A definition that fails to build shows a warning and
                                            // leaves only that column out of paramDefs.
                                            MessageBox.Show(exc.Message, ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                            }
                        }

                        // The group name comes from SharedParametersGroupName if set, else the
                        // component name, else a fixed fallback. CreateSharedParametersFromColumns
                        // falls back to the component display name instead.
                        string groupName = ConfigAppDomain.GetComponentName();
                        if (string.IsNullOrEmpty(SharedParametersGroupName))
                        {
                            if (string.IsNullOrEmpty(groupName))
                            {
                                groupName = "RAS Manager";
                            }
                        }
                        else
                        {
                            groupName = SharedParametersGroupName;
                        }

                        // NotCreatedParameters is read right after the check, so this call must
                        // come first for the list to describe these definitions.
                        SharedParameters.CheckSharedParameters(_document, RoomSpaceGlobalParameters.tools4RevitSharedFile, groupName, paramDefs, false, true);
                        var notCreatedParameters = SharedParameters.NotCreatedParameters;


                        forCreationParamDefs = new Dictionary<string, Definition>();
                        foreach (var notCreatedParameter in notCreatedParameters)
                        {
                            // Only columns present in the grid, visible and not group fields are
                            // marked and queued; hidden columns are never queued for creation.
                            if (dataReader.bidBrowser.dataGridView.Columns.Contains(notCreatedParameter) &&
                                dataReader.bidBrowser.dataGridView.Columns[notCreatedParameter].Visible &&
                                (!dataReader.bidBrowser.GroupFields.Contains(notCreatedParameter)))
                            {
                                dataReader.bidBrowser.dataGridView.Columns[notCreatedParameter].HeaderCell.Style.BackColor = Color.DarkGray;
                                forCreationParamDefs.Add(notCreatedParameter, paramDefs[notCreatedParameter]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the title to the form name plus the opened file. For several files it appends a
        /// localized message; for one file, e.g. C:\data\rooms.xlsx, it splits on backslashes and
        /// appends "rooms.xlsx". With no file it shows the bare form name.
        /// </summary>
        private void SetFormNameWithOpendFileName()
        {
            Text = _formName;
            if (!string.IsNullOrEmpty(_fileName))
            {
                if (dataReader._openFiles.Count > 1)
                {
                    Text = Text + " - " + Localization.GetString("messageOpenedVariousFiles");
                }
                else
                {
                    string[] words = _fileName.Split('\\');
                    Text = Text + " - " + words[words.Length - 1];
                }
            }
            else
            {
                Text = _formName;
            }
        }

        /// <summary>
        /// Leaves ExitCode at None so the caller can tell OK apart from Insert; setting
        /// DialogResult closes a modal form.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            ExitCode = FormExitCodes.ExitCode_None;
            DialogResult = DialogResult.OK;
        }

        private void buttonCreateProjectParameters_Click(object sender, EventArgs e)
        {
            InitializePlaceRoom();
        }

        /// <summary>
        /// Accepts exactly one selected row, or, when the grid has a single row, any selected cell
        /// in it. For example, two rows with one cell selected yield no row, so a message is shown
        /// and nothing else happens.
        /// </summary>
        private void InitializePlaceRoom()
        {
            SelectedRow = null;
            if (dataReader.bidBrowser.dataGridView.SelectedRows.Count == 1)
            {
                SelectedRow = dataReader.bidBrowser.dataGridView.SelectedRows[0];
            }
            else
            {
                if (dataReader.bidBrowser.dataGridView.Rows.Count == 1 && dataReader.bidBrowser.dataGridView.SelectedCells.Count > 0)
                {
                    SelectedRow = dataReader.bidBrowser.dataGridView.SelectedCells[0].OwningRow;
                }
            }

            if (SelectedRow == null)
            {
                MessageBox.Show(Localization.GetString("messagePleaseSelectOnlyOneRow"), ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (forCreationParamDefs != null && forCreationParamDefs.Count > 0)
            {
                // Creates missing parameters before collecting UI data. This path calls SetColors
                // again, which rebuilds forCreationParamDefs and the header colours.
                CreateSharedParametersFromColumns();
            }

            dataReader.bidBrowser.CollectUiData();

            // Yes together with the add-rooms exit code tells the caller to go on and place a room
            // from SelectedRow.
            DialogResult = DialogResult.Yes;
            ExitCode = FormExitCodes.ExitCode_Go_To_Add_Rooms;

            Close();
        }

        /// <summary>
        /// Group name is SharedParametersGroupName if set, else the component name, else the
        /// component display name. After creation, SetColors reruns so headers and pending
        /// definitions reflect the new parameters.
        /// </summary>
        private void CreateSharedParametersFromColumns()
        {
            if (string.IsNullOrEmpty(SharedParametersGroupName))
            {
                string groupName = ConfigAppDomain.GetComponentName();
                if (string.IsNullOrEmpty(groupName))
                {
                    groupName = CurrentComponent.Component.DisplayName;
                }

                DataReaderSharedParametersManager.CreateSharedParametersFromColumns(_document, BuiltInCategory.OST_Rooms, RoomSpaceGlobalParameters.tools4RevitSharedFile, groupName, forCreationParamDefs, true);
            }
            else
            {
                DataReaderSharedParametersManager.CreateSharedParametersFromColumns(_document, BuiltInCategory.OST_Rooms, RoomSpaceGlobalParameters.tools4RevitSharedFile, SharedParametersGroupName, forCreationParamDefs, true);
            }
            SetColors();
        }

        /// <summary>
        /// Writes a cell value only to a writable parameter whose storage type matches the column's
        /// data type: double to Double, string to String, int to Integer. Any mismatch is skipped
        /// silently. A DBNull cell makes the cast throw, which the caller reports with the column
        /// name.
        /// </summary>
        private void SetParameterFromDataGridView(Parameter param, string columnName, object value)
        {
            if (!param.IsReadOnly && param.StorageType == StorageType.Double)
            {
                if (dataReader.bidBrowser.DataTable.Columns[columnName].DataType.Equals(typeof(double)))
                {
                    if (_dataReaderParameterInfo.ContainsKey(columnName))
                    {
                        // Conversion runs only when the column info has a display unit; otherwise
                        // the double is written as it is.
                        if (_dataReaderParameterInfo[columnName].displayUnitType != null)
                        {
                            try
                            {
                                var valueToRevit = -1.0;
                                // First tries the document's units for the column's unit type,
                                // then the column's display unit. If both throw, the outer catch
                                // leaves value unconverted, so the raw table number is written.
                                try
                                {
                                    valueToRevit = MyUnit.CovertToAPI((double)value, _document, _dataReaderParameterInfo[columnName].unitType);
                                }
                                catch
                                {
                                    valueToRevit = MyUnit.CovertToAPI((double)value, _dataReaderParameterInfo[columnName].displayUnitType);
                                }
                                value = valueToRevit;
                            }
                            catch
                            {
                            }
                        }
                    }
                    param.Set((double)value);
                }
            }
            else if (!param.IsReadOnly && param.StorageType == StorageType.String)
            {
                if (dataReader.bidBrowser.DataTable.Columns[columnName].DataType.Equals(typeof(string)))
                {
                    param.Set((string)value);
                }
            }
            else if (!param.IsReadOnly && param.StorageType == StorageType.Integer)
            {
                if (dataReader.bidBrowser.DataTable.Columns[columnName].DataType.Equals(typeof(int)))
                {
                    param.Set((int)value);
                }
            }
        }

        /// <summary>
        /// Sets only DialogResult; ExitCode keeps the None set on load.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Subscribed in InitializeComponent, so it runs before InsertRoomsDataReaderForm_Load. It
        /// hides reader menu items, disables Insert in family documents, sets the localized Insert
        /// label and restores the window position.
        /// </summary>
        private void DataReaderForm_Load(object sender, EventArgs e)
        {
            dataReader.menuItemOpenTemplateDirectory.Visible = false;
            dataReader.menuItemSave.Visible = false;
            dataReader.menuItemSaveView.Visible = false;
            dataReader.menuItemAdd.Visible = false;
            if (_uiApp != null &&
                _uiApp.Application != null &&
                _uiApp.ActiveUIDocument != null &&
                _uiApp.ActiveUIDocument.Document != null)
            {
                if (_uiApp.ActiveUIDocument.Document.IsFamilyDocument)
                {
                    buttonCreateProjectParameters.Enabled = false;
                }
                else
                {
                    buttonCreateProjectParameters.Enabled = true;
                }
            }

            buttonCreateProjectParameters.Text = Localization.GetString("buttonInsertSelectedRoom");
            SetPosition();
            if (DisableButtons)
            {
                DisableButtonsForForm();
            }
        }

        /// <summary>
        /// Disposing removes these browser buttons from the form; the null checks skip any the
        /// browser did not create.
        /// </summary>
        private void DisableButtonsForForm()
        {
            if (dataReader.bidBrowser.buttonDrawTable != null)
            {
                dataReader.bidBrowser.buttonDrawTable.Dispose();
            }
            // remove Export To Excel 
            if (dataReader.bidBrowser.buttonExportToExcel != null)
            {
                dataReader.bidBrowser.buttonExportToExcel.Dispose();
            }
            if (dataReader.bidBrowser.btGeneric != null)
            {
                dataReader.bidBrowser.btGeneric.Dispose();
            }
            // remove Configure grouping
            if (dataReader.bidBrowser.ConfigureGroupingButton != null)
            {
                dataReader.bidBrowser.ConfigureGroupingButton.Dispose();
            }
        }

        /// <summary>
        /// Saves the bounds into the shared static fields for the next instance.
        /// </summary>
        private void DataReaderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            locationX = this.Location.X;
            locationY = this.Location.Y;
            height = this.Height;
            width = this.Width;
        }

        /// <summary>
        /// Zero X is taken as no saved state. For example, a form closed at X = 0 reopens at (100,
        /// 100) with its designer size rather than its saved one.
        /// </summary>
        private void SetPosition()
        {
            if (locationX != 0)
            {
                Location = new Point(locationX, locationY);
                Size = new Size(width, height);
            }
            else
            {
                Location = new Point(100, 100);
            }
        }

        /// <summary>
        /// Tints every cell of a row whose HVAC id cell matches a cached room, except group columns
        /// and the id column itself. The id column is the mapped name when the mapping has the HVAC
        /// id tooltip entry, otherwise the default parameter name. A null id cell makes ToString
        /// throw, which ends the pass for the remaining rows.
        /// </summary>
        private void ColorInsertedRooms()
        {
            try
            {
                if (dataReader.bidBrowser.DataTable != null)
                {
                    if (dataReader.bidBrowser.DataGridView != null)
                    {
                        if (dataReader.bidBrowser.DataGridView.DataSource != null)
                        {
                            if (dataReader.bidBrowser.DataGridView.Rows.Count > 0)
                            {
                                // Built only once per form from rooms in the document, using the
                                // mapping current at that moment; later mapping changes do not
                                // rebuild it.
                                if (_roomsWithHVACID == null)
                                {
                                    _roomsWithHVACID = new Dictionary<string, List<Room>>();
                                    CommonFunctions.ExtractExistingRooms(_document, _roomsWithHVACID, true, parameterMappingData);
                                }

                                if (_roomsWithHVACID != null)
                                {
                                    if (_roomsWithHVACID.Count > 0)
                                    {
                                        string guidColumnName = RoomSpaceGlobalParameters.parameterName_HVACId;
                                        if (parameterMappingData != null && parameterMappingData.ContainsByToolTipName(RoomSpaceGlobalParameters.parameterName_HVACId))
                                        {
                                            guidColumnName = parameterMappingData.GetParameterMapedDataByToolTipName(RoomSpaceGlobalParameters.parameterName_HVACId).Name;
                                        }

                                        foreach (DataGridViewRow dataGridViewRow in dataReader.bidBrowser.DataGridView.Rows)
                                        {
                                            if (dataReader.bidBrowser.DataGridView.Columns.Contains(guidColumnName))
                                            {
                                                if (_roomsWithHVACID.ContainsKey(dataGridViewRow.Cells[guidColumnName].Value.ToString()))
                                                {
                                                    foreach (DataGridViewCell dataGridViewCell in dataGridViewRow.Cells)
                                                    {
                                                        if (!dataReader.bidBrowser.GroupFields.Contains(dataGridViewCell.OwningColumn.Name) && !dataGridViewCell.OwningColumn.Name.ToLower().Equals(guidColumnName.ToLower()))
                                                        {
                                                            dataGridViewCell.Style.BackColor = Color.FromArgb(255, 220, 231, 163);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Bound to HelpRequested in the constructor, so F1 opens the component help.
        /// </summary>
        public void OpenHelp(object sender,
                        HelpEventArgs hlpevent)
        {
            ConfigAppDomain.ShowHelp();
        }

        /// <summary>
        /// Copies SelectedRow's cells into the placed room for each visible column that is neither
        /// the guid column nor a group field. Mapped columns resolve their parameter through the
        /// mapping; others use the column name. Failures are reported per column and the loop
        /// continues. It then adds the room to the HVAC id cache so later colouring marks its row.
        /// </summary>
        public void SetValuesFromDataGridViewForRoom(Room placedRoom)
        {
            if (placedRoom != null)
            {
                try
                {
                    foreach (DataGridViewColumn dataGridViewColumn in dataReader.bidBrowser.dataGridView.Columns)
                    {
                        if (!dataGridViewColumn.Name.ToLower().Equals(Revit.Extentions.Common.Controls.DataReader.
                                                                            DataReaderGlobalParameters.
                                                                                columnName_Guid.ToLower()) &&
                                                                            !dataReader.bidBrowser.GroupFields.Contains(dataGridViewColumn.Name) &&
                                                                            dataGridViewColumn.Visible)
                        {
                            Parameter param = null;
                            if (parameterMappingData == null || (parameterMappingData != null && !parameterMappingData.ContainsByColumnName(dataGridViewColumn.Name)))
                            {
                                param = placedRoom.GetParameter(dataGridViewColumn.Name);
                            }
                            else
                            {
                                param = parameterMappingData.GetParameterMapedDataByColumnName(dataGridViewColumn.Name).GetParameterByMappingData(placedRoom);
                            }

                            if (param != null)
                            {
                                try
                                {
                                    SetParameterFromDataGridView(param, dataGridViewColumn.Name,
                                                                 SelectedRow.Cells[dataGridViewColumn.Name].Value);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message + "\n" + dataGridViewColumn.Name, ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }

                    Parameter hvacIdParameter = null;
                    if (parameterMappingData == null || (parameterMappingData != null && !parameterMappingData.ContainsByToolTipName(RoomSpaceGlobalParameters.parameterName_HVACId)))
                    {
                        hvacIdParameter = placedRoom.GetParameter(RoomSpaceGlobalParameters.parameterName_HVACId);
                    }
                    else
                    {
                        hvacIdParameter = parameterMappingData.GetParameterMapedDataByToolTipName(RoomSpaceGlobalParameters.parameterName_HVACId).GetParameterByMappingData(placedRoom);
                    }

                    // The cache is extended only if a colouring pass already built it; otherwise
                    // the next pass builds it from the document, which then includes this room.
                    if (_roomsWithHVACID != null)
                    {
                        if (hvacIdParameter != null)
                        {
                            if (hvacIdParameter.HasValue)
                            {
                                // Several rooms may share one HVAC id, so a repeated id appends to
                                // the existing list instead of replacing it.
                                if (!_roomsWithHVACID.ContainsKey(hvacIdParameter.AsString()))
                                {
                                    List<Room> rooms = new List<Room>(); rooms.Add(placedRoom);
                                    _roomsWithHVACID.Add(hvacIdParameter.AsString(), rooms);
                                }
                                else
                                {
                                    _roomsWithHVACID[hvacIdParameter.AsString()].Add(placedRoom);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
