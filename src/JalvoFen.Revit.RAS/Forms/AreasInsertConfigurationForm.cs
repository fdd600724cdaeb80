/*
 * Lets the user edit a preset of area-creation rules in a grid, keep named presets in an XML file
 * in application data, and create areas from rooms in the active area plan. On load the form picks
 * a preset list, loads the default entry into the grid through a DataTable built from its
 * RuleParameterSet, and fills the preset list. Grid handlers keep check box and list cells working
 * on values stored as text, and tie rows 1 to 3 together so a thickness or opening width other
 * than 0 locks the centerline check box, and a ticked centerline sets the thickness to 0. Save,
 * Save As, Rename, Delete and Set as Default each read the file, change it and write it back.
 * Create Areas copies the grid into activeParameterSet before handing rooms to
 * AreaCreationManager.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using JalvoFen.ElementExtentions.StorageClasses;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common.Controls;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.RAS.Classes;
using JalvoFen.Revit.RAS.Classes.Area;
using JalvoFen.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using JalvoFen.Utilities.Comparers;
using AppDomainUtils = JalvoFen.Utilities.AppDomainUtils;
using AcUIApplication = Autodesk.Revit.UI.UIApplication;
using Color = System.Drawing.Color;
using Form = System.Windows.Forms.Form;
namespace JalvoFen.Revit.RAS.Forms
{
  public partial class AreasInsertConfigurationForm : Form, IF1Help
  {
    DataView dataTView;
    /// <summary>
    /// The rule set shown in the grid. It is the same object as the loaded preset entry, so copying
    /// grid values into it also changes that entry in memory. Grid values reach it only through
    /// RefreshActiveParameterSet or Refresh, never on each edit.
    /// </summary>
    public RuleParameterSet activeParameterSet;
    /// <summary>
    /// Position and size are static so they outlive one form and are restored by the next one in
    /// the process; an X of 0 counts as never saved.
    /// </summary>
    static int locationX;
    static int locationY;

    static int formHeight;
    static int formWidth;

    public string ExitCode;
    /// <summary>
    /// Must be set before Create Areas is pressed; the active view, selection and document are all
    /// read through it.
    /// </summary>
    public AcUIApplication uiApp;

    public AreasInsertConfigurationForm()
    {
      // The designer wiring runs first, so dgData_CellValueChanged is attached before
      // dgData_ListCellValueChanged and runs before it on each change.
      InitializeComponent();
      dgData.CellFormatting += dgData_CellFormatting;
      dgData.EditingControlShowing += dgData_EditingControlShowing;
      dgData.CellValueChanged += dgData_ListCellValueChanged;
      dgData.CellPainting += dgData_CellPainting;
      dgData.CellBeginEdit += dgData_CellBeginEdit;
      if (!DesignMode)
        Ac.Mui.Localization.SetControlsText(this);
      // A static name, so every read and write made by this form, and by anything else sharing
      // PreselectedRulesXML, uses this one file.
      PreselectedRulesXML.xmlFileName = "RuleList.xml";
    }

    /// <summary>
    /// Returns true only for an area plan whose area scheme exists and is not the gross building
    /// area scheme. Every other case, including a plan with no scheme, shows the same message and
    /// returns false.
    /// </summary>
    public bool IsAreaPlanAndNotGross()
    {
      var activeView = uiApp.ActiveUIDocument.ActiveView;
      if (activeView is ViewPlan && activeView.ViewType == ViewType.AreaPlan)
      {
        var areaPlan = activeView as ViewPlan;
        // A null scheme falls through to the message after the outer block.
        if (areaPlan.AreaScheme != null)
        {
          if (areaPlan.AreaScheme.IsGrossBuildingArea)
          {
            MessageBox.Show(Ac.Mui.Localization.GetString("messagePleaseSelectAreaPlanView"),   AppDomainUtils.ConfigAppDomain.GetComponentName(), 
              MessageBoxButtons.OK,
              MessageBoxIcon.Information);
            return false;
          }
          return true;
        }
      }
      MessageBox.Show(Ac.Mui.Localization.GetString("messagePleaseSelectAreaPlanView"),   AppDomainUtils.ConfigAppDomain.GetComponentName(), 
        MessageBoxButtons.OK, 
        MessageBoxIcon.Information);
      return false;
    }

    /// <summary>
    /// Keeps only the Room elements of the current selection; any other selected element is
    /// ignored, so a selection with no rooms gives an empty list.
    /// </summary>
    public List<Room> GetSelectedRooms()
    {
      var rooms = new List<Room>();
      foreach (var element in SelectionUtils.GetSelectionElements(uiApp.ActiveUIDocument))
      {
        if (element is Room)
          rooms.Add(element as Room);
      }
      return rooms;
    }

    /// <summary>
    /// Collects every room in the document on the view's level, not only the rooms visible in the
    /// view. A view with no level gives an empty list.
    /// </summary>
    public virtual List<Room> GetAllRoomsInActiveView()
    {
      var activeView = uiApp.ActiveUIDocument.ActiveView;
      var rooms = new List<Room>();
      if (activeView.GenLevel != null)
      {
        var levelFilter = new ElementLevelFilter(activeView.GenLevel.Id);
        rooms = new FilteredElementCollector(uiApp.ActiveUIDocument.Document)
          .WherePasses(new RoomFilter())
          .WherePasses(levelFilter)
          .ToElements().Cast<Room>().ToList();
      }
      return rooms;
    }

    /// <summary>
    /// Grid edits are copied into activeParameterSet first, so unsaved values are the ones used.
    /// Selected rooms take priority; with none selected, every room on the view's level is used.
    /// The form stays open afterwards.
    /// </summary>
    public virtual void buttonOK_Click(object sender, System.EventArgs e)
    {
      RefreshActiveParameterSet(dgData.DataSource as DataTable);
      List<Room> rooms = new List<Room>();
      if (IsAreaPlanAndNotGross())
      {
        rooms = GetSelectedRooms();
        if (rooms.Count == 0)
          rooms = GetAllRoomsInActiveView();
        if (rooms.Count > 0)
        {
          // The manager reads the application from a static field, so it is set before the manager
          // is built.
          AreaCreationManager.uiApp = uiApp;
          var areaCreationManager = new AreaCreationManager();
          var createdAreas = new ElementSet();
          areaCreationManager.CreateAreas(rooms, activeParameterSet, createdAreas,true);
          // The count shown is the size of the ElementSet that CreateAreas filled.
          MessageBox.Show(string.Format(Ac.Mui.Localization.GetString("messageInsertedAreas"),createdAreas.Size.ToString()), 
            AppDomainUtils.ConfigAppDomain.GetComponentName(),
            MessageBoxButtons.OK, 
            MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show(Ac.Mui.Localization.GetString("messageNoRoomsInView"), 
            AppDomainUtils.ConfigAppDomain.GetComponentName(),
            MessageBoxButtons.OK,
            MessageBoxIcon.Information);
        }
      }
    }

    public virtual void AreasInsertConfigurationForm_Load(object sender, System.EventArgs e)
    {
      // Restores the position and size kept by the last form closed in this process.
      SetPosition();
      // Loads presets in this order: the user's saved file, then the shipped English file, which
      // is copied into the user's file, then the built-in presets, which are written and read
      // back. The shipped file is tried only for the "en" package; any failure there falls through
      // to the built-in presets. A file left without presets, once all were deleted, counts as none.
      var allRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
      if (allRules != null && allRules.rules.Count == 0)
        allRules = null;
      if (allRules == null)
      {
        try
        {
          if (CurrentComponent.InstalledComponent.Package.Language == "en")
          {
            var path = System.IO.Path.Combine(CurrentComponent.ProgramDataFolder, "Default Configurations", PreselectedRulesXML.xmlFileName);
            allRules = AppDomainUtils.ApplicationData.DeserializeXmlFromPath(typeof(RulesParametrsSerializationInfo), path, false) as RulesParametrsSerializationInfo;
            AppDomainUtils.ApplicationData.SerializeXml(allRules, PreselectedRulesXML.xmlFileName);
          }
        }
        catch
        {
          allRules = null;
        }
      }

      if (allRules == null)
      {
        InitializeDefaultConfiguration();
        allRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
      }
      if (allRules != null)
      {
        // Picks the entry named by defaultRuleName and rebuilds its parameter types.
        var entity = GetDefaultConfiguration(allRules);

        SetActiveConfiguration(entity);
        SetGridMultilanguage();
        activeParameterSet = entity.rulesParameters;
        // The list is sorted by name and the default preset is selected in it.
        RefreshComboBoxItems(allRules, entity.name);
      }
      // Attached only after the first preset is bound, so the binding work above runs without it.
      dgData.CellValidating += new DataGridViewCellValidatingEventHandler(dgData_CellValidating);
      Refresh();
    }

    /// <summary>The keys of a list cell with the text shown for each; null for any other cell.</summary>
    private List<KeyValue> KeyValuesOf(int columnIndex, int rowIndex) =>
      columnIndex >= 0 && rowIndex >= 0 && dgData[columnIndex, rowIndex] is DataGridViewComboBoxCell cell ? cell.DataSource as List<KeyValue> : null;

    /// <summary>A list cell shows the text of its key.</summary>
    private void dgData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // Example: a list cell holding "IF" shows the text stored for that key. The match compares
      // strings, so a value that is not a string is shown unchanged.
      var shown = KeyValuesOf(e.ColumnIndex, e.RowIndex)?.FirstOrDefault(k => k.Key == e.Value as string);
      if (shown != null)
      {
        e.Value = shown.Value;
        e.FormattingApplied = true;
      }
    }

    /// <summary>A list opens on the cell's key, so leaving it unchanged keeps that key.</summary>
    private void dgData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      if (e.Control is ComboBox list && KeyValuesOf(dgData.CurrentCell.ColumnIndex, dgData.CurrentCell.RowIndex) != null)
        list.SelectedValue = dgData.CurrentCell.Value;
    }

    /// <summary>
    /// A list cell keeps the key of the text chosen in it, as its ValueMember says, where the grid hands
    /// back the text.
    /// </summary>
    private void dgData_ListCellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Looks the new value up as shown text. Writing the key raises CellValueChanged again; that
      // pass looks the key up as text, finds no match unless a key equals some text, and stops.
      var chosen = KeyValuesOf(e.ColumnIndex, e.RowIndex)?.FirstOrDefault(k => k.Value == dgData[e.ColumnIndex, e.RowIndex].Value as string);
      // Where key and text are the same, nothing is written, which also ends the loop.
      if (chosen != null && chosen.Key != chosen.Value)
        dgData[e.ColumnIndex, e.RowIndex].Value = chosen.Key;
    }

    /// <summary>
    /// A check box cell holds its rule's value as text. Where the grid hands that text on unformatted,
    /// the box is drawn from it, or from the value being edited.
    /// </summary>
    private void dgData_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      // Only check box cells whose formatted value arrives as text are drawn here; all others get
      // the grid's normal painting.
      if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(e.FormattedValue is string) || !(dgData[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell cell))
        return;
      // Background, borders and selection are drawn as usual; only the check glyph is left out.
      e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
      // EditedFormattedValue includes a click not yet committed, so the box follows the edit.
      var state = Convert.ToBoolean(cell.EditedFormattedValue) ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
      var glyph = CheckBoxRenderer.GetGlyphSize(e.Graphics, state);
      // Centres the glyph. Example: a cell 125 wide with a 13 wide glyph puts it at X + 56.
      CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.CellBounds.X + (e.CellBounds.Width - glyph.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - glyph.Height) / 2), state);
      // Stops the grid painting the cell a second time over the drawn box.
      e.Handled = true;
    }

    /// <summary>
    /// A check box starts its edit from the value its text holds, so a click toggles that value and
    /// passing through the cell keeps it.
    /// </summary>
    private void dgData_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
      if (dgData[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell cell && cell.Value is string text)
      {
        cell.EditingCellFormattedValue = Convert.ToBoolean(text);
        cell.EditingCellValueChanged = true;
      }
    }

    /// <summary>
    /// Only the thickness and opening-width value cells are checked, on the edit being validated; a
    /// negative or unparsable value is reset to 0.
    /// </summary>
    public virtual void dgData_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // In the built-in presets row 1 is the maximum interior wall thickness and row 3 the minimum
      // opening width.
      if (e.RowIndex == 1 && e.ColumnIndex == 4)
      {

        // The validator returns true for a negative number after painting red and showing a
        // message, and false only for text that does not parse. The sign is therefore checked
        // again below.
        var bValid = ValidateMIWT(e);

        try
        {
          if (bValid)
          {
            // Example: "-5" passes the validator but is below 0, so the edit is reset to "0";
            // "abc" fails the validator and is reset directly.
            if (double.Parse(e.FormattedValue as string) < 0)
            {
              ResetEdit(e);
            }
          }
          else
          {
            ResetEdit(e);
          }
        }
        catch (System.Exception) { return; }
        dgData.Refresh();
        return;
      }

      // The same check for the opening width.
      if (e.RowIndex == 3 && e.ColumnIndex == 4)
      {
        var bValid = ValidateMOV(e);

        try
        {
          // The condition short-circuits, so an unparsable value never reaches double.Parse.
          if (!bValid || double.Parse(e.FormattedValue as string) < 0)
          {
            ResetEdit(e);
          }
        }
        catch (System.Exception) { return; }
        // Repaints so the colour set by the validator shows.
        dgData.Refresh();
        return;
      }

    }

    /// <summary>
    /// The edit would overwrite a value set while it is validated, so the edit itself is set to 0 and
    /// kept open; it is committed when the cell is left again.
    /// </summary>
    private void ResetEdit(DataGridViewCellValidatingEventArgs e)
    {
      dgData.EditingControl.Text = "0";
      e.Cancel = true;
    }

    /// <summary>
    /// Rows are matched to rules by index: row j shows RuleParameters[j], so the table must keep
    /// the rules' order.
    /// </summary>
    public void SetActiveConfiguration(RulesPaerametersSerializationEntity defaultConfiguration)
    {
      var dt = defaultConfiguration.rulesParameters.ToDataTable();
      dgData.DataSource = dt;
      // Id, Name and RuleParameter stay in the table so RefreshActiveParameterSet can match rows
      // back to rules, but they are hidden and locked.
      dgData.Columns["Id"].Visible = false;
      dgData.Columns["Id"].ReadOnly = true;

      dgData.Columns["Name"].Visible = false;
      dgData.Columns["Name"].ReadOnly = true;

      dgData.Columns["RuleParameter"].Visible = false;
      dgData.Columns["RuleParameter"].ReadOnly = true;

      dgData.Columns["Caption"].ReadOnly = true;
      dgData.Columns["Caption"].Width = 250;

      dgData.Columns["Value"].ReadOnly = false;
      dgData.Columns["Value"].Width = 125;

      for (var j = 0; j <= defaultConfiguration.rulesParameters.RuleParameters.Count - 1; j++)
      {
        if (defaultConfiguration.rulesParameters.RuleParameters[j].DataType.Equals(typeof(bool)))
        {
          // A rule typed bool gets a check box in place of its text cell.
          dgData.Rows[j].Cells["Value"] = new DataGridViewCheckBoxCell();
        }
        else if (defaultConfiguration.rulesParameters.RuleParameters[j].KeyValues != null && defaultConfiguration.rulesParameters.RuleParameters[j].KeyValues.Count > 0)
        {
          //sorting
          IComparer<string> comparer = new AlphanumComparatorIvariantCultureInfo<string>();
          // Keys are sorted with an alphanumeric comparer and the sorted list is stored back into
          // the rule. Example: keys added as EF, WC, IF become EF, IF, WC.
          defaultConfiguration.rulesParameters.RuleParameters[j].KeyValues = defaultConfiguration.rulesParameters.RuleParameters[j].KeyValues.OrderBy(x => x.Key, comparer).ToList();
          //end sorting
          DataGridViewCell cell = dgData.Rows[j].Cells["Value"];
          // SetDataSource receives the cell by ref and may hand back another cell, so the result
          // is put back into the row.
          defaultConfiguration.rulesParameters.RuleParameters[j].SetDataSource(ref cell);
          dgData.Rows[j].Cells["Value"] = cell;
          dgData.Refresh();
        }
      }
      // Applies the locks between rows 1 and 2 from the loaded values before anything is edited.
      DisableFields();
      // The current cell is set only now: under Mono a current cell whose cell is then replaced leaves
      // the grid taking no clicks.
      SelectFirstCell();
    }
    /// <summary>
    /// Puts the current cell on row 1 of column 4, the thickness value in the built-in layout,
    /// provided the grid has at least two rows and two columns.
    /// </summary>
    private void SelectFirstCell()
    {
      if (dgData.RowCount > 1 && dgData.ColumnCount > 1)
      {
        dgData.CurrentCell = dgData[4, 1];
      }
    }
    /// <summary>
    /// Applies the rules between rows 1 and 2. Example: the Usable Area default with thickness 300
    /// forces the centerline off and locks it; Gross Area with thickness 0 and centerline on greys
    /// the thickness and leaves the centerline editable.
    /// </summary>
    public virtual void DisableFields()
    {
      try
      {
        // The cast throws when the cell is not a check box cell; the catch then ends the method
        // without the refresh.
        if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dgData[4, 2]).Value))
        {
          dgData[4, 1].Style.BackColor = Color.LightGray;
        }
        else
        {
          dgData[4, 1].Style.BackColor = Color.White;
        }

        // A value that is not a string becomes null here, double.Parse throws, and the remaining
        // steps are skipped.
        if (double.Parse(dgData[4, 1].Value as string) != 0)
        {
          dgData[4, 2].Value = false;
          dgData[4, 2].ReadOnly = true;
          dgData[4, 2].Style.BackColor = Color.LightGray;
        }
        else
        {
          dgData[4, 2].ReadOnly = false;
          dgData[4, 2].Style.BackColor = Color.White;
        }

      }
      catch (System.Exception) { return; }

      dgData.Refresh();
    }
    /// <summary>
    /// Returns the first entry whose name equals defaultRuleName, or null if none does.
    /// Type.GetType returns null for a type name it cannot resolve.
    /// </summary>
    public static RulesPaerametersSerializationEntity GetDefaultConfiguration(RulesParametrsSerializationInfo ds)
    {
      foreach (var entry in ds.rules)
      {
        if (entry.name == ds.defaultRuleName)
        {
          foreach (var parameter in entry.rulesParameters.RuleParameters)
            parameter.DataType = System.Type.GetType(parameter.DataTypeString);
          return entry;
        }
      }
      return null;
    }
    /// <summary>
    /// Builds three presets (Gross Area, Usable Area and Net Area), makes Gross Area the default
    /// and writes them all to the preset file.
    /// </summary>
    public static void InitializeDefaultConfiguration()
    {
      var defaultParameters = InitializeDefaultSettingsGrossArea();
      var defaultParametersU = InitializeDefaultSettingsUsableArea();
      var defaultParametersNet = InitializeDefaultSettingsNetArea();

      var allRules = new RulesParametrsSerializationInfo();
      var entity = new RulesPaerametersSerializationEntity();
      entity.rulesParameters = defaultParameters;
      // The same localized string is used for the entry name and the default name, so
      // GetDefaultConfiguration finds the entry in any language.
      entity.name = Ac.Mui.Localization.GetString("labelGrossArea","Gross Area");
      allRules.rules.Add(entity);
      allRules.defaultRuleName = Ac.Mui.Localization.GetString("labelGrossArea", "Gross Area");
      entity = new RulesPaerametersSerializationEntity();
      entity.rulesParameters = defaultParametersU;
      entity.name = Ac.Mui.Localization.GetString("labelUsableArea", "Usable Area");
      allRules.rules.Add(entity);

      entity = new RulesPaerametersSerializationEntity();
      entity.rulesParameters = defaultParametersNet;
      entity.name = Ac.Mui.Localization.GetString("labelNetArea", "Net Area");
      allRules.rules.Add(entity);
      AppDomainUtils.ApplicationData.SerializeXml(allRules, PreselectedRulesXML.xmlFileName);
    }

    /// <summary>
    /// Net Area: walls measured to their interior face, a thickness of 0, no centerline and an
    /// opening width of 1500.
    /// </summary>
    private static RuleParameterSet InitializeDefaultSettingsNetArea()
    {
      var rule = new RuleParameter();
      var paramSet = new RuleParameterSet();
      paramSet.CaptionWidth = 160;
      paramSet.RuleParameters = new List<RuleParameter>();
      //BIP 'External wall'
      rule = new RuleParameter();
      // Rule Ids must stay distinct within a set, since RefreshActiveParameterSet matches rows
      // back to rules by Id.
      rule.Id = BuiltInParameter.ELEMHEADER_INSTANCE_PROPERTIES;
      rule.Caption = Ac.Mui.Localization.GetString("labelExternalWall");
      // The starting value must be one of the keys added below, or the list cell shows the raw key
      // with no matching text.
      rule.ValueString = "IF";
      rule.SetDataType(typeof(string));
      rule.AddKeyValue("EF", Ac.Mui.Localization.GetString("labelExteriorFace"));
      rule.AddKeyValue("WC", Ac.Mui.Localization.GetString("labelWallCenterline"));
      rule.AddKeyValue("IF", Ac.Mui.Localization.GetString("labelInteriorFace"));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Maximum interior wall thickness
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.WALL_ATTR_WIDTH_PARAM;
      rule.Caption = Ac.Mui.Localization.GetString("labelMaximumInteriorWallThickness");
      // Values are held as text: this gives "0", and 1500 below gives "1500".
      rule.ValueString = Convert.ToString(Convert.ToDouble(0));
      rule.SetDataType(typeof(double));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Interior wall centerline'
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.WALL_KEY_REF_PARAM;
      rule.Caption = Ac.Mui.Localization.GetString("labelInteriorWallCenterline");
      // Stored as "False", which Convert.ToBoolean reads back when the grid draws and edits the
      // check box.
      rule.ValueString = Convert.ToString(false);
      rule.SetDataType(typeof(bool));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Minimum opening width'
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.CURTAINGRIDCOL_INNER_ANGLE;
      rule.Caption = Ac.Mui.Localization.GetString("labelMinimumOpeningWidth");
      rule.ValueString = Convert.ToString(Convert.ToDouble(1500));
      rule.SetDataType(typeof(double));
      paramSet.RuleParameters.Add(rule);


      return paramSet;
    }

    /// <summary>
    /// Usable Area: interior face, a thickness of 300, no centerline and an opening width of 1500.
    /// A nonzero thickness agrees with the centerline being off, as DisableFields requires.
    /// </summary>
    private static RuleParameterSet InitializeDefaultSettingsUsableArea()
    {
      var rule = new RuleParameter();
      var paramSet = new RuleParameterSet();
      paramSet.CaptionWidth = 160;
      paramSet.RuleParameters = new List<RuleParameter>();
      //BIP 'External wall'
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.ELEMHEADER_INSTANCE_PROPERTIES;
      rule.Caption = Ac.Mui.Localization.GetString("labelExternalWall");
      rule.ValueString = "IF";
      rule.SetDataType(typeof(string));
      rule.AddKeyValue("EF", Ac.Mui.Localization.GetString("labelExteriorFace"));
      rule.AddKeyValue("WC", Ac.Mui.Localization.GetString("labelWallCenterline"));
      rule.AddKeyValue("IF", Ac.Mui.Localization.GetString("labelInteriorFace"));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Maximum interior wall thickness
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.WALL_ATTR_WIDTH_PARAM;
      rule.Caption = Ac.Mui.Localization.GetString("labelMaximumInteriorWallThickness");
      rule.ValueString = Convert.ToString(Convert.ToDouble(300));
      rule.SetDataType(typeof(double));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Interior wall centerline'
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.WALL_KEY_REF_PARAM;
      rule.Caption = Ac.Mui.Localization.GetString("labelInteriorWallCenterline");
      rule.ValueString = Convert.ToString(false);
      rule.SetDataType(typeof(bool));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Minimum opening width'
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.CURTAINGRIDCOL_INNER_ANGLE;
      rule.Caption = Ac.Mui.Localization.GetString("labelMinimumOpeningWidth");
      rule.ValueString = Convert.ToString(Convert.ToDouble(1500));
      rule.SetDataType(typeof(double));
      paramSet.RuleParameters.Add(rule);


      return paramSet;
    }

    /// <summary>
    /// Gross Area: exterior face, a thickness of 0, centerline on and an opening width of 0. A
    /// ticked centerline agrees with a thickness of 0.
    /// </summary>
    private static RuleParameterSet InitializeDefaultSettingsGrossArea()
    {
      var rule = new RuleParameter();
      var paramSet = new RuleParameterSet();
      paramSet.CaptionWidth = 160;
      paramSet.RuleParameters = new List<RuleParameter>();
      //BIP 'External wall'
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.ELEMHEADER_INSTANCE_PROPERTIES;
      rule.Caption = Ac.Mui.Localization.GetString("labelExternalWall");
      rule.ValueString = "EF";
      rule.SetDataType(typeof(string));
      rule.AddKeyValue("EF", Ac.Mui.Localization.GetString("labelExteriorFace"));
      rule.AddKeyValue("WC", Ac.Mui.Localization.GetString("labelWallCenterline"));
      rule.AddKeyValue("IF", Ac.Mui.Localization.GetString("labelInteriorFace"));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Maximum interior wall thickness
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.WALL_ATTR_WIDTH_PARAM;
      rule.Caption = Ac.Mui.Localization.GetString("labelMaximumInteriorWallThickness"); 
      rule.ValueString = Convert.ToString(Convert.ToDouble(0));
      rule.SetDataType(typeof(double));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Interior wall centerline'
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.WALL_KEY_REF_PARAM;
      rule.Caption = Ac.Mui.Localization.GetString("labelInteriorWallCenterline");
      rule.ValueString = Convert.ToString(true);
      rule.SetDataType(typeof(bool));
      paramSet.RuleParameters.Add(rule);

      //BIP 'Minimum opening width'
      rule = new RuleParameter();
      rule.Id = BuiltInParameter.CURTAINGRIDCOL_INNER_ANGLE;
      rule.Caption = Ac.Mui.Localization.GetString("labelMinimumOpeningWidth"); 
      rule.ValueString = Convert.ToString(Convert.ToDouble(0));
      rule.SetDataType(typeof(double));
      paramSet.RuleParameters.Add(rule);
      return paramSet;
    }

    /// <summary>
    /// Copies the Value column into the ValueString of each matching rule in activeParameterSet. A
    /// rule is updated only when exactly one row matches it; other rules keep their old value. Any
    /// exception, such as a null table or set, is swallowed and leaves the rest unchanged.
    /// </summary>
    public void RefreshActiveParameterSet(DataTable oDataTable)
    {
      try
      {
        if (oDataTable.Rows.Count == 0)
          return;
        string keyAttribute = "Name";
        // Rows are matched by Name unless every row has a null Name. Example: four rows with no
        // names give a count of 4 against 4 rows, so Id is used.
        DataView view = new DataView(oDataTable, "Name is NULL", "", DataViewRowState.CurrentRows);
        if (view.Count == oDataTable.Rows.Count)
          keyAttribute = "Id";

        DataView dView = null;
        foreach (RuleParameter rule in activeParameterSet.RuleParameters)
        {
          dView = null;
          if (keyAttribute == "Id")
          {
            // The Id enum is compared as its integer value.
            dView = new DataView(oDataTable, "[Id]=" + Convert.ToInt32(rule.Id).ToString(), "", DataViewRowState.CurrentRows);
          }
          else if (keyAttribute == "Name")
          {
            // Single quotes are doubled for the filter syntax, so O'Neil becomes 'O''Neil'; a null
            // name is matched as an empty one.
            dView = new DataView(oDataTable, "[Name]='" + (rule.Name ?? string.Empty).Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
          }

          if (dView != null && dView.Count == 1)
          {
            // A check box cell may hold a bool, which is stored as the text "True" or "False".
            rule.ValueString = dView[0]["Value"].ToString();
          }
        }
      }
      catch (System.Exception) { }
    }
    /// <summary>
    /// The Caption and Value columns exist only after a table is bound, so this runs after
    /// SetActiveConfiguration.
    /// </summary>
    public void SetGridMultilanguage()
    {
      dgData.Columns["Caption"].HeaderText = Ac.Mui.Localization.GetString("labelParameter");
      dgData.Columns["Value"].HeaderText = Ac.Mui.Localization.GetString("labelValue");
    }
    /// <summary>
    /// Restores the saved size as well as the location. A form last closed at X = 0 is treated as
    /// never placed.
    /// </summary>
    public void SetPosition()
    {
      if (locationX != 0)
      {
        this.Location = new System.Drawing.Point(locationX, locationY);
        this.Size = new System.Drawing.Size(formWidth, formHeight);
      }
    }


    /// <summary>
    /// Handles the value cell of rows 1, 2 and 3 in whichever column changed. Assigning another
    /// cell here raises this handler again for that cell's row before the next line runs.
    /// </summary>
    public virtual void dgData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex == 1)
      {

        var bValid = ValidateMIWT(e);
        try
        {
          if (bValid)
          {
            // A thickness other than 0 turns the centerline off and locks it. Setting row 2 to
            // false first runs the row 2 branch, which unlocks row 1; the lock on row 2 is applied
            // only after that returns.
            if (double.Parse(dgData[e.ColumnIndex, e.RowIndex].Value as string) != 0)
            {
              dgData[e.ColumnIndex, 2].Value = false;
              dgData[e.ColumnIndex, 2].ReadOnly = true;
              dgData[e.ColumnIndex, 2].Style.BackColor = Color.LightGray;
            }
            else 
            {
              dgData[e.ColumnIndex, 2].ReadOnly = false;
              dgData[e.ColumnIndex, 2].Style.BackColor = Color.White;
            }

          }
          else
          {
            dgData[e.ColumnIndex, e.RowIndex].ReadOnly = false;
            dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
            // Text that does not parse is replaced by 0, and both cells are left editable.
            dgData[e.ColumnIndex, e.RowIndex].Value = 0;
            dgData[e.ColumnIndex, 2].ReadOnly = false;
            dgData[e.ColumnIndex, 2].Style.BackColor = Color.White;
          }

        }
        catch (System.Exception) { return; }
        dgData.Refresh();
        return;
      }

      if (e.RowIndex == 3)
      {
        var bValid = ValidateMOV(e);

        try
        {
          if (bValid)
          {
            // A nonzero opening width also turns the centerline off and locks it, by the same
            // steps as the thickness.
            if (double.Parse(dgData[e.ColumnIndex, e.RowIndex].Value as string) != 0)
            {
              dgData[e.ColumnIndex, 2].Value = false;
              dgData[e.ColumnIndex, 2].ReadOnly = true;
              dgData[e.ColumnIndex, 2].Style.BackColor = Color.LightGray;
            }
            else
            {
              dgData[e.ColumnIndex, 2].ReadOnly = false;
              dgData[e.ColumnIndex, 2].Style.BackColor = Color.White;
            }

          }
          else
          {
            dgData[e.ColumnIndex, e.RowIndex].ReadOnly = false;
            dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
            dgData[e.ColumnIndex, e.RowIndex].Value = 0;
            dgData[e.ColumnIndex, 2].ReadOnly = false;
            dgData[e.ColumnIndex, 2].Style.BackColor = Color.White;
          }

        }
        catch (System.Exception) { return; }
        dgData.Refresh();
        return;
      }


      if (e.RowIndex == 2)
      {
        // Whole new style objects are assigned, so other style settings on the thickness cell are
        // replaced along with the colour.
        DataGridViewCellStyle styleDerived = new DataGridViewCellStyle();
        styleDerived.BackColor = Color.LightGray;

        DataGridViewCellStyle styleNormal = new DataGridViewCellStyle();
        styleNormal.BackColor = Color.White;

        bool centerlineChecked = false;
        try
        {
          centerlineChecked = Convert.ToBoolean(((DataGridViewCheckBoxCell)dgData[e.ColumnIndex, e.RowIndex]).Value);
        }
        catch (System.Exception) { return; }

        // Example: ticking the centerline with a thickness of 300 sets the thickness to 0 and
        // locks it; unticking unlocks it without restoring 300.
        if (centerlineChecked)
        {
          dgData[e.ColumnIndex, 1].Value = 0;
          dgData[e.ColumnIndex, 1].ReadOnly = true;
          dgData[e.ColumnIndex, 1].Style = styleDerived;
        }
        else
        {
          dgData[e.ColumnIndex, 1].ReadOnly = false;
          dgData[e.ColumnIndex, 1].Style = styleNormal;
        }

        return;
      }
      return;
    }

    /// <summary>
    /// Reads the committed cell value. Returns true for any number at or above 0, and also for a
    /// negative one after painting it red and showing a message. It returns false only when the
    /// value is not parsable text, so callers check the sign themselves.
    /// </summary>
    public virtual bool ValidateMOV(DataGridViewCellEventArgs e)
    {
      bool isNegative = false;
      try
      {
        if (double.Parse(dgData[e.ColumnIndex, e.RowIndex].Value as string) < 0)
        {
          dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
          isNegative = true;
        }
        else
        {
          // A grey cell stays grey when its value is valid.
          if (dgData[e.ColumnIndex, e.RowIndex].Style.BackColor != Color.LightGray)
            dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
          return true;
        }
      }
      catch (System.Exception) { }

      dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
      string sMessage = Ac.Mui.Localization.GetString("messageEnterPositiveNumber");
      string sCaption = AppDomainUtils.ConfigAppDomain.GetComponentName();
      MessageBox.Show(sMessage, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      if (isNegative)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// The same check on the text being committed, e.FormattedValue, before it is written to the
    /// cell. Unlike the overload above, a valid value always turns the cell white, grey included.
    /// </summary>
    public virtual bool ValidateMOV(DataGridViewCellValidatingEventArgs e)
    {
      bool isNegative = false;
      try
      {
        if (double.Parse(e.FormattedValue as string) < 0)
        {
          dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
          isNegative = true;
        }
        else
        {
          dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
          return true;
        }
      }
      catch (System.Exception) { }

      dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
      string sMessage = Ac.Mui.Localization.GetString("messageEnterPositiveNumber");
      string sCaption = AppDomainUtils.ConfigAppDomain.GetComponentName();
      MessageBox.Show(sMessage, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      if (isNegative)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Same results as ValidateMOV on the committed value, but a valid value turns the cell white
    /// even when it was grey.
    /// </summary>
    private bool ValidateMIWT(DataGridViewCellEventArgs e)
    {
      bool isNegative = false;
      try
      {
        if (double.Parse(dgData[e.ColumnIndex, e.RowIndex].Value as string) < 0)
        {
          dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
          isNegative = true;
        }
        else
        {
          dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
          return true;
        }
      }
      catch (System.Exception) { }

      dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
      string sMessage = Ac.Mui.Localization.GetString("messageEnterPositiveNumber");
      string sCaption = AppDomainUtils.ConfigAppDomain.GetComponentName();
      MessageBox.Show(sMessage, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      if (isNegative)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Same results as ValidateMOV on the text being committed; here a grey cell stays grey when
    /// the value is valid.
    /// </summary>
    private bool ValidateMIWT(DataGridViewCellValidatingEventArgs e)
    {
      bool isNegative = false;
      try
      {
        if (double.Parse(e.FormattedValue as string) < 0)
        {
          dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
          isNegative = true;
        }
        else
        {
          if (dgData[e.ColumnIndex, e.RowIndex].Style.BackColor != Color.LightGray)
            dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
          return true;
        }
      }
      catch (System.Exception) { }

      dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
      string sMessage = Ac.Mui.Localization.GetString("messageEnterPositiveNumber");
      string sCaption = AppDomainUtils.ConfigAppDomain.GetComponentName();
      MessageBox.Show(sMessage, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      if (isNegative)
      {
        return true;
      }
      else
      {
        return false;
      }
    }
    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      // Closing raises FormClosing, which saves the selected preset as the default and records the
      // position.
      Close();
    }
    /// <summary>
    /// No column can be sorted, so rows keep the order the row-index rules and the rule matching
    /// depend on.
    /// </summary>
    private void dgData_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
    {
      e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// Commits a change in row 2, the check box row, as soon as the cell turns dirty, so
    /// CellValueChanged runs on the click rather than when the cell is left.
    /// </summary>
    public virtual void dgData_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
    {
      var grid = sender as DataGridView;

      if (grid != null && grid.SelectedCells.Count != 0)
      {
        if (grid.SelectedCells[0].RowIndex == 2)
        {
          dgData.EndEdit();
        }
      }
    }
    /// <summary>
    /// Stores the grid values as a new preset. A cancelled or empty name does nothing, and a name
    /// already in the file shows a warning and changes nothing.
    /// </summary>
    public virtual void buttonSaveAs_Click(object sender, System.EventArgs e)
    {
      var configurationName = GetPressetName();
      if (configurationName == "")
        return;

      // A copy of the bound table is named after the preset and its changes accepted, so it holds
      // the current grid values.
      DataTable dtt = ((DataTable)dgData.DataSource).Copy();
      dtt.TableName = configurationName;
      dtt.AcceptChanges();

      var allRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
      if (allRules != null)
      {
        if (!allRules.rules.Any(x => x.name == dtt.TableName))
        {
          // activeParameterSet itself becomes the new entry's rule set after taking the grid
          // values.
          activeParameterSet.Refresh(dtt);

          var newRule = new RulesPaerametersSerializationEntity();
          newRule.name = configurationName;
          newRule.rulesParameters = activeParameterSet;
          allRules.rules.Add(newRule);
          AppDomainUtils.ApplicationData.SerializeXml(allRules, PreselectedRulesXML.xmlFileName);
        }
        else
        {
         
          var sMessage = Ac.Mui.Localization.GetString("messagePreselectedSettingExists");
          var sCaption = AppDomainUtils.ConfigAppDomain.GetComponentName();
          MessageBox.Show(sMessage, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          return;
        }

      }
      else
      {
        // With no readable file, a new list holding only this preset is written, and its default
        // name is left unset.
        allRules = new RulesParametrsSerializationInfo();
        activeParameterSet.Refresh(dtt);

        var newRule = new RulesPaerametersSerializationEntity();
        newRule.name = configurationName;
        newRule.rulesParameters = activeParameterSet;
        allRules.rules.Add(newRule);
        AppDomainUtils.ApplicationData.SerializeXml(allRules, PreselectedRulesXML.xmlFileName);
      }

      // The list is filled from the file as written, with the new name selected.
      var reloadedRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
      if (reloadedRules != null)
      {
        RefreshComboBoxItems(reloadedRules, configurationName);
      }
      // Re-enables the buttons that Delete turns off when the last preset goes.
      buttonRename.Enabled = true;
      buttonDelete.Enabled = true;
      buttonDefault.Enabled = true;
    }

    /// <summary>
    /// Names are sorted with the default culture-aware string order, unlike the alphanumeric key
    /// sort. Example: Net Area, Gross Area, Usable Area become Gross Area, Net Area, Usable Area. A
    /// duplicate name is listed twice.
    /// </summary>
    public virtual void RefreshComboBoxItems(RulesParametrsSerializationInfo allRules, string configurationName)
    {
      IList<string> arr = new List<string>();
      foreach (var rule in allRules.rules)
      {
        arr.Add(rule.name);
      }
      arr = arr.OrderBy(x => x).ToList();
      dimensionPresetComboBox.DataSource = arr;
      dimensionPresetComboBox.SelectedText = configurationName;
      dimensionPresetComboBox.SelectedItem = configurationName;
    }

    /// <summary>
    /// Returns "" when the dialog does not end with OK, so callers treat cancel and an empty name
    /// alike.
    /// </summary>
    public string GetPressetName()
    {
      var getValueF = new FormGetValue(Ac.Mui.Localization.GetString("FormCaptionEnterName"), typeof(string), 
        Ac.Mui.Localization.GetString("labelEnterConfigurationName", "Enter Configuration name"));
      getValueF.ShowDialog();
      if (getValueF.DialogResult == DialogResult.OK)
        return getValueF.ReturnValue;
      return "";
    }

    /// <summary>
    /// Overwrites the preset selected in the list with the grid values, but only when the file
    /// exists and holds that name; otherwise nothing is written.
    /// </summary>
    public virtual void buttonSave_Click(object sender, System.EventArgs e)
    {
      DataTable dtt = ((DataTable)dgData.DataSource).Copy();
      dtt.TableName = (string)dimensionPresetComboBox.SelectedItem;
      dtt.AcceptChanges();

      var allRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
      if (allRules != null)
      {
        if (allRules.rules.Any(x => x.name == dtt.TableName))
        {
          activeParameterSet.Refresh(dtt);

          // The first entry with that name gets activeParameterSet as its rule set.
          var presets = GetConfiguration(allRules, dtt.TableName) as RulesPaerametersSerializationEntity;
          presets.name = dtt.TableName;
          presets.rulesParameters = activeParameterSet;
          AppDomainUtils.ApplicationData.SerializeXml(allRules, PreselectedRulesXML.xmlFileName);
        }
      }
    }

    /// <summary>
    /// The button is hidden in the designer; the same call runs whenever the form closes.
    /// </summary>
    public virtual void buttonDefault_Click(object sender, System.EventArgs e)
    {
      SetDefaultConifguration();
    }

    /// <summary>
    /// Makes the selected preset the default, but only if the file holds an entry with that name.
    /// Any error is swallowed, leaving the file as it was.
    /// </summary>
    public virtual void SetDefaultConifguration()
    {
      try
      {
        var defCon = dimensionPresetComboBox.SelectedItem as string;
        var allRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
        if (allRules != null)
        {
          if (GetConfiguration(allRules, defCon) != null)
          {
            allRules.defaultRuleName = defCon;
            AppDomainUtils.ApplicationData.SerializeXml(allRules, PreselectedRulesXML.xmlFileName);
          }
        }
      }
      catch (System.Exception) { }
    }
    /// <summary>
    /// Removes the first entry with the selected name; with no readable file nothing happens.
    /// </summary>
    public virtual void buttonDelete_Click(object sender, System.EventArgs e)
    {
      var configurationName = dimensionPresetComboBox.SelectedItem as string;
      var allRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
      if (allRules != null)
      {
        RulesPaerametersSerializationEntity itemForRemove = GetConfiguration(allRules, configurationName);
        if (itemForRemove != null)
        {
          allRules.rules.Remove(itemForRemove);
        }

        // When the deleted preset was the default, the first remaining entry in file order takes
        // over; the default is then shown, and loaded into the grid, since a list that keeps its
        // index raises no SelectedIndexChanged. When none remain, the list is cleared and the
        // buttons that need a selection are disabled. The file is written in both cases.
        if (allRules.rules.Count != 0)
        {
          if (configurationName == allRules.defaultRuleName)
          {
            allRules.defaultRuleName = allRules.rules[0].name;
          }
          RefreshComboBoxItems(allRules, allRules.defaultRuleName);
          dimensionPresetComboBox_SelectedIndexChanged(dimensionPresetComboBox, EventArgs.Empty);
        }
        else
        {
          IList<string> arr = new List<string>();
          dimensionPresetComboBox.DataSource = arr;
          dimensionPresetComboBox.SelectedText = "";
          dimensionPresetComboBox.SelectedItem = "";
          buttonRename.Enabled = false;
          buttonDelete.Enabled = false;
          buttonDefault.Enabled = false;
        }

        AppDomainUtils.ApplicationData.SerializeXml(allRules, PreselectedRulesXML.xmlFileName);
      }
    }

    /// <summary>
    /// Reads the file again on each change, so the grid shows the stored values of the new preset
    /// and unsaved edits are dropped. An empty or null selection is ignored.
    /// </summary>
    public virtual void dimensionPresetComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      var presetComboBox = (ComboBox)sender;
      var allRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
      if (allRules != null)
      {
        var configurationName = presetComboBox.SelectedItem as string;
        if (!string.IsNullOrEmpty(configurationName))
        {
          var entity = GetConfiguration(allRules, configurationName);
          SetActiveConfiguration(entity);
          // Set after the grid is rebuilt, so later copies from the grid go into the newly loaded
          // set.
          activeParameterSet = entity.rulesParameters;
        }
      }
    }

    /// <summary>
    /// Returns the first entry with the given name, rebuilding its parameter types as
    /// GetDefaultConfiguration does, or null when there is no match.
    /// </summary>
    public RulesPaerametersSerializationEntity GetConfiguration(RulesParametrsSerializationInfo ds, string configurationName)
    {
      foreach (var entry in ds.rules)
      {
        if (entry.name == configurationName)
        {
          foreach (var parameter in entry.rulesParameters.RuleParameters)
            parameter.DataType = System.Type.GetType(parameter.DataTypeString);
          return entry;
        }
      }
      return null;
    }

    /// <summary>
    /// Whichever preset is selected at closing becomes the default, and the window's place and size
    /// are kept for the next form.
    /// </summary>
    private void AreasInsertConfigurationForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      SetDefaultConifguration();

      locationX = this.Location.X;
      locationY = this.Location.Y;
      formHeight = this.Height;
      formWidth = this.Width;
    }

    /// <summary>
    /// Renaming also saves the current grid values under the new name. A cancelled or empty name
    /// does nothing, and a name already in use shows a warning and changes nothing.
    /// </summary>
    public virtual void buttonRename_Click(object sender, System.EventArgs e)
    {
      var currentName = dimensionPresetComboBox.SelectedItem as string;
      var newName = GetPressetName();
      if (newName == "")
        return;


      DataTable dtt = ((DataTable)dgData.DataSource).Copy();
      dtt.TableName = newName;
      dtt.AcceptChanges();

      var allRules = AppDomainUtils.ApplicationData.DeserializeXml(typeof(RulesParametrsSerializationInfo), PreselectedRulesXML.xmlFileName, true) as RulesParametrsSerializationInfo;
      if (allRules != null)
      {
        if (!allRules.rules.Any(x => x.name == newName))
        {
          activeParameterSet.Refresh(dtt);

          var newRule = new RulesPaerametersSerializationEntity();
          newRule.name = newName;
          newRule.rulesParameters = activeParameterSet;
          // The new entry is added before every entry with the old name is removed, and the
          // default moves with it.
          allRules.rules.Add(newRule);
          allRules.rules.RemoveAll(x => x.name == currentName);
          if (allRules.defaultRuleName == currentName)
            allRules.defaultRuleName = newName;
          AppDomainUtils.ApplicationData.SerializeXml(allRules, PreselectedRulesXML.xmlFileName);
          // The list is filled from the in-memory entries just written, not read back from the
          // file.
          RefreshComboBoxItems(allRules, newName);
        }
        else
        {
          var sMessage = Ac.Mui.Localization.GetString("messagePreselectedSettingExists");
          var sCaption = AppDomainUtils.ConfigAppDomain.GetComponentName();
          MessageBox.Show(sMessage, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          return;
        }
      }
    }
    public void OpenHelp(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {

    }

    public virtual void dgData_MouseDown(object sender, MouseEventArgs e)
    {
      // Each mouse press in the grid clears the current selection.
      dgData.ClearSelection();
    }

    /// <summary>
    /// Clicking the thickness cell recolours it from the centerline box: grey when ticked, white
    /// otherwise. Clicks in other rows change nothing.
    /// </summary>
    public virtual void dgData_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex != -1 && e.RowIndex != -1)
      {
        var cell_backcolor = this.dgData[e.ColumnIndex, e.RowIndex].Style.BackColor;
        if (e.RowIndex == 1)
        {
          try
          {
            if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dgData[e.ColumnIndex, 2]).Value))
            {
              dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGray;
            }
            else
            {
              dgData[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
            }

          }
          catch (System.Exception) { return; }
          dgData.Refresh();
          return;
        }
      }
    }
  }
}
