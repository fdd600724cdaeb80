using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D
{
    /// <summary>The state of the running tool: the kind of host it frames and whether it is the concrete tool.</summary>
    public static class GLOBAL_STATE
    {
        public const string CommonSettingFolderName = "Common Settings";

        public static FrameHostType HostType { get; set; } = FrameHostType.WallFrame;

        public static bool ConcreteTool { get; set; }

        /// <summary>The word for the host in captions: Wall, Floor or Roof.</summary>
        public static string GetFrameHostString()
        {
            var word = HostType == FrameHostType.RoofFrame ? "Roof" : HostType == FrameHostType.FloorFrame ? "Floor" : "Wall";
            return FramingLocalizationUtils.GetString("globalCaption" + word, word);
        }

        public static bool IsRoof() => HostType == FrameHostType.RoofFrame;

        public static bool IsConcreteTool() => ConcreteTool;
    }
}
