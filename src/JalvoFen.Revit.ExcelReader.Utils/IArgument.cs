namespace JalvoFen.Revit.ExcelReader.Utils;

/// <summary>
/// A typed argument handed to the Excel reader's operations.
/// </summary>
internal interface IArgument<T>
{
    T Value { get; }
}
