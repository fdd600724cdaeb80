/*
 * Runs the interactive insert-or-update command for smart floors inside one Revit transaction,
 * which is started before the form is created and is committed only when the form closes with OK.
 * InsertSmartFloorsForm is shown in a loop. A Yes result with an ExitCode of BaseSupport,
 * EndSupport, BaseDirection or EndPoint hides the dialog while the user picks a model element. The
 * pick is checked for a location line, the form's duplicate check, its category and, for
 * structural framing, its structural material, and is then stored in the matching form field.
 * AdjustView lets the user pick freely until the pick is cancelled and then reselects the form's
 * group elements. Abort, any other result, or an exception in a pick mode rolls the transaction
 * back, and EditSmartExecute passes its arguments straight to the same method.
 */
using System;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using JalvoFen.Revit.SmartFloors.Forms;
using JalvoFen.Utilities.AppDomainUtils;
using JalvoFen.Revit.SmartFloors.FailureHandling;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI.Selection;
using Ac.Products;
using JalvoFen.Revit.SmartFloors.Functions;
using JalvoFen.ElementUtils;
using JalvoFen.Utilities.Extensions;

namespace JalvoFen.Revit.SmartFloors.ExternalCommands
{
    /// <summary>
    /// Holds only static entry points and no fields, so all state between dialog rounds lives in
    /// the form and in the one transaction created for each call.
    /// </summary>
    public class ExternalCommandInsertUpdateFloors
    {

