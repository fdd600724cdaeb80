namespace JalvoFen.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces
{
    /// <summary>
    /// An element after its geometry has been parsed.
    /// </summary>
    public interface IParsedElement
    {
    }
}
