/*
 * Sets process-wide WinForms defaults: visual styles, GDI text rendering, system-aware DPI scaling
 * and a 9-point Microsoft YaHei font. It must run before any window is created.
 */
using System.Drawing;
using System.Windows.Forms;
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.SetHighDpiMode(HighDpiMode.SystemAware);
        Application.SetDefaultFont(new Font(new FontFamily("Microsoft YaHei"), 9f, FontStyle.Regular, GraphicsUnit.Point));
    }
}
