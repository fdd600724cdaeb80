using System;
using System.Windows.Forms;

namespace Ac.Gui.Forms
{
    /// <summary>
    /// Shows the user an error; never throws, so that it can be called from any catch.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void Show(Exception exception)
        {
            try
            {
                MessageBox.Show(exception.Message, exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception shown)
            {
                Console.Error.WriteLine(exception + Environment.NewLine + shown.Message);
            }
        }
    }
}
