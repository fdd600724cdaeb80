using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.JoinDefinitions;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Symbols;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins
{
    /// <summary>An item of a custom join with the framing type it is made of.</summary>
    public class CustomJoinItemWithType
    {
        public JoinItemDefinition JoinItemDefinition { get; set; } = new JoinItemDefinition();
        public FramingTypeDefinition TypeDefinition { get; set; } = new FramingTypeDefinition();
    }
}
