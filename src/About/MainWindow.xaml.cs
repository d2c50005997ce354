/*
 * Runs a WPF window where the user ticks folders and files in a tree, counts the pages of the
 * ticked TIFF, JPEG and PDF files on a BackgroundWorker, and shows totals per colour scheme and
 * per size class. Ticking or clearing a folder fills or drains the shared _NodeCollection through
 * RecursivelySelectChildren and RecursivelyRemoval. Start_Click empties the data set and starts a
 * worker. Its DoWork passes the checked paths to DoCurrentDirs, which fills the data set through a
 * DocumentPageCounter and reports progress through DoUpdate and bw_ProgressChanged.
 * bw_WorkerCompleted copies the rows into the bound list, writes the colour, inch and metric
 * counts into the summary labels and keeps the counter for Export_Click, which writes four report
 * files. Clear_Click cancels a running worker and empties the labels, and the language menu items
 * save a culture name and replace the window with a fresh one that reads it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Win32;
using EldeRex;

namespace About
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public sealed partial class MainWindow : Window
    {
        #region Variables

        /// <summary>
        /// Files currently ticked in the tree. GetSelectedFiles creates it on first call and
        /// returns it; the file list shows it and pageCounter_DoWork reads it, so a folder tick
        /// shows up in the list and in the next count.
        /// </summary>
        private ObservableCollection<FileNode> _NodeCollection;

        /// <summary>
        /// Table store filled by DocumentPageCounter during a count. Start_Click empties it,
        /// bw_WorkerCompleted, CountColorPages and Export_Click read it, and Clear_Click leaves its
        /// rows in place.
        /// </summary>
        private CounterDataSet ds;

        /// <summary>
        /// Rows shown in the result grid through SelectedFilesView. The constructor copies the rows
        /// present then, and after that only bw_WorkerCompleted adds rows, copied from ds once a
        /// count completes.
        /// </summary>
        private ObservableCollection<CounterDataSet.PCDataRow> _GridList;
        /*
         *  Background worker for the asynchronous page count
         */
        private BackgroundWorker pageCounter;
        /// <summary>
        /// Counter of the last count that completed without cancellation; Export_Click hands it to
        /// the report writer, and Clear_Click sets it back to null.
        /// </summary>
        private DocumentPageCounter data_Parser;

        /// <summary>
        /// progressFileNumber and progressFileCount are written by DoUpdate on the worker thread
        /// under syncRoot, then read on the UI thread by bw_ProgressChanged and by Export_Click.
        /// </summary>
        private long progressFileNumber;
        private long progressFileCount;
        /// <summary>
        /// Four colour-scheme counts from CountColorPages, in the order black and white, grayscale,
        /// full colour, error; null until a count completes and again after Clear_Click.
        /// </summary>
        private int[] colorPageCounts;

        /// <summary>
        /// Private lock object used only by DoUpdate.
        /// </summary>
        private readonly object syncRoot = new object();

        /* File type check box values */
        public bool includeTiff = true;
        public bool includeJpeg = true;
        public bool includePdf = true;

        /// <summary>
        /// Read when a folder box is ticked or cleared. When true, the change reaches every
        /// descendant folder; when false, it reaches only the folder's own files.
        /// </summary>
        private bool includeSubfolders = true;

        #endregion


        #region Constructor

        public MainWindow()
        {
            // InitializeComponent creates the named controls that every line below assigns to;
            // before it runs those fields are null.
            InitializeComponent();

            // The culture comes from the saved setting and is set on the current thread before any
            // caption text is fetched, so every lookup below runs under it. A name CultureInfo
            // does not know makes this constructor throw.
            CultureInfo myCInfo = new CultureInfo(EldeRex.Properties.Settings.Default.savedLang);
            Thread.CurrentThread.CurrentCulture = myCInfo;
            Thread.CurrentThread.CurrentUICulture = myCInfo;

            // Item Columns
            resultColumn1.Header = Messages.ResourceText024();
            resultColumn2.Header = Messages.ResourceText063();
            resultColumn3.Header = Messages.ResourceText039();
            resultColumn4.Header = Messages.ResourceText086();
            resultColumn5.Header = Messages.ResourceText015();
            resultColumn6.Header = Messages.ResourceText040();
            resultColumn7.Header = Messages.ResourceText087();
            resultColumn9.Header = Messages.ResourceText016();

            clearButton.Content = Messages.ResourceText011();
            includeSubfoldersCheckBox.Content = Messages.ResourceText080();
            exportButton.Content = Messages.ResourceText068();
            startButton.Content = Messages.ResourceText079();
            summaryExpander.Header = Messages.ResourceText031();

            // Menus
            fileMenu.Header = Messages.ResourceText034();
            viewMenuItem.Header = Messages.ResourceText026();
            optionsMenu.Header = Messages.ResourceText041();
            toolsMenu.Header = Messages.ResourceText009();
            helpMenuItem.Header = Messages.ResourceText010();
            updateMenuItem.Header = Messages.ResourceText062();
            exportMenuItem.Header = Messages.ResourceText068();
            exitMenuItem.Header = Messages.ResourceText013();
            startMenuItem.Header = Messages.ResourceText079();
            clearMenuItem.Header = Messages.ResourceText011();
            aboutMenuItem.Header = Messages.ResourceText067();
            guideMenuItem.Header = Messages.ResourceText001();

            // Inch size tab
            inchTab.Header = Messages.ResourceText043();
            inchCaption1.Content = Messages.ResourceText036();
            inchCaption6.Content = Messages.ResourceText037();
            statusLabel.Content = Messages.ResourceText022();
            inchCaption1.Content = Messages.ResourceText064();
            inchCaption7.Content = Messages.ResourceText014();
            inchCaption2.Content = Messages.ResourceText027();
            inchCaption3.Content = Messages.ResourceText036();
            inchCaption4.Content = Messages.ResourceText023();
            inchCaption5.Content = Messages.ResourceText004();
            inchCaption9.Content = Messages.ResourceText004();
            inchCaption10.Content = Messages.ResourceText037();
            inchCaption11.Content = Messages.ResourceText014();
            inchCaption8.Content = Messages.ResourceText048();
            inchCaption18.Content = Messages.ResourceText004();
            inchCaption19.Content = Messages.ResourceText037();
            inchCaption22.Content = Messages.ResourceText014();
            inchCaption12.Content = Messages.ResourceText047();
            inchCaption13.Content = Messages.ResourceText004();
            inchCaption14.Content = Messages.ResourceText037();
            inchCaption15.Content = Messages.ResourceText014();
            inchCaption16.Content = Messages.ResourceText006();
            inchCaption17.Content = Messages.ResourceText004();
            inchCaption18.Content = Messages.ResourceText037();
            inchCaption19.Content = Messages.ResourceText014();
            inchCaption20.Content = Messages.ResourceText018();
            inchCaption21.Content = Messages.ResourceText004();
            inchCaption22.Content = Messages.ResourceText037();
            inchCaption23.Content = Messages.ResourceText014();
            inchCaption24.Content = Messages.ResourceText007();
            inchCaption25.Content = Messages.ResourceText038();
            inchCaption26.Content = Messages.ResourceText012();
            inchCaption27.Content = Messages.ResourceText082();
            inchCaption28.Content = Messages.ResourceText025();
            inchCaption29.Content = Messages.ResourceText004();
            inchCaption30.Content = Messages.ResourceText037();
            inchCaption31.Content = Messages.ResourceText014();
            inchCaption32.Content = Messages.ResourceText007();
            inchCaption33.Content = Messages.ResourceText038();
            inchCaption34.Content = Messages.ResourceText012();
            inchCaption35.Content = Messages.ResourceText082();
            inchCaption36.Content = Messages.ResourceText028();
            inchCaption37.Content = Messages.ResourceText004();
            inchCaption38.Content = Messages.ResourceText037();
            inchCaption39.Content = Messages.ResourceText014();
            inchCaption40.Content = Messages.ResourceText007();
            inchCaption41.Content = Messages.ResourceText038();
            inchCaption42.Content = Messages.ResourceText012();
            inchCaption43.Content = Messages.ResourceText082();
            inchCaption44.Content = Messages.ResourceText046();
            inchCaption45.Content = Messages.ResourceText004();
            inchCaption46.Content = Messages.ResourceText037();
            inchCaption47.Content = Messages.ResourceText014();
            inchCaption48.Content = Messages.ResourceText007();
            inchCaption49.Content = Messages.ResourceText038();
            inchCaption50.Content = Messages.ResourceText012();
            inchCaption51.Content = Messages.ResourceText082();
            inchCaption52.Content = Messages.ResourceText077();
            inchCaption53.Content = Messages.ResourceText004();
            inchCaption54.Content = Messages.ResourceText037();
            inchCaption55.Content = Messages.ResourceText014();

            // Metric size tab
            metricTab.Header = Messages.ResourceText055();
            metricCaption1.Content = Messages.ResourceText003();
            metricCaption2.Content = Messages.ResourceText071();
            metricCaption3.Content = Messages.ResourceText004();
            metricCaption4.Content = Messages.ResourceText037();
            metricCaption5.Content = Messages.ResourceText014();
            metricCaption6.Content = Messages.ResourceText007();
            metricCaption7.Content = Messages.ResourceText038();
            metricCaption8.Content = Messages.ResourceText012();
            metricCaption9.Content = Messages.ResourceText082();
            metricCaption10.Content = Messages.ResourceText072();
            metricCaption11.Content = Messages.ResourceText004();
            metricCaption12.Content = Messages.ResourceText037();
            metricCaption13.Content = Messages.ResourceText014();
            metricCaption14.Content = Messages.ResourceText007();
            metricCaption15.Content = Messages.ResourceText038();
            metricCaption16.Content = Messages.ResourceText012();
            metricCaption17.Content = Messages.ResourceText082();
            metricCaption18.Content = Messages.ResourceText073();
            metricCaption19.Content = Messages.ResourceText037();
            metricCaption20.Content = Messages.ResourceText014();
            metricCaption21.Content = Messages.ResourceText007();
            metricCaption22.Content = Messages.ResourceText038();
            metricCaption23.Content = Messages.ResourceText012();
            metricCaption24.Content = Messages.ResourceText082();
            metricCaption25.Content = Messages.ResourceText004();
            metricCaption26.Content = Messages.ResourceText074();
            metricCaption27.Content = Messages.ResourceText037();
            metricCaption28.Content = Messages.ResourceText014();
            metricCaption29.Content = Messages.ResourceText007();
            metricCaption30.Content = Messages.ResourceText038();
            metricCaption31.Content = Messages.ResourceText012();
            metricCaption32.Content = Messages.ResourceText082();
            metricCaption33.Content = Messages.ResourceText004();
            metricCaption34.Content = Messages.ResourceText075();
            metricCaption35.Content = Messages.ResourceText037();
            metricCaption36.Content = Messages.ResourceText014();
            metricCaption37.Content = Messages.ResourceText007();
            metricCaption38.Content = Messages.ResourceText038();
            metricCaption39.Content = Messages.ResourceText012();
            metricCaption40.Content = Messages.ResourceText082();
            metricCaption41.Content = Messages.ResourceText004();
            metricCaption42.Content = Messages.ResourceText076();
            metricCaption43.Content = Messages.ResourceText037();
            metricCaption44.Content = Messages.ResourceText014();
            metricCaption45.Content = Messages.ResourceText007();
            metricCaption46.Content = Messages.ResourceText038();
            metricCaption47.Content = Messages.ResourceText012();
            metricCaption48.Content = Messages.ResourceText082();
            metricCaption49.Content = Messages.ResourceText004();
            metricCaption50.Content = Messages.ResourceText078();
            metricCaption51.Content = Messages.ResourceText004();
            metricCaption52.Content = Messages.ResourceText037();
            metricCaption53.Content = Messages.ResourceText014();
            metricCaption54.Content = Messages.ResourceText050();
            metricCaption55.Content = Messages.ResourceText004();
            metricCaption56.Content = Messages.ResourceText037();
            metricCaption57.Content = Messages.ResourceText014();

            // The tree's data context is a single root node with IsComputer set, built by
            // CreateRootFolder.
            folderTree.DataContext = CreateRootFolder();
            // This first call to GetSelectedFiles creates _NodeCollection. The check handlers add
            // to it without a null test, so it must exist before the user can tick anything.
            fileList.ItemsSource = GetSelectedFiles();
            this.ds = new CounterDataSet();
            // The ObservableCollection constructor copies the rows PCData holds at this moment.
            // The two collections are separate from then on, so later changes to ds reach the grid
            // only through the explicit copy in bw_WorkerCompleted.
            this._GridList = new ObservableCollection<CounterDataSet.PCDataRow>(this.ds.PCData);
            // Setting the window as its own DataContext lets bindings reach its public properties,
            // SelectedFilesView among them.
            this.DataContext = this;
            WindowState = WindowState.Maximized;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the same collection object as _GridList, so clearing through this property in
        /// Start_Click and Clear_Click empties the grid that bw_WorkerCompleted fills through the
        /// field.
        /// </summary>
        public ObservableCollection<CounterDataSet.PCDataRow> SelectedFilesView
        {
            get { return _GridList; }
        }

        #endregion


        #region Event methods

        private void Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// c1, c2 and c3 set the TIFF, JPEG and PDF flags. A change only affects folders ticked or
        /// cleared afterwards; files already in _NodeCollection stay there whatever the flags say.
        /// </summary>
        private void c1Checked(object sender, RoutedEventArgs e)
        {
            this.includeTiff = true;
        }
        private void c1Unchecked(object sender, RoutedEventArgs e)
        {
            this.includeTiff = false;
        }
        private void c2Checked(object sender, RoutedEventArgs e)
        {
            this.includeJpeg = true;
        }
        private void c2Unchecked(object sender, RoutedEventArgs e)
        {
            this.includeJpeg = false;
        }
        private void c3Checked(object sender, RoutedEventArgs e)
        {
            this.includePdf = true;
        }
        private void c3Unchecked(object sender, RoutedEventArgs e)
        {
            this.includePdf = false;
        }

        /// <summary>
        /// Handles a folder check box. The folder comes from the box's DataContext. With
        /// includeSubfolders on, the two-argument overload first walks every descendant folder;
        /// then this folder's own files are added, so with it off only direct files are taken.
        /// </summary>
        private void checkChildren(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            FolderNode folder = cb.DataContext as FolderNode;
            /*
             * From starting directory move down the structure selecting all items.
             */
            if (this.includeSubfolders)
            {
                this.RecursivelySelectChildren(folder, true);
            }
            this.RecursivelySelectChildren(folder);
        }
        /// <summary>
        /// Adds the folder's direct files, not those of subfolders, when their type is enabled. The
        /// title is lowercased, so "SCAN.TIF" matches ".tif". Only ".jpg" is taken as JPEG. Files
        /// already in the collection are skipped, so ticking a folder twice adds nothing twice.
        /// </summary>
        private void RecursivelySelectChildren(FolderNode folder)
        {
            string title;
            foreach (FileNode fn in folder.SubFiles)
            {
                title = fn.Title.ToLower();
                if (!this._NodeCollection.Contains(fn))
                {
                    // A TIFF file with includeTiff off falls through to the PDF and JPEG tests.
                    // Its name cannot match either, so it stays unticked and out of the
                    // collection.
                    if (title.EndsWith(".tiff") || title.EndsWith(".tif"))
                    {
                        if (this.includeTiff)
                        {
                            fn.IsChecked = true;
                            this._NodeCollection.Add(fn);
                            continue;
                        }
                    }
                    if (title.EndsWith(".pdf") && this.includePdf)
                    {
                        fn.IsChecked = true;
                        this._NodeCollection.Add(fn);
                        continue;
                    }
                    if (title.EndsWith(".jpg") && this.includeJpeg)
                    {
                        fn.IsChecked = true;
                        this._NodeCollection.Add(fn);
                    }
                }
            }
        }

        /*
         * Recursively travels sub-folders and adds their files to,
         * or removes them from, the collection of files.
         */
        private void RecursivelySelectChildren(FolderNode folder,
            bool add)
        {
            // Walks depth first. Each subfolder's box is set to add, its own files are added or
            // removed, then the walk goes one level down. For A containing B containing C, the
            // order is B's box, B's files, C's box, C's files. Null entries are skipped.
            foreach (FolderNode dir in folder.SubFolders)
            {
                if (dir != null)
                {
                    dir.IsChecked = add;
                    if (add)
                    {
                        this.RecursivelySelectChildren(dir);
                    }
                    else
                    {
                        this.RecursivelyRemoval(dir);
                    }
                    this.RecursivelySelectChildren(dir, add);
                }
            }
        }


        /*
         * Removal method for removing unchecked items.
         */
        private void RecursivelyRemoval(FolderNode folder)
        {
            // Reaches only the folder's direct files; the two-argument overload supplies the
            // descent. Every file is unticked and removed whatever its type.
            // ObservableCollection.Remove on a file that is not there just returns false, so mixed
            // selections are handled.
            foreach (FileNode fn in folder.SubFiles)
            {
                fn.IsChecked = false;
                this._NodeCollection.Remove(fn);
            }
        }

        /// <summary>
        /// Mirror of checkChildren. With subfolders on, descendants are cleared first, then the
        /// folder's own files.
        /// </summary>
        private void unCheckChildren(object sender,
        RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            FolderNode folder = cb.DataContext as FolderNode;
            if (this.includeSubfolders)
            {
                this.RecursivelySelectChildren(folder, false);
            }
            this.RecursivelyRemoval(folder);
        }

        private void Start_Click(object sender,
            RoutedEventArgs e)
        {
            // A count still running, or cancelled and finishing its file, keeps the data set; the
            // menu item reaches here while the button is disabled.
            if (this.pageCounter != null && this.pageCounter.IsBusy)
            {
                return;
            }
            // The button stays disabled after the count completes; only Clear_Click enables it
            // again.
            this.startButton.IsEnabled = false;
            // The table and the list are emptied so that the list, the export and the summary
            // reflect only the run started here.
            this.ds.PCData.Clear();
            this.SelectedFilesView.Clear();

            /* Start the asynchronous operation. */
            BackgroundWorker bw = new BackgroundWorker();
            // Each run gets a fresh worker, and the field keeps the latest one so the busy check
            // above, Close_Click and Clear_Click can reach it.
            this.pageCounter = bw;
            bw.DoWork += new DoWorkEventHandler(this.pageCounter_DoWork);
            bw.ProgressChanged +=
                new ProgressChangedEventHandler(
                bw_ProgressChanged);
            bw.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
                bw_WorkerCompleted);
            // Both flags must be set before RunWorkerAsync. Without them, ReportProgress and
            // CancelAsync throw InvalidOperationException.
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            // DoWork runs on a pool thread. Because the worker is started on the UI thread,
            // ProgressChanged and RunWorkerCompleted are raised back on that thread, so their
            // handlers may touch controls.
            bw.RunWorkerAsync();
        }

        /*
         * Fills the result list and the summary tabs once the page count has finished.
         */
        private void bw_WorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // pageCounter_DoWork catches its own exceptions, so a failed count arrives with Error
            // unset and Result left null, and reading Result here does not throw.
            DocumentPageCounter parser = (DocumentPageCounter)e.Result;
            // A count that failed has no counter, and one cancelled by Clear or Close leaves the
            // window as they left it.
            if (parser == null || ((BackgroundWorker)sender).CancellationPending)
            {
                return;
            }
            // Only a run that completed without cancellation replaces the counter Export_Click
            // uses.
            this.data_Parser = parser;

            // Rows are copied one by one in table order. Start_Click emptied the list, so it ends
            // up holding just this run's rows.
            foreach (CounterDataSet.PCDataRow row in this.ds.PCData.Rows)
            {
                this._GridList.Add(row);
            }
            // The array is kept in the field because Export_Click passes the same counts to both
            // report writers.
            this.colorPageCounts = this.CountColorPages();

            // Counted files are all rows minus error rows. Rows with no scheme or an unknown value
            // are still counted. With 12 rows and 2 errors the label shows 10, a long because
            // LongCount is long.
            countedFilesLabel.Content = this.ds.PCData.LongCount() - this.colorPageCounts[3];
            colorScheme0Label.Content = this.colorPageCounts[0];
            colorScheme1Label.Content = this.colorPageCounts[1];
            colorScheme2Label.Content = this.colorPageCounts[2];
            colorScheme3Label.Content = this.colorPageCounts[3];

            // The first index picks one of three groups, shown as Count0 to Count2, and the second
            // a size class. Each Total label sums the three groups of one size: counts 4, 1 and 2
            // at size 0 give 7.
            var inchCounts = parser.GetInchSizeCounts();

            inchSize0TotalLabel.Content = inchCounts[0, 0] + inchCounts[1, 0] + inchCounts[2, 0];
            inchSize0Count0Label.Content = inchCounts[0, 0];
            inchSize0Count1Label.Content = inchCounts[1, 0];
            inchSize0Count2Label.Content = inchCounts[2, 0];

            inchSize1TotalLabel.Content = inchCounts[0, 1] + inchCounts[1, 1] + inchCounts[2, 1];
            inchSize1Count0Label.Content = inchCounts[0, 1];
            inchSize1Count1Label.Content = inchCounts[1, 1];
            inchSize1Count2Label.Content = inchCounts[2, 1];

            inchSize2TotalLabel.Content = inchCounts[0, 2] + inchCounts[1, 2] + inchCounts[2, 2];
            inchSize2Count0Label.Content = inchCounts[0, 2];
            inchSize2Count1Label.Content = inchCounts[1, 2];
            inchSize2Count2Label.Content = inchCounts[2, 2];

            inchSize3TotalLabel.Content = inchCounts[0, 3] + inchCounts[1, 3] + inchCounts[2, 3];
            inchSize3Count0Label.Content = inchCounts[0, 3];
            inchSize3Count1Label.Content = inchCounts[1, 3];
            inchSize3Count2Label.Content = inchCounts[2, 3];
            // Each length multiplies a count by this size's fixed factor, rounds to two decimals
            // with midpoints away from zero and appends the unit text: 7 × 1.83 gives 12.81. The
            // (int) casts unbox values stored just above, so they work only while those counts are
            // boxed int; any other type throws InvalidCastException.
            inchSize3Length0Label.Content = Math.Round(1.83 * (int)inchSize3Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize3Length1Label.Content = Math.Round(1.83 * (int)inchSize3Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize3Length2Label.Content = Math.Round(1.83 * (int)inchSize3Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize3LengthTotalLabel.Content = Math.Round(1.83 * (int)inchSize3TotalLabel.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();

            inchSize4TotalLabel.Content = inchCounts[0, 4] + inchCounts[1, 4] + inchCounts[2, 4];
            inchSize4Count0Label.Content = inchCounts[0, 4];
            inchSize4Count1Label.Content = inchCounts[1, 4];
            inchSize4Count2Label.Content = inchCounts[2, 4];
            // Same scheme with factor 2.83: a count of 5 gives 14.15.
            inchSize4Length0Label.Content = Math.Round(2.83 * (int)inchSize4Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize4Length1Label.Content = Math.Round(2.83 * (int)inchSize4Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize4Length2Label.Content = Math.Round(2.83 * (int)inchSize4Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize4LengthTotalLabel.Content = Math.Round(2.83 * (int)inchSize4TotalLabel.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();

            inchSize5TotalLabel.Content = inchCounts[0, 5] + inchCounts[1, 5] + inchCounts[2, 5];
            inchSize5Count0Label.Content = inchCounts[0, 5];
            inchSize5Count1Label.Content = inchCounts[1, 5];
            inchSize5Count2Label.Content = inchCounts[2, 5];
            // Same scheme with factor 3.67: a count of 3 gives 11.01.
            inchSize5Length0Label.Content = Math.Round(3.67 * (int)inchSize5Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize5Length1Label.Content = Math.Round(3.67 * (int)inchSize5Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize5Length2Label.Content = Math.Round(3.67 * (int)inchSize5Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchSize5LengthTotalLabel.Content = Math.Round(3.67 * (int)inchSize5TotalLabel.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();

            inchSize6TotalLabel.Content = inchCounts[0, 6] + inchCounts[1, 6] + inchCounts[2, 6];
            inchSize6Count0Label.Content = inchCounts[0, 6];
            inchSize6Count1Label.Content = inchCounts[1, 6];
            inchSize6Count2Label.Content = inchCounts[2, 6];
            // Oversize lengths come from the counter's summed heights per group rather than from a
            // count. They are divided by 12 and rounded, so 30 gives 2.5.
            inchOversizeLength0Label.Content = Math.Round(parser.OversizeHeightInches[0] / 12d, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchOversizeLength1Label.Content = Math.Round(parser.OversizeHeightInches[1] / 12d, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            inchOversizeLength2Label.Content = Math.Round(parser.OversizeHeightInches[2] / 12d, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();
            // The total keeps two decimals like the per-group labels above.
            inchOversizeLengthTotalLabel.Content = Math.Round((parser.OversizeHeightInches[0] + parser.OversizeHeightInches[1] + parser.OversizeHeightInches[2]) / 12d, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText033();

            inchSize7TotalLabel.Content = inchCounts[0, 7] + inchCounts[1, 7] + inchCounts[2, 7];
            inchSize7Count0Label.Content = inchCounts[0, 7];
            inchSize7Count1Label.Content = inchCounts[1, 7];
            inchSize7Count2Label.Content = inchCounts[2, 7];

            var metricCounts = parser.GetMetricSizeCounts();

            metricSize0TotalLabel.Content = metricCounts[0, 0] + metricCounts[1, 0] + metricCounts[2, 0];
            metricSize0Count0Label.Content = metricCounts[0, 0];
            metricSize0Count1Label.Content = metricCounts[1, 0];
            metricSize0Count2Label.Content = metricCounts[2, 0];
            // Same scheme with factor 1.189: 4 gives 4.756, shown as 4.76. The total line adds the
            // three counts before multiplying and rounds once, so counts 1, 2 and 3 give 6 × 1.189
            // = 7.134, shown as 7.13. This can differ in the last digit from the sum of the
            // rounded group values.
            metricSize0Length0Label.Content = Math.Round(1.189 * (int)metricSize0Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize0Length1Label.Content = Math.Round(1.189 * (int)metricSize0Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize0Length2Label.Content = Math.Round(1.189 * (int)metricSize0Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize0LengthTotalLabel.Content = Math.Round(1.189 * ((int)metricSize0Count2Label.Content + (int)metricSize0Count1Label.Content + (int)metricSize0Count0Label.Content), 2, MidpointRounding.AwayFromZero);

            metricSize1TotalLabel.Content = metricCounts[0, 1] + metricCounts[1, 1] + metricCounts[2, 1];
            metricSize1Count0Label.Content = metricCounts[0, 1];
            metricSize1Count1Label.Content = metricCounts[1, 1];
            metricSize1Count2Label.Content = metricCounts[2, 1];
            // Factor 0.841: a count of 3 gives 2.523, shown as 2.52.
            metricSize1Length0Label.Content = Math.Round(0.841 * (int)metricSize1Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize1Length1Label.Content = Math.Round(0.841 * (int)metricSize1Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize1Length2Label.Content = Math.Round(0.841 * (int)metricSize1Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize1LengthTotalLabel.Content = Math.Round(0.841 * ((int)metricSize1Count2Label.Content + (int)metricSize1Count1Label.Content + (int)metricSize1Count0Label.Content), 2, MidpointRounding.AwayFromZero);

            metricSize2TotalLabel.Content = metricCounts[0, 2] + metricCounts[1, 2] + metricCounts[2, 2];
            metricSize2Count0Label.Content = metricCounts[0, 2];
            metricSize2Count1Label.Content = metricCounts[1, 2];
            metricSize2Count2Label.Content = metricCounts[2, 2];
            // Factor 0.594: a count of 2 gives 1.188, shown as 1.19.
            metricSize2Length0Label.Content = Math.Round(0.594 * (int)metricSize2Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize2Length1Label.Content = Math.Round(0.594 * (int)metricSize2Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize2Length2Label.Content = Math.Round(0.594 * (int)metricSize2Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize2LengthTotalLabel.Content = Math.Round(0.594 * ((int)metricSize2Count2Label.Content + (int)metricSize2Count1Label.Content + (int)metricSize2Count0Label.Content), 2, MidpointRounding.AwayFromZero);

            metricSize3TotalLabel.Content = metricCounts[0, 3] + metricCounts[1, 3] + metricCounts[2, 3];
            metricSize3Count0Label.Content = metricCounts[0, 3];
            metricSize3Count1Label.Content = metricCounts[1, 3];
            metricSize3Count2Label.Content = metricCounts[2, 3];
            // Factor 0.42: a count of 5 gives 2.1.
            metricSize3Length0Label.Content = Math.Round(0.42 * (int)metricSize3Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize3Length1Label.Content = Math.Round(0.42 * (int)metricSize3Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize3Length2Label.Content = Math.Round(0.42 * (int)metricSize3Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize3LengthTotalLabel.Content = Math.Round(0.42 * ((int)metricSize3Count2Label.Content + (int)metricSize3Count1Label.Content + (int)metricSize3Count0Label.Content), 2, MidpointRounding.AwayFromZero);

            metricSize4TotalLabel.Content = metricCounts[0, 4] + metricCounts[1, 4] + metricCounts[2, 4];
            metricSize4Count0Label.Content = metricCounts[0, 4];
            metricSize4Count1Label.Content = metricCounts[1, 4];
            metricSize4Count2Label.Content = metricCounts[2, 4];
            // Factor 0.297: a count of 4 gives 1.188, shown as 1.19.
            metricSize4Length0Label.Content = Math.Round(0.297 * (int)metricSize4Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize4Length1Label.Content = Math.Round(0.297 * (int)metricSize4Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize4Length2Label.Content = Math.Round(0.297 * (int)metricSize4Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize4LengthTotalLabel.Content = Math.Round(0.297 * ((int)metricSize4Count2Label.Content + (int)metricSize4Count1Label.Content + (int)metricSize4Count0Label.Content), 2, MidpointRounding.AwayFromZero);

            metricSize5TotalLabel.Content = metricCounts[0, 5] + metricCounts[1, 5] + metricCounts[2, 5];
            metricSize5Count0Label.Content = metricCounts[0, 5];
            metricSize5Count1Label.Content = metricCounts[1, 5];
            metricSize5Count2Label.Content = metricCounts[2, 5];
            // Factor 0.21: a count of 3 gives 0.63.
            metricSize5Length0Label.Content = Math.Round(0.21 * (int)metricSize5Count0Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize5Length1Label.Content = Math.Round(0.21 * (int)metricSize5Count1Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize5Length2Label.Content = Math.Round(0.21 * (int)metricSize5Count2Label.Content, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricSize5LengthTotalLabel.Content = Math.Round(0.21 * ((int)metricSize5Count2Label.Content + (int)metricSize5Count1Label.Content + (int)metricSize5Count0Label.Content), 2, MidpointRounding.AwayFromZero);

            // Only metric size classes 0 to 5, 18 and 19 reach labels on this window. Classes 18
            // and 19 show counts but no lengths.
            metricSize18TotalLabel.Content = metricCounts[0, 18] + metricCounts[1, 18] + metricCounts[2, 18];
            metricSize18Count0Label.Content = metricCounts[0, 18];
            metricSize18Count1Label.Content = metricCounts[1, 18];
            metricSize18Count2Label.Content = metricCounts[2, 18];

            metricSize19TotalLabel.Content = metricCounts[0, 19] + metricCounts[1, 19] + metricCounts[2, 19];
            metricSize19Count0Label.Content = metricCounts[0, 19];
            metricSize19Count1Label.Content = metricCounts[1, 19];
            metricSize19Count2Label.Content = metricCounts[2, 19];

            // Millimetre sums are divided by 1000 and rounded, so 2540 gives 2.54. The total adds
            // the three quotients and rounds once.
            metricOversizeLength0Label.Content = Math.Round(parser.OversizeHeightMillimetres[0] / 1000d, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricOversizeLength1Label.Content = Math.Round(parser.OversizeHeightMillimetres[1] / 1000d, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricOversizeLength2Label.Content = Math.Round(parser.OversizeHeightMillimetres[2] / 1000d, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();
            metricOversizeLengthTotalLabel.Content = Math.Round(parser.OversizeHeightMillimetres[0] / 1000d + parser.OversizeHeightMillimetres[1] / 1000d + parser.OversizeHeightMillimetres[2] / 1000d, 2, MidpointRounding.AwayFromZero) + Messages.ResourceText054();

            // The metric total sums the eight Total labels by unboxing them, so it depends on
            // every one of them having been set to an int above. Oversize lengths are not part of
            // it.
            metricTotalLabel.Content = (int)metricSize0TotalLabel.Content + (int)metricSize1TotalLabel.Content + (int)metricSize2TotalLabel.Content + (int)metricSize3TotalLabel.Content +
                (int)metricSize4TotalLabel.Content + (int)metricSize5TotalLabel.Content + (int)metricSize18TotalLabel.Content + (int)metricSize19TotalLabel.Content;
        }

        /*
         * Shows the current file number, the file total and the progress bar value.
         */
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The file number and count are the values DoUpdate stored. ReportProgress posts to
            // the UI thread asynchronously, so by the time this runs the worker may already have
            // stored a later file number than the percentage in e.
            statusLabel.Content = string.Concat(this.progressFileNumber, ResourceStrings.GetString(866963441), this.progressFileCount, Messages.ResourceText066());
            progressBar.Value = e.ProgressPercentage;
            filesFoundLabel.Content = this.progressFileCount;
        }

        private void pageCounter_DoWork(object sender,
            DoWorkEventArgs e)
        {
            try
            {
                // Chain for one run: the ticked collection, narrowed to the paths of files still
                // checked, passed to DoCurrentDirs. The counter it returns becomes e.Result for
                // bw_WorkerCompleted.
                e.Result = this.DoCurrentDirs(this.CollectionToStringList(this.GetSelectedFiles()), (BackgroundWorker)sender);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Subfolders_Checked(object sender, RoutedEventArgs e)
        {
            this.includeSubfolders = true;
        }

        private void Subfolders_Unchecked(object sender, RoutedEventArgs e)
        {
            this.includeSubfolders = false;
        }

        /*
         * Paths of the checked files in the collection.
         */
        public string[] CollectionToStringList(ObservableCollection<FileNode> observableCollection)
        {
            // A file that stays in the collection but whose own box was cleared drops out here.
            // The paths keep the collection's order, which is the order the files were added.
            return observableCollection.Where(x => x.IsChecked).Select(x => x.FullPath).ToArray();
        }


        /*
         * Counts the pages of every selected file and stores the data in the data set.
         */
        public DocumentPageCounter DoCurrentDirs(string[] files, BackgroundWorker worker)
        {
            // The status value is read once from the application object and then serves both as
            // the cap test and as a countdown in the loop below.
            int refresh = ((DesktopApp)(object)Application.Current).StatusCode;

            DocumentPageCounter counter = new DocumentPageCounter(this.ds);
            int len = files.Length;
            int fileNumber = 1;

            // With status 9 and more than ten files, len drops to 10, so the percentage reaches
            // 100 at the tenth file, which is where the countdown below stops the loop.
            if (refresh == 9 && files.Length > 10)
            {
                len = 10;
            }

            foreach (string file in files)
            {
                string currentfile;

                // The post-decrement compares the old value. Starting at 9, files 1 to 10 see 9
                // down to 0 and are processed; the eleventh sees -1, so the message is shown and
                // the loop stops. In general at most refresh + 1 files are processed, and a
                // negative start stops before the first file.
                if (refresh-- < 0)
                {
                    currentfile = Messages.ResourceText020();
                    MessageBox.Show(currentfile);
                    break;
                }
                // Integer arithmetic: file 3 of 8 gives 300 / 8 = 37. An empty file list never
                // enters the loop, so len cannot be zero here, and an empty counter is returned.
                int percentProgress = 100 * fileNumber / len;

                counter.ProcessDocument(file);
                // The numbers are stored before ReportProgress so the progress handler finds this
                // file's values, not the previous file's.
                this.DoUpdate(fileNumber, len);

                worker.ReportProgress(percentProgress);
                fileNumber++;

                // Cancellation is seen only between files, so Clear or Close waits for the current
                // file to finish. The partly filled counter is still returned, which is why
                // bw_WorkerCompleted also checks CancellationPending.
                if (worker.CancellationPending)
                {
                    return counter;
                }
            }

            return counter;
        }
        /// <summary>
        /// Stores the current file number and the number of files under a lock.
        /// </summary>
        /// <param name="fileNumber">Current file number.</param>
        /// <param name="fileCount">Number of files.</param>
        public void DoUpdate(long fileNumber, long fileCount)
        {
            // The lock keeps the number and the count written as a pair, since two long fields are
            // not updated together by the runtime on their own.
            lock (this.syncRoot)
            {
                this.progressFileNumber = fileNumber;
                this.progressFileCount = fileCount;
            }
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty table means no count has filled it since the last Start_Click, so
                // nothing is written and no dialog opens.
                if (this.ds.PCData.Count == 0)
                {
                    MessageBox.Show(Messages.ResourceText056());
                    return;
                }
                ReportWriter writer = new ReportWriter();
                DateTime now = DateTime.Now;
                // The format pattern is built from a stored string and the current time, and its
                // colons become underscores before DateTime applies it. Colons are not allowed in
                // Windows file names.
                string stamp = now.ToString(string.Format(ResourceStrings.GetString(866963449), now).Replace(':', '_'));
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Title = Messages.ResourceText070();
                // The suggested name is the desktop path joined by plain concatenation to a stored
                // fragment and the time stamp. No separator is added, so the fragment must supply
                // one.
                dialog.FileName = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + ResourceStrings.GetString(866960628) + stamp;
                dialog.Filter = Messages.ResourceText069();
                // ShowDialog returns bool?, and cancelling or closing the dialog yields false, so
                // the comparison with true covers both.
                if (dialog.ShowDialog() != true)
                {
                    return;
                }
                // The chosen file gets the page rows. Three more files are written next to it,
                // sharing its base name with stored suffixes, and the writer is reopened for each.
                writer.Open(this.ds, dialog.FileName);
                writer.WritePageRows();
                string name = Path.GetFileNameWithoutExtension(dialog.FileName);
                string folder = Path.GetDirectoryName(dialog.FileName);
                string reportPath = Path.Combine(folder, name + ResourceStrings.GetString(866963429));
                string summaryPath = Path.Combine(folder, name + ResourceStrings.GetString(866963395));
                string tablePath = Path.Combine(folder, name + ResourceStrings.GetString(866963002));
                writer.Open(this.ds, reportPath);
                // Both reports use the counter, the file count and the colour counts of the last
                // completed run, as kept by bw_WorkerCompleted and DoUpdate.
                writer.WriteReport(this.data_Parser, this.progressFileCount, this.colorPageCounts);
                writer.Open(this.ds, summaryPath);
                writer.WriteSummaryReport(this.data_Parser, this.progressFileCount, this.colorPageCounts);
                writer.Open(this.ds, tablePath);
                writer.WriteTableRows();
            }
            catch (Exception ex)
            {
                // A failure at any of the four writes lands here with its message; files already
                // written before it stay on disk.
                MessageBox.Show(Messages.ResourceText083() + ex.Message, Messages.ResourceText032());
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts a process for the link's absolute URI. Marking the event handled stops the
            // hyperlink from also navigating on its own.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            if (this.pageCounter != null)
            {
                // CancelAsync only sets CancellationPending. The worker notices it after its
                // current file, and by then this window may already be closed.
                this.pageCounter.CancelAsync();
            }
            this.Close();
        }

        /// <summary>
        /// Cancels a running count, empties the summary labels
        /// and the result list.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // A running count is asked to stop. Its completion handler then leaves the labels
            // emptied here as they are.
            if (this.pageCounter != null)
            {
                this.pageCounter.CancelAsync();
            }
            // The counter and colour counts are dropped with the labels. The data set rows are
            // left in place until the next Start_Click empties them.
            filesFoundLabel.Content = null;
            this.data_Parser = null;
            this.colorPageCounts = null;

            // Chained assignment: null flows right to left, so every label in the chain ends up
            // empty.
            countedFilesLabel.Content =
                colorScheme0Label.Content =
                colorScheme1Label.Content =
                colorScheme2Label.Content =
                colorScheme3Label.Content = null;

            inchSize0TotalLabel.Content =
                inchSize0Count0Label.Content =
                inchSize0Count1Label.Content =
                inchSize0Count2Label.Content =
                inchSize1TotalLabel.Content =
                inchSize1Count0Label.Content =
                inchSize1Count1Label.Content =
                inchSize1Count2Label.Content =
                inchSize2TotalLabel.Content =
                inchSize2Count0Label.Content =
                inchSize2Count1Label.Content =
                inchSize2Count2Label.Content = null;

            inchSize3TotalLabel.Content =
                inchSize3Count0Label.Content =
                inchSize3Count1Label.Content =
                inchSize3Count2Label.Content =
                inchSize3Length0Label.Content =
                inchSize3Length1Label.Content =
                inchSize3Length2Label.Content =
                inchSize3LengthTotalLabel.Content = null;

            inchSize4TotalLabel.Content =
                inchSize4Count0Label.Content =
                inchSize4Count1Label.Content =
                inchSize4Count2Label.Content =
                inchSize4Length0Label.Content =
                inchSize4Length1Label.Content =
                inchSize4Length2Label.Content =
                inchSize4LengthTotalLabel.Content = null;

            inchSize5TotalLabel.Content =
                inchSize5Count0Label.Content =
                inchSize5Count1Label.Content =
                inchSize5Count2Label.Content =
                inchSize5Length0Label.Content =
                inchSize5Length1Label.Content =
                inchSize5Length2Label.Content =
                inchSize5LengthTotalLabel.Content = null;

            inchSize6TotalLabel.Content =
                inchSize6Count0Label.Content =
                inchSize6Count1Label.Content =
                inchSize6Count2Label.Content =
                inchOversizeLength0Label.Content =
                inchOversizeLength1Label.Content =
                inchOversizeLength2Label.Content =
                inchOversizeLengthTotalLabel.Content =
                inchSize7TotalLabel.Content =
                inchSize7Count0Label.Content =
                inchSize7Count1Label.Content =
                inchSize7Count2Label.Content = null;

            metricSize0TotalLabel.Content =
                metricSize0Count0Label.Content =
                metricSize0Count1Label.Content =
                metricSize0Count2Label.Content =
                metricSize0Length0Label.Content =
                metricSize0Length1Label.Content =
                metricSize0Length2Label.Content =
                metricSize0LengthTotalLabel.Content = null;

            metricSize1TotalLabel.Content =
                metricSize1Count0Label.Content =
                metricSize1Count1Label.Content =
                metricSize1Count2Label.Content =
                metricSize1Length0Label.Content =
                metricSize1Length1Label.Content =
                metricSize1Length2Label.Content =
                metricSize1LengthTotalLabel.Content = null;

            metricSize2TotalLabel.Content =
                metricSize2Count0Label.Content =
                metricSize2Count1Label.Content =
                metricSize2Count2Label.Content =
                metricSize2Length0Label.Content =
                metricSize2Length1Label.Content =
                metricSize2Length2Label.Content =
                metricSize2LengthTotalLabel.Content = null;

            metricSize3TotalLabel.Content =
                metricSize3Count0Label.Content =
                metricSize3Count1Label.Content =
                metricSize3Count2Label.Content =
                metricSize3Length0Label.Content =
                metricSize3Length1Label.Content =
                metricSize3Length2Label.Content =
                metricSize3LengthTotalLabel.Content = null;

            metricSize4TotalLabel.Content =
                metricSize4Count0Label.Content =
                metricSize4Count1Label.Content =
                metricSize4Count2Label.Content =
                metricSize4Length0Label.Content =
                metricSize4Length1Label.Content =
                metricSize4Length2Label.Content =
                metricSize4LengthTotalLabel.Content = null;

            metricSize5TotalLabel.Content =
                metricSize5Count0Label.Content =
                metricSize5Count1Label.Content =
                metricSize5Count2Label.Content =
                metricSize5Length0Label.Content =
                metricSize5Length1Label.Content =
                metricSize5Length2Label.Content =
                metricSize5LengthTotalLabel.Content = null;

            metricSize18TotalLabel.Content =
                metricSize18Count0Label.Content =
                metricSize18Count1Label.Content =
                metricSize18Count2Label.Content =
                metricSize19TotalLabel.Content =
                metricSize19Count0Label.Content =
                metricSize19Count1Label.Content =
                metricSize19Count2Label.Content =
                metricOversizeLength0Label.Content =
                metricOversizeLength1Label.Content =
                metricOversizeLength2Label.Content =
                metricOversizeLengthTotalLabel.Content =
                metricTotalLabel.Content = null;

            // A status label holding an empty string and a bar at zero are the same state a fresh
            // window shows before its first count.
            progressBar.Value = 0.0;
            statusLabel.Content = string.Empty;
            this.SelectedFilesView.Clear();
            // The button is enabled even when a cancelled worker is still finishing its file. A
            // Start_Click in that gap meets the IsBusy guard and returns without starting.
            this.startButton.IsEnabled = true;
        }


        /* Methods to open all multiform related windows on-demand. */
        private void OpenHelp_Click(object sender, RoutedEventArgs e)
        {
            // Runs an update check through UpdateChecker rather than opening a help window.
            UpdateChecker checker = new UpdateChecker();
            checker.CheckForUpdates();
        }


        private void InstructiosWindow_Click(object sender, RoutedEventArgs e)
        {
            string manualPath = String.Empty;

            // The UI culture name is compared with three stored names, the same strings the
            // German, Spanish and French menu handlers save. Any other culture, including the one
            // English_Click saves, gets the last path. The stored suffix is appended to the
            // program folder with no separator added.
            if (Thread.CurrentThread.CurrentUICulture.Name == ResourceStrings.GetString(866960748))
                manualPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + ResourceStrings.GetString(866962962);
            else if (Thread.CurrentThread.CurrentUICulture.Name == ResourceStrings.GetString(866960814))
                manualPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + ResourceStrings.GetString(866962952);
            else if (Thread.CurrentThread.CurrentUICulture.Name == ResourceStrings.GetString(866960848))
                manualPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + ResourceStrings.GetString(866963042);
            else
                manualPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + ResourceStrings.GetString(866963035);

            // Starting the process hands the manual path to the system. If no file exists there,
            // or nothing can open it, the exception message is shown.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            try
            {
                p.StartInfo = new System.Diagnostics.ProcessStartInfo(manualPath);
                p.Start();
            }
            catch (Exception err)
            {
                // If the file cannot be opened, the user is told why.
                MessageBox.Show(err.Message);
            }
        }

        private void OpenAbout_Click(object sender, RoutedEventArgs e)
        {
            // Making this window the owner lets CenterOwner place the About window over it, and
            // WPF closes owned windows when their owner closes. Show does not block.
            AboutWindow aboutOpener = new AboutWindow();
            aboutOpener.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            aboutOpener.Owner = this;
            aboutOpener.Show();
        }

        private void OpenActivation_Click(object sender, RoutedEventArgs e)
        {
            // The activation window is shown before this one closes, so the application still has
            // an open window during the switch.
            ActivationWindow activationOpener = new ActivationWindow();
            activationOpener.Show();
            this.Close();
        }
        private void English_Click(object sender, RoutedEventArgs e)
        {
            // The saved culture name is persisted first because the new MainWindow's constructor
            // reads it to set the thread culture and fetch every caption. The old window then
            // closes. The other three language handlers work the same way with their own stored
            // name.
            EldeRex.Properties.Settings.Default.savedLang = ResourceStrings.GetString(866960687);
            EldeRex.Properties.Settings.Default.Save();
            MainWindow newWindow = new MainWindow();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            newWindow.Show();
            this.Close();
        }
        private void German_Click(object sender, RoutedEventArgs e)
        {
            EldeRex.Properties.Settings.Default.savedLang = ResourceStrings.GetString(866960748);
            EldeRex.Properties.Settings.Default.Save();
            MainWindow newWindow = new MainWindow();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            newWindow.Show();
            this.Close();
        }

        private void French_Click(object sender, RoutedEventArgs e)
        {
            EldeRex.Properties.Settings.Default.savedLang = ResourceStrings.GetString(866960848);
            EldeRex.Properties.Settings.Default.Save();
            MainWindow newWindow = new MainWindow();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            newWindow.Show();
            this.Close();
        }
        private void Spanish_Click(object sender, RoutedEventArgs e)
        {
            EldeRex.Properties.Settings.Default.savedLang = ResourceStrings.GetString(866960814);
            EldeRex.Properties.Settings.Default.Save();
            MainWindow newWindow = new MainWindow();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            newWindow.Show();
            this.Close();
        }
        #endregion

        #region Other methods
        /*
         * Root node of the folder tree.
         */
        public FolderNode CreateRootFolder()
        {
            // The tree starts from one root node flagged IsComputer; nothing in this window
            // creates other nodes.
            FolderNode root = new FolderNode();
            root.IsComputer = true;
            return root;
        }

        /*
         * Collection of the files selected in the folder tree.
         */
        public ObservableCollection<FileNode> GetSelectedFiles()
        {
            // Lazy creation lets the constructor and pageCounter_DoWork share one collection
            // through this method, whichever calls it first.
            if (this._NodeCollection == null)
            {
                this._NodeCollection = new ObservableCollection<FileNode>();
            }
            return this._NodeCollection;
        }

        /*
         * Counts the rows of each color scheme in the data set.
         */
        public int[] CountColorPages()
        {
            // Tallies table rows by their Color_Scheme value. Rows with a null scheme, or with a
            // value matching none of the four ColorScheme members, are counted nowhere. For
            // example, 5 black and white, 3 full colour and 1 error row give [5, 0, 3, 1].
            int fullColorCount = 0;
            int blackAndWhiteCount = 0;
            int grayscaleCount = 0;
            int errorCount = 0;
            int[] counts;
            foreach (CounterDataSet.PCDataRow row in this.ds.PCData.Rows)
            {
                if (!row.IsColor_SchemeNull())
                {
                    if (row.Color_Scheme.Equals((int)ColorScheme.BlackAndWhite))
                        blackAndWhiteCount = blackAndWhiteCount + 1;
                    else if (row.Color_Scheme.Equals((int)ColorScheme.Grayscale))
                        grayscaleCount = grayscaleCount + 1;
                    else if (row.Color_Scheme.Equals((int)ColorScheme.FullColor))
                        fullColorCount = fullColorCount + 1;
                    else
                    {
                        // Error rows go in the last slot, which bw_WorkerCompleted subtracts from
                        // the row total to get the counted files.
                        if (row.Color_Scheme.Equals((int)ColorScheme.ERROR))
                            errorCount = errorCount + 1;
                    }
                }
            }
            counts = new int[4];
            counts[0] = blackAndWhiteCount;
            counts[1] = grayscaleCount;
            counts[2] = fullColorCount;
            counts[3] = errorCount;
            return counts;
        }
        #endregion
    }
}
