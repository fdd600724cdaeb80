using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Revit.SmartFloors.Functions;

namespace JalvoFen.Revit.SmartFloors.Forms
{
    public partial class InsertSmartFloorsForm
    {
        // The window's place and size, kept from one showing to the next.
        private static int locationX, locationY, formHeight, formWidth;

        // What the command reads and writes between the dialog's rounds.
        public Element _baseSupport, _endSupport, _layoutBeginingSupport, _layoutEndSupport;
        public bool _update, _changedSupport, _viewAdjusted;
        public string ExitCode = string.Empty;
        /// <summary>The floors of the group as the dialog made them last.</summary>
        public ElementSet _groupElements = new ElementSet();

        private readonly UIApplication _uiApp;
        private readonly Document _document;
        private readonly Autodesk.Revit.Creation.Application _appCreation;
        private readonly TextConverterToNumber textConverterToNumber = new TextConverterToNumber();
        private readonly List<SmartFloor> _smartFloors;
        private readonly Element _selectedFloor;
        private readonly bool _isSmartFloor;
        private List<SmartFloor> _smartFloorsGroupForUpdate;
        private string _groupName;
        private List<SmartFloorUpdateInformation> _listOfFloorsInfo;
        private OriginalSupports _originalSupportsInfo;
        private SettingsParameters settings;
        private Level _level;
        private List<Level> _levelsList;
        private readonly List<FloorType> _floorTypes = new List<FloorType>();
        private int _number, _maxNumberOfFloors, _selectedIndex;
        private double _holeWidth;
        private FloorInsertionInformation _floorInformation;
        private string _widthParameterName, _lengthParameterName;
        private WidthLengthParameterConfiguration _parameterSettings;
        private bool _valueChanged, _layoutSupportChanged, _calculate, _calculationsOK, _isLoaded, _allSelected, _offsetChanged, _onlyRename;
        private bool _rememberNumberOfFloors = true, _goodOrder = true, initLoad = true;
        private IEnumerable<string> fileNames;
        private string _insertedVoidSpacingName;
        private readonly ElementSet _voidSpacingInstances = new ElementSet();

        /// <summary>A selected smart floor opens its group for update; otherwise the dialog lays out a new group.</summary>
        public InsertSmartFloorsForm(UIApplication uiApp)
        {
            InitializeComponent();
            _uiApp = uiApp;
            _document = uiApp.ActiveUIDocument.Document;
            _appCreation = _document.Application.Create;
            _smartFloors = GeneralSmartFloorFuctions.GetExistingSmartFloors(_document);
            var selected = SelectionUtils.GetSelectionElements(uiApp.ActiveUIDocument)
                .Select(e => _smartFloors.FirstOrDefault(s => s.floorGeneralInformation.smartFloorId == e.Id.Value))
                .FirstOrDefault(s => s != null);
            if (selected != null)
            {
                _selectedFloor = CollectorUtils.GetElement(_document, selected.floorGeneralInformation.smartFloorId);
                _isSmartFloor = true;
                _groupName = selected.floorGeneralInformation.groupName;
                _smartFloorsGroupForUpdate = _smartFloors.Where(s => s.floorGeneralInformation.groupName == _groupName).ToList();
                SetSelectedSupportsInformation(true);
            }
        }

        /// <summary>A group's floors are those of its exact name; a new name is refused when another group has it in any case.</summary>
        private bool CheckForExistingGroup(string groupName) => _smartFloors.Any(s => string.Equals(s.floorGeneralInformation.groupName, groupName, StringComparison.OrdinalIgnoreCase));

        /// <summary>The group's name in the name field, or its existing name on update.</summary>
        private void SetControls()
        {
            if (comboBoxExistingGroups.IsDisposed || textBoxSmartFloorGroupId.IsDisposed)
            {
                return;
            }
            foreach (var name in _smartFloors.Select(s => s.floorGeneralInformation.groupName).Distinct().Where(n => !comboBoxExistingGroups.Items.Contains(n)))
            {
                comboBoxExistingGroups.Items.Add(name);
            }
            comboBoxExistingGroups.SelectedItem = _groupName;
            var number = 1;
            while (string.IsNullOrEmpty(textBoxSmartFloorGroupId.Text) && CheckForExistingGroup("Smart Floors " + number))
            {
                number++;
            }
            if (string.IsNullOrEmpty(textBoxSmartFloorGroupId.Text))
            {
                textBoxSmartFloorGroupId.Text = "Smart Floors " + number;
            }
        }

