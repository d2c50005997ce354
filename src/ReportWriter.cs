/*
 * Writes count data to a delimited text file through one StreamWriter. Open creates the file and
 * the writer over it, and each write method closes that writer at the end of the branch where it
 * writes. The caller must call Open with a CounterDataSet and a path before each export, then one
 * of four write methods. Two of them copy the rows of the data set's first or second table cell by
 * cell. The other two build a text block of page counts per colour and paper size from a
 * DocumentPageCounter, one from its inch size grid and one from its metric grid. Every write
 * method first checks that a data set and a non-empty path are stored, and throws otherwise.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using EldeRex;
using System.Data;

/// <summary>
/// This help class is desinged to export, export is performed to CSV type files
/// </summary>
internal sealed class ReportWriter
{
    /// <summary>
    /// StreamWriter, so we don't need to open the file every time we are writing a row
    /// </summary>
    protected StreamWriter Writer;
    /// <summary>
    /// File stream so we don't need to open the file every time we are writing a row
    /// </summary>
    protected FileStream OutputStream;
    /// <summary>
    /// Full path to the export CSV file, used for display purpuses, so the user knows where the file is located
    /// </summary>
    private string exportPath;
    /// <summary>
    /// Data set that is to be passed to export
    /// </summary>
    private CounterDataSet dataSet;

    /// <summary>
    /// Constructor
    /// </summary>
    public ReportWriter() { }

    /// <summary>
    /// Getter for CounterDataSet
    /// </summary>
    /// <returns></returns>
    public CounterDataSet GetDataSet()
    {
        // Returns whatever the last Open call stored, or null if Open was never called, because
        // the constructor sets nothing. Each write method tests this for null before it exports.
        return dataSet;
    }

    /// <summary>
    /// A get function for the export location
    /// </summary>
    /// <returns></returns>
    public string GetFilePath()
    {
        // Stays null until an Open call has created both the file and the writer. The write
        // methods also require this path to be non-empty.
        return exportPath;
    }

    /// <summary>
    /// Initializer for the Export
    /// Creates the export file, and locks it so other apps cannot use it until the export is completed.
    /// </summary>
    /// <param name="counterDataSet"></param>
    /// <param name="path"></param>
    public void Open(CounterDataSet counterDataSet, string path)
    {
        // The data set is taken before the file is made, so this reference is replaced even if one
        // of the steps below throws.
        dataSet = counterDataSet;
        try
        {
            // File.Create truncates an existing file at this path or makes a new one, and keeps it
            // open until Writer is closed. Every Write method closes Writer at its end, so Open
            // must be called again before each export, with a new path or the same one. A writer
            // that an earlier export left open is closed first.
            if (Writer != null)
            {
                Writer.Close();
            }
            OutputStream = File.Create(path);
            // Text is written with Encoding.Default, so the bytes of labels and cell text follow
            // the platform's default encoding rather than an encoding chosen here.
            Writer = new StreamWriter(OutputStream, Encoding.Default);

            // The path is stored only after the file and writer were made. If either step throws,
            // the caller gets the reason, and exportPath keeps its old value.
            exportPath = path;
        }
        catch (Exception ex)
        {
            // A failure from closing the old writer, creating the file or making the writer is
            // rethrown as a plain Exception. Its message is the resource prefix followed by the
            // original message. Only that message text is carried over, because the original
            // exception is not attached as the inner exception.
            throw new Exception(Messages.ResourceText030() + ex.Message);
        }
    }

    /// <summary>
    /// Function to export the first table of the Counter Data Set to CSV.
    /// </summary>
    public void WritePageRows()
    {
        // Check if there is any data passed to the exporting function.
        if (GetDataSet() != null && GetFilePath() != null && GetFilePath().Length > 0)
            { // check if there is any data in the data set
                // Only the presence of tables is tested here. If the data set holds none, the
                // method returns without writing anything and without closing Writer, so the file
                // stays open and empty.
                if (GetDataSet().GetTables().Count != 0)
                {
                    // just get document data information
                    DataTable tempDoc = GetDataSet().GetTables()[0];
                    // The cell count comes from the first row. All rows of one DataTable share its
                    // columns, so this equals the column count whenever there is at least one row.
                    // With no rows it is 0, no header is written, and only the Close below runs,
                    // which leaves an empty file.
                    int fieldsPerRow = tempDoc.Rows.Count > 0 ? tempDoc.Rows[0].ItemArray.Length : 0;
                    // start writing to CSV
                    if (tempDoc.Rows.Count > 0)
                    {
                        // header row first
                        Writer.WriteLine(ResourceStrings.GetString(866962795));
                        // per row
                        foreach (DataRow row in tempDoc.Rows)
                        {
                            // build row
                            StringBuilder cv = new StringBuilder();
                            // Each kept column gives field a new value in one of the branches
                            // below before it is used.
                            string field = null;
                            // Column 5 is passed over together with its separator. For example, a
                            // table with 7 columns gives the cells of columns 0, 1, 2, 3, 4 and 6,
                            // so each output line holds one cell fewer than the table.
                            for (int i = 0; i <= fieldsPerRow - 1; i++)
                            {
                                // Skip Document Source
                                if (i != 5)
                                {
                                    // Column 4 holds a colour code, which is written as message
                                    // text instead of as a number.
                                    if (i == 4)
                                    { //  Document color
                                        // Field<int> throws if this cell is DBNull or does not
                                        // hold an int. That ends the export partway, with the file
                                        // still open and only the earlier lines in it.
                                        int doccolor = row.Field<int>(i);
                                        // The three known ColorScheme values map to the same
                                        // message texts that WriteReport uses to label its colour
                                        // lines. Any other code gives an empty cell.
                                        if (doccolor == (int)ColorScheme.BlackAndWhite)
                                        {
                                            field = Messages.ResourceText004();
                                        }
                                        else if (doccolor == (int)ColorScheme.Grayscale)
                                        {
                                            field = Messages.ResourceText037();
                                        }
                                        else if (doccolor == (int)ColorScheme.FullColor)
                                        {
                                            field = Messages.ResourceText014();
                                        }
                                        else
                                        {
                                            // An unknown code gives an empty string, not null, so
                                            // the separator is still appended and the cells after
                                            // it keep their positions.
                                            field = String.Empty;
                                        }
                                    }
                                    else
                                    {
                                        // take the cell value as text
                                        field = row[i].ToString();
                                    }

                                    // for CSV replace commas with dots to prevent cell mix-up
                                    switch (i)
                                    {
                                        // Column 0 and the colour text keep any commas they
                                        // contain. Every other kept column has each comma turned
                                        // into a dot, so a cell of 1,5 in column 2 is written as
                                        // 1.5.
                                        case 0:
                                            break;
                                        case 4:
                                            // Document color
                                            break;
                                        default:
                                            // replace commas with dots
                                            field = field.Replace(',', '.');
                                            break;
                                    }

                                    // add the separator after the cell
                                    if (i <= (fieldsPerRow - 1) && i >= 0)
                                    {
                                        // This test holds for every index the loop produces. So
                                        // every written cell, the last one included, is followed
                                        // by the separator from ResourceStrings entry 866962929,
                                        // and each line ends with a trailing separator.
                                        field = field + ResourceStrings.GetString(866962929);
                                    }

                                    // add cell as string to the string builder to build a row
                                    if (field != null)
                                    {
                                        // field cannot be null after the concatenation above, so
                                        // each kept column appends exactly one cell to the line.
                                        cv.Append(field);
                                    }
                                }

                            }
                            // write the finished row to file
                            Writer.WriteLine(cv.ToString());


                        } // end foreach row
                    } // done
                    // close file stream, so it is not locked
                    Writer.Close();

                }
            }
        else
        {// error check if user tries to export when there is not documents scanned.
            // Reached when no data set is stored or the path is null or empty, for example before
            // the first successful Open. Nothing is written and Writer is not touched.
            throw new Exception(Messages.ResourceText029());
        }  // end if Do we have data to export ?
    }

    /// <summary>
    /// Function to export the second table of the Counter Data Set to CSV.
    /// </summary>
    public void WriteTableRows()
    {
        // This is the same guard as in WritePageRows: a stored data set and a non-empty path are
        // required, or the exception below is thrown.
        if (GetDataSet() != null && GetFilePath() != null && GetFilePath().Length > 0)
        { // check if there is any data in the data set
            // GetTables()[1] needs the data set to hold at least two tables. This check only rules
            // out zero.
            if (GetDataSet().GetTables().Count != 0)
            {
                // just get compact data information
                DataTable tempData = GetDataSet().GetTables()[1];
                // Unlike the page export, no column is skipped and no cell text is changed, so
                // each cell is written exactly as its ToString gives it, commas included.
                int fieldsPerRow = tempData.Rows.Count > 0 ? tempData.Rows[0].ItemArray.Length : 0;
               
                //start writing to CSV
                if (tempData.Rows.Count > 0)
                {
                    //// header row first
                    Writer.WriteLine(ResourceStrings.GetString(866962937));

                    // per row
                    foreach (DataRow row in tempData.Rows)
                    {
                        // build row
                        StringBuilder cv = new StringBuilder();
                        string field = String.Empty;
                        // Every column from 0 to fieldsPerRow - 1 is written. A 3-column row
                        // becomes its three values, each followed by the separator.
                        for (int i = 0; i <= fieldsPerRow - 1; i++) // foreach field in row
                        {
                            // A DBNull cell becomes an empty string here, so the line keeps its
                            // column positions.
                            field = row[i].ToString();
                            // As in WritePageRows, this holds for each loop index, so each line
                            // also ends with a separator.
                            if (i <= (fieldsPerRow - 1) && i >= 0)
                            {
                                // add the separator after the cell
                                field = field + ResourceStrings.GetString(866962929);
                            }
                            

                            if (field != null)
                            {
                                cv.Append(field);
                            }
                        }
                        // write the finished row to file

                        Writer.WriteLine(cv.ToString());

                    } // end of foreach Row
                }

                // close file stream, so it is not locked
                Writer.Close();                
            }
        }
        else
        {// error check if user tries to export when there is not documents scanned.
            // Same message as the page export, thrown when no data set or non-empty path is
            // stored.
            throw new Exception(Messages.ResourceText029());
        }  // end if Do we have data to export ?
    }

    /// <summary>
    /// Writes the report of page counts per colour class and paper size, using the inch based sizes.
    /// </summary>
    public void WriteReport(DocumentPageCounter counter, long tot_pgs, int[] countValues)
    {
        // Check if there is any data passed to the exporting function.
        if (GetDataSet() != null && GetFilePath() != null && GetFilePath().Length > 0)
        {
            // check if there is any data in the data set
            if (GetDataSet().GetTables().Count != 0)
            {
                // build complete color report 
                StringBuilder exportText = new StringBuilder();
                // The whole report is built in memory and written with a single WriteLine at the
                // end. An exception while building it, such as an index beyond countValues or the
                // size grid, leaves the file empty and Writer open.
                string field = null;

                // The title line is followed by one empty line before the first figure.
                field = Messages.ResourceText036();
                exportText.AppendLine(field);

                exportText.AppendLine(String.Empty);
                //blank row
                field = Messages.ResourceText023();
                // Each report line is a label, the separator and a value, so a reader of the file
                // sees it as two cells.
                field += ResourceStrings.GetString(866962929);
                // tot_pgs is printed exactly as the caller passes it. It is not checked against
                // the counts below.
                field += tot_pgs;
                exportText.AppendLine(field);

                field = Messages.ResourceText064();
                field += ResourceStrings.GetString(866962929);
                // The difference between the number of elements GetPCData yields and
                // countValues[3]. For example, 40 elements with countValues[3] = 5 gives 35.
                field += (dataSet.GetPCData().LongCount() - countValues[3]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                // countValues needs at least four entries. Entries 0, 1 and 2 appear under the
                // same three colour labels used in every size block below, and entry 3 appears
                // under its own label.
                field += countValues[0].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += countValues[1].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += countValues[2].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText027();
                field += ResourceStrings.GetString(866962929);
                field += countValues[3].ToString();
                exportText.AppendLine(field);
                exportText.AppendLine(String.Empty);//blank row

                field = Messages.ResourceText048();
                field += ResourceStrings.GetString(866962929);
                // GetInchSizeCounts is indexed [colour, size], with colours 0, 1 and 2 in the same
                // order as the labels above. Each size block starts with the sum over the three
                // colours and then gives one line per colour. Size 0 has counts only.
                field += (counter.GetInchSizeCounts()[0, 0] + counter.GetInchSizeCounts()[1, 0] + counter.GetInchSizeCounts()[2, 0]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[0, 0].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[1, 0].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[2, 0].ToString();
                exportText.AppendLine(field);

                exportText.AppendLine(String.Empty);//blank row

                field = Messages.ResourceText047();
                field += ResourceStrings.GetString(866962929);
                // Sizes 1 and 2 follow the same pattern of a total and three colour counts, with
                // no length lines.
                field += (counter.GetInchSizeCounts()[0, 1] + counter.GetInchSizeCounts()[1, 1] + counter.GetInchSizeCounts()[2, 1]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[0, 1].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[1, 1].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[2, 1].ToString();
                exportText.AppendLine(field);

                exportText.AppendLine(String.Empty);//blank row

                field = Messages.ResourceText006();
                field += ResourceStrings.GetString(866962929);
                field += (counter.GetInchSizeCounts()[0, 2] + counter.GetInchSizeCounts()[1, 2] + counter.GetInchSizeCounts()[2, 2]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[0, 2].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[1, 2].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[2, 2].ToString();
                exportText.AppendLine(field);

                exportText.AppendLine(String.Empty);//blank row

                field = Messages.ResourceText018();
                field += ResourceStrings.GetString(866962929);
                // Size 3 is the first block that adds length lines after its counts.
                field += (counter.GetInchSizeCounts()[0, 3] + counter.GetInchSizeCounts()[1, 3] + counter.GetInchSizeCounts()[2, 3]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[0, 3].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[1, 3].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[2, 3].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText007();
                field += ResourceStrings.GetString(866962929);
                // Each length is the colour's page count times a fixed factor, rounded to two
                // decimals with halves rounded away from zero, followed by the suffix
                // ResourceText033. For example, 4 pages of size 3 give 1.83 * 4 = 7.32.
                field += Math.Round(1.83 * counter.GetInchSizeCounts()[0, 3], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText038();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(1.83 * counter.GetInchSizeCounts()[1, 3], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText012();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(1.83 * counter.GetInchSizeCounts()[2, 3], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText082();
                field += ResourceStrings.GetString(866962929);
                // The total multiplies the summed count of all three colours by the factor instead
                // of adding the rounded colour lines. For whole-number counts and these
                // two-decimal factors, both ways give the same figure.
                field += Math.Round(1.83 * (counter.GetInchSizeCounts()[0, 3] + counter.GetInchSizeCounts()[1, 3] + counter.GetInchSizeCounts()[2, 3]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                exportText.AppendLine(String.Empty);//blank row

                field = Messages.ResourceText025();
                field += ResourceStrings.GetString(866962929);
                field += (counter.GetInchSizeCounts()[0, 4] + counter.GetInchSizeCounts()[1, 4] + counter.GetInchSizeCounts()[2, 4]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[0, 4].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[1, 4].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[2, 4].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText007();
                field += ResourceStrings.GetString(866962929);
                // Size 4 uses the factor 2.83, so 3 pages give 8.49.
                field += Math.Round(2.83 * counter.GetInchSizeCounts()[0, 4], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText038();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(2.83 * counter.GetInchSizeCounts()[1, 4], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText012();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(2.83 * counter.GetInchSizeCounts()[2, 4], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText082();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(2.83 * (counter.GetInchSizeCounts()[0, 4] + counter.GetInchSizeCounts()[1, 4] + counter.GetInchSizeCounts()[2, 4]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                exportText.AppendLine(String.Empty);//blank row

                field = Messages.ResourceText028();
                field += ResourceStrings.GetString(866962929);
                field += (counter.GetInchSizeCounts()[0, 5] + counter.GetInchSizeCounts()[1, 5] + counter.GetInchSizeCounts()[2, 5]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[0, 5].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[1, 5].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[2, 5].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText007();
                field += ResourceStrings.GetString(866962929);
                // Size 5 uses the factor 3.67, so 2 pages give 7.34.
                field += Math.Round(3.67 * counter.GetInchSizeCounts()[0, 5], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText038();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(3.67 * counter.GetInchSizeCounts()[1, 5], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText012();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(3.67 * counter.GetInchSizeCounts()[2, 5], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText082();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(3.67 * (counter.GetInchSizeCounts()[0, 5] + counter.GetInchSizeCounts()[1, 5] + counter.GetInchSizeCounts()[2, 5]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                exportText.AppendLine(String.Empty);//blank row

                field = Messages.ResourceText046();
                field += ResourceStrings.GetString(866962929);
                field += (counter.GetInchSizeCounts()[0, 6] + counter.GetInchSizeCounts()[1, 6] + counter.GetInchSizeCounts()[2, 6]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[0, 6].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[1, 6].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[2, 6].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText007();
                field += ResourceStrings.GetString(866962929);
                // For size 6 the length does not come from the page count. It is the colour's
                // entry in OversizeHeightInches divided by 12.0, so that array needs entries 0, 1
                // and 2. For example, an entry of 18 shows as 1.5.
                field += Math.Round(counter.OversizeHeightInches[0] / 12.0, 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText038();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(counter.OversizeHeightInches[1] / 12.0, 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText012();
                field += ResourceStrings.GetString(866962929);
                field += Math.Round(counter.OversizeHeightInches[2] / 12.0, 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                field = Messages.ResourceText082();
                field += ResourceStrings.GetString(866962929);
                // The total keeps two decimals like the lines above. For example, 30 + 9 + 0 inches
                // gives 3.25.
                field += Math.Round((counter.OversizeHeightInches[0] + counter.OversizeHeightInches[1] + counter.OversizeHeightInches[2]) / 12.0, 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText033();
                exportText.AppendLine(field);

                exportText.AppendLine(String.Empty);//blank row

                field = Messages.ResourceText077();
                field += ResourceStrings.GetString(866962929);
                // Size 7 is the last block and, like sizes 0 to 2, has counts only.
                field += (counter.GetInchSizeCounts()[0, 7] + counter.GetInchSizeCounts()[1, 7] + counter.GetInchSizeCounts()[2, 7]).ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText004();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[0, 7].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText037();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[1, 7].ToString();
                exportText.AppendLine(field);

                field = Messages.ResourceText014();
                field += ResourceStrings.GetString(866962929);
                field += counter.GetInchSizeCounts()[2, 7].ToString();
                exportText.AppendLine(field);

                // The text already ends with a line break after this blank row, and WriteLine adds
                // another, so the file ends with two empty lines.
                exportText.AppendLine(String.Empty);//blank row 


                // start writing to CSV
                Writer.WriteLine(exportText.ToString());

                // close file stream so it is not locked by the app any more
                Writer.Close();
            }
        }
        else
        {// error check if user tries to export when there is not documents scanned.
            // Thrown when no data set or non-empty path is stored. Nothing is written and Writer
            // is not touched.
            throw new Exception(Messages.ResourceText029());
        } // end if Do we have data to export ?
    }


    /// <summary>
    /// Writes the report of page counts per colour class and paper size, using the metric sizes.
    /// </summary>
    public void WriteSummaryReport(DocumentPageCounter counter, long tot_pgs, int[] countValues)
    {
        // Check if there is any data passed to the exporting function.
        if (GetDataSet() != null && GetFilePath() != null && GetFilePath().Length > 0)
        {
            // build complete color report 
            StringBuilder exportText = new StringBuilder();
            // There is no table check here, unlike WriteReport. The report is written whenever a
            // data set and a non-empty path are stored.
            string field = null;

            // No title or blank line comes before this line. The report opens with the page total
            // taken from tot_pgs.
            field = Messages.ResourceText003();
            field += ResourceStrings.GetString(866962929);
            field += tot_pgs;
            exportText.AppendLine(field);


            field = Messages.ResourceText071();
            field += ResourceStrings.GetString(866962929);
            // GetMetricSizeCounts is indexed [colour, size] like the inch grid. This method reads
            // sizes 0, 1, 2, 19, 3, 4, 5 and 18 in that order, so the grid needs at least 20 size
            // columns.
            field += (counter.GetMetricSizeCounts()[0, 0] + counter.GetMetricSizeCounts()[1, 0] + counter.GetMetricSizeCounts()[2, 0]).ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText004();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[0, 0].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText037();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[1, 0].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText014();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[2, 0].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText007();
            field += ResourceStrings.GetString(866962929);
            // Metric lengths use the suffix ResourceText054 and a factor per size: 1.189 for size
            // 0, .841 for size 1, .594 for size 2, .42 for size 3, .297 for size 4 and .21 for
            // size 5. For example, 3 pages of size 0 give 3.567, shown as 3.57.
            field += Math.Round(1.189 * counter.GetMetricSizeCounts()[0, 0], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText038();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(1.189 * counter.GetMetricSizeCounts()[1, 0], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText012();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(1.189 * counter.GetMetricSizeCounts()[2, 0], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText082();
            field += ResourceStrings.GetString(866962929);
            // As in the inch report, the total is the factor times the summed count, rounded once.
            field += Math.Round(1.189 * (counter.GetMetricSizeCounts()[0, 0] + counter.GetMetricSizeCounts()[1, 0] + counter.GetMetricSizeCounts()[2, 0]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            exportText.AppendLine(String.Empty);//blank row

            field = Messages.ResourceText072();
            field += ResourceStrings.GetString(866962929);
            field += (counter.GetMetricSizeCounts()[0, 1] + counter.GetMetricSizeCounts()[1, 1] + counter.GetMetricSizeCounts()[2, 1]).ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText004();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[0, 1].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText037();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[1, 1].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText014();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[2, 1].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText007();
            field += ResourceStrings.GetString(866962929);
            // Size 1: 2 pages give .841 * 2 = 1.682, shown as 1.68.
            field += Math.Round(.841 * counter.GetMetricSizeCounts()[0, 1], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText038();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.841 * counter.GetMetricSizeCounts()[1, 1], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText012();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.841 * counter.GetMetricSizeCounts()[2, 1], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText082();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.841 * (counter.GetMetricSizeCounts()[0, 1] + counter.GetMetricSizeCounts()[1, 1] + counter.GetMetricSizeCounts()[2, 1]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            exportText.AppendLine(String.Empty);//blank row

            field = Messages.ResourceText073();
            field += ResourceStrings.GetString(866962929);
            field += (counter.GetMetricSizeCounts()[0, 2] + counter.GetMetricSizeCounts()[1, 2] + counter.GetMetricSizeCounts()[2, 2]).ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText004();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[0, 2].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText037();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[1, 2].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText014();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[2, 2].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText007();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.594 * counter.GetMetricSizeCounts()[0, 2], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText038();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.594 * counter.GetMetricSizeCounts()[1, 2], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText012();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.594 * counter.GetMetricSizeCounts()[2, 2], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText082();
            field += ResourceStrings.GetString(866962929);
            // These factors have three decimals, so the total can differ from the sum of the
            // colour lines. One page in each of two colours shows 0.59 twice, but the total rounds
            // .594 * 2 = 1.188 to 1.19.
            field += Math.Round(.594 * (counter.GetMetricSizeCounts()[0, 2] + counter.GetMetricSizeCounts()[1, 2] + counter.GetMetricSizeCounts()[2, 2]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            exportText.AppendLine(String.Empty);//blank row

            field = Messages.ResourceText050();
            field += ResourceStrings.GetString(866962929);
            // Size 19 comes fourth in the output, between sizes 2 and 3, and takes its lengths
            // from OversizeHeightMillimetres instead of a factor.
            field += (counter.GetMetricSizeCounts()[0, 19] + counter.GetMetricSizeCounts()[1, 19] + counter.GetMetricSizeCounts()[2, 19]).ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText004();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[0, 19].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText037();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[1, 19].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText014();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[2, 19].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText007();
            field += ResourceStrings.GetString(866962929);
            // The size 19 lengths come from OversizeHeightMillimetres and are divided by 1000. For
            // example, 2500 mm shows as 2.5. As in the inch report, the total keeps two decimals.
            field += Math.Round(counter.OversizeHeightMillimetres[0] / 1000.0, 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText038();
            field += ResourceStrings.GetString(866962929);
            // OversizeHeightMillimetres needs entries 0, 1 and 2, one per colour, in the same
            // order as the count rows.
            field += Math.Round(counter.OversizeHeightMillimetres[1] / 1000.0, 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText012();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(counter.OversizeHeightMillimetres[2] / 1000.0, 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText082();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round((counter.OversizeHeightMillimetres[0] + counter.OversizeHeightMillimetres[1] + counter.OversizeHeightMillimetres[2]) / 1000.0, 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            exportText.AppendLine(String.Empty);//blank row

            field = Messages.ResourceText074();
            field += ResourceStrings.GetString(866962929);
            // Metric size 3 is printed here, after size 19.
            field += (counter.GetMetricSizeCounts()[0, 3] + counter.GetMetricSizeCounts()[1, 3] + counter.GetMetricSizeCounts()[2, 3]).ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText004();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[0, 3].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText037();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[1, 3].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText014();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[2, 3].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText007();
            field += ResourceStrings.GetString(866962929);
            // Size 3: 5 pages give .42 * 5 = 2.1. ToString prints no trailing zero, so the cell
            // reads 2.1, not 2.10.
            field += Math.Round(0.42 * counter.GetMetricSizeCounts()[0, 3], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText038();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.42 * counter.GetMetricSizeCounts()[1, 3], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText012();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.42 * counter.GetMetricSizeCounts()[2, 3], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText082();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(0.42 * (counter.GetMetricSizeCounts()[0, 3] + counter.GetMetricSizeCounts()[1, 3] + counter.GetMetricSizeCounts()[2, 3]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            exportText.AppendLine(String.Empty);//blank row

            field = Messages.ResourceText075();
            field += ResourceStrings.GetString(866962929);
            field += (counter.GetMetricSizeCounts()[0, 4] + counter.GetMetricSizeCounts()[1, 4] + counter.GetMetricSizeCounts()[2, 4]).ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText004();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[0, 4].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText037();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[1, 4].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText014();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[2, 4].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText007();
            field += ResourceStrings.GetString(866962929);
            // ToString formats with the current culture, so the decimal mark in these lengths
            // follows the machine's settings.
            field += Math.Round(.297 * counter.GetMetricSizeCounts()[0, 4], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText038();
            field += ResourceStrings.GetString(866962929);
            // Size 4: 2 pages give .297 * 2 = 0.594, shown as 0.59.
            field += Math.Round(.297 * (counter.GetMetricSizeCounts()[1, 4]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText012();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.297 * counter.GetMetricSizeCounts()[2, 4], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText082();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.297 * (counter.GetMetricSizeCounts()[0, 4] + counter.GetMetricSizeCounts()[1, 4] + counter.GetMetricSizeCounts()[2, 4]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            exportText.AppendLine(String.Empty);//blank row

            field = Messages.ResourceText076();
            field += ResourceStrings.GetString(866962929);
            field += (counter.GetMetricSizeCounts()[0, 5] + counter.GetMetricSizeCounts()[1, 5] + counter.GetMetricSizeCounts()[2, 5]).ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText004();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[0, 5].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText037();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[1, 5].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText014();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[2, 5].ToString();
            exportText.AppendLine(field);

            field = Messages.ResourceText007();
            field += ResourceStrings.GetString(866962929);
            // Size 5: 7 pages give .21 * 7 = 1.47.
            field += Math.Round(0.21 * counter.GetMetricSizeCounts()[0, 5], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText038();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.21 * counter.GetMetricSizeCounts()[1, 5], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText012();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.21 * counter.GetMetricSizeCounts()[2, 5], 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            field = Messages.ResourceText082();
            field += ResourceStrings.GetString(866962929);
            field += Math.Round(.21 * (counter.GetMetricSizeCounts()[0, 5] + counter.GetMetricSizeCounts()[1, 5] + counter.GetMetricSizeCounts()[2, 5]), 2, MidpointRounding.AwayFromZero).ToString() + Messages.ResourceText054();
            exportText.AppendLine(field);

            exportText.AppendLine(String.Empty);//blank row

            field = Messages.ResourceText078();
            field += ResourceStrings.GetString(866962929);
            // The last block, for size 18, appends its counts without ToString. String
            // concatenation formats them the same way, and the block has counts only.
            field += (counter.GetMetricSizeCounts()[0, 18] + counter.GetMetricSizeCounts()[1, 18] + counter.GetMetricSizeCounts()[2, 18]);
            exportText.AppendLine(field);

            field = Messages.ResourceText004();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[0, 18];
            exportText.AppendLine(field);

            field = Messages.ResourceText037();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[1, 18];
            exportText.AppendLine(field);

            field = Messages.ResourceText014();
            field += ResourceStrings.GetString(866962929);
            field += counter.GetMetricSizeCounts()[2, 18];
            exportText.AppendLine(field);

            exportText.AppendLine(String.Empty);//blank row

            // start writing to CSV
            Writer.WriteLine(exportText.ToString());

            // close file stream so it is not locked by the app any more
            Writer.Close();
        }
        else
        {// error check if user tries to export when there is not documents scanned.
            // Same guard failure as in the other write methods: no data set, or a null or empty
            // path, is stored.
            throw new Exception(Messages.ResourceText029());
        } // end if Do we have data to export ?
    }
}
