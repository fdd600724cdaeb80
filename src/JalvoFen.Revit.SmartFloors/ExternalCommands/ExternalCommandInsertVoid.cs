/*
 * Inserts void spacing into smart floors inside one Revit transaction, which is started before any
 * dialog. Selected floors are taken when their id matches one of the document's existing smart
 * floors. When none match and the floor schema exists, the user picks a floor whose extensible
 * storage entity holds a SmartFloor serialized as XML. The chosen floors go to
 * InsertVoidSpacingForm, and the transaction is committed only when the form returns OK and the
 * user confirms. Other outcomes roll back, except a document with no smart floors, which commits
 * the empty transaction; an exception rolls back, hides a shown progress bar and reports the
 * exception message.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.ExtensibleStorage;

using JalvoFen.Revit.SmartFloors.Forms;
using JalvoFen.Utilities.AppDomainUtils;
using JalvoFen.Revit.SmartFloors.FailureHandling;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.Attributes;
using JalvoFen.Utilities.SerializationUtils;
using Autodesk.Revit.UI.Selection;
using JalvoFen.Revit.SmartFloors.Common;
using Ac.Products;
using JalvoFen.Revit.SmartFloors.Functions;
using JalvoFen.ElementUtils;
using JalvoFen.Utilities.Extensions;

namespace JalvoFen.Revit.SmartFloors.ExternalCommands
{
    public class ExternalCommandInsertVoid
    {
        /// <summary>
        /// Returns Succeeded only after a commit: the confirmed insertion, or a document with no
        /// smart floors. Every rollback path returns Cancelled.
        /// </summary>
        static public Result InsertVoidSpaicing(UIApplication uiApp, ref string message, ElementSet elements)
        {
            Transaction transAction = new Autodesk.Revit.DB.Transaction(uiApp.ActiveUIDocument.Document);
            FailureHandlingOptions failOpt = transAction.GetFailureHandlingOptions();
            // As in the insert and update command, failures are handed to a FailureHandling
            // preprocessor, and ClearAfterRollback drops them when the transaction is rolled back.
            failOpt.SetFailuresPreprocessor(new JalvoFen.Revit.SmartFloors.FailureHandling.FailureHandling(uiApp));
            failOpt.SetClearAfterRollback(true);
            transAction.SetFailureHandlingOptions(failOpt);
            //
            if (transAction.GetStatus() == TransactionStatus.Uninitialized)
            {
                // A new transaction is always Uninitialized, so it is started here before any
                // message box or form appears.
                transAction.Start(ConfigAppDomain.GetComponentDisplayName());
            }
            //
            try
            {
                using JalvoFen.Revit.SmartFloors.Forms.InsertVoidSpacingForm insertVoidSpacing = new InsertVoidSpacingForm(uiApp);
                // Starts empty and ends up holding either the matching selected floors or exactly
                // one picked floor.
                List<Floor> selectedSmartFloors = new List<Floor>();
                //
                List<SmartFloor> existingSmartFloors = GeneralSmartFloorFuctions.GetExistingSmartFloors(uiApp.ActiveUIDocument.Document);
                //
                if (existingSmartFloors != null && existingSmartFloors.Count > 0)
                {
                    Document document = uiApp.ActiveUIDocument.Document;
                    UIDocument uiDocument = new UIDocument(document);
                    //
                    // Only the selected smart floors are taken, as a pick takes only a smart floor.
                    foreach (Element elem in SelectionUtils.GetSelectionElements(uiApp.ActiveUIDocument))
                    {
                        // A selected element counts only if it is a Floor whose element id equals
                        // the smartFloorId of one of the existing smart floors. Exists scans that
                        // list once per selected element, and all other selected elements are
                        // ignored.
                        if (elem is Floor && existingSmartFloors.Exists(smartFloor => smartFloor.floorGeneralInformation.smartFloorId == elem.Id.Value))
                        {
                            selectedSmartFloors.Add(elem as Floor);
                        }
                    }
                    //
                    Schema schema = GeneralSmartFloorFuctions.SchemaForFloors(document);
                    //
                    if (selectedSmartFloors != null && selectedSmartFloors.Count == 0 && schema != null)
                    {
                        // This try wraps the whole pick loop, so cancelling a pick throws into the
                        // catch below.
                        try
                        {
                            // The prompt is shown once before the first pick, not after rejected
                            // picks.
                            MessageBox.Show(Ac.Mui.Localization.GetString("messageSelectSmartFloor"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            //
                            while (true)
                            {
                                Reference refer = uiApp.ActiveUIDocument.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element);
                                //
                                if (refer != null)
                                {
                                    Element pickedElement = document.GetElement(refer);
                                    //
                                    if (pickedElement != null)
                                    {
                                        //
                                        if (pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Floors)
                                        {
                                            // Only elements of the Floors category reach this try.
                                            // Anything else shows messageSelectOnlyFloors and the
                                            // loop asks for another pick.
                                            try
                                            {
                                                // An invalid entity means the floor has no data in
                                                // this schema. The loop then breaks with nothing
                                                // added, which leads to the messageSelectOnlyFloors
                                                // branch further down.
                                                Entity entity = pickedElement.GetEntity(schema);
                                                //
                                                if (entity.IsValid())
                                                {
                                                    try
                                                    {
                                                        // The SmartFloorInformation field holds XML that
                                                        // must deserialize to a SmartFloor. If reading the
                                                        // field or deserializing fails, or the result is
                                                        // null, continue asks for another pick instead of
                                                        // ending.
                                                        string info = entity.Get<string>(schema.GetField("SmartFloorInformation"));
                                                        SmartFloor pickedSmartFloor = null;
                                                        //                                                      
                                                        try
                                                        {
                                                            pickedSmartFloor = Serializer.DeserializeXml(info, typeof(SmartFloor), true) as SmartFloor;
                                                        }
                                                        catch
                                                        {
                                                            continue;
                                                        }
                                                        //
                                                        if (pickedSmartFloor != null)
                                                        {
                                                            // The list is cleared before the add, so after a
                                                            // successful pick it holds exactly one floor, and
                                                            // the break that follows ends the pick loop.
                                                            if (selectedSmartFloors != null)
                                                            {
                                                                selectedSmartFloors.Clear();
                                                            }
                                                            else
                                                            {
                                                                selectedSmartFloors = new List<Floor>();
                                                            }
                                                            //
                                                            selectedSmartFloors.Add(pickedElement as Floor);
                                                            //                                          
                                                        }
                                                        else
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        continue;
                                                    }
                                                }
                                                // Reached after a successful deserialization or
                                                // after an invalid entity; in both cases the pick
                                                // loop ends.
                                                break;
                                            }
                                            catch
                                            {
                                                // An exception while reading the entity sends the
                                                // user back to pick again.
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show(Ac.Mui.Localization.GetString("messageSelectOnlyFloors"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    else
                                    {
                                        // No element came back for the reference, so the pick loop
                                        // ends with the list still empty.
                                        break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // A cancelled or failed pick rolls back a transaction in Error,
                            // Pending or Started state and returns Cancelled without any further
                            // message.
                            if (transAction != null)
                            {
                                if (transAction.GetStatus() == TransactionStatus.Error || transAction.GetStatus() == TransactionStatus.Pending || transAction.GetStatus() == TransactionStatus.Started)
                                {
                                    transAction.RollBack();
                                }
                            }
                            if (JalvoFen.ProgressBar.Progress.IsShown == true)
                            {
                                JalvoFen.ProgressBar.Progress.Hide();
                            }
                            return Result.Cancelled;
                        }
                    }
                    //
                    if (selectedSmartFloors.Count > 0)
                    {
                        // The chosen floors are given to the form before ShowDialog. Any document
                        // change made while the form is open lies inside the transaction started
                        // above and is kept or discarded by the branches below.
                        insertVoidSpacing.SelectedFloors = selectedSmartFloors;
                        insertVoidSpacing.ShowDialog();
                        //
                        if (insertVoidSpacing.DialogResult == DialogResult.OK)
                        {
                            // A second confirmation follows OK. Answering Cancel there rolls
                            // everything back and returns Cancelled even though the form itself
                            // returned OK.
                            if (MessageBox.Show(Ac.Mui.Localization.GetString("messageVoidSpacingInsertion"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                            {
                                transAction.Commit();
                                return Result.Succeeded;
                            }
                            else
                            {
                                transAction.RollBack();
                                return Result.Cancelled;
                            }
                        }
                        else if (insertVoidSpacing.DialogResult == DialogResult.Abort)
                        {
                            // Abort rolls back without a message, while any other form result
                            // first shows messageVoidSpacingInsertionCancel.
                            if (transAction.GetStatus() == TransactionStatus.Started)
                            {
                                transAction.RollBack();
                            }
                            return Result.Cancelled;
                        }
                        else
                        {
                            MessageBox.Show(Ac.Mui.Localization.GetString("messageVoidSpacingInsertionCancel"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (transAction.GetStatus() == TransactionStatus.Started)
                            {
                                transAction.RollBack();
                            }
                            return Result.Cancelled;
                        }
                    }
                    else
                    {
                        // Reached when nothing matching was selected and either the schema is
                        // missing, so no pick was offered, or the pick ended with no usable floor.
                        MessageBox.Show(Ac.Mui.Localization.GetString("messageSelectOnlyFloors"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (transAction.GetStatus() == TransactionStatus.Started)
                        {
                            transAction.RollBack();
                        }
                        return Result.Cancelled;
                    }
                }
                else
                {
                    // A document with no smart floors commits the still-empty transaction and
                    // returns Succeeded, the only success path that inserts nothing.
                    MessageBox.Show(Ac.Mui.Localization.GetString("messageNoSmartFloors"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    transAction.Commit();
                    return Result.Succeeded;
                }
            }
            catch (Exception e)
            {
                // After rolling back a transaction in Error, Pending or Started state, the
                // exception's message is appended to the localized failure text shown to the user.
                if (transAction != null)
                {
                    if (transAction.GetStatus() == TransactionStatus.Error || transAction.GetStatus() == TransactionStatus.Pending || transAction.GetStatus() == TransactionStatus.Started)
                    {
                        transAction.RollBack();
                    }
                }
                if (JalvoFen.ProgressBar.Progress.IsShown == true)
                {
                    JalvoFen.ProgressBar.Progress.Hide();
                }
                //
                MessageBox.Show((Ac.Mui.Localization.GetString("messageVoidSpacingInsertionFail") + e.Message), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Result.Cancelled;
            }
            //
        }
    }
}
