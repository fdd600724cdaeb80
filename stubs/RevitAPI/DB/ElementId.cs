// Stand-in for Revit's Autodesk.Revit.DB.ElementId: a plain number that names an element.
namespace Autodesk.Revit.DB
{
    public class ElementId : System.IComparable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id) { Value = id; }
        public ElementId(int id) { Value = id; }
        public ElementId(BuiltInCategory category) { Value = (int)category; }
        public ElementId(BuiltInParameter parameter) { Value = (int)parameter; }

        public long Value { get; }
        public int IntegerValue => (int)Value;

        public int CompareTo(ElementId other) => Value.CompareTo(other?.Value ?? long.MinValue);
        public override bool Equals(object obj) => obj is ElementId other && other.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public static bool operator ==(ElementId a, ElementId b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }
}
