// Stand-in for the imaging SDK's Atalasoft.Imaging.Codec namespace, which no registry serves: only
// the members that DocumentPageCounter calls. TIFF files are read with BitMiracle.LibTiff.NET and
// JPEG files with BitMiracle.LibJpeg.NET; a decoder added to RegisteredDecoders.Decoders reads its
// own format too.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BitMiracle.LibJpeg.Classic;
using BitMiracle.LibTiff.Classic;

namespace Atalasoft.Imaging.Codec
{
    /// <summary>
    /// What a decoder tells of one frame of a file without drawing it.
    /// </summary>
    public sealed class ImageInfo
    {
        internal ImageInfo(Size size, Dpi resolution, int frameCount, PixelFormat pixelFormat, Palette palette)
        {
            Size = size;
            Resolution = resolution;
            FrameCount = frameCount;
            PixelFormat = pixelFormat;
            Palette = palette;
        }

        /// <summary>
        /// Width and height in pixels.
        /// </summary>
        public Size Size { get; }

        /// <summary>
        /// Zero when the file gives no resolution.
        /// </summary>
        public Dpi Resolution { get; }

        public int FrameCount { get; }

        public PixelFormat PixelFormat { get; }

        internal Palette Palette { get; }
    }

    public abstract class ImageDecoder
    {
        /// <summary>
        /// Tells from the first bytes of a file whether this decoder reads it.
        /// </summary>
        internal abstract bool IsValidFormat(byte[] header);

        internal abstract ImageInfo GetImageInfo(string path, int frame);
    }

    public static class RegisteredDecoders
    {
        /// <summary>
        /// Only TIFF and JPEG decoders are registered in this stub; the imaging SDK's own list
        /// starts with decoders for more formats, such as BMP, PNG and GIF.
        /// </summary>
        public static List<ImageDecoder> Decoders { get; } = new List<ImageDecoder> { new TiffDecoder(), new JpegDecoder() };

        public static ImageInfo GetImageInfo(string path)
        {
            return GetImageInfo(path, 0);
        }

        public static ImageInfo GetImageInfo(string path, int frame)
        {
            byte[] header = new byte[8];
            using (FileStream file = File.OpenRead(path))
            {
                file.Read(header, 0, header.Length);
            }
            ImageDecoder decoder = Decoders.FirstOrDefault(d => d.IsValidFormat(header));
            if (decoder == null)
            {
                throw new InvalidDataException("No registered decoder reads the file " + Path.GetFileName(path) + ".");
            }
            return decoder.GetImageInfo(path, frame);
        }
    }

    internal sealed class TiffDecoder : ImageDecoder
    {
        internal override bool IsValidFormat(byte[] header)
        {
            return (header[0] == 'I' && header[1] == 'I' && header[2] == 42 && header[3] == 0)
                || (header[0] == 'M' && header[1] == 'M' && header[2] == 0 && header[3] == 42);
        }

        internal override ImageInfo GetImageInfo(string path, int frame)
        {
            using (Tiff tiff = Tiff.Open(path, "r"))
            {
                if (tiff == null || !tiff.SetDirectory((short)frame))
                {
                    throw new InvalidDataException("The TIFF file " + Path.GetFileName(path) + " has no frame " + frame + ".");
                }
                int bits = tiff.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToInt();
                int samples = tiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt();
                FieldValue[] x = tiff.GetField(TiffTag.XRESOLUTION);
                FieldValue[] y = tiff.GetField(TiffTag.YRESOLUTION);
                ResUnit unit = (ResUnit)tiff.GetFieldDefaulted(TiffTag.RESOLUTIONUNIT)[0].ToInt();
                // Without a unit the two numbers are only an aspect ratio.
                double perInch = unit == ResUnit.CENTIMETER ? 2.54 : unit == ResUnit.INCH ? 1 : 0;
                Dpi resolution = x == null || y == null ? new Dpi() : new Dpi(x[0].ToDouble() * perInch, y[0].ToDouble() * perInch);

                PixelFormat format;
                Palette palette = null;
                switch ((Photometric)tiff.GetField(TiffTag.PHOTOMETRIC)[0].ToInt())
                {
                    case Photometric.MINISWHITE:
                    case Photometric.MINISBLACK:
                        format = bits == 1 ? PixelFormat.Pixel1bppIndexed
                            : samples == 2 ? PixelFormat.Pixel16bppGrayscaleAlpha
                            : bits == 16 ? PixelFormat.Pixel16bppGrayscale : PixelFormat.Pixel8bppGrayscale;
                        break;
                    case Photometric.PALETTE:
                        format = bits > 4 ? PixelFormat.Pixel8bppIndexed : bits > 1 ? PixelFormat.Pixel4bppIndexed : PixelFormat.Pixel1bppIndexed;
                        // The colour map holds 16-bit red, then green, then blue values.
                        FieldValue[] map = tiff.GetField(TiffTag.COLORMAP);
                        short[] red = map[0].ToShortArray(), green = map[1].ToShortArray(), blue = map[2].ToShortArray();
                        palette = new Palette(Enumerable.Range(0, 1 << bits)
                            .Select(i => Color.FromArgb((ushort)red[i] >> 8, (ushort)green[i] >> 8, (ushort)blue[i] >> 8)).ToArray());
                        break;
                    case Photometric.SEPARATED:
                        format = PixelFormat.Pixel32bppCmyk;
                        break;
                    default:
                        format = samples > 3 ? (bits == 16 ? PixelFormat.Pixel64bppBgra : PixelFormat.Pixel32bppBgra)
                            : bits == 16 ? PixelFormat.Pixel48bppBgr : PixelFormat.Pixel24bppBgr;
                        break;
                }
                int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                return new ImageInfo(new Size(width, height), resolution, tiff.NumberOfDirectories(), format, palette);
            }
        }
    }

    internal sealed class JpegDecoder : ImageDecoder
    {
        internal override bool IsValidFormat(byte[] header)
        {
            return header[0] == 0xFF && header[1] == 0xD8;
        }

        internal override ImageInfo GetImageInfo(string path, int frame)
        {
            using (FileStream file = File.OpenRead(path))
            {
                jpeg_decompress_struct jpeg = new jpeg_decompress_struct();
                jpeg.jpeg_stdio_src(file);
                jpeg.jpeg_read_header(true);
                // An unknown density unit makes the densities only an aspect ratio.
                double perInch = jpeg.Density_unit == DensityUnit.DotsInch ? 1 : jpeg.Density_unit == DensityUnit.DotsCm ? 2.54 : 0;
                PixelFormat format = jpeg.Num_components == 1 ? PixelFormat.Pixel8bppGrayscale
                    : jpeg.Num_components == 4 ? PixelFormat.Pixel32bppCmyk : PixelFormat.Pixel24bppBgr;
                return new ImageInfo(new Size(jpeg.Image_width, jpeg.Image_height),
                    new Dpi(jpeg.X_density * perInch, jpeg.Y_density * perInch), 1, format, null);
            }
        }
    }
}
