namespace JalvoFen.Revit.Extentions.Common.Controls.DataReader
{
    /// <summary>Fixed names in data files: the word that marks identifying columns, and the row-identity column.</summary>
    public static class DataReaderGlobalParameters
    {
        public static string header_ID = "Id";
        public static string columnName_Guid = "GUID";
    }
}
