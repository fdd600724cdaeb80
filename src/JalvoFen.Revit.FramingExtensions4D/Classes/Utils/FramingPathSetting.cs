using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>A folder path kept under a key of the session's shared values.</summary>
    public class FramingPathSetting
    {
        public FramingPathSetting(string key) { Key = key; }

        public string Key { get; }

        /// <summary>Null when no path is kept.</summary>
        public string GetPath() => ConfigAppDomain.GetValue(Key, null);
    }
}
