using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using JalvoFen.ElementUtils;
using JalvoFen.Geometry;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Revit.SmartFloors.ExternalCommands;
using JalvoFen.Revit.SmartFloors.Functions;
using JalvoFen.Revit.UnitUtilities;
using JalvoFen.Utilities.AppDomainUtils;
using JalvoFen.Utilities.Extensions;
using JalvoFen.Utilities.SerializationUtils;
using Form = System.Windows.Forms.Form;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections;
using System.Linq;
using System.IO;
using System.Runtime.ExceptionServices;
using Ac.Products;
using App = Autodesk.Revit.ApplicationServices.Application;
using View = Autodesk.Revit.DB.View;
using ElementInfoCS = JalvoFen.ElementExtentions.ElementInfoCS;
using Color = System.Drawing.Color;
using TextConvertor = JalvoFen.Revit.Extentions.Utilities.TextConverterToNumber;

namespace JalvoFen.Revit.SmartFloors.Forms
{
    public partial class InsertSmartFloorsForm
    {
        #region Public Methods
        /// <summary>
        /// When editing, selects in the cast-in-place combo box the type name of the first cast
        /// floor whose element still exists and whose name is listed. If nothing matches, the
        /// current selection stays.
        /// </summary>
        private void SetCastInPlaseFloor()
        {
            if (_smartFloorsGroupForUpdate is not null && _smartFloorsGroupForUpdate.Count > 0)
            {
                foreach (SmartFloor smartFloor in _smartFloorsGroupForUpdate)
                {
                    if (smartFloor.floorGeneralInformation.castFloor == true)
                    {
                        Element floorElement = CollectorUtils.GetElement(_document, smartFloor.floorGeneralInformation.smartFloorId);
                        if (floorElement is not null)
                        {
                            if (floorElement is Floor)
                            {
                                string floorTypeName = floorElement.Name;
                                if (!string.IsNullOrEmpty(floorTypeName))
                                {
                                    if (comboBoxCastInPlaceFloortType.Items.IndexOf(floorTypeName) >= 0)
                                    {
                                        comboBoxCastInPlaceFloortType.SelectedIndex = comboBoxCastInPlaceFloortType.Items.IndexOf(floorTypeName);
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as SetCastInPlaseFloor, but it looks at precast floors (castFloor false) and sets
        /// the precast combo box.
        /// </summary>
        private void SetPrecastFloorType()
        {
            if (_smartFloorsGroupForUpdate is not null && _smartFloorsGroupForUpdate.Count > 0)
            {
                foreach (SmartFloor smartFloor in _smartFloorsGroupForUpdate)
                {
                    if (smartFloor.floorGeneralInformation.castFloor == false)
                    {
                        Element floorElement = CollectorUtils.GetElement(_document, smartFloor.floorGeneralInformation.smartFloorId);
                        if (floorElement is not null)
                        {
                            if (floorElement is Floor)
                            {
                                string floorTypeName = floorElement.Name;
                                if (!string.IsNullOrEmpty(floorTypeName))
                                {
                                    if (comboBoxPrecastFloorType.Items.IndexOf(floorTypeName) >= 0)
                                    {
                                        comboBoxPrecastFloorType.SelectedIndex = comboBoxPrecastFloorType.Items.IndexOf(floorTypeName);
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
        private void SetVoidSpacingType()
        {
            if (!string.IsNullOrEmpty(_insertedVoidSpacingName))
            {
                // The index must be greater than zero, so a name found in the first slot of the
                // void spacing list is never selected and the current selection stays.
                if (comboBoxSlectVoidSpacing.Items.IndexOf(_insertedVoidSpacingName) > 0)
                {
                    comboBoxSlectVoidSpacing.SelectedIndex = comboBoxSlectVoidSpacing.Items.IndexOf(_insertedVoidSpacingName);
                }
            }
        }

        /// <summary>
        /// Collects the void spacing instances that match the floors of the group being edited into
        /// _voidSpacingInstances and keeps the family name of the last match found. Returns true only
        /// if at least one instance was stored and its family had a name.
        /// </summary>
        private bool CheckForGroupVoidSpacings()
        {
            List<FamilyInstance> voidSpacings = VoidSpacingExtractor.GetVoidSpacesInstancec(_document);
            if (voidSpacings is not null && voidSpacings.Count > 0)
            {
                foreach (SmartFloor smartFloor in _smartFloorsGroupForUpdate)
                {
                    // Each floor element is cast to Floor without a type check, so a stored ID
                    // that now points to a non-floor element throws here.
                    ElementId floorId = ElementIdWrapper.Create((int)smartFloor.floorGeneralInformation.smartFloorId);
                    Element floorElement = CollectorUtils.GetElement(_document, floorId);

                    // voidSpaceSymbol is found but never used afterward.
                    FamilyInstance voidSpaceSymbol = VoidSpacingExtractor.FindAppropriateVoidSymbolForFloor(voidSpacings, (Floor)floorElement);
                    FamilyInstance voidSpaceInstance = VoidSpacingExtractor.FindAppropriateVoidInstanceForFloor(voidSpacings, (Floor)floorElement);
                    if (voidSpaceInstance is not null)
                    {
                        _voidSpacingInstances.Insert(voidSpaceInstance);
                        if (!string.IsNullOrEmpty(voidSpaceInstance.Symbol.FamilyName))
                        {
                            _insertedVoidSpacingName = voidSpaceInstance.Symbol.FamilyName;
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            if (_voidSpacingInstances is not null)
            {
                if (_voidSpacingInstances.Size > 0)
                {
                    if (!string.IsNullOrEmpty(_insertedVoidSpacingName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void CheckForVoidSpacingCombobox()
        {
            if (checkBoxInserHolesPrecast.Checked)
            {
                comboBoxSlectVoidSpacing.Enabled = true;
            }
            else
            {
                comboBoxSlectVoidSpacing.Enabled = false;
            }
        }

        private void ChangeSelectedLevel()
        {
            // The level is taken from a support that is structural framing, trying the base
            // support first and then the end support. If neither matches, the level selection is
            // left as it is.
            if (_baseSupport is not null && _endSupport is not null)
            {
                if (_baseSupport.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                {
                    ElementInfoCS element = new ElementInfoCS(_baseSupport, true);
                    // IndexOf gives -1 when the level name is not listed, and setting
                    // SelectedIndex to -1 clears the selection.
                    this.comboBoxLevel.SelectedIndex = this.comboBoxLevel.Items.IndexOf(element.Level);
                }
                else if (_endSupport.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                {
                    ElementInfoCS element = new ElementInfoCS(_endSupport, true);
                    this.comboBoxLevel.SelectedIndex = this.comboBoxLevel.Items.IndexOf(element.Level);
                }
            }
        }

        private void ChangeSelectedLevelByFloor(Element selectedFloor)
        {
            if (selectedFloor is not null && selectedFloor is Floor)
            {
                ElementInfoCS element = new ElementInfoCS(selectedFloor, true);
                this.comboBoxLevel.SelectedIndex = this.comboBoxLevel.Items.IndexOf(element.Level);
            }
        }

        /// <summary>
        /// Checks if there is any support selected again and cleans up the ui
        /// </summary>
        /// <param name="selectedElement"> The selected support by the user </param>
        /// <returns> true is we can proceed otherwise false </returns>
        public bool CheckSelectedElementForDublicate(Element selectedElement)
        {
            bool returnValue = true;

            if (_baseSupport is not null)
            {
                if (_baseSupport.Id == selectedElement.Id)
                {
                    _baseSupport = null;
                    labelBaseSupportWallName.Text = string.Empty;
                }

            }
            if (_endSupport is not null)
            {
                if (_endSupport.Id == selectedElement.Id)
                {
                    _endSupport = null;
                    labelEndSupportWallName.Text = string.Empty;
                }
            }
            if (_layoutBeginingSupport is not null)
            {
                if (_layoutBeginingSupport.Id == selectedElement.Id)
                {
                    _layoutBeginingSupport = null;
                    labelBaseDirectionWallName.Text = string.Empty;
                }
            }
            if (_layoutEndSupport is not null)
            {
                if (_layoutEndSupport.Id == selectedElement.Id)
                {
                    _layoutEndSupport = null;
                    labelEndFieldWallName.Text = string.Empty;
                }
            }

            return returnValue;
        }

        private bool CheckForDublicatedSupports()
        {
            // this method is called only when all for walls are selected

            bool returnValue = true;
            // Duplicates are checked only when all four supports are set. Any pair with equal IDs
            // gives false and shows a warning after the progress display is hidden, so the warning
            // is not covered by it.
            if (_baseSupport is not null && _endSupport is not null && _layoutBeginingSupport is not null && _layoutEndSupport is not null)
            {
                if (_baseSupport.Id == _endSupport.Id || _baseSupport.Id == _layoutBeginingSupport.Id || _baseSupport.Id == _layoutEndSupport.Id)
                {
                    returnValue = false;
                }
                else if (_baseSupport.Id == _endSupport.Id || _endSupport.Id == _layoutBeginingSupport.Id || _endSupport.Id == _layoutEndSupport.Id)
                {
                    returnValue = false;
                }
                else if (_layoutBeginingSupport.Id == _endSupport.Id || _baseSupport.Id == _layoutBeginingSupport.Id || _layoutBeginingSupport.Id == _layoutEndSupport.Id)
                {
                    returnValue = false;
                }
                else if (_layoutEndSupport.Id == _endSupport.Id || _layoutEndSupport.Id == _layoutBeginingSupport.Id || _baseSupport.Id == _layoutEndSupport.Id)
                {
                    returnValue = false;
                }
                if (!returnValue)
                {
                    ProgressUtilities.Hide();
                    MessageBox.Show(Ac.Mui.Localization.GetString("messageSelectDifferentSupports"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return returnValue;
        }

        private void CalculationInvoke()
        {
            // The calculation needs all four supports and a level; until then the input handlers
            // change only settings and labels.
            if (_baseSupport is not null && _endSupport is not null && _layoutBeginingSupport is not null && _layoutEndSupport is not null && _level is not null)
            {
                CalculateLayout();
            }
        }
        private void CalculateLayout()
        {
            // Operator precedence makes this "_selectedFloor is null || (_update && _calculate &&
            // CheckForDublicatedSupports())": with no selected floor the layout is always computed
            // and the duplicate-support check is skipped; with a selected floor all three must
            // hold, and the check runs last so its warning box appears only when the other two
            // already passed.
            if (_selectedFloor is null || _update && _calculate && CheckForDublicatedSupports())
            {
                // The floors of the previous layout go first, so that a failed calculation leaves none.
                DeleteGroupFloors();
                string placement = string.Empty;
                // Placement falls back to "end" when no radio button is checked. These strings are
                // what the distribution calculation receives.
                if (radioButtonBegining.Checked)
                {
                    placement = "begining";
                }
                else if (radioButtonEnd.Checked)
                {
                    placement = "end";
                }
                else if (radioButtonMiddle.Checked)
                {
                    placement = "middle";
                }
                else
                {
                    placement = "end";
                }
                if (_levelsList is not null)
                {
                    if (_levelsList.Count > 0)
                    {
                        // SelectedIndex is used directly as a list index, which relies on
                        // comboBoxLevel having been filled from _levelsList in the same sorted
                        // order by GetLevels; an index of -1 would throw here.
                        _level = _levelsList[comboBoxLevel.SelectedIndex];
                    }
                }
                InsertionSupportInformation information = AssignInsertionInformation();
                LayoutDistributionCalculations calculations = new LayoutDistributionCalculations();
                _calculationsOK = calculations.CalculateDistributionForWall(_uiApp, placement, _number, information, false, _offsetChanged, _isLoaded);
                if (_calculationsOK)
                {
                    _goodOrder = calculations.GetOrderOK;
                    if (_goodOrder)
                    {
                        double hole = JalvoFen.Revit.UnitUtilities.UnitsFromApiConversionExtensionMethods.Document_Length_DUT_FromApi(calculations.GetHole, _document);
                        // _holeWidth keeps the unrounded gap in display units; only the label
                        // value below is rounded.
                        _holeWidth = hole;
                        hole = Math.Round(hole, 4);
                        // The gap is red when its rounded magnitude is below 0.001 but not zero,
                        // in either direction, and dark gray otherwise. Example: 0.0004 shows red,
                        // 0.0 and 0.25 show dark gray, -0.0004 shows red.
                        if (hole > 0)
                        {
                            if (hole < 0.001)
                            {
                                this.labelHole.BackColor = Color.Red;
                            }
                            else
                            {
                                this.labelHole.BackColor = Color.DarkGray;
                            }
                        }
                        else
                        {
                            if (hole < 0 && hole > -0.001)
                            {
                                this.labelHole.BackColor = Color.Red;
                            }
                            else
                            {
                                this.labelHole.BackColor = Color.DarkGray;
                            }
                        }
                        // The label shows two decimals while the color test above uses four, so a
                        // gap of 0.0004 is red but reads "0".
                        this.labelHole.Text = Math.Round(hole, 2).ToString();
                        // With no count chosen yet the field is filled from the calculation: the
                        // maximum count when everything was selected, once, then the normal count
                        // on later passes.
                        if (_number == 0)
                        {
                            if (_allSelected)
                            {
                                this.textBoxNumberOfFloorsToInsert.Text = calculations.GetMaxNumberOfFloorsToInsert.ToString();
                                _allSelected = false;
                            }
                            else
                            {
                                this.textBoxNumberOfFloorsToInsert.Text = calculations.GetNumberOfFloorsToInsert.ToString();
                            }
                        }

                        if (_offsetChanged)
                        {
                            this.textBoxNumberOfFloorsToInsert.Text = calculations.GetNumberOfFloorsToInsert.ToString();
                            _offsetChanged = false;
                        }
                        _maxNumberOfFloors = calculations.GetMaxNumberOfFloorsToInsert;
                        // Formula length = panel count × panel width in display units, rounded to
                        // two decimals. Example: 5 panels of 1.2 give 6.
                        this.labelFormulaLayputLength.Text = Math.Round(calculations.GetNumberOfFloorsToInsert * JalvoFen.Revit.UnitUtilities.UnitsFromApiConversionExtensionMethods.Document_Length_DUT_FromApi(settings.panelWidth, _document), 2).ToString();
                        this.labelLayoutLengthText.Text = Math.Round(JalvoFen.Revit.UnitUtilities.UnitsFromApiConversionExtensionMethods.Document_Length_DUT_FromApi(calculations.GetLength, _document), 2).ToString();
                        _floorInformation = calculations.GetFloorInformation;
                        InsertGroupFloors();
                        try
                        {
                            PointsCollector collector = new PointsCollector();
                            var points = collector.GetTopBottomPoints(_document, _floorInformation, _appCreation);
                            // Panel length is taken from the first floor's top and bottom points
                            // only; any failure, including an empty point list, leaves the
                            // previous label text in place.
                            double panelLength = points[0].bottom.DistanceTo(points[0].top);
                            panelLength = JalvoFen.Revit.UnitUtilities.UnitsFromApiConversionExtensionMethods.Document_Length_DUT_FromApi(panelLength, _document);
                            panelLength = Math.Round(panelLength, 2);
                            labelPanelLength.Text = panelLength.ToString();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        if (_update)
                        {
                            // When the support order is wrong while editing, the four supports are
                            // restored from the original supports stored on the first floor of the
                            // group, and the labels are refilled only for those still found in the
                            // document.
                            ElementId baseSupportId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalBaseSupportId);
                            ElementId endSupportId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalEndSupportId);
                            ElementId layoutBeginingSupportId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalLayoutBeginingId);
                            ElementId layoutEndSupportId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalLayoutEndId);
                            _baseSupport = CollectorUtils.GetElement(_document, baseSupportId);
                            _endSupport = CollectorUtils.GetElement(_document, endSupportId);
                            _layoutBeginingSupport = CollectorUtils.GetElement(_document, layoutBeginingSupportId);
                            _layoutEndSupport = CollectorUtils.GetElement(_document, layoutEndSupportId);
                            if (_baseSupport is not null)
                            {
                                labelBaseSupportWallName.Text = _baseSupport.Name + ", ID " + _baseSupport.Id;
                            }
                            if (_endSupport is not null)
                            {
                                labelEndSupportWallName.Text = _endSupport.Name + ", ID " + _endSupport.Id;
                            }
                            if (_layoutBeginingSupport is not null)
                            {
                                labelBaseDirectionWallName.Text = _layoutBeginingSupport.Name + ", ID " + _layoutBeginingSupport.Id;
                            }
                            if (_layoutEndSupport is not null)
                            {
                                labelEndFieldWallName.Text = _layoutEndSupport.Name + ", ID " + _layoutEndSupport.Id;
                            }
                        }
                        else
                        {
                            // Outside editing, a wrong order clears all four supports, so the user
                            // has to pick them again; _goodOrder is set back to true so the next
                            // run starts clean.
                            _baseSupport = null;
                            _endSupport = null;
                            _layoutBeginingSupport = null;
                            _layoutEndSupport = null;
                            labelBaseSupportWallName.Text = string.Empty;
                            labelEndSupportWallName.Text = string.Empty;
                            labelBaseDirectionWallName.Text = string.Empty;
                            labelEndFieldWallName.Text = string.Empty;
                            _goodOrder = true;
                            return;
                        }
                    }
                }
                else
                {
                    // When a new layout fails, the supports are cleared and the panel length is
                    // reset to "0" before any offset or order handling.
                    if (!_update)
                    {
                        _baseSupport = null;
                        _endSupport = null;
                        _layoutBeginingSupport = null;
                        _layoutEndSupport = null;
                        labelBaseSupportWallName.Text = string.Empty;
                        labelEndSupportWallName.Text = string.Empty;
                        labelBaseDirectionWallName.Text = string.Empty;
                        labelEndFieldWallName.Text = string.Empty;
                        this.labelPanelLength.Text = "0";
                        return;
                    }
                    // This runs when any one of the four bearings is in error; then every inposition
                    // width is zeroed in both settings and text boxes. Setting those texts raises the
                    // inposition TextChanged handlers, which call WriteValues and CalculationInvoke again.
                    if (calculations.LayoutBeginningOffsetError || calculations.LayoutEndOffsetError || calculations.StartOffsetError || calculations.EndOffsetError)
                    {
                        settings.inpositionDirectionWidth = 0;
                        textBoxInpositionDirection.Text = "0";
                        settings.inpositionFieldWidth = 0;
                        textBoxInpositionField.Text = "0";
                        settings.inpositionBaseWidth = 0;
                        textBoxInpositionBase.Text = "0";
                        settings.inpositionEndWidth = 0;
                        textBoxInpositionEnd.Text = "0";
                    }
                    if (!calculations.GetOrderOK)
                    {
                        _baseSupport = null;
                        _endSupport = null;
                        _layoutBeginingSupport = null;
                        _layoutEndSupport = null;
                        labelBaseSupportWallName.Text = string.Empty;
                        labelEndSupportWallName.Text = string.Empty;
                        labelBaseDirectionWallName.Text = string.Empty;
                        labelEndFieldWallName.Text = string.Empty;
                        _number = 0;
                        this.textBoxNumberOfFloorsToInsert.Text = "0";
                        _goodOrder = true;
                        // The wrong-order path here resets the count to zero both in the field and
                        // in _number, then calls ResetNumberOfFloors.
                        ResetNumberOfFloors();
                    }
                    if (calculations._WrongSelection)
                    {
                        _changedSupport = false;
                        if (_smartFloorsGroupForUpdate is not null)
                        {
                            if (_smartFloorsGroupForUpdate.Count > 0)
                            {
                                // The IDs are read from the first entry that has originalSupports.
                                for (int i = 0; i < _smartFloorsGroupForUpdate.Count; i++)
                                {
                                    if (_smartFloorsGroupForUpdate[i] is not null)
                                    {
                                        if (_smartFloorsGroupForUpdate[i].originalSupports is not null)
                                        {
                                            ElementId baseSupportId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[i].originalSupports.originalBaseSupportId);
                                            ElementId endSupportId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[i].originalSupports.originalEndSupportId);
                                            ElementId layoutBeginingSupportId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[i].originalSupports.originalLayoutBeginingId);
                                            ElementId layoutEndSupportId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[i].originalSupports.originalLayoutEndId);
                                            _baseSupport = CollectorUtils.GetElement(_document, baseSupportId);
                                            _endSupport = CollectorUtils.GetElement(_document, endSupportId);
                                            _layoutBeginingSupport = CollectorUtils.GetElement(_document, layoutBeginingSupportId);
                                            _layoutEndSupport = CollectorUtils.GetElement(_document, layoutEndSupportId);
                                            if (_baseSupport is not null)
                                            {
                                                labelBaseSupportWallName.Text = _baseSupport.Name + ", ID " + _baseSupport.Id;
                                            }
                                            if (_endSupport is not null)
                                            {
                                                labelEndSupportWallName.Text = _endSupport.Name + ", ID " + _endSupport.Id;
                                            }
                                            if (_layoutBeginingSupport is not null)
                                            {
                                                labelBaseDirectionWallName.Text = _layoutBeginingSupport.Name + ", ID " + _layoutBeginingSupport.Id;
                                            }
                                            if (_layoutEndSupport is not null)
                                            {
                                                labelEndFieldWallName.Text = _layoutEndSupport.Name + ", ID " + _layoutEndSupport.Id;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Failures while filling the label from stored floor data are ignored so the
                    // form stays usable.
                    try
                    {
                        SetPanelLenghtLabel();
                    }
                    catch
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Shows the stored length of the floor with the smallest floorDistance in the group being
        /// edited, converted to display units and rounded to two decimals. Null entries are
        /// skipped; if none have information, the length shown is 0.
        /// </summary>
        private void SetPanelLenghtLabel()
        {
            if (_smartFloorsGroupForUpdate is not null)
            {
                if (_smartFloorsGroupForUpdate.Count > 0)
                {
                    // Starting at double.MaxValue means any real distance replaces it; on equal
                    // distances the first floor found wins.
                    double minDist = double.MaxValue;
                    double lenght = 0;
                    for (int i = 0; i < _smartFloorsGroupForUpdate.Count; i++)
                    {
                        if (_smartFloorsGroupForUpdate[i] is not null)
                        {
                            if (_smartFloorsGroupForUpdate[i].floorGeneralInformation is not null)
                            {
                                if (_smartFloorsGroupForUpdate[i].floorGeneralInformation.floorDistance < minDist)
                                {
                                    minDist = _smartFloorsGroupForUpdate[i].floorGeneralInformation.floorDistance;
                                    lenght = _smartFloorsGroupForUpdate[i].floorGeneralInformation.floorLength;
                                }
                            }
                        }
                    }
                    lenght = JalvoFen.Revit.UnitUtilities.UnitsFromApiConversionExtensionMethods.Document_Length_DUT_FromApi(lenght, _document);
                    lenght = Math.Round(lenght, 2);
                    labelPanelLength.Text = lenght.ToString();
                }
            }
        }
        private void GetFloorTypes()
        {
            var floorTypes = FloorUtils.FloorTypes(_document);
            // The combo boxes are not cleared, and a name is added only when neither list has it
            // yet. This keeps both lists in the same order as _floorTypes, which the
            // SelectedIndexChanged handlers use for indexing, as long as type names are unique.
            if (_floorTypes is not null)
            {
                if (_floorTypes.Count > 0)
                {
                    _floorTypes.Clear();
                }
            }
            foreach (FloorType item in floorTypes)
            {
                if (!item.IsFoundationSlab)
                {
                    _floorTypes.Add(item);
                    if (!comboBoxPrecastFloorType.Items.Contains(item.Name) && !comboBoxCastInPlaceFloortType.Items.Contains(item.Name))
                    {
                        comboBoxPrecastFloorType.Items.Add(item.Name);
                        comboBoxCastInPlaceFloortType.Items.Add(item.Name);
                    }
                }
            }
            // Setting index 0 throws if no non-foundation floor type exists.
            comboBoxPrecastFloorType.SelectedIndex = 0;
            comboBoxCastInPlaceFloortType.SelectedIndex = 0;
        }

        private void GetLevels()
        {
            IList<Element> levelList = new FilteredElementCollector(_document).OfClass(typeof(Level)).ToElements();
            _levelsList = new List<Level>();
            foreach (Element level in levelList)
            {
                _levelsList.Add(level as Level);
            }
            // Levels are sorted before they are added to the combo box, so the combo index and
            // _levelsList index refer to the same level.
            _levelsList.Sort(new LevelListSorter());
            foreach (Level level in _levelsList)
            {
                this.comboBoxLevel.Items.Add(level.Name);
            }
            comboBoxLevel.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the input values of the interface to the application settings.
        /// </summary>
        /// <param name="initialUpdate"> When true it ignores the _calculation </param>
        public void WriteValues(bool initialUpdate = false)
        {
            // While the dialog first loads, settings are written only by the first fill; once it is
            // loaded every write takes the boxes, so that a value corrected after a refused layout
            // reaches the next calculation. Fields that are empty or do not parse keep their old
            // setting value.
            if (_calculationsOK || initialUpdate || _isLoaded)
            {
                if (textBoxWidth.Text.Length > 0)
                {
                    if (textConverterToNumber.ConvertToDouble(_document, textBoxWidth.Text) != null)
                    {
                        settings.panelWidth = (double)textConverterToNumber.ConvertToDouble(_document, textBoxWidth.Text);
                    }
                }
                if (textBoxlFloorPanelMaxLength.Text.Length > 0)
                {
                    if (textConverterToNumber.ConvertToDouble(_document, textBoxlFloorPanelMaxLength.Text) != null)
                    {
                        settings.panelLength = (double)textConverterToNumber.ConvertToDouble(_document, textBoxlFloorPanelMaxLength.Text);
                    }
                }
                if (textBoxInpositionBase.Text.Length > 0)
                {
                    if (textConverterToNumber.ConvertToDouble(_document, textBoxInpositionBase.Text) != null)
                    {
                        settings.inpositionBaseWidth = (double)textConverterToNumber.ConvertToDouble(_document, textBoxInpositionBase.Text);
                    }
                }
                if (textBoxInpositionEnd.Text.Length > 0)
                {
                    if (textConverterToNumber.ConvertToDouble(_document, textBoxInpositionEnd.Text) != null)
                    {
                        settings.inpositionEndWidth = (double)textConverterToNumber.ConvertToDouble(_document, textBoxInpositionEnd.Text);
                    }
                }
                if (textBoxInpositionDirection.Text.Length > 0)
                {
                    if (textConverterToNumber.ConvertToDouble(_document, textBoxInpositionDirection.Text) != null)
                    {
                        settings.inpositionDirectionWidth = (double)textConverterToNumber.ConvertToDouble(_document, textBoxInpositionDirection.Text);
                    }
                }
                if (textBoxInpositionField.Text.Length > 0)
                {
                    if (textConverterToNumber.ConvertToDouble(_document, textBoxInpositionField.Text) != null)
                    {
                        settings.inpositionFieldWidth = (double)textConverterToNumber.ConvertToDouble(_document, textBoxInpositionField.Text);
                    }
                }
                if (textBoxSmartFloorOffset.Text.Length > 0)
                {
                    if (textConverterToNumber.ConvertToDouble(_document, textBoxSmartFloorOffset.Text) != null)
                    {
                        settings.floorOffset = (double)textConverterToNumber.ConvertToDouble(_document, textBoxSmartFloorOffset.Text);
                    }
                }
            }
        }

        #endregion Public Methods

        #region Element Events

        /// <summary>Executes when the selected precast floor type changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void ComboBoxPrecastFloorType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
            }
            // This reads _floorTypes by the combo index, which depends on the two lists being
            // filled in the same order by GetFloorTypes.
            labelPrecastFloorThickness.Text = GeneralSmartFloorFuctions.GetFloorThicness(_document, _floorTypes[comboBoxPrecastFloorType.SelectedIndex]);
        }

        /// <summary>Executes when the selected cast-in-place floor type changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void ComboBoxCastInPlaceFloortType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
            }
            labelCastFloorThickness.Text = GeneralSmartFloorFuctions.GetFloorThicness(_document, _floorTypes[comboBoxCastInPlaceFloortType.SelectedIndex]);
        }

        /// <summary>Executes when the checked state of the Middle radio button changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void RadioButtonMiddle_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
                _layoutSupportChanged = true;
            }
            labelCurrentPanelWidth.Text = this.textBoxWidth.Text;
            CalculationInvoke();
        }

        /// <summary>Executes when the checked state of the Begining radio button changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void RadioButtonBegining_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
                _layoutSupportChanged = true;
            }
            labelCurrentPanelWidth.Text = this.textBoxWidth.Text;
            CalculationInvoke();
        }

        /// <summary>Executes when the checked state of the End radio button changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void RadioButtonEnd_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
                _layoutSupportChanged = true;
            }
            labelCurrentPanelWidth.Text = this.textBoxWidth.Text;
            CalculationInvoke();
        }

        /// <summary>Executes when the Click event of the buttonAdd button occurs.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void ButtonAdd_Click(object sender, System.EventArgs e)
        {
            if (textBoxNumberOfFloorsToInsert.Text.Length > 0)
            {
                int number = 0;
                if (textConverterToNumber.ConvertToInt(_document, textBoxNumberOfFloorsToInsert.Text) != null)
                {
                    number = (int)textConverterToNumber.ConvertToInt(_document, textBoxNumberOfFloorsToInsert.Text);
                }
                // The increment comes after the test, so the count stops at _maxNumberOfFloors.
                if (number < _maxNumberOfFloors)
                {
                    _number = number;
                    _number++;
                    textBoxNumberOfFloorsToInsert.Text = _number.ToString();
                    CalculationInvoke();
                }
            }
        }

        /// <summary>Executes when the Click event of the buttonDecrease button occurs.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void ButtonDecrease_Click(object sender, System.EventArgs e)
        {
            if (textBoxNumberOfFloorsToInsert.Text.Length > 0)
            {
                // Text that does not parse keeps -1, so the decrease is skipped and the count
                // never goes below 0.
                int number = -1;
                if (textConverterToNumber.ConvertToInt(_document, textBoxNumberOfFloorsToInsert.Text) != null)
                {
                    number = (int)textConverterToNumber.ConvertToInt(_document, textBoxNumberOfFloorsToInsert.Text);
                }
                if (number >= 1)
                {
                    _number = number;
                    _number--;
                    textBoxNumberOfFloorsToInsert.Text = _number.ToString();
                    CalculationInvoke();
                }
            }
        }

        /// <summary>Executes when the text in the Number textBox changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxNumberOfFloorsToInsert_TextChanged(object sender, System.EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
            }
            if (textBoxNumberOfFloorsToInsert.Text.Length > 0)
            {
                int number = 0;
                if (textConverterToNumber.ConvertToInt(_document, textBoxNumberOfFloorsToInsert.Text) != null)
                {
                    number = (int)textConverterToNumber.ConvertToInt(_document, textBoxNumberOfFloorsToInsert.Text);
                }
                if (number >= 1)
                {
                    _number = number;
                    // Writing the parsed value back re-enters this handler once; the second pass
                    // parses the same number, writes the same text and runs the calculation again.
                    // Values below 1 leave _number unchanged and skip the calculation.
                    textBoxNumberOfFloorsToInsert.Text = _number.ToString();
                    CalculationInvoke();
                }
            }
        }

        /// <summary>Executes when the text in the Width textBox changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxWidth_TextChanged(object sender, System.EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
            }
            if (textBoxWidth.Text.Length > 0)
            {
                if (textConverterToNumber.ConvertToDouble(_document, textBoxWidth.Text) != null)
                {
                    // A new panel width resets the count to 0, so the next calculation fills in
                    // the count itself.
                    _number = 0;
                    settings.panelWidth = (double)textConverterToNumber.ConvertToDouble(_document, textBoxWidth.Text);
                }
            }
            labelCurrentPanelWidth.Text = this.textBoxWidth.Text;
            CalculationInvoke();
        }

        /// <summary>Executes when the form is closing.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void FormInsertSmartFloors_FormClosing(object sender, FormClosingEventArgs e)
        {
            locationX = this.Location.X;
            locationY = this.Location.Y;

            formHeight = this.Height;
            formWidth = this.Width;
        }

        /// <summary>
        /// Restores the last stored location and size of the form, or places it at the default location.
        /// </summary>
        private void SetPosition()
        {
            // A stored X of 0 is read as "no saved position"; then only the location is set and
            // the designer size is kept.
            if (locationX != 0)
            {
                this.Location = new System.Drawing.Point(locationX, locationY);
                this.Size = new System.Drawing.Size(formWidth, formHeight);
            }
            else
            {
                this.Location = new System.Drawing.Point(100, 100);
            }
        }

        /// <summary>Executes when the textBox Text changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxInpositionBase_TextChanged(object sender, EventArgs e)
        {
            _offsetChanged = true;
            this.WriteValues(false);
            CalculationInvoke();
            if (_update)
            {
                _valueChanged = true;
            }
        }

        /// <summary>Executes when the textBox Text changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxInpositionEnd_TextChanged(object sender, EventArgs e)
        {
            _offsetChanged = true;
            this.WriteValues(false);
            CalculationInvoke();
            if (_update)
            {
                _valueChanged = true;
            }
        }

        /// <summary>Executes when the textBox Text changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxInpositionDirection_TextChanged(object sender, EventArgs e)
        {
            _offsetChanged = true;
            this.WriteValues(false);
            CalculationInvoke();
            if (_update)
            {
                _valueChanged = true;
                // The layout support changes are flagged only after the form has loaded, so the
                // text set during setup is not counted as a user edit.
                if (_isLoaded)
                {
                    _layoutSupportChanged = true;
                }
            }
        }

        /// <summary>Executes when the textBox Text changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxInpositionField_TextChanged(object sender, EventArgs e)
        {
            _offsetChanged = true;
            this.WriteValues(false);
            CalculationInvoke();
            if (_update)
            {
                _valueChanged = true;
                if (_isLoaded)
                {
                    _layoutSupportChanged = true;
                }
            }
        }

        /// <summary>Executes when the textBox Text changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxSmartFloorOffset_TextChanged(object sender, EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
            }
            // The floor offset is not part of the layout, so this handler stores the value without
            // starting a new calculation.
            this.WriteValues(false);
        }

        /// <summary>
        /// Checks if the Geroup name is free of if the smart floor group already exist
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxSmartFloorGroupId_TextChanged(object sender, EventArgs e)
        {
            // For a new group an existing name only triggers a warning, and the text stays as
            // typed.
            if (!_update)
            {
                if (textBoxSmartFloorGroupId.Text.Length > 0)
                {
                    if (CheckForExistingGroup(textBoxSmartFloorGroupId.Text))
                    {
                        ProgressUtilities.Hide();
                        MessageBox.Show(Ac.Mui.Localization.GetString("messageGroupExist"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                if (textBoxSmartFloorGroupId.Text.Length > 0)
                {
                    if (_update)
                    {
                        // The name compare ignores case. Any different name marks the edit as a
                        // rename, but the flag is cleared again if that name belongs to another
                        // group.
                        if (!_groupName.ToLower().Equals(textBoxSmartFloorGroupId.Text.ToLower()))
                        {
                            _onlyRename = true;
                        }
                    }

                    if (CheckForExistingGroup(textBoxSmartFloorGroupId.Text))
                    {
                        ProgressUtilities.Hide();
                        _onlyRename = false;
                        MessageBox.Show(Ac.Mui.Localization.GetString("messageGroupExist"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Putting the old name back raises this handler once more; the old name
                        // matches _groupName, so no rename is flagged.
                        textBoxSmartFloorGroupId.Text = _groupName;
                    }
                }
            }
        }

        /// <summary>Executes when the longest panel textBox is left: the layout is calculated for the typed length.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void TextBoxlFloorPanelMaxLength_Leave(object sender, EventArgs e)
        {
            // Not on each key: a length half typed is shorter than any span, and a new group's failed layout
            // clears its supports. An empty box or one that does not parse keeps the length before it.
            WriteValues();
            CalculationInvoke();
        }

        /// <summary>Executes when the void spacing checkBox is ticked or cleared: the void-spacing list follows it.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void CheckBoxInserHolesPrecast_CheckedChanged(object sender, EventArgs e)
        {
            CheckForVoidSpacingCombobox();
        }

        /// <summary>Keeps the dialog's figures in the settings file, for Load settings to read back.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void ButtonSaveSettings_Click(object sender, EventArgs e)
        {
            WriteValues();
            // Saving is best effort, as for the parameter configuration.
            try
            {
                ApplicationData.SerializeXml(settings, GlobalParameters.SettingsFile);
            }
            catch
            {
            }
        }

        /// <summary>Reads the figures of the settings file back into the dialog; without a readable file nothing changes.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void ButtonLoadSettings_Click(object sender, EventArgs e)
        {
            SettingsParameters saved = null;
            try
            {
                saved = (SettingsParameters)ApplicationData.DeserializeXml(typeof(SettingsParameters), GlobalParameters.SettingsFile);
            }
            catch
            {
            }

            if (saved != null)
            {
                settings = saved;
                FillFromSettings();
            }
        }

        /// <summary>
        /// Deletes the group's floors, with their records and the void spacings they host, and closes the
        /// dialog so that the command keeps the deletion.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>
        /// instance containing the event data.
        /// </param>
        private void ButtonDeleteGroup_Click(object sender, EventArgs e)
        {
            DeleteGroupFloors();
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion Element Events
    }
}
