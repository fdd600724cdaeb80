using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers;

namespace JalvoFen.Revit.SmartFloors.Commands
{
    /// <summary>The element browser on a category with a floor controller, whose commands each keep their own changes.</summary>
    [Transaction(TransactionMode.Manual)]
    public abstract class FloorsBrowserCommand : IExternalCommand
    {
        private readonly BuiltInCategory _category;
        private readonly Func<Modify2CommonCommandsCntroller> _controller;

        protected FloorsBrowserCommand(BuiltInCategory category, Func<Modify2CommonCommandsCntroller> controller)
        {
            _category = category;
            _controller = controller;
        }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            using (var browser = new MODIFY2_TEST(true, true, string.Empty, string.Empty) { FormController = _controller() })
            {
                browser.CategoryIds.Add((long)_category);
                // Each menu command commits its own change, so there is nothing to cancel: OK alone closes the browser.
                browser.buttonCancel.Visible = false;
                browser.CancelButton = browser.buttonOk;
                browser.ShowDialog(commandData.Application, Ac.Mui.Localization.GetString(GetType().Name));
            }
            return Result.Succeeded;
        }
    }
}
