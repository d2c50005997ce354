using EldeRex;
using System;
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.Codec.Pdf;
using System.Windows;

/// <summary>
/// The main part of program
/// </summary>
public sealed class DocumentPageCounter
{       
    #region Constructors

    /// <summary>
    /// Registers a PDF decoder with the shared decoders so that RegisteredDecoders.GetImageInfo can
    /// read PDF files; it is used for the page metadata, not for rendering.
    /// </summary>
    static DocumentPageCounter()
    {
        PdfDecoder decoder = new PdfDecoder();
        decoder.Resolution = 13;
        RegisteredDecoders.Decoders.Add(decoder);
    }

    /// <param name="pCounterDataSet"></param>
    public DocumentPageCounter(CounterDataSet pCounterDataSet)
    {
        // save the dataset
        _dataSet = pCounterDataSet;
        // This separate decoder renders pages when no embedded image can be taken; it starts at 75
        // DPI.
        renderDecoder = new PdfDecoder();
        SetResolution(75);
    }

    #endregion

    #region Fields
    private PdfDecoder renderDecoder;
    private CounterDataSet _dataSet;

    //Paper Sizes in Inches
    private double[,] inchPaperSizes = new double[, ] 
        {
              {8.5, 11}, //Letter            
              {8.5, 14}, //Legal            
              {11, 17},  //Tabloid            
              {17, 22},  //C               
              {22, 34},  //D               
              {31, 44}   //E               
        };

   //Paper Sizes in mm
    private double[,] metricPaperSizes = new double[, ] 
        {
            //A Sizes
            {841, 1189}, //A0            
            {594, 841},  //A1              
            {420, 594},  //A2              
            {297, 420},  //A3              
            {210, 297},  //A4              
            {148, 210},  //A5            
            //B Sizes           
            {1000, 1414}, //B0            
            {707, 1000}, //B1              
            {500, 707},  //B2              
            {353, 500},  //B3              
            {250, 353},  //B4              
            {176, 250},  //B5              
            //C Sizes          
            {917, 1297}, //C0            
            {648, 917},  //C1              
            {458, 648},  //C2              
            {324, 458},  //C3              
            {229, 324},  //C4              
            {162, 229}   //C5            
        };

    /// <summary>
    /// Indexed by (int)ColorScheme, so only scheme values 0 to 2 fit here.
    /// </summary>
    public double[] OversizeHeightInches = new double[]{0,0,0};//Summed height in inches per colour scheme
    public double[] OversizeHeightMillimetres = new double[] { 0, 0, 0 };//Summed height in mm per colour scheme
    /// <summary>
    /// Nine columns, one per PaperSizesUS value (0 to 8).
    /// </summary>
    private int[,] inchSizeCounts = new int[3, 9];//pages by colour scheme and inch size class
    /// <summary>
    /// Twenty-one columns match the PaperSizesMetric values up to 20; columns 6 to 17 are never
    /// filled.
    /// </summary>
    private int[,] metricSizeCounts = new int[3, 21];//pages by colour scheme and metric size class

    private event EventHandler<PageExtractedEventArgs> PageExtracted;

    #endregion        

    #region Properties
    /// <summary>
    /// Get value for image resolution
    /// </summary>
    public int GetResolution()
    {
        return renderDecoder.Resolution;
    }

    /// <summary>
    /// Set value for image resolution
    /// </summary>
    public void SetResolution(int resolution)
    {
        renderDecoder.Resolution = resolution;
    }

    public double[] GetOversizeHeightInches()
    {
        return OversizeHeightInches;
    }

    public double[] GetOversizeHeightMillimetres()
    {
        return OversizeHeightMillimetres;
    }

    /// <summary>
    /// 2D array for storing calculation results. Has 3 rows and 21 columns.      
    /// </summary>      
    public int[,] GetMetricSizeCounts()
    {
        return metricSizeCounts;
    }

