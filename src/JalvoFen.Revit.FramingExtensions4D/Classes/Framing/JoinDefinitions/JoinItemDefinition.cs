using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model.JoinOption;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.JoinDefinitions
{
    /// <summary>How an item sits in a custom join: turned by 90 degrees or not, and where it goes when turned.</summary>
    public class JoinItemDefinition
    {
        public bool Rotate90 { get; set; }
        public JoinItemRotatedPositionType RotatedPosition { get; set; }
    }
}
