// Stand-in for Revit's Autodesk.Revit.DB.ForgeTypeId and SpecTypeId: the ids of specs (kinds of value),
// equal when their type id texts are.
namespace Autodesk.Revit.DB
{
    public class ForgeTypeId
    {
        public ForgeTypeId(string typeId) { TypeId = typeId ?? ""; }

        public string TypeId { get; }

        public override bool Equals(object obj) => obj is ForgeTypeId other && other.TypeId == TypeId;
        public override int GetHashCode() => TypeId.GetHashCode();
        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => a?.Equals(b) ?? b is null;
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
        public override string ToString() => TypeId;
    }

    public static class SpecTypeId
    {
        public static ForgeTypeId Length => new ForgeTypeId("autodesk.spec.aec:length-2.0.0");
    }
}
