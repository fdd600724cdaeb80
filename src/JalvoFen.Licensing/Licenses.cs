using System;
using LicenceService;

namespace JalvoFen.Licensing
{
    public static class Licenses
    {
        public const string ProductName = "JalvoFen";

        /// <summary>
        /// Runs the caller's licence check, then asks the licence service whether the product's
        /// licence is valid. Whatever the check throws reaches the caller.
        /// </summary>
        public static bool IsSpLicenceValid(Action checkSoftwarePotentialLicencing)
        {
            checkSoftwarePotentialLicencing?.Invoke();
            return LicenceServer.IsLicenceValid(ProductName);
        }
    }
}
