using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers;
using JalvoFen.Revit.Extentions.Utilities;

namespace JalvoFen.Revit.RAS.Command
{
    /// <summary>Opens the element browser on a category with a controller; OK keeps what its commands changed, Cancel undoes it.</summary>
    [Transaction(TransactionMode.Manual)]
    public abstract class ElementBrowserCommand : IExternalCommand
    {
        private readonly BuiltInCategory _category;
        private readonly Func<string, Modify2CommonCommandsCntroller> _controller;

        /// <summary>The controller is made given the folder of the data files for the document's units.</summary>
        protected ElementBrowserCommand(BuiltInCategory category, Func<string, Modify2CommonCommandsCntroller> controller)
        {
            _category = category;
            _controller = controller;
        }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var document = commandData.Application.ActiveUIDocument.Document;
            var library = Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent.LibraryLocation),
                LibraryUtilities.GetLibraryName(document.DisplayUnitSystem));
            var title = Ac.Mui.Localization.GetString(GetType().Name);
            // Browsers of one category, such as the spaces and their airflows, each keep their own grouping and columns.
            var settings = GetType().Name.Replace("Command", "") + ".xml";
            using (var transaction = new Transaction(document, title))
            using (var browser = new MODIFY2_TEST(true, true, "Grouping" + settings, "Columns" + settings))
            {
                browser.FormController = _controller(library);
                browser.CategoryIds = new HashSet<long> { (long)_category };
                transaction.Start();
                if (browser.ShowDialog(commandData.Application, title) == DialogResult.OK)
                {
                    transaction.Commit();
                    return Result.Succeeded;
                }
                transaction.RollBack();
                return Result.Cancelled;
            }
        }
    }
}
