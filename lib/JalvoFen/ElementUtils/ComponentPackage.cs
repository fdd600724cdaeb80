namespace JalvoFen.ElementUtils
{
    public class ComponentPackage
    {
        public ComponentPackage(string language) { Language = language; }
        public string Language { get; }
    }
}
