using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using JalvoFen.Revit.Extentions.Common.Controls.DataSerializations;

namespace JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// The commands and settings of an element browser: adds its commands to the browser's grid menu
    /// (Select in Model here; subclasses add theirs), enables them as the menu opens, and gives the
    /// grouping and default columns, kept in the files groupingFileName and selectedParametersFileName.
    /// </summary>
    public class Modify2CommonCommandsCntroller
    {
        public ElementBrowserModify2 _elementBrowser;
        public ContextMenuStrip GridContextMenu;
        public string groupingFileName = string.Empty;
        public string selectedParametersFileName = string.Empty;
        public List<ParameterInfo> FormDefaultParameters = new List<ParameterInfo>();
        public ToolStripMenuItem menuItemSelectInModel;
        /// <summary>Room data, elevation and coordinate commands belong to other browsers; here they are in no menu.</summary>
        public ToolStripMenuItem menuItemShowRoomData = new ToolStripMenuItem(), menuItemCalculateElevations = new ToolStripMenuItem(),
            menuItemCalculateCoordinates = new ToolStripMenuItem();

        public virtual void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            _elementBrowser = elementBrowser;
            GridContextMenu = elementBrowser.bidBrowser.GridContextMenu;
            GridContextMenu.Opening += (sender, e) => cmGrid_Opening(sender, e);
            InitalizeMenuCommands();
        }

        public virtual void InitalizeMenuCommands()
        {
            menuItemSelectInModel = new ToolStripMenuItem(Localization.GetString("menuItemSelectInModel", "Select in Model"), null, menuItemSelectInModel_Click)
                { Name = "menuItemSelectInModel" };
            GridContextMenu.Items.Insert(0, menuItemSelectInModel);
        }

        public virtual void cmGrid_Opening(object sender, EventArgs e)
        {
            menuItemSelectInModel.Enabled = _elementBrowser.GetSelectedElementInfoCSList().Count > 0;
        }

        /// <summary>The grouping offered (level and category for all, room and space names by discipline) and the one saved, else by level.</summary>
        public virtual void GetFilter(out ElementFilter filter, out ElementFilterSelected filterSelected)
        {
            filter = new ElementFilter
            {
                Fields = new List<Field>
                {
                    new Field { Name = "Level", Group = "Common" }, new Field { Name = "Category", Group = "Common" },
                    new Field { Name = "Room Name", Group = "Architectural" }, new Field { Name = "Space Name", Group = "Mechanical" },
                },
                Groups = new List<Group> { new Group { Name = "Common" }, new Group { Name = "Architectural" }, new Group { Name = "Mechanical" } },
                SerializationName = groupingFileName,
            };
            filterSelected = filter.DeserializeSelected()
                ?? new ElementFilterSelected { Fields = new List<string> { "Level" }, Groups = new List<string> { "Common" } };
        }

        /// <summary>By default the browser shows every parameter its elements have.</summary>
        public virtual void DefaultColumnsInitialization()
        {
            FormDefaultParameters = _elementBrowser.Elements.SelectMany(e => e.Parameters.Cast<Autodesk.Revit.DB.Parameter>()).GroupBy(p => p.Definition.Name)
                .Select(g => ElementBrowserModify2.Column(g.First())).ToList();
        }

        private void menuItemSelectInModel_Click(object sender, EventArgs e)
        {
            _elementBrowser.uiApp.ActiveUIDocument.Selection.SetElementIds(_elementBrowser.GetSelectedElements().Select(el => el.Id).ToList());
        }
    }
}
