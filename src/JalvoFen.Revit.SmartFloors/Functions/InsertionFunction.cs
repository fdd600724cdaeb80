/*
 * Gathers the Revit context and the floor insertion inputs into one partial-class instance. The
 * constructor takes the active document from the UI application and derives a UIDocument, the
 * creation application and the application services from that document. It then copies the
 * parallel flag, normal vector, layout direction and contour type out of the
 * FloorInsertionInformation, and stores the contour point list, group id and support information.
 */
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;

using Autodesk.Revit.Attributes;

using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Creation;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Revit.SmartFloors.Commands;
using JalvoFen.ElementExtentions;
using JalvoFen.Revit.Extentions;
using Autodesk.Revit.DB.Structure;
using System.Drawing.Printing;
using JalvoFen.Utilities;
using JalvoFen.ProgressBar;
using JalvoFen.Revit.RAS;
using Autodesk.Revit.Exceptions;
using System.Linq.Expressions;

namespace JalvoFen.Revit.SmartFloors.Functions
{
    public partial class InsertionFunction
    {
        #region Constructors

        /// <summary>
        /// Backed by _voidName, which starts as an empty string, not null.
        /// </summary>
        public string VoidName { get => _voidName; set => _voidName = value; }
        #endregion


        #region Methods
        private List<PointCollection> _floorContourPointsCollection;
        private Autodesk.Revit.DB.Document _document;
        private UIDocument _uidoc;
        private bool _notParallel;
        private Autodesk.Revit.Creation.Application _appCreation;
        private XYZ _normalVector;
        private XYZ _layoutDirection;
        private string _voidName = string.Empty;
        private string _contourType;
        private UIApplication _uiApp;
        private FloorInsertionInformation _floorInformation;
        private Autodesk.Revit.ApplicationServices.Application _applicationServices;
        private string _groupId;
        private InsertionSupportInformation _insertionInformation;

        public InsertionFunction(UIApplication uiApp, FloorInsertionInformation floorInformation,
            List<PointCollection> floorContourPointsCollection, string groupID, InsertionSupportInformation insertionInformation)
        {
            _uiApp = uiApp;
            // The document active at construction is fixed here; switching documents afterwards
            // does not change _document.
            _document = _uiApp.ActiveUIDocument.Document;
            _uidoc = new UIDocument(_document);
            _appCreation = _document.Application.Create;
            _applicationServices = _uidoc.Application.Application;


            _floorInformation = floorInformation;
            // Stored by reference, so later edits to the caller's list are visible here.
            _floorContourPointsCollection = floorContourPointsCollection;
            // These values are read once at construction, so reassigning floorInformation's fields
            // afterwards does not update them.
            _notParallel = floorInformation.notParallel;
            _normalVector = floorInformation.normalVector;
            _layoutDirection = floorInformation.layoutDirection;
            _contourType = floorInformation.contourType;
            _groupId = groupID;
            _insertionInformation = insertionInformation;
        }
        /// <summary>
        /// Starts as false; insertedFloor starts as null.
        /// </summary>
        public bool noSupports = false;
        public Floor insertedFloor = null;
        #endregion
    }
}
