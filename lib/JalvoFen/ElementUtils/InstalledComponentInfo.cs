namespace JalvoFen.ElementUtils
{
    public class InstalledComponentInfo
    {
        public InstalledComponentInfo(ComponentPackage package, string libraryLocation)
        {
            Package = package;
            LibraryLocation = libraryLocation;
        }

        public ComponentPackage Package { get; }
        public string LibraryLocation { get; }
    }
}