    /// <summary>
    /// 2D array for storing calculation results. Has 3 rows and 9 columns.      
    /// </summary>      
    public int[,] GetInchSizeCounts()
    {
        return inchSizeCounts;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Get the image of the specified PDF page
    /// </summary>
    /// <param name="fromStream"></param>
    /// <param name="newPage"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    private AtalaImage getTheActualImageIntoAnAtalaImage(Stream fromStream, Page newPage, int index)
    {
        // Takes the page's first embedded image if there is one; any failure falls back to
        // rendering the page.
        AtalaImage currentImage = null;
        // Extracted once: when the extraction itself fails, the page is rendered as one without
        // images.
        ExtractedImage[] extractedImages = new ExtractedImage[0];
        try   
        {
            extractedImages = newPage.ExtractImages();
            currentImage = extractedImages[0].Image;
            // Only the first image is used; the others are released here.
            for (int i = 1; i < extractedImages.Length; i++)
                extractedImages[i].Image.Dispose();
        }
        catch
        {
            int resolution = this.GetResolution();

            if (extractedImages.Length > 0)
                resolution = (int)extractedImages[0].Image.Resolution.Y;

            // Handlers get the suggested resolution and the page size and may overwrite Resolution
            // before the page is rendered.
            PageExtractedEventArgs pageArgs = new PageExtractedEventArgs(resolution, newPage.Height,
                                                                newPage.Width, extractedImages.Length > 0);
            OnPageExtracted(pageArgs);

            // The handler's value stays on the decoder, so it also applies to later pages and to
            // GetResolution.
            renderDecoder.Resolution = pageArgs.Resolution;

            currentImage = renderDecoder.Read(fromStream, index, null);
        }
        return currentImage;
    }

    /// <summary>
    /// Adds a handler raised when a page has to be rendered instead of taking its embedded image.
    /// </summary>
    public void AddPageExtractedHandler(EventHandler<PageExtractedEventArgs> handler)
    {
        PageExtracted += handler;
    }

    public void RemovePageExtractedHandler(EventHandler<PageExtractedEventArgs> handler)
    {
        PageExtracted -= handler;
    }

    protected void OnPageExtracted(PageExtractedEventArgs e)
    {
        if (PageExtracted != null)
        {
            PageExtracted(this, e);
        }
    }

    /// <summary>
    /// Main count method
    /// </summary>           
    /// <param name="path"></param>
    public void ProcessDocument(string path)
    {
        try
        {
            // The type is decided by the text after the last '.', in any case; a name with no dot
            // is treated as a non-PDF image.
            string[] extensions = path.Split('.');

            //Handles PDF Files page by page from the stream.
            if (extensions[extensions.Length - 1].ToUpperInvariant() == "PDF")
            {                  
                    ImageInfo info = RegisteredDecoders.GetImageInfo(path);
                    addDocumentInfoRow(info, path);

                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        using (Document doc = new Document(stream))
                        {
                            int index = 0;
                            foreach (Page newPage in doc.Pages)
                            {
                                // The index is zero-based here, while the dataset row receives the
                                // one-based page number from ++index.
                                ImageInfo pageInfo = RegisteredDecoders.GetImageInfo(path, index);

                                // The stream is passed on so that a page without an extractable
                                // image can be rendered from it.
                                using (AtalaImage actualImage = getTheActualImageIntoAnAtalaImage(stream, newPage, index))
                                {
                                    addRowsToDataSet(pageInfo, actualImage, path, ++index);
                                }
                            }
                        }
                    }

                return;
            }

            var imageInfo = RegisteredDecoders.GetImageInfo(path);
            addDocumentInfoRow(imageInfo, path);   
            
            // Frame numbers stored in the dataset are one-based.
            int frameIndex = 1;
            if (imageInfo.FrameCount > 1)
            {
                for (int index = 0; index < imageInfo.FrameCount; index++)
                {   
                    var frameInfo = RegisteredDecoders.GetImageInfo(path, index);
                    addRowsToDataSet(frameInfo, path, frameIndex);
                    ++frameIndex;
                }
            }
            else
            {
                // A single-frame file is recorded as page FrameCount, which is normally 1.
                frameIndex = imageInfo.FrameCount;
                addRowsToDataSet(imageInfo, path, frameIndex);

            }
        }
        catch (Exception ex)
        {
            // Any failure in the file is recorded as a single row with null sizes, the ERROR
            // colour scheme and the exception text, and scanning goes on.
            CounterDataSet.PCDataRow pcDataRow = _dataSet.PCData.NewPCDataRow();

            new Exception(Messages.ResourceText042() + ex.Message);

            pcDataRow.Document = path;
            pcDataRow.SetPage_HeightNull();
            pcDataRow.SetPage_NumberNull();
            pcDataRow.SetPage_WidthNull();
            pcDataRow.Color_Scheme = (int)ColorScheme.ERROR;
            pcDataRow.Comments = ex.Message;
            _dataSet.PCData.Rows.Add(pcDataRow);
        }
    }

