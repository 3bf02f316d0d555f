/* Stand-in for the Sunny.UI control library, which the package registry here does not serve:
 * the drawing helpers the program's paint handlers call (Graphics.FillRectangle and
 * DrawRectangle taking a Color, ImageEx.DrawTransparentImage, GDI.GraphicsPath). */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Sunny.UI;

public static class GraphicsEx
{
    public static void FillRectangle(this Graphics g, Color color, Rectangle rect)
    {
        using var brush = new SolidBrush(color);
        g.FillRectangle(brush, rect);
    }

    /// <summary>Draws the rectangle's outline with a pen of the given width, anti-aliased when smooth.</summary>
    public static void DrawRectangle(this Graphics g, Color color, Rectangle rect, bool smooth, float penWidth)
    {
        using var pen = new Pen(color, penWidth);
        var mode = g.SmoothingMode;
        g.SmoothingMode = smooth ? SmoothingMode.AntiAlias : SmoothingMode.None;
        g.DrawRectangle(pen, rect);
        g.SmoothingMode = mode;
    }
}

public static class ImageEx
{
    /// <summary>Draws the image stretched over rect with the given opacity (0 to 255).</summary>
    public static void DrawTransparentImage(Graphics g, int alpha, Image image, Rectangle rect)
    {
        using var attributes = new ImageAttributes();
        attributes.SetColorMatrix(new ColorMatrix { Matrix33 = Math.Max(0, Math.Min(255, alpha)) / 255f });
        g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
    }
}

public static class GDI
{
    /// <summary>A path holding the rectangle.</summary>
    public static System.Drawing.Drawing2D.GraphicsPath GraphicsPath(Rectangle rect)
    {
        var path = new System.Drawing.Drawing2D.GraphicsPath();
        path.AddRectangle(rect);
        return path;
    }
}
