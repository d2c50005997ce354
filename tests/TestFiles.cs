using System;
using System.IO;
using BitMiracle.LibJpeg.Classic;
using BitMiracle.LibTiff.Classic;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;

/// <summary>
/// Makes the image files that the tests count, in a folder of their own.
/// </summary>
internal static class TestFiles
{
    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "PageCounterTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// A TIFF of the given pages, each width x height pixels at dpi (0: none given); a colour map
    /// (red, green and blue) for each page makes it 8-bit indexed, and without them it is 1-bit
    /// black and white.
    /// </summary>
    public static string Tiff(string folder, string name, int pages, int width, int height, int dpi, params ushort[][][] colorMaps)
    {
        string path = Path.Combine(folder, name);
        using (Tiff tiff = BitMiracle.LibTiff.Classic.Tiff.Open(path, "w"))
        {
            for (int page = 0; page < pages; page++)
            {
                ushort[][] colorMap = colorMaps.Length == 0 ? null : colorMaps[page];
                tiff.SetField(TiffTag.IMAGEWIDTH, width);
                tiff.SetField(TiffTag.IMAGELENGTH, height);
                tiff.SetField(TiffTag.BITSPERSAMPLE, colorMap == null ? 1 : 8);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tiff.SetField(TiffTag.PHOTOMETRIC, colorMap == null ? Photometric.MINISWHITE : Photometric.PALETTE);
                if (dpi > 0)
                {
                    tiff.SetField(TiffTag.XRESOLUTION, (float)dpi);
                    tiff.SetField(TiffTag.YRESOLUTION, (float)dpi);
                    tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                }
                tiff.SetField(TiffTag.ROWSPERSTRIP, height);
                if (colorMap != null)
                {
                    tiff.SetField(TiffTag.COLORMAP, colorMap[0], colorMap[1], colorMap[2]);
                }
                byte[] row = new byte[colorMap == null ? (width + 7) / 8 : width];
                for (int y = 0; y < height; y++)
                {
                    tiff.WriteScanline(row, y);
                }
                tiff.WriteDirectory();
            }
        }
        return path;
    }

    /// <summary>
    /// A JPEG of width x height pixels at dpi: RGB with 3 components, gray with 1.
    /// </summary>
    public static byte[] Jpeg(int width, int height, int dpi, int components)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            jpeg_compress_struct jpeg = new jpeg_compress_struct(new jpeg_error_mgr());
            jpeg.jpeg_stdio_dest(stream);
            jpeg.Image_width = width;
            jpeg.Image_height = height;
            jpeg.Input_components = components;
            jpeg.In_color_space = components == 1 ? J_COLOR_SPACE.JCS_GRAYSCALE : J_COLOR_SPACE.JCS_RGB;
            jpeg.jpeg_set_defaults();
            jpeg.Density_unit = DensityUnit.DotsInch;
            jpeg.X_density = (short)dpi;
            jpeg.Y_density = (short)dpi;
            jpeg.jpeg_start_compress(true);
            byte[][] rows = new byte[height][];
            for (int y = 0; y < height; y++)
            {
                rows[y] = new byte[width * components];
            }
            jpeg.jpeg_write_scanlines(rows, height);
            jpeg.jpeg_finish_compress();
            return stream.ToArray();
        }
    }

    /// <summary>
    /// A PDF with a Letter page that holds a gray image drawn over all of it (850 x 1100 pixels,
    /// so 100 DPI), then an A4 page with no image.
    /// </summary>
    public static string Pdf(string folder, string name)
    {
        PdfDocumentBuilder builder = new PdfDocumentBuilder();
        builder.AddPage(612, 792).AddJpeg(Jpeg(850, 1100, 100, 1), new PdfRectangle(0, 0, 612, 792));
        builder.AddPage(595, 842);
        string path = Path.Combine(folder, name);
        File.WriteAllBytes(path, builder.Build());
        return path;
    }
}