        /// <summary>
        /// Returns Cancelled only when the active document is missing or is a family document, or
        /// when an exception reaches the outer catch. Every path that leaves through the dialog
        /// loop returns Succeeded, whether it committed or rolled back. The message and elements
        /// parameters are not read here.
        /// </summary>
        static public Result InserUpdateFloorsExecute(UIApplication uiApp, ref string message, ElementSet elements)
        {
            // Each link of the chain is checked before the next one is dereferenced. A null
            // application, no open UI document or a family document all fall to the else branch,
            // which shows messageNotInFamilyDocument and creates no transaction.
            if (uiApp != null && uiApp.ActiveUIDocument != null && uiApp.ActiveUIDocument.Document != null && uiApp.ActiveUIDocument.Document.IsFamilyDocument == false)
            {
                // The transaction is created before the form so that any document change made
                // while the dialog loop runs falls inside it and is kept or discarded as a whole.
                Transaction transAction = new Autodesk.Revit.DB.Transaction(uiApp.ActiveUIDocument.Document);
                FailureHandlingOptions failOpt = transAction.GetFailureHandlingOptions();
                // A FailureHandling instance built from uiApp is attached as the failures
                // preprocessor, so failures raised by this transaction are handed to it when Revit
                // processes them.
                failOpt.SetFailuresPreprocessor(new JalvoFen.Revit.SmartFloors.FailureHandling.FailureHandling(uiApp));
                // With ClearAfterRollback set, failures posted during the transaction are
                // discarded when it is rolled back instead of being reported to the user.
                failOpt.SetClearAfterRollback(true);
                transAction.SetFailureHandlingOptions(failOpt);
                //
                if (transAction.GetStatus() == TransactionStatus.Uninitialized)
                {
                    // A newly constructed transaction is always Uninitialized, so it is always
                    // started here under the component's display name, which is the name a commit
                    // leaves in Revit's undo list.
                    transAction.Start(ConfigAppDomain.GetComponentDisplayName());
                }
                //                
                try
                {                  
                    // One form instance is shown repeatedly. Its fields (_baseSupport,
                    // _endSupport, _update and the others) carry the user's choices from one round
                    // to the next, so it must not be recreated inside the loop; it is disposed as the
                    // command leaves.
                    using JalvoFen.Revit.SmartFloors.Forms.InsertSmartFloorsForm insertSmartFloor = new InsertSmartFloorsForm(uiApp);
                    //
                    Document uiActDoc = uiApp.ActiveUIDocument.Document;
                    // A second UIDocument wrapper is built over the same document. The pick loops
                    // use its Selection, while clearing and reselecting go through
                    // uiApp.ActiveUIDocument.
                    UIDocument uiActDocUI = new UIDocument(uiActDoc);
                    //
                    Autodesk.Revit.UI.Selection.Selection uiSelection = uiActDocUI.Selection;
                    // Declared outside the loop and reused by every pick mode. It only holds the
                    // latest picked reference and is not read again once the element has been
                    // fetched.
                    Reference refer = null;
                    //
                    while (true)
                    {
                        // Modal call: execution waits here until the form closes. The form's
                        // DialogResult then picks the branch, and for Yes its ExitCode picks the
                        // mode.
                        insertSmartFloor.ShowDialog();
                        //
                        if (insertSmartFloor.DialogResult == DialogResult.Yes)
                        {
                            //
                            if (insertSmartFloor.ExitCode == "BaseSupport")
                            {
                                //
                                SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
                                //
                                try
                                {
                                    // Pick loop for the base support. It ends by break when a pick
                                    // is accepted, when a beam is rejected for its material, or
                                    // when no element comes back. A missing location line or an
                                    // unsupported category shows a message and asks for another
                                    // pick, and a false duplicate check asks again with no
                                    // message.
                                    while (true)
                                    {
                                        // PickObject throws when the user cancels the pick, for
                                        // example with Escape. Nothing inside the loop handles
                                        // that, so it lands in the catch below, which ends the
                                        // whole command.
                                        refer = uiSelection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element);
                                        if (refer != null)
                                        {
                                            Element elem = uiActDoc.GetElement(refer);
                                            if (elem != null)
                                            {
                                                if (elem != null)
                                                {
                                                    Element pickedElement = null;
                                                    pickedElement = elem;
                                                    Line locationLine = null;
                                                    // The location line comes back through the ref
                                                    // argument. Null means none could be derived, and
                                                    // this is tested before the duplicate and category
                                                    // checks.
                                                    LayoutDistributionCalculations.GetLocationLineForSupport(pickedElement, ref locationLine);
                                                    if (locationLine == null)
                                                    {
                                                        // After this message the loop goes round again, so
                                                        // the user keeps picking until an element yields a
                                                        // line or the pick is cancelled.
                                                        MessageBox.Show(Ac.Mui.Localization.GetString("messageLocationLineNoRetireved"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }
                                                    else if (insertSmartFloor.CheckSelectedElementForDublicate(pickedElement))
                                                    {
                                                        // Structural framing is tested first, so beams
                                                        // always take this branch and are filtered by their
                                                        // structural material.
                                                        if (pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                                        {
                                                            FamilyInstance structBeam = pickedElement as FamilyInstance;
                                                            // Only Concrete, PrecastConcrete and Steel are
                                                            // accepted. Example: a steel beam picked while
                                                            // _update is true becomes _baseSupport and sets
                                                            // _changedSupport. WriteValues(false) is then
                                                            // called, the pick loop ends, ExitCode is cleared
                                                            // and the dialog is shown again.
                                                            if (structBeam.StructuralMaterialType == StructuralMaterialType.Concrete ||
                                                                structBeam.StructuralMaterialType == StructuralMaterialType.PrecastConcrete ||
                                                                structBeam.StructuralMaterialType == StructuralMaterialType.Steel)
                                                            {
                                                                insertSmartFloor._baseSupport = pickedElement;
                                                                //
                                                                if (insertSmartFloor._update == true)
                                                                {
                                                                    // _changedSupport is raised only in update mode. In
                                                                    // insert mode a new support leaves it as it was.
                                                                    insertSmartFloor._changedSupport = true;
                                                                }
                                                                insertSmartFloor.WriteValues(false);
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                // A beam of any other material shows messageBeamInfo
                                                                // and also ends the pick loop, leaving _baseSupport
                                                                // unchanged. The user goes back to the dialog rather
                                                                // than picking again.
                                                                MessageBox.Show(Ac.Mui.Localization.GetString("messageBeamInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                                break;
                                                            }
                                                        }
                                                        else if (pickedElement is Wall || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_CLines || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Grids || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                                        {
                                                            // Walls, elements of the OST_CLines category and
                                                            // grids are accepted without further checks and are
                                                            // stored by the same steps as an accepted beam.
                                                            insertSmartFloor._baseSupport = pickedElement;
                                                            //
                                                            if (insertSmartFloor._update == true)
                                                            {
                                                                insertSmartFloor._changedSupport = true;
                                                            }
                                                            insertSmartFloor.WriteValues(false);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            // Any other category shows messageSupportInfo and
                                                            // leaves the loop running for another pick.
                                                            MessageBox.Show(Ac.Mui.Localization.GetString("messageSupportInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // GetElement gave no element for the picked
                                                // reference, so the pick loop ends without storing
                                                // anything.
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // A null reference from PickObject also ends the loop
                                            // with nothing stored.
                                            break;
                                        }                                        
                                    }
                                    // ExitCode is cleared after the pick loop, so the next round
                                    // acts only on a code the form sets again. A Yes result that
                                    // keeps the empty code reaches the final else of the mode
                                    // chain, which ends the command with a rollback.
                                    insertSmartFloor.ExitCode = "";
                                }
                                catch
                                {
                                    // Any exception in this mode, a cancelled pick included, rolls
                                    // back a transaction that is still Started.
                                    if (transAction.GetStatus() == TransactionStatus.Started)
                                    {
                                        transAction.RollBack();
                                    }
                                    // This break leaves the outer dialog loop, not only the pick
                                    // loop, so the form is not shown again.
                                    break;
                                }
                            }
                            else if (insertSmartFloor.ExitCode == "EndSupport")
                            {
                                // End support mode repeats the base support checks but stores the
                                // accepted element in _endSupport.
                                SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
                                try
                                {
                                    while (true)
                                    {
                                        refer = uiSelection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element);
                                        if (refer != null)
                                        {
                                            Element elem = uiActDoc.GetElement(refer);
                                            if (elem != null)
                                            {
                                                if (elem != null)
                                                {
                                                    Element pickedElement = elem;
                                                    Line locationLine = null;
                                                    LayoutDistributionCalculations.GetLocationLineForSupport(pickedElement, ref locationLine);
                                                    if (locationLine == null)
                                                    {
                                                        MessageBox.Show(Ac.Mui.Localization.GetString("messageLocationLineNoRetireved"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }
                                                    else if (insertSmartFloor.CheckSelectedElementForDublicate(pickedElement))
                                                    {
                                                        if (pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                                        {
                                                            FamilyInstance structBeam = pickedElement as FamilyInstance;
                                                            if (structBeam.StructuralMaterialType == StructuralMaterialType.Concrete ||
                                                                structBeam.StructuralMaterialType == StructuralMaterialType.PrecastConcrete ||
                                                                structBeam.StructuralMaterialType == StructuralMaterialType.Steel)
                                                            {
                                                                // Example: a concrete beam picked while _update is
                                                                // false is stored as _endSupport and leaves
                                                                // _changedSupport as it was. After
                                                                // WriteValues(false) the loop ends and ExitCode is
                                                                // cleared.
                                                                insertSmartFloor._endSupport = pickedElement;
                                                                //
                                                                if (insertSmartFloor._update == true)
                                                                {
                                                                    insertSmartFloor._changedSupport = true;
                                                                }
                                                                insertSmartFloor.WriteValues(false);
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                MessageBox.Show(Ac.Mui.Localization.GetString("messageBeamInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                                break;
                                                            }
                                                        }
                                                        else if (pickedElement is Wall || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_CLines || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Grids || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                                        {
                                                            // A wall, an OST_CLines element or a grid is stored
                                                            // as _endSupport without any material check.
                                                            insertSmartFloor._endSupport = pickedElement;
                                                            //
                                                            if (insertSmartFloor._update == true)
                                                            {
                                                                insertSmartFloor._changedSupport = true;
                                                            }
                                                            insertSmartFloor.WriteValues(false);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show(Ac.Mui.Localization.GetString("messageSupportInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // In this mode a false duplicate check ends the pick
                                                        // loop and returns to the dialog. The other three
                                                        // pick modes ask for another pick with no message
                                                        // instead.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }                                        
                                    }
                                    insertSmartFloor.ExitCode = "";
                                }
                                catch
                                {
                                    // Cancelling the end support pick rolls back the whole
                                    // transaction and ends the command, so choices made in earlier
                                    // rounds are never used.
                                    if (transAction.GetStatus() == TransactionStatus.Started)
                                    {
                                        transAction.RollBack();
                                    }
                                    break;
                                }
                            }
                            else if (insertSmartFloor.ExitCode == "BaseDirection")
                            {
                                // BaseDirection stores its accepted pick in _layoutBeginingSupport
                                // and accepts the same kinds of element as the support modes.
                                SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
                                try
                                {
                                    while (true)
                                    {
                                        refer = uiSelection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element);
                                        if (refer != null)
                                        {
                                            Element elem = uiActDoc.GetElement(refer);
                                            if (elem != null)
                                            {
                                                if (elem != null)
                                                {
                                                    Element pickedElement = elem;
                                                    Line locationLine = null;
                                                    LayoutDistributionCalculations.GetLocationLineForSupport(pickedElement, ref locationLine);
                                                    if (locationLine == null)
                                                    {
                                                        MessageBox.Show(Ac.Mui.Localization.GetString("messageLocationLineNoRetireved"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }
                                                    else if (insertSmartFloor.CheckSelectedElementForDublicate(pickedElement))
                                                    {
                                                        if (pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                                        {
                                                            FamilyInstance structBeam = pickedElement as FamilyInstance;
                                                            if (structBeam.StructuralMaterialType == StructuralMaterialType.Concrete ||
                                                                structBeam.StructuralMaterialType == StructuralMaterialType.PrecastConcrete ||
                                                                structBeam.StructuralMaterialType == StructuralMaterialType.Steel)
                                                            {
                                                                // A valid pick here also raises _changedSupport in
                                                                // update mode, the same flag the support modes set.
                                                                insertSmartFloor._layoutBeginingSupport = pickedElement;
                                                                //
                                                                if (insertSmartFloor._update == true)
                                                                {
                                                                    insertSmartFloor._changedSupport = true;
                                                                }
                                                                insertSmartFloor.WriteValues(false);
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                MessageBox.Show(Ac.Mui.Localization.GetString("messageBeamInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                                // A rejected beam material returns straight to the
                                                                // dialog with _layoutBeginingSupport unchanged.
                                                                break;
                                                            }
                                                        }
                                                        else if (pickedElement is Wall || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_CLines || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Grids || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                                        {
                                                            // Walls, OST_CLines elements and grids become
                                                            // _layoutBeginingSupport with no material check.
                                                            insertSmartFloor._layoutBeginingSupport = pickedElement;
                                                            //
                                                            if (insertSmartFloor._update == true)
                                                            {
                                                                insertSmartFloor._changedSupport = true;
                                                            }
                                                            insertSmartFloor.WriteValues(false);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show(Ac.Mui.Localization.GetString("messageSupportInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }                                        
                                    }
                                    insertSmartFloor.ExitCode = "";
                                }
                                catch
                                {
                                    if (transAction.GetStatus() == TransactionStatus.Started)
                                    {
                                        transAction.RollBack();
                                    }
                                    break;
                                }
                            }
                            else if (insertSmartFloor.ExitCode == "EndPoint")
                            {
                                // EndPoint writes its accepted pick to _layoutEndSupport. Every
                                // check and every exit matches the BaseDirection mode.
                                SelectionUtils.ClearSelection(uiApp.ActiveUIDocument);
                                try
                                {
                                    while (true)
                                    {
                                        refer = uiSelection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element);
                                        if (refer != null)
                                        {
                                            Element elem = uiActDoc.GetElement(refer);
                                            if (elem != null)
                                            {
                                                if (elem != null)
                                                {
                                                    Element pickedElement = elem;
                                                    Line locationLine = null;
                                                    LayoutDistributionCalculations.GetLocationLineForSupport(pickedElement, ref locationLine);
                                                    if (locationLine == null)
                                                    {
                                                        MessageBox.Show(Ac.Mui.Localization.GetString("messageLocationLineNoRetireved"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }
                                                    else if (insertSmartFloor.CheckSelectedElementForDublicate(pickedElement))
                                                    {
                                                        if (pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                                        {
                                                            FamilyInstance structBeam = pickedElement as FamilyInstance;
                                                            if (structBeam.StructuralMaterialType == StructuralMaterialType.Concrete ||
                                                                structBeam.StructuralMaterialType == StructuralMaterialType.PrecastConcrete ||
                                                                structBeam.StructuralMaterialType == StructuralMaterialType.Steel)
                                                            {
                                                                // Accepted beams in this mode must pass the same
                                                                // three-material test before being stored.
                                                                insertSmartFloor._layoutEndSupport = pickedElement;
                                                                //
                                                                if (insertSmartFloor._update == true)
                                                                {
                                                                    insertSmartFloor._changedSupport = true;
                                                                }
                                                                insertSmartFloor.WriteValues(false);
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                MessageBox.Show(Ac.Mui.Localization.GetString("messageBeamInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                                break;
                                                            }
                                                        }
                                                        else if (pickedElement is Wall || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_CLines || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_Grids || pickedElement.Category.Id.IntOrLong() == (int)BuiltInCategory.OST_StructuralFraming)
                                                        {
                                                            insertSmartFloor._layoutEndSupport = pickedElement;
                                                            //
                                                            if (insertSmartFloor._update == true)
                                                            {
                                                                insertSmartFloor._changedSupport = true;
                                                            }
                                                            insertSmartFloor.WriteValues(false);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            // Unsupported categories keep this pick loop
                                                            // running. Cancelling is then the way out, unless an
                                                            // element is accepted, a beam is rejected or nothing
                                                            // comes back.
                                                            MessageBox.Show(Ac.Mui.Localization.GetString("messageSupportInfo"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }                                        
                                    }
                                    insertSmartFloor.ExitCode = "";
                                }
                                catch
                                {
                                    if (transAction.GetStatus() == TransactionStatus.Started)
                                    {
                                        transAction.RollBack();
                                    }
                                    break;
                                }
                            }
                            else if (insertSmartFloor.ExitCode == "AdjustView")
                            {
                                // AdjustView does not clear the selection first and stores nothing
                                // from its picks. The picks only keep the user in the model until
                                // the pick is cancelled.
                                try
                                {
                                    // The loop has no break, so the catch below is its only exit.
                                    while (true)
                                    {
                                        refer = uiSelection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element);
                                    }
                                }
                                catch
                                {
                                    // Any exception, a cancelled pick included, ends view
                                    // adjustment: the flag is set and the transaction is left
                                    // untouched. Because there is no break here, the dialog loop
                                    // shows the form once more.
                                    insertSmartFloor._viewAdjusted = true;
                                    // The form's group elements are selected again, with the last
                                    // argument passed as true, before the dialog reopens.
                                    SelectionUtils.SelectElements(uiApp.ActiveUIDocument, insertSmartFloor._groupElements, true);
                                }
                            }
                            else
                            {
                                // A Yes result with any other ExitCode, including the empty one
                                // left after a finished pick mode, leaves the dialog loop and
                                // reaches the rollback after it.
                                break;
                            }
                        }
                        else if (insertSmartFloor.DialogResult == DialogResult.OK)
                        {
                            // This is the one path that keeps the document changes, and it commits
                            // only a transaction that is still Started. Otherwise the break leads
                            // to the code after the loop.
                            if (transAction.GetStatus() == TransactionStatus.Started)
                            {
                                transAction.Commit();
                                return Result.Succeeded;
                            }
                            break;
                        }
                        else if (insertSmartFloor.DialogResult == DialogResult.Abort)
                        {
                            // Abort rolls back without checking the status first and still reports
                            // Succeeded to Revit.
                            transAction.RollBack();
                            return Result.Succeeded;
                        }
                        else
                        {
                            // Any other result, such as Cancel when the form is closed, is handled
                            // exactly like Abort.
                            transAction.RollBack();
                            return Result.Succeeded;
                        }
                    } // while (true)
                    // Reached after any break out of the dialog loop, where a pick may have rolled
                    // back already. The method still reports Succeeded even though nothing was kept.
                    if (transAction.GetStatus() == TransactionStatus.Started)
                    {
                        transAction.RollBack();
                    }
                    return Result.Succeeded;
                }
                catch
                {                    
                     // Exceptions outside the pick modes land here. The transaction is rolled back
                     // if it is Started, Pending or Proceed, and a shown progress bar is hidden so
                     // it does not stay on screen after the command ends.
                     if (transAction.GetStatus() == TransactionStatus.Started || transAction.GetStatus() == TransactionStatus.Proceed || transAction.GetStatus() == TransactionStatus.Pending)
                    {
                        transAction.RollBack();
                    }
                    if (JalvoFen.ProgressBar.Progress.IsShown == true)
                    {
                        JalvoFen.ProgressBar.Progress.Hide();
                    }
                    // This is the only Cancelled result for a document that passed the first
                    // check.
                    return Result.Cancelled;
                }
            }
            else
            {
                MessageBox.Show(Ac.Mui.Localization.GetString("messageNotInFamilyDocument"), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return Result.Cancelled;
            }
        }
        //
        static public Result EditSmartExecute(UIApplication uiApp, ref string message, ElementSet elements)
        {
            // The selected smart floor opens its group in the same dialog loop, with its picks and one
            // transaction that OK commits.
            return InserUpdateFloorsExecute(uiApp, ref message, elements);
        }
    }
}