    private CounterDataSet.DocumentInfoRow addDocumentInfoRow(ImageInfo imageInfo, string path)
    {
        var docInfoRow = _dataSet.DocumentInfo.NewDocumentInfoRow();

        docInfoRow.Document = path;
        docInfoRow.NumberOfPages = imageInfo.FrameCount.ToString();
        // Only the part of the resolution text before the first comma is kept.
        docInfoRow.DPI = imageInfo.Resolution.ToString().Split(',')[0];

        int currWidth, currHeight;
        currWidth = imageInfo.Size.Width;
        currHeight = imageInfo.Size.Height;
        // A pixel count divided by DPI gives inches; 3300 px at 300 DPI becomes "11".
        docInfoRow.Height = (Math.Round((double)currHeight / imageInfo.Resolution.Y, 2, MidpointRounding.AwayFromZero)).ToString();
        docInfoRow.Width = (Math.Round((double)currWidth / imageInfo.Resolution.X, 2, MidpointRounding.AwayFromZero)).ToString();
        _dataSet.DocumentInfo.Rows.Add(docInfoRow);

        return docInfoRow;
    }
    
    /// <summary>
    /// Add parsed data to PageCounterDataSet .
    /// </summary>     
    private CounterDataSet.PCDataRow addRowsToDataSet(ImageInfo imageInfo, AtalaImage theActualImageOnPage, string path, int index)
    {
        // row information
        int currHeight;
        int currWidth;

        currHeight = imageInfo.Size.Height;
        currWidth = imageInfo.Size.Width;

        // if the file gives no resolution, use the resolution of the page image
        Dpi targetResolution = (imageInfo.Resolution.X == 0 || imageInfo.Resolution.Y == 0) ? theActualImageOnPage.Resolution : imageInfo.Resolution;

        //calculate page information
        double currHeightInInches = currHeight / targetResolution.Y;
        double currWidthInInches = currWidth / targetResolution.X;

        double currHeightInInchesRounded = Math.Round(currHeightInInches, 2, MidpointRounding.AwayFromZero);
        double currWidthInInchesRounded = Math.Round(currWidthInInches, 2, MidpointRounding.AwayFromZero);

        // Height is always kept as the longer side, so both classifiers, which look at height
        // only, treat landscape and portrait alike.
        if (currHeightInInchesRounded < currWidthInInchesRounded)//Must be Landscape, Rotate
        {
            currHeightInInchesRounded = Math.Round(currWidthInInches, 2, MidpointRounding.AwayFromZero);
            currWidthInInchesRounded = Math.Round(currHeightInInches, 2, MidpointRounding.AwayFromZero);
        }

        // Converted from the already rounded inches; 11 in becomes 279.4 mm and 8.5 in becomes
        // 215.9 mm.
        double currHeightInMM = Math.Round(currHeightInInchesRounded * 25.4, 2, MidpointRounding.AwayFromZero);
        double currWidthInMM = Math.Round(currWidthInInchesRounded * 25.4, 2, MidpointRounding.AwayFromZero);

        // The DPI column holds the image's horizontal resolution, which may differ from the one
        // used for the size.
        int resolution = (int)theActualImageOnPage.Resolution.X;
        
        //determine page color scheme b&w , grayscale,full color, unknown
        ColorScheme currentColorScheme;
        string[] extensions = path.Split('.');

        PixelFormat outformat;

        // For a PDF the file-level pixel format says nothing about the page, so the extracted or
        // rendered image is used instead.
        if (extensions[extensions.Length - 1].ToUpperInvariant()== "PDF")//If PDF use the image its self
        {
            outformat = theActualImageOnPage.PixelFormat;
        }
        else
        {
            outformat = imageInfo.PixelFormat;//Get the pixel format
        }
        

        switch (outformat)
        {
            case PixelFormat.Pixel1bppIndexed:
                currentColorScheme = ColorScheme.BlackAndWhite;
                                     
                break;

            case PixelFormat.Pixel4bppIndexed:
            case PixelFormat.Pixel8bppIndexed:

                // Indexed images count as grayscale only when every palette entry is gray.
                currentColorScheme = theActualImageOnPage.Palette.IsGray() ? ColorScheme.Grayscale : ColorScheme.FullColor;

                break;

            case PixelFormat.Pixel24bppBgr:
            case PixelFormat.Pixel32bppBgr:
            case PixelFormat.Pixel48bppBgr:
            case PixelFormat.Pixel32bppBgra:
            case PixelFormat.Pixel64bppBgra:
            case PixelFormat.Pixel32bppCmyk:
                currentColorScheme = ColorScheme.FullColor;
                break;

            case PixelFormat.Pixel8bppGrayscale:
            case PixelFormat.Pixel16bppGrayscaleAlpha:
            case PixelFormat.Pixel16bppGrayscale:
                currentColorScheme = ColorScheme.Grayscale;
                break;

            default:
                // Any other pixel format counts as black and white.
                currentColorScheme = ColorScheme.BlackAndWhite;
                break;
        }
        // add new row
        CounterDataSet.PCDataRow pcDataRow = _dataSet.PCData.NewPCDataRow();
        pcDataRow.Document = path;
        pcDataRow.Page_Number = index;
        pcDataRow.Page_Height = currHeightInInchesRounded;
        pcDataRow.Page_Width = currWidthInInchesRounded;
        pcDataRow.Color_Scheme = (int)currentColorScheme;
        pcDataRow.Comments = string.Empty;
        pcDataRow.Page_HeightM = currHeightInMM;
        pcDataRow.Page_WidthM = currWidthInMM;
        pcDataRow.DPI = resolution.ToString();
        _dataSet.PCData.Rows.Add(pcDataRow);

        #region Check Metric sizes

        // Only the longer side is classified; the width argument is ignored.
        PaperSizesMetric paperSizeM = ClassifyMetricSize(currWidthInMM, currHeightInMM);

        //is page larger than A0
        if(paperSizeM == PaperSizesMetric.PageALarger)
        {
            // Oversize heights are summed in mm per colour scheme, without a page count.
            OversizeHeightMillimetres[(int)currentColorScheme]+= currHeightInMM; 
        }
        
        //increase page count of specific paper size
        metricSizeCounts[(int)currentColorScheme, (int)paperSizeM]++;

        #endregion

        #region Check US Paper Sizes

        // Receives the rounded inch values, so rounding can move a page across a class boundary.
        PaperSizesUS paperSizeUS = ClassifyInchSize(currWidthInInchesRounded, currHeightInInchesRounded);

        //is page larger than E
        if (paperSizeUS == PaperSizesUS.PageLarger)
        {
            OversizeHeightInches[(int)currentColorScheme] += currHeightInInchesRounded;
        }

        inchSizeCounts[(int)currentColorScheme, (int)paperSizeUS]++;


        #endregion

        return pcDataRow;
    }

