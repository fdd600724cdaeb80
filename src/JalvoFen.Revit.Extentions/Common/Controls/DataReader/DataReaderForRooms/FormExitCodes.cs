namespace JalvoFen.Revit.Extentions.Common.Controls.DataReader.DataReaderForRooms
{
    /// <summary>What a data-reader dialog asks its caller to do once it has closed.</summary>
    public enum FormExitCodes
    {
        ExitCode_None,
        ExitCode_Go_To_Add_Rooms,
    }
}
