/*
 * Cuts smart floors in the active Revit document along a wall, grid, OST_CLines element or
 * structural framing member that the user picks, all inside one transaction. The floors come from
 * the current selection or from an interactive pick, and the cut object comes from a second pick.
 * Each floor whose extensible-storage XML deserializes to a SmartFloor not yet marked as cut goes
 * to CutFloorClass, together with a shared list of void spacing instances. A progress window runs
 * during cutting, and a summary message then reports how many floors were cut. A cancel at any
 * prompt, a cancel from CutFloorClass or an exception rolls the transaction back; otherwise it is
 * committed once at the end.
 */
using Ac.Mui;
using Ac.Products;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using JalvoFen.ElementUtils;
using JalvoFen.ProgressBar;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Revit.SmartFloors.Forms;
using JalvoFen.Revit.SmartFloors.Functions;
using JalvoFen.Utilities.AppDomainUtils;
using JalvoFen.Utilities.Extensions;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalvoFen.Revit.SmartFloors.ExternalCommands
{
    /// <summary>
    /// Holds the cut-floor command as a single static method, so no instance state survives between
    /// runs. The shared state it touches is GlobalParameters.SchemaGuid, the static Progress window
    /// and the document selection.
    /// </summary>
    public class ExternalCommandCutFloor
    {
        /// <summary>
        /// Returns Succeeded when control reaches one of the two commit points below, including
        /// runs where nothing was cut. It returns Cancelled on any user cancel, when no smart
        /// floors exist, or when an exception escapes; every Cancelled path first rolls back a
        /// started transaction.
        /// </summary>
        public static Result CurFloorExecute(UIApplication uiApp, ref string message, ElementSet elements)
        {
            // Get transaction started
            Transaction transactionCutFloor = new Transaction(uiApp.ActiveUIDocument.Document);
            // These options apply to this transaction, so failures raised while the cuts run and
            // on commit go through the FailureHandling preprocessor built from uiApp.
            // SetClearAfterRollback(true) drops those failures once the transaction is rolled
            // back.
            FailureHandlingOptions failOpt = transactionCutFloor.GetFailureHandlingOptions();
            failOpt.SetFailuresPreprocessor(new FailureHandling.FailureHandling(uiApp));
            failOpt.SetClearAfterRollback(true);
            transactionCutFloor.SetFailureHandlingOptions(failOpt);

            // A newly constructed transaction is always Uninitialized, so this check always
            // passes. The name given to Start is the component display name, which is the label
            // Revit shows for this change in its undo list.
            if (transactionCutFloor.GetStatus() == TransactionStatus.Uninitialized)
            {
                transactionCutFloor.Start(ConfigAppDomain.GetComponentDisplayName());
            }

            try
            {
                // An empty or null result sends control to the final else branch, which shows
                // messageNoSmartFloors and cancels without asking for any selection.
                List<SmartFloor> existingSmartFloors = GeneralSmartFloorFuctions.GetExistingSmartFloors(uiApp.ActiveUIDocument.Document);

                if (existingSmartFloors != null && existingSmartFloors.Count > 0)
                {
                    // General variables
                    Document doc = uiApp.ActiveUIDocument.Document;
                    UIDocument activeUIDocument = new UIDocument(doc);

                    // FIRST we need to see if we have a selection and if we have we need to have only floors selected
                    List<Element> selectionElements = SelectionUtils.GetSelectionElements(uiApp.ActiveUIDocument);
                    bool flagWeHaveSelectedFloors = false;
                    List<Floor> selectedFloors = new List<Floor>();
                    foreach (Element element in selectionElements)
                    {
                        if (element is Floor)
                        {
                            selectedFloors.Add(element as Floor);  // We could select more than 1 floor
                        }
                    }

                    // When the flag is true, no floors are known yet and the pick loop below must
                    // run. A selection with no floors sets it, whether the selection is empty or
                    // holds only other elements.
                    if (selectionElements.Count == 0)
                    {
                        flagWeHaveSelectedFloors = true;
                    }

                    if (selectedFloors.Count == 0)
                    {
                        flagWeHaveSelectedFloors = true;
                    }

                    Reference reference = null;
                    // Each pass first asks for confirmation, then lets the user pick one element.
                    // A floor ends the loop with that single floor added, while a non-floor asks
                    // whether to try again. Cancelling either dialog rolls back and returns
                    // Cancelled.
                    while (flagWeHaveSelectedFloors)
                    {
                        if (MessageBox.Show(Localization.GetString("messageSelectFloorPanel"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                        {
                            if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                            {
                                transactionCutFloor.RollBack();
                            }
                            return Result.Cancelled;
                        }

                        // Clearing the selection before PickObject removes the highlight of
                        // whatever was selected before.
                        SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
                        try
                        {
                            // Ask for user to select in context
                            reference = uiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element);
                            if (reference != null)
                            {
                                Element pickElement = doc.GetElement(reference);
                                if (pickElement != null)
                                {
                                    Element e = pickElement;
                                   
                                    // The category is compared through its integer id against the
                                    // built-in floor category, so any element in the Floors
                                    // category is accepted and cast to Floor.
                                    if (e.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Floors)
                                    {
                                        selectedFloors.Add(e as Floor);
                                        flagWeHaveSelectedFloors = false;
                                    }
                                    else
                                    {
                                        if (MessageBox.Show(Localization.GetString("messageSelectOnlyFloors"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                                        {
                                            if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                                            {
                                                transactionCutFloor.RollBack();
                                            }
                                            return Result.Cancelled;
                                        }
                                        else
                                        {
                                            flagWeHaveSelectedFloors = true; //  Select again
                                            continue;
                                        }
                                    }
                                }
                            }

                            // Reached after a floor was picked, or when the pick gave no element.
                            // In the second case the flag is still true, so the block that needs
                            // selected floors is skipped.
                            break;
                        }
                        catch
                        {
                            // After a failed or cancelled pick, the transaction is rolled back and
                            // the loop exits with the flag still true. Control then reaches the
                            // final else branch, where the commit is skipped because the
                            // transaction is no longer started, and the method returns Succeeded.
                            if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                            {
                                transactionCutFloor.RollBack();
                            }
                            break;
                        }
                    }

                    // Both conditions are needed because floors may come from the prior selection,
                    // where the flag was never set, or from the pick loop, which clears the flag
                    // only after adding a floor.
                    if (selectedFloors != null && selectedFloors.Count > 0 && flagWeHaveSelectedFloors == false)
                    {
                        // Unhighlight selection
                        SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);

                        // Select the element to cut with
                        if (MessageBox.Show(Localization.GetString("messageCutInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                        {
                            if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                            {
                                transactionCutFloor.RollBack();
                            }
                            return Result.Cancelled;
                        }

                        Element cutObject = null;
                        try
                        {
                            // The loop repeats until an acceptable cut object is picked, the user
                            // cancels, or the pick returns no element. A cancel from the general
                            // prompt is carried out of the loop by cutSelectionCancelled and
                            // handled after it.
                            bool cutSelectionCancelled = false;
                            while(true)
                            {
                                reference = uiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element);
                                if (reference != null)
                                {
                                    Element pickElement = doc.GetElement(reference);
                                    if (pickElement != null)
                                    {
                                        Element e = pickElement;
                                        // Structural framing is accepted only with a Concrete,
                                        // PrecastConcrete or Steel material type. Any other material type
                                        // shows a message and lets the user pick again, or cancel
                                        // the whole command.
                                        if (e.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                        {
                                            // The element is read as a FamilyInstance to reach its
                                            // StructuralMaterialType, which decides whether it is
                                            // accepted.
                                            FamilyInstance beamElement = e as FamilyInstance;
                                            // Here we know that it was a beam

                                            if (beamElement.StructuralMaterialType == StructuralMaterialType.Concrete ||
                                                beamElement.StructuralMaterialType == StructuralMaterialType.PrecastConcrete ||
                                                beamElement.StructuralMaterialType == StructuralMaterialType.Steel)
                                            {
                                                cutObject = e;
                                                break;
                                            }
                                            else
                                            {
                                                if (MessageBox.Show(Localization.GetString("messageBeamInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                                                {
                                                    if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                                                    {
                                                        transactionCutFloor.RollBack();
                                                    }
                                                    return Result.Cancelled;
                                                }
                                                else
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Walls are matched by type, while grids and the
                                            // OST_CLines category are matched by category id.
                                            // Anything else, floors included, reopens the
                                            // messageCutInfo prompt.
                                            if (e is Wall || e.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_CLines ||
                                                e.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Grids || e.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                            {
                                                cutObject = e;
                                                break;
                                            }
                                            else
                                            {
                                                if (MessageBox.Show(Localization.GetString("messageCutInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                                                {
                                                    cutSelectionCancelled = true;
                                                    break;
                                                }
                                                continue;
                                            }
                                        }
                                    }
                                }

                                // Reached only when the pick yields no element, which leaves
                                // cutObject null, so no cutting happens.
                                break;
                            }

                            if (cutSelectionCancelled)
                            {
                                if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                                {
                                    transactionCutFloor.RollBack();
                                }
                                return Result.Cancelled;
                            }
                        }
                        catch
                        {
                            // An exception from picking, such as Escape, rolls back here without
                            // returning. cutObject stays null, so the cutting block is skipped and
                            // the commit check fails; the method then returns Succeeded.
                            if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                            {
                                transactionCutFloor.RollBack();
                            }
                        }

                        // Here we have both, a list with at least one floor selected and a cut object selected
                        if (selectedFloors.Count > 0 && cutObject != null)
                        {
                            // nSmartFloors counts selected floors that hold uncut smart floor data
                            // and were handed to CutFloorClass, and nCutFloorsOk counts those it
                            // reports as cut. For example, three floors where one has no stored
                            // entity, one is already marked cut and one cuts successfully give 1
                            // and 1, which selects the singular message.
                            int nSmartFloors = 0;
                            int nCutFloorsOk = 0;
                            // Get all void spacings
                            List<FamilyInstance> voidSpacings = VoidSpacingExtractor.GetVoidSpacesInstancec(doc);

                            // The cancel button is checked through WasTerminatedByUser once per
                            // floor at the top of the loop. A cancel therefore takes effect only
                            // between floors, and it rolls back the floors already cut.
                            Progress.Show(Localization.GetString("messageBoxCaptionProcessingData"), true, false);
                            Progress.SetComment(Localization.GetString("messageSplittingFloorSlabs"));
                            Progress.ShowCancelButton();
                            Progress.ProgressMargue();

                            // When no schema is returned, the loop is skipped and both counters
                            // stay zero. messageNoCut is then shown and the unchanged transaction
                            // is still committed.
                            Schema schemaEntity = GeneralSmartFloorFuctions.SchemaForFloors(doc);

                            if (schemaEntity != null)
                            {
                                // The GUID is stored as a string in the static GlobalParameters,
                                // where code outside this method can read it while the floors are
                                // cut.
                                GlobalParameters.SchemaGuid = schemaEntity.GUID.ToString();

                                foreach (Floor fl in selectedFloors)
                                {
                                    if (Progress.WasTerminatedByUser)
                                    {
                                        if (Progress.IsShown)
                                        {
                                            Progress.Hide(true);
                                        }

                                        if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                                        {
                                            transactionCutFloor.RollBack();
                                        }
                                        return Result.Cancelled;
                                    }

                                    // A floor carrying no entity of this schema gives an invalid
                                    // entity and is skipped without being counted.
                                    Entity entity = fl.GetEntity(schemaEntity);
                                    if (entity.IsValid())
                                    {
                                        try
                                        {
                                            // The SmartFloorInformation field holds the smart
                                            // floor serialized as an XML string.
                                            string xmlData = entity.Get<string>(schemaEntity.GetField("SmartFloorInformation"));

                                            SmartFloor deserializedSmartFloor = null;

                                            try
                                            {
                                                deserializedSmartFloor = Utilities.SerializationUtils.Serializer.DeserializeXml(xmlData, typeof(SmartFloor), true) as SmartFloor;
                                            }
                                            catch
                                            {
                                                deserializedSmartFloor = null;
                                            }

                                            // Floors already marked as cut are skipped, so running
                                            // the command twice on the same floor does not cut it
                                            // again.
                                            if (deserializedSmartFloor != null && deserializedSmartFloor.floorGeneralInformation.cut == false)
                                            {
                                                // Update the counter
                                                nSmartFloors++;

                                                // Create a new instance of the CutFloorClass with the current values
                                                CutFloorClass cutFloor = new CutFloorClass(uiApp, deserializedSmartFloor, cutObject,fl, ref voidSpacings);
                                                // Every floor is cut inside the same transaction, so
                                                // a cancel from any one floor also rolls back the
                                                // cuts already made to earlier floors.
                                                if (cutFloor.CancelCut == true)
                                                {
                                                    if (Progress.IsShown)
                                                    {
                                                        Progress.Hide(true);
                                                    }

                                                    if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                                                    {
                                                        transactionCutFloor.RollBack();
                                                    }
                                                    return Result.Cancelled;
                                                }
                                                else
                                                {
                                                    if (cutFloor.CutOK == true)
                                                    {
                                                        nCutFloorsOk++;
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // A floor that fails partway ends the command in the
                                            // catch below, which rolls back every cut.
                                            throw;
                                        }
                                    }
                                }
                            }

                            if (Progress.IsShown)
                            {
                                Progress.Hide(true);
                            }

                            // The plural message formats both counts into its text, cut floors
                            // first and then smart floors tried. Its title comes from the
                            // component name rather than the package display name.
                            if (nCutFloorsOk > 1)
                            {
                                // Plural information
                                MessageBox.Show(string.Format(Localization.GetString("messageCutedFloors"), nCutFloorsOk, nSmartFloors), ConfigAppDomain.GetComponentName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else if (nCutFloorsOk == 1)
                            {
                                MessageBox.Show(Localization.GetString("messageCutedFloor"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else if (nCutFloorsOk == 0)
                            {
                                MessageBox.Show(Localization.GetString("messageNoCut"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }

                        // Finish the transaction
                        if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                        {
                            // All cuts are committed together here, so they form a single undo
                            // step.
                            transactionCutFloor.Commit();
                        }
                        return Result.Succeeded;
                    }
                    else
                    {
                        // We are out of the cut part
                        // Finish the transaction
                        if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                        {
                            // Reached when no floor was obtained. The commit runs only if the
                            // transaction is still started, which is not the case after a pick
                            // exception has rolled it back.
                            transactionCutFloor.Commit();
                        }
                        return Result.Succeeded;
                    }
                }
                else
                {
                    if (Progress.IsShown)
                    {
                        Progress.Hide(true);
                    }

                    MessageBox.Show(Localization.GetString("messageNoSmartFloors"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                    {
                        transactionCutFloor.RollBack();
                    }

                    return Result.Cancelled;
                }
            }
            catch
            {
                // Rollback the transaction in case of error
                if (transactionCutFloor.GetStatus() == TransactionStatus.Started)
                {
                    transactionCutFloor.RollBack();
                }

                // Ensure we hide the progress bar in case of an error
                if (Progress.IsShown)
                {
                    Progress.Hide(true);
                }

                return Result.Cancelled;
            }
        }
    }
}
