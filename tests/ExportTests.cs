/*
 * Counts one two-page TIFF and one text file, then writes the page list, the US report, the metric
 * summary and the per-document table through one ReportWriter and checks their lines. The
 * invariant culture fixes how numbers are formatted, and the UI culture picks the language of the
 * labels. The test then switches to German to show that the report labels follow the UI culture.
 * Last, it opens a path in a folder that does not exist, to show that Open throws with a message
 * from Messages.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

public class ExportTests
{
    [Fact]
    public void AnExportWritesTheFourFilesInTheProgramsLanguage()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        string folder = TestFiles.NewFolder();
        string scan = TestFiles.Tiff(folder, "scan.tif", 2, 2550, 3300, 300);
        string notes = Path.Combine(folder, "notes.txt");
        File.WriteAllText(notes, "not an image");
        CounterDataSet dataSet = new CounterDataSet();
        DocumentPageCounter counter = new DocumentPageCounter(dataSet);
        counter.ProcessDocument(scan);
        counter.ProcessDocument(notes);
        // Two files, and the colour counts as MainWindow.CountColorPages gives them.
        int[] colours = { 2, 0, 0, 1 };

        // As MainWindow.Export_Click: one writer, opened anew on each file before it is written.
        ReportWriter writer = new ReportWriter();
        string pages = Path.Combine(folder, "count.csv");
        // The report suffixes come from the program's resource strings rather than literals.
        string report = Path.Combine(folder, "count" + ResourceStrings.GetString(866963429));
        string summary = Path.Combine(folder, "count" + ResourceStrings.GetString(866963395));
        string table = Path.Combine(folder, "count" + ResourceStrings.GetString(866963002));
        writer.Open(dataSet, pages);
        writer.WritePageRows();
        writer.Open(dataSet, report);
        writer.WriteReport(counter, 2, colours);
        writer.Open(dataSet, summary);
        writer.WriteSummaryReport(counter, 2, colours);
        writer.Open(dataSet, table);
        writer.WriteTableRows();

        string[] pageLines = File.ReadAllLines(pages, Encoding.Default);
        Assert.Equal("Document,Page_Number,Page_Height,Page_Width,Color_Scheme,Page_HeightM,Page_WidthM,DPI,", pageLines[0]);
        Assert.Equal(scan + ",1,11,8.5,Black and white,279.4,215.9,300,", pageLines[1]);
        // Index 3 comes after the header and the scan's two page rows, and the text file's error
        // row leaves every field empty.
        Assert.Equal(notes + ",,,,,,,,", pageLines[3]);
        string[] reportLines = File.ReadAllLines(report, Encoding.Default);
        Assert.Equal("Page report by US paper size", reportLines[0]);
        Assert.Contains("Number of files,2", reportLines);
        Assert.Contains("Pages counted,2", reportLines);
        Assert.Contains("Errors,1", reportLines);
        Assert.Contains("Letter (8.5 x 11 in),2", reportLines);
        string[] summaryLines = File.ReadAllLines(summary, Encoding.Default);
        Assert.Contains("A4 (210 x 297 mm),2", summaryLines);
        // 0.59 m matches two A4 lengths of 297 mm (594 mm), not two measured pages of 279.4 mm.
        Assert.Contains("Black and white length,0.59 m", summaryLines);
        // The table row gives the document, its 2 pages, 300 DPI and its size of 11 x 8.5 in.
        Assert.Equal(scan + ",2,300,11,8.5,", File.ReadAllLines(table, Encoding.Default)[1]);

        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
        // Reopening the same report path overwrites the file with the labels of the new UI
        // culture.
        writer.Open(dataSet, report);
        writer.WriteReport(counter, 2, colours);
        reportLines = File.ReadAllLines(report, Encoding.Default);
        Assert.Contains("Schwarzweiß,2", reportLines);
        Assert.Contains("Gezählte Seiten,2", reportLines);

        // A file that can't be made stops the export with the reason.
        Exception failure = Assert.ThrowsAny<Exception>(() => writer.Open(dataSet, Path.Combine(folder, "gone", "count.csv")));
        Assert.StartsWith(Messages.ResourceText030(), failure.Message);
    }
}