        /// <summary>Selects the floors of the group being updated, with those the dialog made before a pick.</summary>
        private void SelectFloorsInProject()
        {
            foreach (var smartFloor in _smartFloorsGroupForUpdate)
            {
                var floor = CollectorUtils.GetElement(_document, smartFloor.floorGeneralInformation.smartFloorId);
                if (floor != null)
                {
                    _groupElements.Insert(floor);
                }
            }
            SelectionUtils.SelectElements(_uiApp.ActiveUIDocument, _groupElements, false);
        }

        /// <summary>
        /// Makes the group's floors anew from the calculated layout, in the command's open transaction, with
        /// the chosen void spacing where it is asked for. The floors of a calculation that the boxes' handlers
        /// ran in between go first.
        /// </summary>
        private void InsertGroupFloors()
        {
            DeleteGroupFloors();
            var contours = new PointsCollector().GetContourPoints(_document, _floorInformation, _appCreation);
            var groupName = _update ? _groupName : textBoxSmartFloorGroupId.Text;
            var insertion = new InsertionFunction(_uiApp, _floorInformation, contours, groupName, AssignInsertionInformation()) { VoidName = comboBoxSlectVoidSpacing.Text };
            _groupElements = insertion.InsertFloors();
            SelectionUtils.SelectElements(_uiApp.ActiveUIDocument, _groupElements, false);
        }

        /// <summary>
        /// Deletes, in the command's open transaction, the floors the dialog made and, on update, the group's
        /// old floors, with their records and the void spacings they host.
        /// </summary>
        private void DeleteGroupFloors()
        {
            var oldFloors = _groupElements.Cast<Element>().Where(e => e.IsValidObject).Select(e => e.Id).ToList();
            if (_smartFloorsGroupForUpdate != null)
            {
                oldFloors.AddRange(_smartFloorsGroupForUpdate.Select(s => new ElementId(s.floorGeneralInformation.smartFloorId)).Where(id => _document.GetElement(id) != null));
            }
            _document.Delete(oldFloors);
        }

        private void ButtonAdjustView_Click(object sender, EventArgs e)
        {
            WriteValues();
            DialogResult = DialogResult.Yes;
            ExitCode = "AdjustView";
            initLoad = false;
            Close();
        }

        private TextBox textBoxInpositionBase, textBoxInpositionEnd, textBoxInpositionDirection, textBoxInpositionField;
        private TextBox textBoxNumberOfFloorsToInsert, textBoxSmartFloorGroupId, textBoxSmartFloorOffset, textBoxWidth, textBoxlFloorPanelMaxLength;
        private Label labelBaseSupportWallName, labelEndSupportWallName, labelBaseDirectionWallName, labelEndFieldWallName;
        private Label labelCurrentPanelWidth, labelWidthParameter, labelLengthParameter, labelPrecastFloorThickness, labelCastFloorThickness;
        private Label labelFormulaLayputLength, labelHole, labelLayoutLengthText, labelPanelLength;
        private ComboBox comboBoxPrecastFloorType, comboBoxCastInPlaceFloortType, comboBoxLevel, comboBoxSlectVoidSpacing, comboBoxExistingGroups;
        private CheckBox checkBoxInserHolesPrecast;
        private RadioButton radioButtonBegining, radioButtonEnd, radioButtonMiddle;
        private Button buttonOk, buttonCancel, buttonBaseSupport, buttonEndSupport, buttonBaseDirection, buttonEndPoint;
        private Button buttonAdd, buttonDecrease, buttonAdjustView, buttonDeleteGroup, buttonSaveSettings, buttonLoadSettings;
        private TableLayoutPanel tableLayoutGroupName;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabelInformation;

