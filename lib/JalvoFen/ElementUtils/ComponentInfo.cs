namespace JalvoFen.ElementUtils
{
    public class ComponentInfo
    {
        public ComponentInfo(string displayName) { DisplayName = displayName; }
        public string DisplayName { get; }
    }
}
