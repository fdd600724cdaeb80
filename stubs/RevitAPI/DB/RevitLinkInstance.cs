// Stand-in for Revit's link instances: a placed link to another model, loaded or not.
namespace Autodesk.Revit.DB
{
    public class RevitLinkInstance : Element
    {
        /// <summary>Stand-in only: the linked model, null while the link is not loaded.</summary>
        internal Document LinkDocument { get; set; }
        public Document GetLinkDocument() => LinkDocument;
    }
}
