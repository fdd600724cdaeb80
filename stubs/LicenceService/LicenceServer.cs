// Stand-in for the licence server: no licence can be had here, so every licence is refused.
namespace LicenceService
{
    public static class LicenceServer
    {
        public static bool IsLicenceValid(string productName) => false;
    }
}
