using System;
using System.Configuration;
using System.Windows.Forms;

namespace MELTETIX.ADM
{
    static class Program
    {
        /// <summary>
        /// Opens the main window on the MongoDB host named by the hostmongo setting.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FRM_Home(ConfigurationManager.AppSettings["hostmongo"]));
        }
    }
}
