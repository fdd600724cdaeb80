// Stand-in for Revit's Autodesk.Revit.DB.FloorType: a type of floor, foundation slabs among them.
namespace Autodesk.Revit.DB
{
    public class FloorType : HostObjAttributes
    {
        public bool IsFoundationSlab { get; internal set; }
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Floors;
    }
}
