using System;
using System.Windows.Forms;

namespace TxLicenseManager
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // TxLicenseMain is the main form, so the application ends when it closes, including
            // when the license server page closes it.
            Application.Run(new TxLicenseMain());
        }
    }
}
