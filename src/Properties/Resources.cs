using System.Drawing;

namespace MELTETIX.ADM.Properties
{
    /// <summary>
    /// Images embedded in the assembly. meltetix_reporte is the logo of the PDF reports.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap meltetix_reporte
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("MELTETIX.ADM.Properties.meltetix_reporte.png")); }
        }
    }
}
