/*
 * Counts generated TIFF, JPEG and PDF files and one file that is no image through
 * DocumentPageCounter into a CounterDataSet, then checks the page rows, the document rows and the
 * size and oversize totals the counter keeps. Each test counts into its own temporary folder and
 * data set, so rows never carry over from one test to another, while one counter used for several
 * files adds up its totals across all of them.
 */
using System.IO;
using System.Linq;
using System.Text;
using EldeRex;
using Xunit;

public class CountingTests
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so each test gets an empty folder
    /// and an empty data set.
    /// </summary>
    private readonly string folder = TestFiles.NewFolder();
    private readonly CounterDataSet dataSet = new CounterDataSet();

    /// <summary>
    /// As MainWindow.DoCurrentDirs: one counter on the window's data set, each file in turn.
    /// </summary>
    private DocumentPageCounter Count(params string[] files)
    {
        // One counter is shared by all the files, so the size counts and oversize sums read from
        // it later total every file passed in.
        DocumentPageCounter counter = new DocumentPageCounter(dataSet);
        foreach (string file in files)
        {
            counter.ProcessDocument(file);
        }
        return counter;
    }

    [Fact]
    public void ATwoPageBlackAndWhiteTiffGivesTwoLetterA4Rows()
    {
        // 2550 x 3300 pixels at 300 DPI is 8.5 x 11 in, and 11 in x 25.4 = 279.4 mm.
        DocumentPageCounter counter = Count(TestFiles.Tiff(folder, "scan.tif", 2, 2550, 3300, 300));

        Assert.Equal(new[] { 1, 2 }, dataSet.PCData.Select(row => row.Page_Number));
        CounterDataSet.PCDataRow first = dataSet.PCData.First();
        Assert.Equal(11, first.Page_Height);
        Assert.Equal(8.5, first.Page_Width);
        Assert.Equal(279.4, first.Page_HeightM);
        Assert.Equal("300", first.DPI);
        Assert.All(dataSet.PCData, row => Assert.Equal((int)ColorScheme.BlackAndWhite, row.Color_Scheme));
        // As these tests read them, black-and-white pages are tallied in row 0 of the count arrays
        // and full-colour pages in row 2.
        Assert.Equal(2, counter.GetInchSizeCounts()[0, (int)PaperSizesUS.PageLetter]);
        Assert.Equal(2, counter.GetMetricSizeCounts()[0, (int)PaperSizesMetric.PageA4]);
        CounterDataSet.DocumentInfoRow document = (CounterDataSet.DocumentInfoRow)dataSet.DocumentInfo.Rows[0];
        Assert.Equal("2", document.NumberOfPages);
        Assert.Equal("300", document.DPI);
    }

    [Fact]
    public void AnImageWhoseFileGivesNoResolutionIsMeasuredAtItsImagesResolution()
    {
        // 816 x 1056 pixels with no resolution tags: at 96 DPI that is 8.5 x 11 in.
        Count(TestFiles.Tiff(folder, "noresolution.tif", 1, 816, 1056, 0));

        CounterDataSet.PCDataRow page = Assert.Single(dataSet.PCData);
        Assert.Equal(11, page.Page_Height);
        Assert.Equal("96", page.DPI);
    }

    [Fact]
    public void AColourJpegIsTurnedUprightAndAnOversizePageSumsItsHeight()
    {
        string landscape = Path.Combine(folder, "landscape.jpg");
        // 1100 x 850 pixels at 100 DPI is 11 x 8.5 in, a page wider than it is tall.
        File.WriteAllBytes(landscape, TestFiles.Jpeg(1100, 850, 100, 3));
        string plan = Path.Combine(folder, "plan.jpg");
        // 360 x 550 pixels at 10 DPI is 36 x 55 in, and 55 x 25.4 = 1397 mm.
        File.WriteAllBytes(plan, TestFiles.Jpeg(360, 550, 10, 3));
        DocumentPageCounter counter = Count(landscape, plan);

        CounterDataSet.PCDataRow page = dataSet.PCData.First();
        Assert.Equal(11, page.Page_Height);
        Assert.Equal(8.5, page.Page_Width);
        Assert.Equal((int)ColorScheme.FullColor, page.Color_Scheme);
        Assert.Equal(1, counter.GetInchSizeCounts()[2, (int)PaperSizesUS.PageLetter]);
        // 55 in is past E and 1397 mm past A0: both lengths are summed as oversize.
        Assert.Equal(1, counter.GetInchSizeCounts()[2, (int)PaperSizesUS.PageLarger]);
        Assert.Equal(55, counter.GetOversizeHeightInches()[2]);
        Assert.Equal(1, counter.GetMetricSizeCounts()[2, (int)PaperSizesMetric.PageALarger]);
        Assert.Equal(1397, counter.GetOversizeHeightMillimetres()[2]);
    }

    [Fact]
    public void AnIndexedImageIsGrayscaleOnlyWhenEveryPaletteEntryIsGray()
    {
        // Each entry i*257 spreads 0..255 over 0..65535, and with equal red, green and blue this
        // is a gray ramp; the second map keeps the red ramp but sets green and blue to zero, so
        // its entries are not gray.
        ushort[] ramp = Enumerable.Range(0, 256).Select(i => (ushort)(i * 257)).ToArray();
        ushort[] none = new ushort[256];
        // Each frame of a file is sorted by its own palette.
        Count(TestFiles.Tiff(folder, "pages.tif", 2, 85, 110, 10, new[] { ramp, ramp, ramp }, new[] { ramp, none, none }));

        Assert.Equal(new[] { (int)ColorScheme.Grayscale, (int)ColorScheme.FullColor }, dataSet.PCData.Select(row => row.Color_Scheme));
    }

    [Fact]
    public void APdfPageTakesItsImageAndAPageWithoutOneIsRendered()
    {
        DocumentPageCounter counter = new DocumentPageCounter(dataSet);
        PageExtractedEventArgs rendered = null;
        // The handler sees each page that has to be rendered and sets the resolution it is drawn
        // at.
        counter.AddPageExtractedHandler((sender, e) => { rendered = e; e.Resolution = 150; });
        counter.ProcessDocument(TestFiles.Pdf(folder, "mixed.pdf"));

        CounterDataSet.PCDataRow[] rows = dataSet.PCData.ToArray();
        Assert.Equal(new[] { 1, 2 }, rows.Select(row => row.Page_Number));
        // The Letter page's gray image: 850 pixels over 8.5 in.
        Assert.Equal(11, rows[0].Page_Height);
        Assert.Equal((int)ColorScheme.Grayscale, rows[0].Color_Scheme);
        Assert.Equal("100", rows[0].DPI);
        // The A4 page has no image, so it is drawn in colour at the resolution the handler chose.
        Assert.False(rendered.HasImages);
        // 842 is the A4 page's height in PDF points, as the builder gave it.
        Assert.Equal(842, rendered.Height);
        Assert.Equal("150", rows[1].DPI);
        Assert.Equal((int)ColorScheme.FullColor, rows[1].Color_Scheme);
        Assert.Equal(1, counter.GetMetricSizeCounts()[2, (int)PaperSizesMetric.PageA4]);

        // A page whose image can't be read is rendered too, and its document is no error.
        Encoding latin1 = Encoding.GetEncoding(28591);
        string damaged = Path.Combine(folder, "damaged.pdf");
        // Renaming the gray colour space leaves the first page's image unreadable.
        File.WriteAllText(damaged, File.ReadAllText(Path.Combine(folder, "mixed.pdf"), latin1).Replace("/DeviceGray", "/DeviceGrey"), latin1);
        counter.ProcessDocument(damaged);
        // The rows after the first two come from the damaged file; a null page number is read as
        // 0, so an error row fails the comparison instead of throwing.
        Assert.Equal(new[] { 1, 2 }, dataSet.PCData.Skip(2).Select(row => row.IsNull("Page_Number") ? 0 : row.Page_Number));
    }

    [Fact]
    public void AFileThatIsNoImageGivesOneErrorRow()
    {
        string notes = Path.Combine(folder, "notes.tif");
        File.WriteAllText(notes, "not an image");
        Count(notes);

        CounterDataSet.PCDataRow row = Assert.Single(dataSet.PCData);
        Assert.Equal((int)ColorScheme.ERROR, row.Color_Scheme);
        Assert.Contains("notes.tif", row.Comments);
        Assert.True(row.IsNull("Page_Number"));
        // A file that fails adds no document row.
        Assert.Empty(dataSet.DocumentInfo.Rows);
    }
}
