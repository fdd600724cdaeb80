using System;
using System.IO;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>The folders of the tool in the user's application data.</summary>
    public static class ApplicationData
    {
        private const string ToolFolderName = "JalvoFen";

        public static string GetToolNameFolderName() => ToolFolderName;

        public static string GetFolderNameInFolder(string name, string parentFolder) => Path.Combine(parentFolder, name);

        public static string GetApplicationDataAndToolFolder() =>
            GetFolderNameInFolder(GetToolNameFolderName(), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
    }
}
