/*
 * Holds the placement data for one Revit element: its id, insertion point and host element, plus
 * optional facing direction, hand direction and rotation. Each property reads and writes its own
 * private field directly, with no validation or copying, so a caller can change any value after
 * construction.
 */
namespace JalvoFen.Revit.Extentions.Forms
{
    public class SelectedElementsInfo
    {
        public Autodesk.Revit.DB.XYZ HandOrientation
        {
            get { return _handOrientation; }
            set { _handOrientation = value; }
        }


        public Autodesk.Revit.DB.XYZ FacingOrientation
        {
            get { return _facingOrientation; }
            set { _facingOrientation = value; }
        }

        private Autodesk.Revit.DB.XYZ _facingOrientation;
        private Autodesk.Revit.DB.XYZ _handOrientation;

        public double Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }



        public Autodesk.Revit.DB.Element Host
        {
            get { return _host; }
            set { _host = value; }
        }

        /// <summary>
        /// Only id, point and host are set here, so FacingOrientation and HandOrientation stay null
        /// and Rotation stays 0 until assigned.
        /// </summary>
        public SelectedElementsInfo(Autodesk.Revit.DB.ElementId id, Autodesk.Revit.DB.XYZ insertionPoint, Autodesk.Revit.DB.Element host)
        {
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
        }
        /// <summary>
        /// The arguments after host come in the order facing, rotation, hand, which differs from
        /// the order of the properties.
        /// </summary>
        public SelectedElementsInfo(Autodesk.Revit.DB.ElementId id, Autodesk.Revit.DB.XYZ insertionPoint, Autodesk.Revit.DB.Element host,Autodesk.Revit.DB.XYZ facing,double rotation,Autodesk.Revit.DB.XYZ handOrientation)
        {
            _id = id;
            _insertionPoint = insertionPoint;
            _host = host;
            _facingOrientation = facing;
            _rotation = rotation;
            _handOrientation = handOrientation;
        }

        public Autodesk.Revit.DB.XYZ InsertionPoint
        {
            get { return _insertionPoint; }
            set { _insertionPoint = value; }
        }

        public Autodesk.Revit.DB.ElementId Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Setters accept null for every reference field.
        /// </summary>
        private Autodesk.Revit.DB.ElementId _id;
        private Autodesk.Revit.DB.XYZ _insertionPoint;
        private Autodesk.Revit.DB.Element _host;
        private double _rotation;
    }
}
