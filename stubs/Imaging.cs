// Stand-in for the imaging SDK's Atalasoft.Imaging namespace, which no registry serves: only the
// members that DocumentPageCounter calls. An image here holds what the counter reads of it (its
// resolution, pixel format and palette), not its pixels.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Atalasoft.Imaging.Codec;

namespace Atalasoft.Imaging
{
    public enum PixelFormat
    {
        Pixel1bppIndexed,
        Pixel4bppIndexed,
        Pixel8bppIndexed,
        Pixel8bppGrayscale,
        Pixel16bppGrayscale,
        Pixel16bppGrayscaleAlpha,
        Pixel24bppBgr,
        Pixel32bppBgr,
        Pixel32bppBgra,
        Pixel32bppCmyk,
        Pixel48bppBgr,
        Pixel64bppBgra
    }

    /// <summary>
    /// Horizontal and vertical resolution in dots per inch.
    /// </summary>
    public struct Dpi
    {
        public Dpi(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", X, Y);
        }
    }

    /// <summary>
    /// The colours of an indexed image.
    /// </summary>
    public sealed class Palette
    {
        private readonly Color[] colors;

        public Palette(Color[] colors)
        {
            this.colors = colors;
        }

        public bool IsGray()
        {
            return colors.All(c => c.R == c.G && c.G == c.B);
        }
    }

    public sealed class AtalaImage : IDisposable
    {
        /// <summary>
        /// One frame (counted from 0) of an image file, read by the registered decoder that knows
        /// its format.
        /// </summary>
        public AtalaImage(string path, int frame) : this(RegisteredDecoders.GetImageInfo(path, frame))
        {
        }

        /// <summary>
        /// An image whose file gives no resolution is taken at 96 DPI, as a screen shows it.
        /// </summary>
        internal AtalaImage(ImageInfo info)
        {
            Resolution = info.Resolution.X == 0 || info.Resolution.Y == 0 ? new Dpi(96, 96) : info.Resolution;
            PixelFormat = info.PixelFormat;
            Palette = info.Palette;
        }

        public Dpi Resolution { get; }

        public PixelFormat PixelFormat { get; }

        public Palette Palette { get; }

        public void Dispose()
        {
        }
    }
}
