using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>A rule row of the framing settings tree: the settings of one stud type under a node.</summary>
    public interface IRuleParameterExtendedProvider
    {
        string TAG { get; }
        string GroupName { get; }
        StudType StudsType { get; }
        string DisplayName { get; set; }
        string PreviewImage { get; set; }
    }
}
