namespace JalvoFen.GeometryAnalyzer.Models
{
    /// <summary>
    /// One analysed face of an element.
    /// </summary>
    public class FaceInfo
    {
    }
}
