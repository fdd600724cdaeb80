using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Where the framing tools keep their settings: the folder chosen in the configuration-path dialog
    /// (its "Tool Settings" folder), else the folder kept the old way.
    /// </summary>
    public static class FramingConfigurationPathConfigUtils
    {
        private const string OldPathKey = "PelreLiaRevitBidExtentionsE18.FramingToolsFolder";
        private const string ChosenPathKey = "PelreLiaRevitBidExtentionsE18.SpecialFolderForUserSpecificFiles.Window";

        public static FramingPathSetting GetPathSettingsOld() => new FramingPathSetting(OldPathKey);

        public static void SetPath(FramingPathSetting setting, string path) => ConfigAppDomain.SetValue(setting.Key, path);

        public static string GetPathSettings() => ConfigAppDomain.GetValue(ChosenPathKey, GetPathSettingsOld().GetPath());
    }
}
