/*
 * Stand-in for ZXing.Net.Bindings.SkiaSharp, which the package registry here does not serve.
 * ZXing.Net encodes; the renderer draws the module matrix into an SKBitmap with SkiaSharp.
 */
using SkiaSharp;
using ZXing.Common;

namespace ZXing.SkiaSharp
{
    public class BarcodeWriter : BarcodeWriter<SKBitmap>
    {
    }
}

namespace ZXing.SkiaSharp.Rendering
{
    public class SKBitmapRenderer : ZXing.Rendering.IBarcodeRenderer<SKBitmap>
    {
        public SKColor Foreground { get; set; } = SKColors.Black;

        public SKColor Background { get; set; } = SKColors.White;

        public SKBitmap Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, new EncodingOptions());

        public SKBitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var bitmap = new SKBitmap(matrix.Width, matrix.Height);
            for (int y = 0; y < matrix.Height; y++)
            {
                for (int x = 0; x < matrix.Width; x++)
                {
                    bitmap.SetPixel(x, y, matrix[x, y] ? Foreground : Background);
                }
            }
            return bitmap;
        }
    }
}
