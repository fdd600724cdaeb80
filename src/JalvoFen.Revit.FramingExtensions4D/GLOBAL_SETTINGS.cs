using JalvoFen.CommonControls.UI;

namespace JalvoFen.Revit.FramingExtensions4D
{
    /// <summary>The user's global switches.</summary>
    public static class GLOBAL_SETTINGS
    {
        /// <summary>Shows every node of the settings tree, whatever the presets hide.</summary>
        public static bool OPEN_ALL_TREE { get; set; }

        public static UserProficiencyLevel UserProficiencySmartDimensions { get; set; } = UserProficiencyLevel.Advanced;
    }
}
