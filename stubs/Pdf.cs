// Stand-in for the imaging SDK's Atalasoft.Imaging.Codec.Pdf namespace, which no registry serves:
// only the members that DocumentPageCounter calls. PDF files are read with PdfPig. Drawing a page
// is a renderer's work, which this stand-in does not do: PdfDecoder.Read gives an image of the
// page's size at the decoder's resolution, in 24-bit colour, with no pixels drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Graphics.Colors;

namespace Atalasoft.Imaging.Codec.Pdf
{
    public sealed class PdfDecoder : ImageDecoder
    {
        /// <summary>
        /// Dots per inch at which pages are measured and drawn.
        /// </summary>
        public int Resolution { get; set; }

        internal override bool IsValidFormat(byte[] header)
        {
            return Encoding.ASCII.GetString(header, 0, 5) == "%PDF-";
        }

        internal override ImageInfo GetImageInfo(string path, int frame)
        {
            using (PdfDocument pdf = PdfDocument.Open(path))
            {
                return GetPageInfo(pdf, frame);
            }
        }

        public AtalaImage Read(Stream stream, int frame, EventHandler progress)
        {
            using (PdfDocument pdf = PdfDocument.Open(Document.ReadAll(stream)))
            {
                return new AtalaImage(GetPageInfo(pdf, frame));
            }
        }

        private ImageInfo GetPageInfo(PdfDocument pdf, int frame)
        {
            // A page's size is given in points, 72 to the inch.
            UglyToad.PdfPig.Content.Page page = pdf.GetPage(frame + 1);
            Size size = new Size((int)Math.Round(page.Width * Resolution / 72), (int)Math.Round(page.Height * Resolution / 72));
            return new ImageInfo(size, new Dpi(Resolution, Resolution), pdf.NumberOfPages, PixelFormat.Pixel24bppBgr, null);
        }
    }

    public sealed class Document : IDisposable
    {
        private readonly PdfDocument pdf;

        public Document(Stream stream)
        {
            pdf = PdfDocument.Open(ReadAll(stream));
            Pages = pdf.GetPages().Select(page => new Page(page)).ToList();
        }

        public IList<Page> Pages { get; }

        /// <summary>
        /// The whole stream, which is left at the position it had.
        /// </summary>
        internal static byte[] ReadAll(Stream stream)
        {
            long position = stream.Position;
            MemoryStream copy = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(copy);
            stream.Position = position;
            return copy.ToArray();
        }

        public void Dispose()
        {
            pdf.Dispose();
        }
    }

    public sealed class Page
    {
        private readonly UglyToad.PdfPig.Content.Page page;

        internal Page(UglyToad.PdfPig.Content.Page page)
        {
            this.page = page;
        }

        /// <summary>
        /// In points.
        /// </summary>
        public double Width => page.Width;

        public double Height => page.Height;

        public ExtractedImage[] ExtractImages()
        {
            return page.GetImages().Select(image => new ExtractedImage(image)).ToArray();
        }
    }

    /// <summary>
    /// An image embedded in a PDF page.
    /// </summary>
    public sealed class ExtractedImage
    {
        internal ExtractedImage(IPdfImage image)
        {
            // The image's pixels over the inches it is drawn at.
            Dpi resolution = new Dpi(image.WidthInSamples * 72 / image.BoundingBox.Width, image.HeightInSamples * 72 / image.BoundingBox.Height);
            ColorSpaceDetails space = image.ColorSpaceDetails;
            int bits = image.BitsPerComponent;
            PixelFormat format;
            Palette palette = null;
            if (image.IsImageMask || bits == 1)
            {
                format = PixelFormat.Pixel1bppIndexed;
            }
            else if (space is IndexedColorSpaceDetails indexed)
            {
                format = bits > 4 ? PixelFormat.Pixel8bppIndexed : PixelFormat.Pixel4bppIndexed;
                palette = new Palette(Enumerable.Range(0, indexed.HiVal + 1).Select(i =>
                {
                    var rgb = indexed.GetColor(new double[] { i }).ToRGBValues();
                    return Color.FromArgb((int)Math.Round(rgb.r * 255), (int)Math.Round(rgb.g * 255), (int)Math.Round(rgb.b * 255));
                }).ToArray());
            }
            else
            {
                switch (space?.NumberOfColorComponents ?? 3)
                {
                    case 1:
                        format = bits == 16 ? PixelFormat.Pixel16bppGrayscale : PixelFormat.Pixel8bppGrayscale;
                        break;
                    case 4:
                        format = PixelFormat.Pixel32bppCmyk;
                        break;
                    default:
                        format = bits == 16 ? PixelFormat.Pixel48bppBgr : PixelFormat.Pixel24bppBgr;
                        break;
                }
            }
            Image = new AtalaImage(new ImageInfo(new Size(image.WidthInSamples, image.HeightInSamples), resolution, 1, format, palette));
        }

        public AtalaImage Image { get; }
    }
}
