namespace JalvoFen.Revit.SmartFloors.Common
{
    public static class GlobalParameters
    {
        /// <summary>The extensible-storage schema of the smart-floor records.</summary>
        public static string SchemaGuid = "c1d455f2-739f-45ac-b4a8-aee4ef6a1268";

        /// <summary>The file, in the user's application data, of the chosen width and length parameters.</summary>
        public static string ParameterConfigurationFile = "SmartFloorsWidthLengthParameters.xml";

        /// <summary>The file, in the user's application data, of the figures the dialog's Save settings keeps.</summary>
        public static string SettingsFile = "SmartFloorsSettings.xml";
    }
}