        private void InitializeComponent()
        {
            SuspendLayout();
            buttonBaseSupport = Add(new Button(), "buttonBaseSupport", "Base support...", 12, 12, 160);
            labelBaseSupportWallName = Add(new Label(), "labelBaseSupportWallName", "", 180, 17, 360);
            buttonEndSupport = Add(new Button(), "buttonEndSupport", "End support...", 12, 40, 160);
            labelEndSupportWallName = Add(new Label(), "labelEndSupportWallName", "", 180, 45, 360);
            buttonBaseDirection = Add(new Button(), "buttonBaseDirection", "Layout begins at...", 12, 68, 160);
            labelBaseDirectionWallName = Add(new Label(), "labelBaseDirectionWallName", "", 180, 73, 360);
            buttonEndPoint = Add(new Button(), "buttonEndPoint", "Layout ends at...", 12, 96, 160);
            labelEndFieldWallName = Add(new Label(), "labelEndFieldWallName", "", 180, 101, 360);

            Add(new Label(), "", "Bearing on the supports: base, end, layout begin, layout end", 12, 132, 520);
            textBoxInpositionBase = Add(new TextBox(), "textBoxInpositionBase", "", 12, 152, 80);
            textBoxInpositionEnd = Add(new TextBox(), "textBoxInpositionEnd", "", 100, 152, 80);
            textBoxInpositionDirection = Add(new TextBox(), "textBoxInpositionDirection", "", 188, 152, 80);
            textBoxInpositionField = Add(new TextBox(), "textBoxInpositionField", "", 276, 152, 80);

            Add(new Label(), "", "Panel width", 12, 184, 120);
            textBoxWidth = Add(new TextBox(), "textBoxWidth", "", 12, 204, 80);
            labelCurrentPanelWidth = Add(new Label(), "labelCurrentPanelWidth", "", 100, 207, 60);
            Add(new Label(), "", "Longest panel", 188, 184, 120);
            textBoxlFloorPanelMaxLength = Add(new TextBox(), "textBoxlFloorPanelMaxLength", "", 188, 204, 80);
            Add(new Label(), "", "Floor offset", 364, 184, 120);
            textBoxSmartFloorOffset = Add(new TextBox(), "textBoxSmartFloorOffset", "", 364, 204, 80);

            Add(new Label(), "", "Precast type", 12, 240, 120);
            comboBoxPrecastFloorType = Add(new ComboBox(), "comboBoxPrecastFloorType", "", 140, 236, 260);
            labelPrecastFloorThickness = Add(new Label(), "labelPrecastFloorThickness", "", 410, 240, 100);
            Add(new Label(), "", "Cast-in-place type", 12, 268, 120);
            comboBoxCastInPlaceFloortType = Add(new ComboBox(), "comboBoxCastInPlaceFloortType", "", 140, 264, 260);
            labelCastFloorThickness = Add(new Label(), "labelCastFloorThickness", "", 410, 268, 100);
            Add(new Label(), "", "Level", 12, 296, 120);
            comboBoxLevel = Add(new ComboBox(), "comboBoxLevel", "", 140, 292, 260);
            checkBoxInserHolesPrecast = Add(new CheckBox(), "checkBoxInserHolesPrecast", "Void spacing", 12, 320, 120);
            comboBoxSlectVoidSpacing = Add(new ComboBox(), "comboBoxSlectVoidSpacing", "", 140, 320, 260);
            foreach (var comboBox in new[] { comboBoxPrecastFloorType, comboBoxCastInPlaceFloortType, comboBoxLevel, comboBoxSlectVoidSpacing })
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            Add(new Label(), "", "Cast-in-place floor at", 12, 352, 130);
            radioButtonBegining = Add(new RadioButton(), "radioButtonBegining", "Beginning", 150, 348, 90);
            radioButtonEnd = Add(new RadioButton(), "radioButtonEnd", "End", 245, 348, 70);
            radioButtonMiddle = Add(new RadioButton(), "radioButtonMiddle", "Middle", 320, 348, 80);
            radioButtonEnd.Checked = true;

            Add(new Label(), "", "Panels", 12, 384, 60);
            buttonDecrease = Add(new Button(), "buttonDecrease", "-", 76, 378, 28);
            textBoxNumberOfFloorsToInsert = Add(new TextBox(), "textBoxNumberOfFloorsToInsert", "0", 108, 380, 50);
            buttonAdd = Add(new Button(), "buttonAdd", "+", 162, 378, 28);
            Add(new Label(), "", "Panel length", 210, 384, 90);
            labelPanelLength = Add(new Label(), "labelPanelLength", "0", 300, 384, 80);
            Add(new Label(), "", "Gap", 12, 412, 60);
            labelHole = Add(new Label(), "labelHole", "0", 76, 412, 80);
            labelHole.BackColor = Color.DarkGray;
            Add(new Label(), "", "Layout length", 160, 412, 90);
            labelLayoutLengthText = Add(new Label(), "labelLayoutLengthText", "0", 250, 412, 80);
            Add(new Label(), "", "Panels x width", 340, 412, 100);
            labelFormulaLayputLength = Add(new Label(), "labelFormulaLayputLength", "0", 440, 412, 80);

            Add(new Label(), "", "Group", 12, 444, 60);
            textBoxSmartFloorGroupId = new TextBox { Name = "textBoxSmartFloorGroupId", Dock = DockStyle.Fill };
            comboBoxExistingGroups = new ComboBox { Name = "comboBoxExistingGroups", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
            tableLayoutGroupName = Add(new TableLayoutPanel(), "tableLayoutGroupName", "", 76, 438, 330);
            tableLayoutGroupName.Height = 30;
            tableLayoutGroupName.ColumnCount = 2;
            tableLayoutGroupName.Controls.Add(textBoxSmartFloorGroupId, 0, 0);
            tableLayoutGroupName.Controls.Add(comboBoxExistingGroups, 1, 0);
            labelWidthParameter = Add(new Label(), "labelWidthParameter", "", 12, 474, 200);
            labelLengthParameter = Add(new Label(), "labelLengthParameter", "", 220, 474, 200);

            buttonAdjustView = Add(new Button(), "buttonAdjustView", "Adjust view", 12, 500, 90);
            buttonSaveSettings = Add(new Button(), "buttonSaveSettings", "Save settings", 106, 500, 90);
            buttonLoadSettings = Add(new Button(), "buttonLoadSettings", "Load settings", 200, 500, 90);
            buttonDeleteGroup = Add(new Button(), "buttonDeleteGroup", "Delete group", 294, 500, 90);
            buttonOk = Add(new Button(), "buttonOk", "OK", 388, 500, 70);
            buttonCancel = Add(new Button(), "buttonCancel", "Cancel", 462, 500, 70);
            buttonCancel.DialogResult = DialogResult.Cancel;

            toolStripStatusLabelInformation = new ToolStripStatusLabel { Name = "toolStripStatusLabelInformation" };
            statusStrip = new StatusStrip { Name = "statusStrip" };
            statusStrip.Items.Add(toolStripStatusLabelInformation);
            Controls.Add(statusStrip);

            buttonBaseSupport.Click += ButtonBaseSupport_Click;
            buttonEndSupport.Click += ButtonEndSupport_Click;
            buttonBaseDirection.Click += ButtonBaseDirection_Click;
            buttonEndPoint.Click += ButtonEndPoint_Click;
            buttonOk.Click += buttonOk_Click;
            buttonAdjustView.Click += ButtonAdjustView_Click;
            buttonAdd.Click += ButtonAdd_Click;
            buttonDecrease.Click += ButtonDecrease_Click;
            comboBoxPrecastFloorType.SelectedIndexChanged += ComboBoxPrecastFloorType_SelectedIndexChanged;
            comboBoxCastInPlaceFloortType.SelectedIndexChanged += ComboBoxCastInPlaceFloortType_SelectedIndexChanged;
            radioButtonBegining.CheckedChanged += RadioButtonBegining_CheckedChanged;
            radioButtonEnd.CheckedChanged += RadioButtonEnd_CheckedChanged;
            radioButtonMiddle.CheckedChanged += RadioButtonMiddle_CheckedChanged;
            textBoxNumberOfFloorsToInsert.TextChanged += TextBoxNumberOfFloorsToInsert_TextChanged;
            textBoxWidth.TextChanged += TextBoxWidth_TextChanged;
            textBoxInpositionBase.TextChanged += TextBoxInpositionBase_TextChanged;
            textBoxInpositionEnd.TextChanged += TextBoxInpositionEnd_TextChanged;
            textBoxInpositionDirection.TextChanged += TextBoxInpositionDirection_TextChanged;
            textBoxInpositionField.TextChanged += TextBoxInpositionField_TextChanged;
            textBoxSmartFloorOffset.TextChanged += TextBoxSmartFloorOffset_TextChanged;
            textBoxSmartFloorGroupId.TextChanged += TextBoxSmartFloorGroupId_TextChanged;
            textBoxlFloorPanelMaxLength.Leave += TextBoxlFloorPanelMaxLength_Leave;
            checkBoxInserHolesPrecast.CheckedChanged += CheckBoxInserHolesPrecast_CheckedChanged;
            buttonSaveSettings.Click += ButtonSaveSettings_Click;
            buttonLoadSettings.Click += ButtonLoadSettings_Click;
            buttonDeleteGroup.Click += ButtonDeleteGroup_Click;
            Load += FormInsertSmartFloors_Load;
            FormClosing += FormInsertSmartFloors_FormClosing;

            Name = "InsertSmartFloorsForm";
            Text = "Smart Floors";
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(550, 556);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ResumeLayout(false);
            PerformLayout();
        }

        private T Add<T>(T control, string name, string text, int x, int y, int width) where T : Control
        {
            control.Name = name;
            control.Text = text;
            control.Location = new Point(x, y);
            control.Width = width;
            Controls.Add(control);
            return control;
        }
    }
}
