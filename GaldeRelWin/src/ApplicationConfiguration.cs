/*
 * Sets process-wide WinForms defaults: visual styles and GDI text rendering (.NET Framework 4.8 has
 * no API for the DPI mode or the default font). It must run before any window is created.
 */
using System.Drawing;
using System.Windows.Forms;
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
