/*
 * Holds a Revit category id, family id and type id plus a preview bitmap, each readable and
 * replaceable through its property.
 */
using Autodesk.Revit.DB;
using System.Drawing;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    public class TreeNodeTagInfo
    {
        private ElementId _categoryId;
        private Bitmap _previewImage;
        private ElementId _typeId;
        private ElementId _familyId;

        /// <summary>
        /// Neither constructor sets this flag, so it starts false even when the given image is
        /// null, and nothing ties it to PreviewImage.
        /// </summary>
        public bool NoImage { get; set; }

        /// <summary>
        /// Leaves the family id unset, so FamilyId returns null until assigned.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId typeId, Bitmap image)
        {
            _categoryId = catId;
            _typeId = typeId;
            _previewImage = image;
        }
        /// <summary>
        /// The family id comes before the type id here.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId famId, ElementId typeId, Bitmap image)
        {
            _categoryId = catId;
            _typeId = typeId;
            _familyId = famId;
            _previewImage = image;
        }

        public ElementId TypeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }
        public ElementId FamilyId
        {
            get { return _familyId; }
            set { _familyId = value; }
        }
        public Bitmap PreviewImage
        {
            get { return _previewImage; }
            set { _previewImage = value; }
        }
        public ElementId CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }
    }
}
