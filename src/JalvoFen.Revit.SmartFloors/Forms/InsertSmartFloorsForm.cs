/*
 * Runs the dialog that inserts a new smart floor group or updates an existing one, and keeps its
 * state across several openings of the same instance. Each support button stores the boxes, closes
 * with DialogResult.Yes and an ExitCode naming the support to pick, and sets initLoad to false, so
 * the next Load skips the first-open setup and keeps what the user chose. Load fills the dialog
 * from defaults or, in update mode, from the stored group, runs the calculation and flags group
 * floors whose supports changed. The OK button recalculates, refuses a failed layout or a taken
 * group name, and saves the chosen width and length parameter names. CheckIfWallWereModified
 * compares the current supports with the originals stored on the group, and ResetNumberOfFloors
 * writes zero floor counts back into each floor's extensible storage entity.
 */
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
            // Nothing is reset unless both the update group and the full list of smart floors hold
            // entries.
            if (_smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0 && _smartFloors != null &&
                _smartFloors.Count > 0)
            {
                // When the document has no schema for floors, nothing is reset, not even the
                // counts held in memory.
                var schema = GeneralSmartFloorFuctions.SchemaForFloors(_document);

                if (schema != null)
                {
                    // This loop zeroes the group entries in memory only; the model is written by
                    // the next loop.
                    for (var i = 0; i < _smartFloorsGroupForUpdate.Count; i++)
                    {
                        _smartFloorsGroupForUpdate[i].floorGeneralInformation.numberOfFloors = 0;
                    }

                    for (var i = 0; i < _smartFloors.Count; i++)
                    {
                        // Only the floors of the group's own name, in its own case, are reset.
                        if (string.Equals(_groupName, _smartFloors[i].floorGeneralInformation.groupName, StringComparison.Ordinal))
                        {
                            // Each floor is written in its own try, so a missing element or a
                            // failed entity write skips that floor silently and the rest are still
                            // reset.
                            try
                            {
                                _smartFloors[i].floorGeneralInformation.numberOfFloors = 0;
                                // The element is found again by the id stored in the floor's own
                                // information.
                                Element elem = CollectorUtils.GetElement(_document, _smartFloors[i].floorGeneralInformation.smartFloorId);
                                Entity entity = elem.GetEntity(schema);
                                // The whole SmartFloor object, with its count now zero, is
                                // serialized to XML and replaces the stored string. Writing the
                                // entity changes the document, so a transaction must be open;
                                // otherwise the exception is swallowed and nothing is stored.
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
            // Gathers supports, impositions, level, floor types and panel sizes into one object
            // for the insertion code; the sizes come from settings, not from the text boxes.
            var insertionInformation = new InsertionSupportInformation();

            // The supports are the picked elements and stay null if the user has not picked them.
            insertionInformation.baseSupport = _baseSupport;
            insertionInformation.endSupport = _endSupport;

            insertionInformation.layoutBeginingSupport = _layoutBeginingSupport;
            insertionInformation.layoutEndSupport = _layoutEndSupport;

            // The four impositions map by position: base and end keep their names, while the
            // direction imposition goes to the layout beginning and the field imposition goes to
            // the layout end.
            insertionInformation.baseImposition = settings.inpositionBaseWidth;
            insertionInformation.endImposition = settings.inpositionEndWidth;
            insertionInformation.layoutBeginingImposition = settings.inpositionDirectionWidth;
            insertionInformation.layoutEndImposition = settings.inpositionFieldWidth;
            insertionInformation.floorOffset = settings.floorOffset;
            insertionInformation.level = _level;
            insertionInformation.inserVoidSpaces = checkBoxInserHolesPrecast.Checked;
            // Both floor types depend on each combo's SelectedIndex being a valid position in
            // _floorTypes, in the same order in which GetFloorTypes filled them.
            insertionInformation.precastFloorType = _floorTypes[comboBoxPrecastFloorType.SelectedIndex];
            insertionInformation.castInPlaceFloorType = _floorTypes[comboBoxCastInPlaceFloortType.SelectedIndex];
            insertionInformation.panelLength = settings.panelLength;
            insertionInformation.panelWidth = settings.panelWidth;
            // The precast thickness is passed on as the label's text, not as a number.
            insertionInformation.precastFloorThickness = labelPrecastFloorThickness.Text;
            insertionInformation.numberOfFloors = _number;

            // A blank parameter name is not copied, so the object keeps its own default for it.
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
            // The parameter names are saved only after a successful calculation and a free group
            // name, just before the dialog closes with OK.
            SaveSelectedParametersConfiguration();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Save the selected parameter configuration in a serialized file
        /// </summary>
        private void SaveSelectedParametersConfiguration()
        {
            // Any failure while writing the configuration file is ignored, so the dialog still
            // closes with OK.
            try
            {
                // A fresh configuration replaces the loaded one, so the file always holds the
                // names in use now, even when they are null.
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
            // In update mode, picking another support marks the dialog as changed.
            if (_update)
            {
                _valueChanged = true;
            }

            // The boxes are stored before closing, so the values survive until the next Load of
            // this instance.
            WriteValues();
            DialogResult = DialogResult.Yes;
            // The caller reads ExitCode to know which support the user wants to pick; initLoad
            // false makes the next Load keep the current dialog state.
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
            // The layout supports also set _layoutSupportChanged, which the base and end buttons
            // do not.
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
            // Position is restored on every Load, both on the first opening and after a pick.
            SetPosition();
            
            // The saved width and length parameter names are read only on the first opening, and
            // only if no configuration is held yet.
            if (initLoad)
            {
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
                // The delete button is shown only when the dialog was opened on an existing smart
                // floor.
                if (_isSmartFloor)
                {
                    buttonDeleteGroup.Visible = true;
                }
                else
                {
                    buttonDeleteGroup.Visible = false;
                }

                // The file names are read once and cached. The combo is filled only while it is
                // empty, so later Loads do not add the same entries twice.
                if (fileNames == null)
                {
                    fileNames = DirectoryVoidSpacingsExtractor.GetFileNames();
                }

                if (comboBoxSlectVoidSpacing.Items.Count == 0)
                {
                    foreach (var fileName in fileNames)
                    {
                        comboBoxSlectVoidSpacing.Items.Add(fileName);
                    }
                }

                // _selectedIndex restores the chosen void spacing. With no files, the void
                // insertion checkbox and the combo are both disabled.
                if (comboBoxSlectVoidSpacing.Items.Count > 0)
                {
                    comboBoxSlectVoidSpacing.SelectedIndex = _selectedIndex;
                }
                else
                {
                    checkBoxInserHolesPrecast.Enabled = false;
                    comboBoxSlectVoidSpacing.Text = "";
                    comboBoxSlectVoidSpacing.Enabled = false;
                }

                if (comboBoxSlectVoidSpacing.Items.Count > 0)
                {
                    CheckForVoidSpacingCombobox();
                }

                textBoxNumberOfFloorsToInsert.Text = _number.ToString();

                // The arguments follow the order used in FillFromSettings: four impositions, panel
                // width, panel length, offset. So the impositions and the offset start at zero,
                // the panel width is 100/25.4 ≈ 3.937 and the length 1000/25.4 ≈ 39.37. This runs
                // only on the first opening, so settings written after a pick are kept.
                settings = new JalvoFen.Revit.SmartFloors.Common.SettingsParameters(0, 0, 0, 0, 100 / 25.4, 1000 / 25.4, 0);
            }

            // Without a group to update, the labels show the supports picked so far.
            if (_smartFloorsGroupForUpdate == null || _smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count == 0)
            {
                SetSelectedSupportsInformation();
            }

            // Levels are read only on the first opening and only if not yet loaded.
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

            // When the active view gives no level, the level is chosen from the supports, but only
            // if both the base and end supports are set.
            if (!levelFound && _baseSupport != null && _endSupport != null)
            {
                ChangeSelectedLevel();
            }

            // The working level follows the combo, so a level chosen here overrides the one that
            // was held before.
            if (_levelsList != null && _levelsList.Count > 0)
            {
                _level = _levelsList[comboBoxLevel.SelectedIndex];
            }

            SetControls();
            EnableDisableSaveSettingsAndNoteAllSelected();

            // Settings, floor types and the panel width label are set up only on the first
            // opening, so values typed before a pick are not overwritten.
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
                // _update is only ever set here, and Load never clears it, so once set it holds
                // for all later Loads of this instance.
                _update = true;

                try
                {
                    // A failure while setting the panel length label is ignored, so the rest of
                    // the update setup still runs.
                    SetPanelLenghtLabel();
                }
                catch
                {
                }

                // The boxes are cleared because FillDataFieldsFromExistingSmartFloors fills only
                // empty boxes.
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

                // The offset box shows the selected floor's height above its level, converted from
                // internal units and rounded.
                Parameter param = ParameterUtilsAc.GetParameter(_selectedFloor, BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);

                if ((param != null) && (param.StorageType == StorageType.Double))
                {
                    textBoxSmartFloorOffset.Text = MyUnit.CovertFromApiWithRoundingLengthOnly(param.AsDouble(), _document).ToString();
                }

                // CheckIfWallWereModified runs before the flag is read and may itself set
                // _rememberNumberOfFloors to false. So the count box is cleared only when just the
                // base or end supports changed. For example, a moved base wall empties the box,
                // while a moved layout wall leaves it alone.
                if (CheckIfWallWereModified())
                {
                    if (_rememberNumberOfFloors)
                    {
                        textBoxNumberOfFloorsToInsert.Text = string.Empty;
                    }
                }

                // The group floors are read in order until all five boxes hold a value. For
                // example, if the first floor's base offset is zero, its base box stays empty and
                // the next floor may fill it.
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

                // Boxes no floor could fill become "0" before the values are stored, and the level
                // is then taken from the selected floor.
                WriteZerosForEmptyInpositionFields();
                WriteValues(true);
                ChangeSelectedLevelByFloor(_selectedFloor);
                SelectFloorsInProject();
                _viewAdjusted = false;
            }

            // Only one group name control is kept: update mode drops the box for a new name,
            // insert mode drops the combo of existing groups, and the table shrinks to one column
            // for the control that is left.
            if (_update)
            {
                textBoxSmartFloorGroupId.Dispose();
                _calculate = true;
            }
            else
            {
                comboBoxExistingGroups.Dispose();
            }

            tableLayoutGroupName.ColumnCount = 1;
            // The layout is calculated on every Load, so _calculationsOK reflects the current
            // supports.
            CalculationInvoke();

            // After a failed calculation in update mode, the supports are reloaded from the ids
            // stored on the group before the labels are written.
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
                // The stored cast-in-place position is applied only on the first opening, so a
                // radio chosen before a pick is kept.
                SelectCastInPlacePositionOnUpdate();
            }

            _isLoaded = true;

            // Every group floor is checked against its stored supports. A support that no longer
            // exists, or one that changed, sets _changedSupport; an exception on one entry just
            // skips that entry.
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

            // Set back to true so that the next opening runs the first-open setup again, unless a
            // support button clears it first.
            initLoad = true;
        }

        /// <summary>
        /// Load a serialized configuration file for width and length parameter
        /// </summary>
        private void LoadSelectedParametersConfiguration()
        {
            // This instance only supplies the type to deserialize; a read failure leaves null, and
            // then nothing further is done.
            _parameterSettings = new WidthLengthParameterConfiguration();

            try
            {
                _parameterSettings = (WidthLengthParameterConfiguration)ApplicationData.DeserializeXml(_parameterSettings.GetType(), GlobalParameters.ParameterConfigurationFile);
            }
            catch
            {
                _parameterSettings = null;
            }

            if (_parameterSettings != null)
            {
                // A floor is needed to check whether the saved shared parameters exist. If the
                // document has no floor, a temporary one is made in a subtransaction, which needs
                // an open transaction, and deleted at the end.
                var subTrans = new SubTransaction(_document);
                var category = _document.Settings.Categories[BuiltInCategory.OST_Floors];
                Floor dummyFloor = null;
                var listOfElements = CollectorUtils.GetElementsOfCategory(_document, category, null);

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
                        // A failed creation is rolled back, so there is no temporary floor to
                        // check and none to delete.
                        if ((subTrans.GetStatus() == TransactionStatus.Started) || (subTrans.GetStatus() == TransactionStatus.Error))
                        {
                            subTrans.RollBack();
                        }
                    }
                }

                Parameter widthParameter = null;
                Parameter lengthParameter = null;

                // The temporary floor, when one exists, is the only element checked.
                if (dummyFloor != null)
                {
                    listOfElements = new List<Element>();
                    listOfElements.Add(dummyFloor);
                }

                if ((listOfElements != null) && (listOfElements.Count > 0))
                {
                    // Only the first non-null floor is checked, and the loop stops after it.
                    foreach (var element in listOfElements)
                    {
                        if (element != null)
                        {
                            widthParameter = GeneralSmartFloorFuctions.GetSharedParameterFromElementByName(element, _parameterSettings.widthParameterName);
                            lengthParameter = GeneralSmartFloorFuctions.GetSharedParameterFromElementByName(element, _parameterSettings.lengthParameterName);
                            break;
                        }
                    }
                }

                // A saved name is used only when that floor carries the shared parameter;
                // otherwise the field and its label keep their current values.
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

                // The temporary floor is deleted in a second run of the same subtransaction, and a
                // failed deletion is rolled back.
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
            // Each label reads as the element's name, then ", ID " and its id, for example "Wall
            // 1, ID 12345".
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
                // Here the supports are loaded again from the original ids stored on the group's
                // first floor, which also become _originalSupportsInfo. The call then repeats with
                // the default argument to write the labels.
                if (_smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0)
                {
                    var baseId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalBaseSupportId);
                    var endId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalEndSupportId);

                    var baseLLId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalLayoutBeginingId);
                    var endLLId = ElementIdWrapper.Create(_smartFloorsGroupForUpdate[0].originalSupports.originalLayoutEndId);

                    _originalSupportsInfo = _smartFloorsGroupForUpdate[0].originalSupports;

                    _baseSupport = CollectorUtils.GetElement(_document, baseId);
                    _endSupport = CollectorUtils.GetElement(_document, endId);
                    _layoutBeginingSupport = CollectorUtils.GetElement(_document, baseLLId);
                    _layoutEndSupport = CollectorUtils.GetElement(_document, endLLId);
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
            // Each value is converted from internal units to the document's display length and
            // rounded before it is shown.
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
            // Saving and loading settings are allowed only when all four supports are picked, and
            // _allSelected follows the same rule.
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
            // Each imposition box takes a floor's offset only if the box is still empty and the
            // offset is not zero, so the first floor with a non-zero value wins.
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

            // Unlike the boxes, the count is not guarded: each floor visited overwrites it, so the
            // last floor read sets _number.
            if (_rememberNumberOfFloors && smart.floorGeneralInformation != null)
            {
                textBoxNumberOfFloorsToInsert.Text = smart.floorGeneralInformation.numberOfFloors.ToString();
                _number = smart.floorGeneralInformation.numberOfFloors;
            }

            // The width is taken only from floors not marked as cast floors, and only while the
            // box is empty.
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
            // The boxes are trimmed before the check, so a box holding only spaces also becomes
            // "0".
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
            // The stored position is matched in lower case against three words; any other value
            // leaves the radio buttons as they are.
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

                // Checking a radio can change _valueChanged, so it is set again from the support
                // comparison.
                _valueChanged = CheckIfWallWereModified();
            }
        }

        /// <summary>
        /// Check if support wall were modified
        /// </summary>
        /// <returns>True or false</returns>
        private bool CheckIfWallWereModified()
        {
            // Outside update mode, or without a group and its original supports, nothing counts as
            // modified.
            if (_update && _smartFloorsGroupForUpdate != null && _smartFloorsGroupForUpdate.Count > 0 && _originalSupportsInfo != null)
            {
                // A group not marked newFloors counts as modified without any geometry check, and
                // its remembered floor count is dropped.
                if (_originalSupportsInfo != null && !_originalSupportsInfo.newFloors)
                {
                    _rememberNumberOfFloors = false;
                    return true;
                }

                var changed = false;

                // Each coordinate of the location line's two end points is compared with the
                // stored one within 0.001 internal units. For example, a stored X of 10.0000
                // against 10.0008 counts as unchanged, but against 10.002 it counts as changed.
                if (_baseSupport != null)
                {
                    Line line = null;
                    LayoutDistributionCalculations.GetLocationLineForSupport(_baseSupport, ref line);
                    var startPoint = CurveUtils.GetEndPoint(line, 0);
                    var endPoint = CurveUtils.GetEndPoint(line, 1);

                    if (Math.Abs(startPoint.X - _originalSupportsInfo.originalBaseSupportX1) > 0.001 ||
                        Math.Abs(startPoint.Y - _originalSupportsInfo.originalBaseSupportY1) > 0.001 ||
                        Math.Abs(startPoint.Z - _originalSupportsInfo.originalBaseSupportZ1) > 0.001 ||
                        Math.Abs(endPoint.X - _originalSupportsInfo.originalBaseSupportX2) > 0.001 ||
                        Math.Abs(endPoint.Y - _originalSupportsInfo.originalBaseSupportY2) > 0.001 ||
                        Math.Abs(endPoint.Z - _originalSupportsInfo.originalBaseSupportZ2) > 0.001)
                    {
                        changed = true;
                    }

                    // For walls, a different type id or a width differing by more than 0.001 also
                    // counts as a change.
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

                // A change to either layout support also drops the remembered floor count and sets
                // _layoutSupportChanged; base and end changes only set the result.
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

                // All four supports are checked without stopping early, so the layout flags are
                // set even when an earlier support has already changed.
                return changed;
            }

            return false;
        }

        /// <summary>
        /// Check if location lines for layout are parrarel
        /// </summary>
        private bool CheckIfLocationLinesAreParrarel()
        {
            // The check is passed on to SmartFloorsGeometry, with the two layout supports and the
            // application's creation object.
            return SmartFloorsGeometry.CheckIfLocationLinesAreParrarel(_appCreation, _layoutBeginingSupport, _layoutEndSupport);
        }
    }
}