    private CounterDataSet.PCDataRow addRowsToDataSet(ImageInfo imageInfo, string path, int index)
    {
        // The image of this frame: index is the one-based frame number.
        using (AtalaImage theActualImageOnPage = new AtalaImage(path, index - 1))
        {
            return addRowsToDataSet(imageInfo, theActualImageOnPage, path, index);
        }
    }


    /// <summary>
    /// Classify page height in inches
    /// </summary>
    public PaperSizesUS ClassifyInchSize(double currWidthInInches, double currHeightInInches)
    {
        // The ranges overlap, so the first match wins; for example, 12 in is Letter rather than
        // Legal.
        if (currHeightInInches <= (12.96) && currHeightInInches >= (10.120000000000001))
        {
            return PaperSizesUS.PageLetter;
        }
        if ((currHeightInInches <= (15.120000000000001)) && (currHeightInInches > (11.88)))
        {
            return PaperSizesUS.PageLegal;
        }
        if ((currHeightInInches <= (18.36)) && (currHeightInInches > (15.120000000000001)))
        {
            return PaperSizesUS.PageTabloid;
        }
        if ((currHeightInInches <= (24.840000000000003)) && (currHeightInInches > (17.28)))
        {
            return PaperSizesUS.PageC;
        }
        if ((currHeightInInches <= (36.72)) && (currHeightInInches > (23.76)))
        {
            return PaperSizesUS.PageD;
        }
        if ((currHeightInInches <= (48.6)) && (currHeightInInches > (36.72)))
        {
            return PaperSizesUS.PageE;
        }
        // Above 44 x 1.08 = 47.52 in; because the E range above covers up to 48.6 in, only pages
        // over 48.6 in are counted here.
        if (currHeightInInches > ((inchPaperSizes[5, 1]) * 1.08))
        {
            return PaperSizesUS.PageLarger;
        }

        // The limit is 1189 x 0.092 = 109.39, compared with inches, so any height under 10.12 in
        // ends up here.
        if (currHeightInInches < ((metricPaperSizes[0, 1]) * 0.092))
        {
            return PaperSizesUS.PageSmaller;
        }

        return PaperSizesUS.PageOther;
    }

