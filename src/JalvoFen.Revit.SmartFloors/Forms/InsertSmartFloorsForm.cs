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
    /// <summary>
    /// Form for inserting and updating smart floor groups.
    /// </summary>
    public partial class InsertSmartFloorsForm : Form, IF1Help
    {
        /// <summary>
        /// reset the number of floors with 0
        /// </summary>
        private void ResetNumberOfFloors()
        {
            // Runs only while updating an existing group with loaded smart floors; with no group
            // or no floors there is nothing to reset.
            if (_smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0 && _smartFloors != null &&
                _smartFloors.Count > 0)
            {
                // Without the floors schema no entity can be read or written, so nothing is reset,
                // not even the in-memory counts.
                var schema = GeneralSmartFloorFuctions.SchemaForFloors(_document);

                if (schema != null)
                {
                    // Clears the count on every floor in the update group first, so no floor keeps
                    // a stale number even if its stored entity cannot be rewritten below.
                    for (var i = 0; i < _smartFloorsGroupForUpdate.Count; i++)
                    {
                        _smartFloorsGroupForUpdate[i].floorGeneralInformation.numberOfFloors = 0;
                    }

                    for (var i = 0; i < _smartFloors.Count; i++)
                    {
                        // Only the floors of the group's own name, in its own case, are reset.
                        if (string.Equals(_groupName, _smartFloors[i].floorGeneralInformation.groupName, StringComparison.Ordinal))
                        {
                            try
                            {
                                // The in-memory count is cleared before the element lookup, so it
                                // stays zero even if the stored entity write below fails.
                                _smartFloors[i].floorGeneralInformation.numberOfFloors = 0;
                                Element elem = CollectorUtils.GetElement(_document, _smartFloors[i].floorGeneralInformation.smartFloorId);
                                Entity entity = elem.GetEntity(schema);
                                // The whole smart floor is serialized again with its count at zero
                                // and stored back in the element's "SmartFloorInformation" field,
                                // so the document keeps the reset value.
                                var serializedInformation = Serializer.SerializeXml(_smartFloors[i]);
                                entity.Set<string>("SmartFloorInformation", serializedInformation);
                                elem.SetEntity(entity);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// assign insertion support information
        /// </summary>
        /// <returns>InsertionSupportInformation object</returns>
        private InsertionSupportInformation AssignInsertionInformation()
        {
            // Builds a fresh object on each call from the current supports, settings and control
            // values; nothing earlier is reused.
            var insertionInformation = new InsertionSupportInformation();

            insertionInformation.baseSupport = _baseSupport;
            insertionInformation.endSupport = _endSupport;

            insertionInformation.layoutBeginingSupport = _layoutBeginingSupport;
            insertionInformation.layoutEndSupport = _layoutEndSupport;

            insertionInformation.baseImposition = settings.inpositionBaseWidth;
            insertionInformation.endImposition = settings.inpositionEndWidth;
            insertionInformation.layoutBeginingImposition = settings.inpositionDirectionWidth;
            insertionInformation.layoutEndImposition = settings.inpositionFieldWidth;
            insertionInformation.floorOffset = settings.floorOffset;
            insertionInformation.level = _level;
            insertionInformation.inserVoidSpaces = checkBoxInserHolesPrecast.Checked;
            // Assumes both floor type combo boxes have a selection; a SelectedIndex of -1 makes
            // the list index throw.
            insertionInformation.precastFloorType = _floorTypes[comboBoxPrecastFloorType.SelectedIndex];
            insertionInformation.castInPlaceFloorType = _floorTypes[comboBoxCastInPlaceFloortType.SelectedIndex];
            insertionInformation.panelLength = settings.panelLength;
            insertionInformation.panelWidth = settings.panelWidth;
            // The precast thickness is passed on as the label text, not as a number.
            insertionInformation.precastFloorThickness = labelPrecastFloorThickness.Text;
            insertionInformation.numberOfFloors = _number;

            // Parameter names are set only when chosen, so an empty or null name leaves the
            // object's default in place.
            if (!string.IsNullOrEmpty(_widthParameterName))
            {
                insertionInformation.widthParameterName = _widthParameterName;
            }

            if (!string.IsNullOrEmpty(_lengthParameterName))
            {
                insertionInformation.lengthParameterName = _lengthParameterName;
            }

            return insertionInformation;
        }

        /// <summary>
        ///     Ok button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The floors are made once more for the boxes and types as they are last.
            WriteValues();
            CalculationInvoke();
            // A failed calculation leaves no layout to keep, and a new group takes no name of another.
            if (!_calculationsOK)
            {
                return;
            }
            if (!_update && CheckForExistingGroup(textBoxSmartFloorGroupId.Text))
            {
                MessageBox.Show(Ac.Mui.Localization.GetString("messageGroupExist"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The chosen width and length parameter names are saved before the dialog closes, so
            // the next load can restore them.
            SaveSelectedParametersConfiguration();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Save the selected parameter configuration in a serialized file
        /// </summary>
        private void SaveSelectedParametersConfiguration()
        {
            // Saving the configuration is best effort; any failure is swallowed so it never blocks
            // the OK result.
            try
            {
                _parameterSettings = new WidthLengthParameterConfiguration();
                _parameterSettings.widthParameterName = _widthParameterName;
                _parameterSettings.lengthParameterName = _lengthParameterName;
                ApplicationData.SerializeXml(_parameterSettings, GlobalParameters.ParameterConfigurationFile);
            }
            catch
            {
            }
        }

        /// <summary>
        ///     Select base support wall bttn event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonBaseSupport_Click(object sender, EventArgs e)
        {
            // While updating, choosing a support again marks the values as changed so the group is
            // recalculated.
            if (_update)
            {
                _valueChanged = true;
            }

            // Field values are written back before closing, so they survive when the form is
            // reopened after the wall pick.
            WriteValues();
            // Yes, not OK, tells the caller to pick a support; ExitCode says which one, and
            // initLoad false makes the next load skip first-time setup.
            DialogResult = DialogResult.Yes;
            ExitCode = "BaseSupport";
            initLoad = false;
            Close();
        }

        /// <summary>
        ///     Select end support wall bttn event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonEndSupport_Click(object sender, EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
            }

            WriteValues();
            DialogResult = DialogResult.Yes;
            ExitCode = "EndSupport";
            initLoad = false;
            Close();
        }

        /// <summary>
        ///     Select layout begining support bttn event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonBaseDirection_Click(object sender, EventArgs e)
        {
            // A layout support drives the panel layout, so changing it also sets
            // _layoutSupportChanged, unlike the base and end supports.
            if (_update)
            {
                _valueChanged = true;
                _layoutSupportChanged = true;
            }

            WriteValues();
            DialogResult = DialogResult.Yes;
            ExitCode = "BaseDirection";
            initLoad = false;
            Close();
        }

        /// <summary>
        ///     Select layout end support bttn event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonEndPoint_Click(object sender, EventArgs e)
        {
            if (_update)
            {
                _valueChanged = true;
                _layoutSupportChanged = true;
            }

            WriteValues();
            DialogResult = DialogResult.Yes;
            ExitCode = "EndPoint";
            initLoad = false;
            Close();
        }

        /// <summary>
        ///     Form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInsertSmartFloors_Load(object sender, EventArgs e)
        {
            // The load handler runs again each time the form reopens after a support pick; steps
            // under initLoad run only on a first load, and initLoad is set back to true at the
            // end.
            SetPosition();
            
            if (initLoad)
            {
                // The parameter configuration is read from file once; a later first load with
                // settings already held skips it.
                if (_parameterSettings == null)
                {
                    LoadSelectedParametersConfiguration();
                }
            }

            toolStripStatusLabelInformation.Text = string.Empty;

            if (_layoutBeginingSupport != null && _layoutEndSupport != null)
            {
                CheckIfLocationLinesAreParrarel();
            }

            if (initLoad)
            {
                if (_isSmartFloor)
                {
                    buttonDeleteGroup.Visible = true;
                }
                else
                {
                    buttonDeleteGroup.Visible = false;
                }

                if (fileNames == null)
                {
                    // Void spacing file names are read once and kept for later loads.
                    fileNames = DirectoryVoidSpacingsExtractor.GetFileNames();
                }

                if (comboBoxSlectVoidSpacing.Items.Count == 0)
                {
                    foreach (var fileName in fileNames)
                    {
                        comboBoxSlectVoidSpacing.Items.Add(fileName);
                    }
                }

                if (comboBoxSlectVoidSpacing.Items.Count > 0)
                {
                    // Assumes _selectedIndex is inside the item range; a value outside it makes
                    // the assignment throw.
                    comboBoxSlectVoidSpacing.SelectedIndex = _selectedIndex;
                }
                else
                {
                    // With no void spacing files, inserting holes cannot be chosen, so both
                    // controls are disabled.
                    checkBoxInserHolesPrecast.Enabled = false;
                    comboBoxSlectVoidSpacing.Text = "";
                    comboBoxSlectVoidSpacing.Enabled = false;
                }

                if (comboBoxSlectVoidSpacing.Items.Count > 0)
                {
                    CheckForVoidSpacingCombobox();
                }

                textBoxNumberOfFloorsToInsert.Text = _number.ToString();

                // Defaults are in internal feet: 100 / 25.4 and 1000 / 25.4 are given in
                // millimetres, 100 mm is about 3.937 in, which feeds the panel sizes; the other
                // offsets start at zero.
                settings = new JalvoFen.Revit.SmartFloors.Common.SettingsParameters(0, 0, 0, 0, 100 / 25.4, 1000 / 25.4, 0);
            }

            // For a new layout the labels come from the picked supports; in update mode they are
            // set after the calculation below.
            if (_smartFloorsGroupForUpdate == null || _smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count == 0)
            {
                SetSelectedSupportsInformation();
            }

            if (initLoad && _levelsList == null)
            {
                GetLevels();
            }

            var levelFound = false;

            if (_document.ActiveView.ViewType == ViewType.FloorPlan && _document.ActiveView.GenLevel != null)
            {
                levelFound = true;

                // The plan's level, in any slot, is chosen as the dialog opens; after a pick the
                // dialog keeps the level chosen since, as an update keeps the group's own.
                if (initLoad && comboBoxLevel.Items.IndexOf(_document.ActiveView.GenLevel.Name) >= 0)
                {
                    comboBoxLevel.SelectedIndex = comboBoxLevel.Items.IndexOf(_document.ActiveView.GenLevel.Name);
                }
            }

            // Without a floor plan level the level is derived from the base and end supports, and
            // only when both are picked.
            if (!levelFound && _baseSupport != null && _endSupport != null)
            {
                ChangeSelectedLevel();
            }

            if (_levelsList != null && _levelsList.Count > 0)
            {
                // Assumes comboBoxLevel has a selection that matches _levelsList by index.
                _level = _levelsList[comboBoxLevel.SelectedIndex];
            }

            SetControls();
            EnableDisableSaveSettingsAndNoteAllSelected();

            if (initLoad)
            {
                FillFromSettings();
                GetFloorTypes();
                labelCurrentPanelWidth.Text = textBoxWidth.Text;
            }

            // Update mode needs both the picked floor and a loaded group. The group's values fill the
            // dialog when it opens; after a pick it keeps what the user chose.
            if (initLoad && (_selectedFloor != null) && (_smartFloorsGroupForUpdate != null) && (_smartFloorsGroupForUpdate.Count > 0))
            {
                _update = true;

                try
                {
                    SetPanelLenghtLabel();
                }
                catch
                {
                }

                // Fields are cleared so the existing floors can fill them below; only empty fields
                // are filled.
                textBoxInpositionBase.Text = string.Empty;
                textBoxInpositionEnd.Text = string.Empty;
                textBoxInpositionDirection.Text = string.Empty;
                textBoxInpositionField.Text = string.Empty;
                textBoxWidth.Text = string.Empty;

                checkBoxInserHolesPrecast.Checked = CheckForGroupVoidSpacings();
                
                if (!string.IsNullOrEmpty(_insertedVoidSpacingName))
                {
                    SetVoidSpacingType();
                }

                SetPrecastFloorType();
                SetCastInPlaseFloor();

                Parameter param = ParameterUtilsAc.GetParameter(_selectedFloor, BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);

                if ((param != null) && (param.StorageType == StorageType.Double))
                {
                    textBoxSmartFloorOffset.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(param.AsDouble(), _document).ToString();
                }

                // When supports changed, a remembered floor count no longer fits, so it is
                // cleared.
                if (CheckIfWallWereModified())
                {
                    if (_rememberNumberOfFloors)
                    {
                        textBoxNumberOfFloorsToInsert.Text = string.Empty;
                    }
                }

                // Takes the first non-zero value for each field across the group and stops once
                // all five fields are filled.
                foreach (var smart in _smartFloorsGroupForUpdate)
                {
                    FillDataFieldsFromExistingSmartFloors(smart);

                    if (!(string.IsNullOrEmpty(textBoxInpositionBase.Text.Trim())) &&
                        !(string.IsNullOrEmpty(textBoxInpositionEnd.Text.Trim())) &&
                        !(string.IsNullOrEmpty(textBoxInpositionDirection.Text.Trim())) &&
                        !(string.IsNullOrEmpty(textBoxInpositionField.Text.Trim())) &&
                        !(string.IsNullOrEmpty(textBoxWidth.Text.Trim())))
                    {
                        break;
                    }
                }

                // Fields no floor could fill get 0, so WriteValues can parse them.
                WriteZerosForEmptyInpositionFields();
                WriteValues(true);
                ChangeSelectedLevelByFloor(_selectedFloor);
                SelectFloorsInProject();
                _viewAdjusted = false;
            }

            if (_update)
            {
                // The controls of the mode not in use are disposed, not hidden, so they cannot be
                // used again on this form instance.
                textBoxSmartFloorGroupId.Dispose();
                _calculate = true;
            }
            else
            {
                comboBoxExistingGroups.Dispose();
            }

            tableLayoutGroupName.ColumnCount = 1;
            CalculationInvoke();

            // When the calculation fails in update mode, the supports are reloaded from the
            // group's stored original IDs instead of the current picks.
            if (_smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0 && _calculationsOK)
            {
                SetSelectedSupportsInformation();
            }
            else if (_smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0 && !_calculationsOK)
            {
                SetSelectedSupportsInformation(true);
            }

            if (_update && initLoad)
            {
                SelectCastInPlacePositionOnUpdate();
            }

            _isLoaded = true;

            // Any floor whose base or end support is missing or changed sets _changedSupport;
            // errors on a single floor are ignored.
            if (_smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0)
            {
                _listOfFloorsInfo = new List<SmartFloorUpdateInformation>();
                ExternalCommandUpdate.ExtractFloorsWithDifferentSupports(_document, _appCreation, _smartFloorsGroupForUpdate, _listOfFloorsInfo);

                if (_listOfFloorsInfo != null && _listOfFloorsInfo.Count > 0)
                {
                    foreach (var info in _listOfFloorsInfo)
                    {
                        if (info != null)
                        {
                            try
                            {
                                if (((info.smartFloor.baseSupport != null) && !info.baseExists) || info.baseChanged ||
                                    ((info.smartFloor.endSupport != null) && !info.endExists) || info.endChanged)
                                {
                                    _changedSupport = true;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            // Set last, so a reopen after a support pick, which sets it to false, skips first-time
            // setup only for that one load.
            initLoad = true;
        }

        /// <summary>
        /// Load a serialized configuration file for width and length parameter
        /// </summary>
        private void LoadSelectedParametersConfiguration()
        {
            _parameterSettings = new WidthLengthParameterConfiguration();

            try
            {
                // A missing or unreadable file leaves the settings null, so the stored names are
                // not restored.
                _parameterSettings = (WidthLengthParameterConfiguration)ApplicationData.DeserializeXml(_parameterSettings.GetType(), GlobalParameters.ParameterConfigurationFile);
            }
            catch
            {
                _parameterSettings = null;
            }

            if (_parameterSettings != null)
            {
                var subTrans = new SubTransaction(_document);
                var category = _document.Settings.Categories[BuiltInCategory.OST_Floors];
                Floor dummyFloor = null;
                var listOfElements = CollectorUtils.GetElementsOfCategory(_document, category, null);

                // Shared parameters are looked up on an existing floor; when the document has
                // none, a temporary floor is made inside a subtransaction for the lookup.
                if (listOfElements == null || (listOfElements != null && listOfElements.Count == 0))
                {
                    try
                    {
                        subTrans.Start();
                        dummyFloor = FloorUtils.CreateDummyFloor(_document);
                        subTrans.Commit();
                    }
                    catch
                    {
                        // Rolls back only while the subtransaction is still open or in error, so a
                        // failed creation leaves nothing in the document.
                        if ((subTrans.GetStatus() == TransactionStatus.Started) || (subTrans.GetStatus() == TransactionStatus.Error))
                        {
                            subTrans.RollBack();
                        }
                    }
                }

                Parameter widthParameter = null;
                Parameter lengthParameter = null;

                if (dummyFloor != null)
                {
                    listOfElements = new List<Element>();
                    listOfElements.Add(dummyFloor);
                }

                if ((listOfElements != null) && (listOfElements.Count > 0))
                {
                    foreach (var element in listOfElements)
                    {
                        if (element != null)
                        {
                            widthParameter = GeneralSmartFloorFuctions.GetSharedParameterFromElementByName(element, _parameterSettings.widthParameterName);
                            lengthParameter = GeneralSmartFloorFuctions.GetSharedParameterFromElementByName(element, _parameterSettings.lengthParameterName);
                            // Only the first non-null element is checked, assuming all floors
                            // expose the same shared parameters.
                            break;
                        }
                    }
                }

                // A stored name is taken only when the parameter exists in this document, so stale
                // names are dropped.
                if (widthParameter != null)
                {
                    _widthParameterName = _parameterSettings.widthParameterName;
                    labelWidthParameter.Text = _widthParameterName;
                }

                if (lengthParameter != null)
                {
                    _lengthParameterName = _parameterSettings.lengthParameterName;
                    labelLengthParameter.Text = _lengthParameterName;
                }

                // The temporary floor is deleted again so the lookup leaves the document
                // unchanged.
                if (dummyFloor != null)
                {
                    subTrans.Start();
                    try
                    {
                        DocumentUtils.DeleteElement(_document, dummyFloor);
                        subTrans.Commit();
                    }
                    catch
                    {
                        if ((subTrans.GetStatus() == TransactionStatus.Started) || (subTrans.GetStatus() == TransactionStatus.Error))
                        {
                            subTrans.RollBack();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set the label with information for each selected support
        /// </summary>
        /// <param name="onlyExisting">Used for the case when no support wall is selected (update data)</param>
        private void SetSelectedSupportsInformation(bool onlyExisting = false)
        {
            if (onlyExisting == false)
            {
                if (_baseSupport != null)
                {
                    labelBaseSupportWallName.Text = _baseSupport.Name + ", ID " + _baseSupport.Id;
                }

                if (_endSupport != null)
                {
                    labelEndSupportWallName.Text = _endSupport.Name + ", ID " + _endSupport.Id;
                }

                if (_layoutBeginingSupport != null)
                {
                    labelBaseDirectionWallName.Text = _layoutBeginingSupport.Name + ", ID " + _layoutBeginingSupport.Id;
                }

                if (_layoutEndSupport != null)
                {
                    labelEndFieldWallName.Text = _layoutEndSupport.Name + ", ID " + _layoutEndSupport.Id;
                }
            }
            else
            {
                if (_smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0)
                {
                    // The original support IDs are always read from the first floor of the group;
                    // the others are assumed to share them.
                    var baseId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalBaseSupportId);
                    var endId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalEndSupportId);

                    var baseLLId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalLayoutBeginingId);
                    var endLLId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalLayoutEndId);

                    _originalSupportsInfo = _smartFloorsGroupForUpdate[0].originalSupports;

                    _baseSupport = CollectorUtils.GetElement(_document, baseId);
                    _endSupport = CollectorUtils.GetElement(_document, endId);
                    _layoutBeginingSupport = CollectorUtils.GetElement(_document, baseLLId);
                    _layoutEndSupport = CollectorUtils.GetElement(_document, endLLId);
                    // Calls itself with the default flag to fill the labels from the supports it
                    // just reloaded.
                    SetSelectedSupportsInformation();
                }
            }
        }

        /// <summary>
        ///  Use settings to fill the fields
        /// </summary>
        private void FillFromSettings()
        {
            // Each box's handler writes the boxes back into settings, so the figures are read from a copy
            // taken before the first box changes.
            var values = new SettingsParameters(settings.inpositionBaseWidth, settings.inpositionEndWidth, settings.inpositionDirectionWidth,
                settings.inpositionFieldWidth, settings.panelWidth, settings.panelLength, settings.floorOffset);
            textBoxWidth.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(values.panelWidth, _document).ToString();
            textBoxInpositionBase.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(values.inpositionBaseWidth, _document).ToString();
            textBoxInpositionEnd.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(values.inpositionEndWidth, _document).ToString();
            textBoxInpositionDirection.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(values.inpositionDirectionWidth, _document).ToString();
            textBoxInpositionField.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(values.inpositionFieldWidth, _document).ToString();
            textBoxlFloorPanelMaxLength.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(values.panelLength, _document).ToString();
            textBoxSmartFloorOffset.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(values.floorOffset, _document).ToString();
        }

        /// <summary>
        ///     Enable / disable controls method
        /// </summary>
        private void EnableDisableSaveSettingsAndNoteAllSelected()
        {
            if (_baseSupport != null && _endSupport != null && _layoutBeginingSupport != null && _layoutEndSupport != null)
            {
                buttonSaveSettings.Enabled = true;
                buttonLoadSettings.Enabled = true;
                _allSelected = true;
            }
            else
            {
                buttonSaveSettings.Enabled = false;
                buttonLoadSettings.Enabled = false;
                _allSelected = false;
            }
        }

        /// <summary>
        /// Fill data fields from existing smart floors
        /// </summary>
        /// <param name="smart">Smart floor</param>
        private void FillDataFieldsFromExistingSmartFloors(SmartFloor smart)
        {
            // An offset of zero counts as unset, so a later floor in the group may still fill the
            // field.
            if (smart.baseSupport != null && Math.Abs(smart.baseSupport.baseSupportOffset) > 0 &&
                                  string.IsNullOrEmpty(textBoxInpositionBase.Text.Trim()))
            {
                textBoxInpositionBase.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(smart.baseSupport.baseSupportOffset, _document).ToString();
            }

            if (smart.endSupport != null && Math.Abs(smart.endSupport.endSupportOffset) > 0 &&
                string.IsNullOrEmpty(textBoxInpositionEnd.Text.Trim()))
            {
                textBoxInpositionEnd.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(smart.endSupport.endSupportOffset, _document).ToString();
            }

            if (smart.layoutBeginingSupport != null && Math.Abs(smart.layoutBeginingSupport.layoutBeginingOffset) > 0 &&
                string.IsNullOrEmpty(textBoxInpositionDirection.Text.Trim()))
            {
                textBoxInpositionDirection.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(smart.layoutBeginingSupport.layoutBeginingOffset, _document).ToString();
            }

            if (smart.layoutEndSupport != null && Math.Abs(smart.layoutEndSupport.layoutEndOffset) > 0 &&
                string.IsNullOrEmpty(textBoxInpositionField.Text.Trim()))
            {
                textBoxInpositionField.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(smart.layoutEndSupport.layoutEndOffset, _document).ToString();
            }

            if (_rememberNumberOfFloors && smart.floorGeneralInformation != null)
            {
                textBoxNumberOfFloorsToInsert.Text = smart.floorGeneralInformation.numberOfFloors.ToString();
                _number = smart.floorGeneralInformation.numberOfFloors;
            }

            // Cast-in-place floors are skipped, so the width comes from a precast panel.
            if (smart.floorGeneralInformation != null && !smart.floorGeneralInformation.castFloor && string.IsNullOrEmpty(textBoxWidth.Text.Trim()))
            {
                textBoxWidth.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(smart.floorGeneralInformation.floorWidth, _document).ToString();
            }
        }

        /// <summary>
        /// Write 0 instead of empty value for the inposition fields
        /// </summary>
        private void WriteZerosForEmptyInpositionFields()
        {
            if (string.IsNullOrEmpty(textBoxInpositionBase.Text.Trim()))
            {
                textBoxInpositionBase.Text = "0";
            }

            if (string.IsNullOrEmpty(textBoxInpositionEnd.Text.Trim()))
            {
                textBoxInpositionEnd.Text = "0";
            }

            if (string.IsNullOrEmpty(textBoxInpositionDirection.Text.Trim()))
            {
                textBoxInpositionDirection.Text = "0";
            }

            if (string.IsNullOrEmpty(textBoxInpositionField.Text.Trim()))
            {
                textBoxInpositionField.Text = "0";
            }
        }

        /// <summary>
        /// Set the cast in place position on update
        /// </summary>
        private void SelectCastInPlacePositionOnUpdate()
        {
            // Stored positions are compared lower-case; an unknown value leaves the radio buttons
            // as they are.
            if (!string.IsNullOrEmpty(_originalSupportsInfo.castInPlacePosition))
            {
                if (_originalSupportsInfo.castInPlacePosition.ToLower().Equals("begining"))
                {
                    radioButtonBegining.Checked = true;
                }
                else if (_originalSupportsInfo.castInPlacePosition.ToLower().Equals("end"))
                {
                    radioButtonEnd.Checked = true;
                }
                else if (_originalSupportsInfo.castInPlacePosition.ToLower().Equals("middle"))
                {
                    radioButtonMiddle.Checked = true;
                }

                // The state is checked again after the radio button change, so a support change
                // still counts as a changed value.
                _valueChanged = CheckIfWallWereModified();
            }
        }

        /// <summary>
        /// Check if support wall were modified
        /// </summary>
        /// <returns>True or false</returns>
        private bool CheckIfWallWereModified()
        {
            // Outside update mode, or without a group or original info, nothing counts as
            // modified.
            if (_update && _smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0 && _originalSupportsInfo != null)
            {
                // A group not flagged as newFloors always counts as modified and never keeps its
                // floor count.
                if (_originalSupportsInfo != null && !_originalSupportsInfo.newFloors)
                {
                    _rememberNumberOfFloors = false;
                    return true;
                }

                var changed = false;

                if (_baseSupport != null)
                {
                    Line line = null;
                    LayoutDistributionCalculations.GetLocationLineForSupport(_baseSupport, ref line);
                    var startPoint = CurveUtils.GetEndPoint(line, 0);
                    var endPoint = CurveUtils.GetEndPoint(line, 1);

                    // Each end point must match the stored one within 0.001 internal units (feet)
                    // per axis; start and end are compared in order, so a reversed line counts as
                    // moved.
                    if (Math.Abs(startPoint.X - _originalSupportsInfo.originalBaseSupportX1) > 0.001 ||
                        Math.Abs(startPoint.Y - _originalSupportsInfo.originalBaseSupportY1) > 0.001 ||
                        Math.Abs(startPoint.Z - _originalSupportsInfo.originalBaseSupportZ1) > 0.001 ||
                        Math.Abs(endPoint.X - _originalSupportsInfo.originalBaseSupportX2) > 0.001 ||
                        Math.Abs(endPoint.Y - _originalSupportsInfo.originalBaseSupportY2) > 0.001 ||
                        Math.Abs(endPoint.Z - _originalSupportsInfo.originalBaseSupportZ2) > 0.001)
                    {
                        changed = true;
                    }

                    // Type and thickness are checked only for walls; other support elements are
                    // compared by location only.
                    if (_baseSupport is Wall)
                    {
                        if ((_baseSupport as Wall).WallType.Id.IntOrLong() != _originalSupportsInfo.originalBaseSupportTypeId)
                        {
                            changed = true;
                        }

                        if (Math.Abs(
                                Parameters.GetWallWidthByParam(_baseSupport) -
                                _originalSupportsInfo.originalBaseSupportThickness) >
                            0.001)
                        {
                            changed = true;
                        }
                    }
                }

                if (_endSupport != null)
                {
                    Line line = null;
                    LayoutDistributionCalculations.GetLocationLineForSupport(_endSupport, ref line);
                    var startPoint = CurveUtils.GetEndPoint(line, 0);
                    var endPoint = CurveUtils.GetEndPoint(line, 1);

                    if (Math.Abs(startPoint.X - _originalSupportsInfo.originalEndSupportX1) > 0.001 ||
                        Math.Abs(startPoint.Y - _originalSupportsInfo.originalEndSupportY1) > 0.001 ||
                        Math.Abs(startPoint.Z - _originalSupportsInfo.originalEndSupportZ1) > 0.001 ||
                        Math.Abs(endPoint.X - _originalSupportsInfo.originalEndSupportX2) > 0.001 ||
                        Math.Abs(endPoint.Y - _originalSupportsInfo.originalEndSupportY2) > 0.001 ||
                        Math.Abs(endPoint.Z - _originalSupportsInfo.originalEndSupportZ2) > 0.001)
                    {
                        changed = true;
                    }

                    if (_endSupport is Wall)
                    {
                        if ((_endSupport as Wall).WallType.Id.IntOrLong() != _originalSupportsInfo.originalEndSupportTypeId)
                        {
                            changed = true;
                        }

                        if (Math.Abs(
                                Parameters.GetWallWidthByParam(_endSupport) -
                                _originalSupportsInfo.originalEndSupportThickness) >
                            0.001)
                        {
                            changed = true;
                        }
                    }
                }

                if (_layoutBeginingSupport != null)
                {
                    Line line = null;
                    LayoutDistributionCalculations.GetLocationLineForSupport(_layoutBeginingSupport, ref line);
                    var startPoint = CurveUtils.GetEndPoint(line, 0);
                    var endPoint = CurveUtils.GetEndPoint(line, 1);

                    if (Math.Abs(startPoint.X - _originalSupportsInfo.originalLayoutBeginingX1) > 0.001 ||
                        Math.Abs(startPoint.Y - _originalSupportsInfo.originalLayoutBeginingY1) > 0.001 ||
                        Math.Abs(startPoint.Z - _originalSupportsInfo.originalLayoutBeginingZ1) > 0.001 ||
                        Math.Abs(endPoint.X - _originalSupportsInfo.originalLayoutBeginingX2) > 0.001 ||
                        Math.Abs(endPoint.Y - _originalSupportsInfo.originalLayoutBeginingY2) > 0.001 ||
                        Math.Abs(endPoint.Z - _originalSupportsInfo.originalLayoutBeginingZ2) > 0.001)
                    {
                        // Only layout support changes clear the remembered floor count, since they
                        // change the panel layout; base and end changes only mark the values as
                        // changed.
                        _rememberNumberOfFloors = false;
                        _layoutSupportChanged = true;
                        changed = true;
                    }

                    if (_layoutBeginingSupport is Wall)
                    {
                        if ((_layoutBeginingSupport as Wall).WallType.Id.IntOrLong() != _originalSupportsInfo.originalLayoutBeginingTypeId)
                        {
                            _rememberNumberOfFloors = false;
                            _layoutSupportChanged = true;
                            changed = true;
                        }

                        if (Math.Abs(
                                Parameters.GetWallWidthByParam(_layoutBeginingSupport) -
                                _originalSupportsInfo.originalLayoutBeginingThickness) >
                            0.001)
                        {
                            _rememberNumberOfFloors = false;
                            _layoutSupportChanged = true;
                            changed = true;
                        }
                    }
                }

                if (_layoutEndSupport != null)
                {
                    Line line = null;
                    LayoutDistributionCalculations.GetLocationLineForSupport(_layoutEndSupport, ref line);
                    var startPoint = CurveUtils.GetEndPoint(line, 0);
                    var endPoint = CurveUtils.GetEndPoint(line, 1);

                    if (Math.Abs(startPoint.X - _originalSupportsInfo.originalLayoutEndX1) > 0.001 ||
                        Math.Abs(startPoint.Y - _originalSupportsInfo.originalLayoutEndY1) > 0.001 ||
                        Math.Abs(startPoint.Z - _originalSupportsInfo.originalLayoutEndZ1) > 0.001 ||
                        Math.Abs(endPoint.X - _originalSupportsInfo.originalLayoutEndX2) > 0.001 ||
                        Math.Abs(endPoint.Y - _originalSupportsInfo.originalLayoutEndY2) > 0.001 ||
                        Math.Abs(endPoint.Z - _originalSupportsInfo.originalLayoutEndZ2) > 0.001)
                    {
                        _rememberNumberOfFloors = false;
                        _layoutSupportChanged = true;
                        changed = true;
                    }

                    if (_layoutEndSupport is Wall)
                    {
                        if ((_layoutEndSupport as Wall).WallType.Id.IntOrLong() != _originalSupportsInfo.originalLayoutEndTypeId)
                        {
                            _rememberNumberOfFloors = false;
                            _layoutSupportChanged = true;
                            changed = true;
                        }

                        if (Math.Abs(
                                Parameters.GetWallWidthByParam(_layoutEndSupport) -
                                _originalSupportsInfo.originalLayoutEndThickness) >
                            0.001)
                        {
                            _rememberNumberOfFloors = false;
                            _layoutSupportChanged = true;
                            changed = true;
                        }
                    }
                }

                return changed;
            }

            return false;
        }

        /// <summary>
        /// Check if location lines for layout are parrarel
        /// </summary>
        private bool CheckIfLocationLinesAreParrarel()
        {
            return SmartFloorsGeometry.CheckIfLocationLinesAreParrarel(_appCreation, _layoutBeginingSupport, _layoutEndSupport);
        }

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
