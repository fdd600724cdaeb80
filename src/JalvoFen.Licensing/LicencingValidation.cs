/*
 * Starts the protected action only when Licenses.IsSpLicenceValid, given the check callback,
 * returns true; otherwise nothing starts.
 */
using System;
using Ac.Gui.Forms;

namespace JalvoFen.Licensing
{
    public static class LicencingValidation
    {
        public static void StartIfValid(Action startProtected, Action checkSoftwarePotentialLicencing)
        {
            try
            {
                if (Licenses.IsSpLicenceValid(checkSoftwarePotentialLicencing))
                {
                    startProtected.Invoke();
                }
            }
            catch (Exception exception)
            {
                // Exceptions from the check or the start action are shown here and not rethrown.
                ExceptionHandler.Show(exception);
            }
        }
    }
}
