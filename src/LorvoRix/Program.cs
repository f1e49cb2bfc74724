/*
 * Runs the InfoScreen form's message loop; if any exception escapes it, a critical-error message
 * box is shown and the application exits.
 */
using System;
using System.Windows.Forms;

namespace LorvoRix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            try
            {
                Application.Run(new InfoScreen());
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Gyrator 2 will now close. Please try to start the program again, or try re-installing it.\r\n\r\nIf problems persist, contact gyrator@support.example.", "Critical Error");
                Application.Exit();
            }

        }
    }
}