    /// <summary>
    /// Classify page height in mm
    /// </summary>   
    public PaperSizesMetric ClassifyMetricSize(double currWidthInMM, double currHeightInMM)
    {
        // First match wins; Letter at 279.4 mm is classed as A4.
        if (currHeightInMM <= 226.8 && currHeightInMM >= (193.20000000000002))
        {
            return PaperSizesMetric.PageA5;
        }
        if ((currHeightInMM <= 307.8) && (currHeightInMM > (226.8)))
        {
            return PaperSizesMetric.PageA4;
        }
        // Heights from 307.8 to 320.76 mm match no A class and fall through to PageAOther.
        if ((currHeightInMM <= 459.00000000000006) && (currHeightInMM > (320.76000000000005)))
        {
            return PaperSizesMetric.PageA3;
        }
        if ((currHeightInMM <= 641.5200000000001) && (currHeightInMM > (453.6)))
        {
            return PaperSizesMetric.PageA2;
        }
        if ((currHeightInMM <= 914.7600000000001) && (currHeightInMM > (641.5200000000001)))
        {
            return PaperSizesMetric.PageA1;
        }
        if ((currHeightInMM <= 1284.1200000000001) && (currHeightInMM > (908.2800000000001)))
        {
            return PaperSizesMetric.PageA0;
        }
        // Below 210 x 0.85 = 178.5 mm; heights from 178.5 to 193.2 mm become PageAOther.
        if (currHeightInMM < ((metricPaperSizes[5, 1]) * 0.85))
        {
            return PaperSizesMetric.PageASmaller;
        }
        // Above 1189 x 1.08 = 1284.12 mm, just past the A0 range.
        if (currHeightInMM > ((metricPaperSizes[0, 1]) * 1.08))
        {
            return PaperSizesMetric.PageALarger;
        }

        return PaperSizesMetric.PageAOther;
    }

    #endregion
}
