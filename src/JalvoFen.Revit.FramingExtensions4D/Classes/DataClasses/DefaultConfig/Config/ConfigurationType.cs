using System.ComponentModel;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config
{
    /// <summary>The construction system of a framing configuration.</summary>
    public enum ConfigurationType
    {
        [Description("<None>")]
        NONE = -1,
        Wood = 0,
        WoodLog,
        Siding,
        VerticalSiding,
        Batting,
    }
}
