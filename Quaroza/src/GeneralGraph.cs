/*
 * Shows one pond's logged readings in two tabs, a chart (DoChart1) and a read-only grid, and can
 * print either one or export the log as CSV. LoadData stores the pond index, the day count and the
 * log, and LoadQuarozaData then copies pond and view settings into the chart, fills the chart's
 * LocalLog and binds the grid to row objects taken from the same log. Printing goes through a
 * PrintPreview that gets page bitmaps from P_NewPageAmount (chart) or P_NewPageAmountGrid (grid),
 * and then through printDialog1 to printDocument1 or printGridDocument. Those documents' PrintPage
 * handlers redraw each page with DrawChart or DrawGrid, using the shared PrintPages and
 * TotalPrinted counters. DrawGrid and the CSV export read their rows from DoChart1.LocalLog and
 * their column set from the pond configuration, under MP.Datalock[ID].
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;

namespace Quaroza
{
    /// <summary>
    /// LoadData has to run before any menu action, because ID, DAYS and DownLoad are set there and
    /// nowhere else in this class.
    /// </summary>
    public class GeneralGraph : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Pond index passed to LoadData. DrawGrid, the CSV export and the reload handler use it to
        /// pick the lock in MP.Datalock and the pond in MP.PondConfig.Pond.
        /// </summary>
        int ID;
        /// <summary>
        /// Day count passed to LoadData. DrawGrid, the grid print job and the CSV export all limit
        /// themselves to DAYS * 96 log rows.
        /// </summary>
        int DAYS;
        Home MP;
        int TotalPrinted;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarButtonItem Question;
        /// <summary>
        /// Log passed to LoadData. Its LogOrd entries become the grid rows, and its ArrayFromStruct
        /// output fills the chart's LocalLog.
        /// </summary>
        ZALNENO.ComputerLog DownLoad;

        DOchart DoChart1;

        /// <summary>
        /// Twelve slots, one per aerator. LoadQuarozaData puts an enabled aerator's name in its
        /// slot and an empty string in the slot of a disabled one.
        /// </summary>
        string[] AeratorList = new string[12];
        /// <summary>
        /// A fresh preview is made for each print click. P_NewPageAmount and P_NewPageAmountGrid
        /// load their bitmaps into whichever preview this field holds at that moment.
        /// </summary>
        PrintPreview PrPreview;

        private System.Windows.Forms.PrintDialog printDialog1;

        private System.Drawing.Printing.PrintDocument printDocument1;

        /// <summary>
        /// Page count of the current job. The preview page builders set it, and the PrintPage
        /// handlers compare TotalPrinted against it to decide whether another page follows.
        /// </summary>
        int PrintPages = 1;

        const int PixelsPerLine = 20;
        const int LinesPerPage = 47;
        const int WidthPerColumn = 60;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private System.Drawing.Printing.PrintDocument printGridDocument;

        /// <summary>
        /// InitializeComponent must run first, because every control and print document wired up
        /// below is created there.
        /// </summary>
        public GeneralGraph(Home mp)
        {
            InitializeComponent();
            this.MP = mp;
            // This stops the bar manager's right-click toolbar menu from appearing.
            barManager1.AllowShowToolbarsPopup = false;
            this.HelpRequested += new HelpEventHandler(mp.Form_HelpRequested);
            Question.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mp.Form_HelpRequested);
            // The form and the Question button carry the same Tag, so F1 and the help button reach
            // the same help entry.
            Question.Tag = "461";
            this.Tag = "461";
            // The chart job prints landscape and the grid job prints portrait. Each document gets
            // its own pair of handlers so the orientation and the drawing code stay separate.
            printDocument1.PrintPage +=new PrintPageEventHandler(this.printDocument1_PrintPage);
            printDocument1.QueryPageSettings += new QueryPageSettingsEventHandler(this.printDocument1_QueryPageSettings);

            printGridDocument.PrintPage += new PrintPageEventHandler(this.printGridDocument_PrintPage);
            printGridDocument.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(printGridDocument_QueryPageSettings);
        }
        /// <summary>
        /// QueryPageSettings is raised before every page, so the orientation is forced page by
        /// page, not just once per job.
        /// </summary>
        private void printGridDocument_QueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
        {
            // The grid is always printed portrait and the chart always landscape, whatever the
            // printer's default orientation is.
            if (e.PageSettings.Landscape == true)
            {
                e.PageSettings.Landscape = false;
            }
        }
        /// <summary>
        /// Page n draws log rows n * 47 through n * 47 + 46, up to the last row of the chosen days,
        /// from DoChart1.LocalLog, not from the grid's data source.
        /// </summary>
        private void printGridDocument_PrintPage(object o, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // TotalPrinted is the zero-based index of the page being printed, so the start row is
            // that index times 47.
            DrawGrid(e.Graphics, TotalPrinted * LinesPerPage, LinesPerPage);
            TotalPrinted++;


            // HasMorePages is left false on the last page, which ends the job. With PrintPages 3,
            // pages 0, 1 and 2 are printed.
            if (TotalPrinted < PrintPages)
                    e.HasMorePages = true;
        }

        /// <summary>
        /// Forces landscape for every chart page, to match the 1100 x 850 preview bitmaps.
        /// </summary>
        private void printDocument1_QueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
        {
            if (e.PageSettings.Landscape == false)
            {
                e.PageSettings.Landscape = true;
            }
        }
            
        /// <summary>
        /// Page n starts at TimeStart + step * (PrintPages - 1 - n), so the first sheet printed
        /// holds the slice farthest from TimeStart and the last sheet holds TimeStart itself. With
        /// TimeRange 288 and 3 pages, step is 96 and the pages start at 192, 96 and 0. This must
        /// stay in step with P_NewPageAmount so the print matches the preview.
        /// </summary>
        private void printDocument1_PrintPage(object o, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Integer division. With TimeRange 100 and 3 pages, each page spans 33 samples.
            int step = (DoChart1.TimeRange / PrintPages);
            DoChart1.DrawChart(e.Graphics, Color.White, new Rectangle(50, 50, 1000, 750),
                DoChart1.TimeStart + (step * ((PrintPages - 1) - TotalPrinted)), step, true, 1F);
            TotalPrinted++;


            if (TotalPrinted < PrintPages)
                e.HasMorePages = true;
        }

        /// <summary>
        /// LoadData always loads the Quaroza layout. The log is stored before LoadQuarozaData runs,
        /// because that method reads DownLoad.LogOrd and DownLoad.ArrayFromStruct.
        /// </summary>
        public void LoadData(int id, int days, ZALNENO.ComputerLog log)
        {
            DownLoad = log;
            // Chart movement is stopped before its settings and data are replaced.
            DoChart1.StopMovement();
            ID = id;
            DAYS = days;
            // The chart background takes the colour of the tab page it sits on.
            DoChart1.BackGroundColor = xtraTabPage1.BackColor;
            lock (MP.Datalock[id])
            {
                // The pond name is read under that pond's Datalock, like every other PondConfig
                // access in this form.
                this.Text = (string)(MP.PondConfig.Pond[id].Name + " Graph");
            }

            LoadQuarozaData(id, days);
        }
        /// <summary>
        /// Fills both views from DownLoad using the pond's current settings. It reads
        /// ID-independent state only through its arguments, so checkEdit1_CheckedChanged can call
        /// it again to rebuild the chart and the grid in place.
        /// </summary>
        public void LoadQuarozaData(int id, int days)
        {

            // Log rows per day. For example, days 2 gives 192 rows for the grid, for TimeRange and
            // for MaxZoom.
            const int RowSize = 96;
            // Locks are nested as Downloadlock, then Datalock[id], then AwConfig.View.ThreadLock.
            // Keep the same nesting wherever these are taken together.
            lock (MP.Downloadlock)
            {
                ArrayList tempList = new ArrayList();

                lock (MP.Datalock[id])
                {
                    for (int X = 0; X < 12; X++)
                    {
                        if (MP.PondConfig.Pond[id].get_EnabledAerators(X) == true)
                            AeratorList[X] = MP.PondConfig.Pond[id].get_AeratorName(X);
                        else
                            AeratorList[X] = "";
                    }
                    // These pond flags decide which optional series the chart draws: the second
                    // buoy, CO2, and, when Is2630 is set, pressure and voltage.
                    DoChart1.UseBuoy2 = MP.PondConfig.Pond[id].UseBuoy2;

                    DoChart1.Co2 = MP.PondConfig.Pond[id].CO2;
                    DoChart1.showPressure = MP.PondConfig.Pond[id].Is2630;
                    DoChart1.showVoltage = MP.PondConfig.Pond[id].Is2630;
                    // Solar is shown only when both the per-pond solarEna flag and Is2630 are
                    // true.
                    DoChart1.showSolar = ((MP.My_info.Pond[id].solarEna) && MP.PondConfig.Pond[id].Is2630);
                    bool celsius;
                    lock (AwConfig.View.ThreadLock)
                    {
                        // The unit choice is copied to a local variable, so the loop further down
                        // can use it after this lock has been released.
                        celsius = AwConfig.View.Celsius;
                        DoChart1.Co2Bottom = AwConfig.View.Co2Bottom;
                        DoChart1.Co2Top = AwConfig.View.Co2Top;
                        DoChart1.DoBottom = AwConfig.View.DoBottom;
                        DoChart1.DoTop = AwConfig.View.DoTop;
                        DoChart1.TempTop = AwConfig.View.TempTop;
                        DoChart1.TempBottom = AwConfig.View.TempBottom;

                        DoChart1.Period_1_color = AwConfig.View.Period1; 
                        DoChart1.Period_2_color = AwConfig.View.Period2;
                        DoChart1.Period_3_color = AwConfig.View.Period3;
                        DoChart1.Period_4_color = AwConfig.View.Period4;
                    }
                    int N;
                    // With logging on, 3 * 1024 rows are read whatever days is. Otherwise days *
                    // 96 are read.
                    if (MP.PondConfig.Pond[id].Logging == true)
                        N = 3 * 1024;
                    else
                        N = days * RowSize;
                    for (int X = 0; X < N; X++)
                    {
                        // A row that throws is skipped silently, so the table can hold fewer than
                        // N rows.
                        try
                        {
                            // The unit flag is set on each entry before its row object is added,
                            // so the table shows the unit chosen in AwConfig.View.
                            DownLoad.LogOrd[X].Celsius = celsius;
                            tempList.Add(DownLoad.LogOrd[X].QuarozaInterface);
                        }
                        catch
                        {
                        }
                    }

                    DoChart1.Buoy1 = MP.PondConfig.Pond[id].Buoy1;
                    DoChart1.Buoy2 = MP.PondConfig.Pond[id].Buoy2;

                    // The chart gets its own per-aerator enable flags and names, all 12 of them,
                    // whether each aerator is enabled or not.
                    for (int X = 0; X < 12; X++)
                    {
                        DoChart1.AerEnables[X] = MP.PondConfig.Pond[id].get_EnabledAerators(X);
                        DoChart1.AerNames[X] = MP.PondConfig.Pond[id].get_AeratorName(X);
                    }
                    // DrawGrid, the CSV export and chart printing all read from LocalLog after
                    // this point, not from tempList or the grid's data source.
                    DoChart1.LocalLog.FillFromArray(DownLoad.ArrayFromStruct());
                    DoChart1.LocalLog.SetQuarozaReadLog();
                    DoChart1.QuarozaDisplay = true;
                    // The view starts at sample 0 and spans days * 96 samples. With days 1 it
                    // covers 96 samples.
                    DoChart1.TimeStart = 0;
                    // The initial view spans the requested days, while MaxZoom may allow zooming
                    // out to the full logged range.
                    DoChart1.TimeRange = (days * RowSize);
                    if (MP.PondConfig.Pond[id].Logging == true)
                        DoChart1.MaxZoom = 3 * 1024;
                    else
                        DoChart1.MaxZoom = (days * RowSize);
                    // ForceInitialize is called before PopulateColumns so that the columns can be
                    // built from the new row list straight away.
                    gridControl1.DataSource = tempList;
                    gridControl1.ForceInitialize();
                    // PopulateColumns creates a column for every property of the row object. All
                    // columns are hidden first, and then only the ones this pond uses are shown
                    // and ordered.
                    gridView1.PopulateColumns();
                    for (int X = 0; X < gridView1.Columns.Count; X++)
                    {
                        gridView1.Columns[X].Visible = false;
                    }
                    // The DissolvedOxygen2 column does double duty. With a second buoy it shows
                    // that buoy's DO, and with CO2 (checked only when there is no second buoy) it
                    // shows CO2.
                    if (MP.PondConfig.Pond[id].UseBuoy2 == true)
                    {
                        gridView1.Columns["DissolvedOxygen2"].Visible = true;
                        gridView1.Columns["WaterTemp2"].Visible = true;
                        gridView1.Columns["DissolvedOxygen2"].Caption =
                            MP.PondConfig.Pond[id].Buoy2 + " DO ppm";
                        gridView1.Columns["WaterTemp2"].Visible = false;
                    }
                    else if (MP.PondConfig.Pond[id].CO2 == true)
                    {
                        gridView1.Columns["DissolvedOxygen2"].Caption = 
                            "Co2 ppm";
                        gridView1.Columns["DissolvedOxygen2"].Visible = true;
                        gridView1.Columns["WaterTemp2"].Caption = "Water temp";
                    }
                    else
                    {
                        gridView1.Columns["DissolvedOxygen2"].Visible = false;
                        gridView1.Columns["WaterTemp2"].Visible = false;
                    }


                    // DO1, WaterTemp1, Date and Time are shown in every Quaroza layout.
                    gridView1.Columns["DissolvedOxygen1"].Visible = true;
                    gridView1.Columns["WaterTemp1"].Visible = true;
                    gridView1.Columns["Date"].Visible = true;
                    gridView1.Columns["Time"].Visible = true;
                    gridView1.Columns["DissolvedOxygen1"].Caption =
                        MP.PondConfig.Pond[id].Buoy1 + " DO ppm";
                    gridView1.Columns["WaterTemp1"].Caption = "Water temp";
                    int T = 0;

                    // T counts visible positions, so the layout stays gap-free whichever optional
                    // columns are present.
                    gridView1.Columns["DissolvedOxygen1"].VisibleIndex = T++;
                    gridView1.Columns["DissolvedOxygen1"].MinWidth = 75;
                    gridView1.Columns["WaterTemp1"].VisibleIndex = T++;



                    // The same three-way choice as above sets the order. The optional columns come
                    // before Date and Time, and the aerators come after them.
                    if (MP.PondConfig.Pond[id].UseBuoy2 == true)
                    {
                        gridView1.Columns["DissolvedOxygen2"].VisibleIndex = T++;
                        gridView1.Columns["WaterTemp2"].VisibleIndex = T++;
                        gridView1.Columns["Date"].VisibleIndex = T++;
                        gridView1.Columns["Time"].VisibleIndex = T++;
                    }    
                    else if (MP.PondConfig.Pond[id].CO2 == true)
                    {
                        gridView1.Columns["DissolvedOxygen2"].VisibleIndex = T++;
                        gridView1.Columns["Date"].VisibleIndex = T++;
                        gridView1.Columns["Time"].VisibleIndex = T++;
                    }
                    else
                    {
                        gridView1.Columns["Date"].VisibleIndex = T++;
                        gridView1.Columns["Time"].VisibleIndex = T++;
                    }

                    for (int X = 1; X < 13; X++)
                    {
                        // Grid columns are named Aer1 to Aer12, while the pond configuration
                        // indexes aerators from 0.
                        if (MP.PondConfig.Pond[id].get_EnabledAerators(X - 1) == true)
                        {
                            gridView1.Columns["Aer" + X.ToString()].VisibleIndex = T++;
                            gridView1.Columns["Aer" + X.ToString()].Visible = true;
                            // Aerator columns are kept narrow, and each one's caption is just its
                            // 1-based number.
                            gridView1.Columns["Aer" + X.ToString()].MaxWidth = 30;

                            gridView1.Columns["Aer" + X.ToString()].Caption = X.ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as LoadQuarozaData for a Norvizo log, but with no second buoy, no CO2 and no
        /// aerators, and with a fixed five-column grid. Unlike LoadQuarozaData, it takes no
        /// MP.Datalock[id] lock before reading PondConfig.
        /// </summary>
        public void LoadNorvizoData(int id, int days)
        {
            // A Norvizo log holds 72 rows per day, against 96 for the Quaroza log.
            const int RowSize = 72;


            lock (MP.Downloadlock)
            {

                DoChart1.UseBuoy2 = false;
                DoChart1.Co2 = false;
                bool celsius;
                lock (AwConfig.View.ThreadLock)
                {
                    celsius = AwConfig.View.Celsius;
                    DoChart1.Co2Bottom = AwConfig.View.Co2Bottom;
                    DoChart1.Co2Top = AwConfig.View.Co2Top;
                    DoChart1.DoBottom = AwConfig.View.DoBottom;
                    DoChart1.DoTop = AwConfig.View.DoTop;
                    DoChart1.TempTop = AwConfig.View.TempTop;
                    DoChart1.TempBottom = AwConfig.View.TempBottom;
                }
                ArrayList tempList = new ArrayList();
                int N;

                // With logging on, 3 * 768 = 2304 rows are read whatever days is. Otherwise, days
                // 2 gives 144.
                if (MP.PondConfig.Pond[id].Logging == true)
                    N = 3 * 768;
                else
                    N = (days * RowSize);
                // Index - X runs from 0 up to N - 1, so the table lists entries in ascending index
                // order even though X counts down.
                int Index = N - 1;
                for (int X = N - 1; X >= 0; X--)
                {
                    DownLoad.LogOrd[X].Celsius = celsius;
                    // There is no try/catch here, so any entry that throws stops the whole load,
                    // unlike the skip-on-error loop in LoadQuarozaData.
                    tempList.Add(DownLoad.LogOrd[Index - X].NorvizoInterface);
                }
                DoChart1.Buoy1 = MP.PondConfig.Pond[id].Buoy1;
                // Norvizo logs have no aerator data, so every aerator line on the chart is turned
                // off.
                for (int X = 0; X < 12; X++)
                    DoChart1.AerEnables[X] = false;

                DoChart1.LocalLog.FillFromArray(DownLoad.ArrayFromStruct());
                DoChart1.LocalLog.SetNorvizoReadLog();
                // QuarozaDisplay false, together with SetNorvizoReadLog, switches the chart to the
                // Norvizo reading of LocalLog.
                DoChart1.QuarozaDisplay = false;
                DoChart1.TimeStart = 0;
                DoChart1.TimeRange = (days * RowSize);
                if (MP.PondConfig.Pond[id].Logging == true)
                    DoChart1.MaxZoom = 3 * 768;
                else
                    DoChart1.MaxZoom = (days * RowSize);
                gridControl1.DataSource = tempList;
                gridControl1.ForceInitialize();
                gridView1.PopulateColumns();
                for (int X = 0; X < gridView1.Columns.Count; X++)
                {
                    gridView1.Columns[X].Visible = false;
                }
                // All columns were hidden just above, so only these five appear.
                gridView1.Columns["DissolvedOxygen"].Visible = true;
                gridView1.Columns["WaterTemp"].Visible = true;
                gridView1.Columns["PumpAmps"].Visible = true;
                gridView1.Columns["Date"].Visible = true;
                gridView1.Columns["Time"].Visible = true;

                // The Norvizo layout is fixed: DO, temperature, pump amps, date, time.
                gridView1.Columns["DissolvedOxygen"].VisibleIndex = 0;
                gridView1.Columns["WaterTemp"].VisibleIndex = 1;
                gridView1.Columns["PumpAmps"].VisibleIndex = 2;
                gridView1.Columns["Date"].VisibleIndex = 3;
                gridView1.Columns["Time"].VisibleIndex = 4;
                gridView1.Columns["PumpAmps"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                gridView1.Columns["DissolvedOxygen"].Caption = 
            "Dissolved oxygen";

                gridView1.Columns["WaterTemp"].Caption = "Water temperature";
                gridView1.Columns["PumpAmps"].Caption = "Pump amps";

            }
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Preview first, then the printer dialog, then the print. Cancelling either dialog ends
        /// the job with nothing printed.
        /// </summary>
        private void PrintChart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // printDialog1 is shared with grid printing, so it is pointed back at the chart
            // document each time.
            printDialog1.Document = printDocument1;
            PrintPages = 1;
            // TotalPrinted is shared by both print documents and counts pages already sent. It
            // must be reset before every print job, or HasMorePages would stop the job early.
            TotalPrinted = 0;

            PrPreview = new PrintPreview(1, true);
            // The preview gets one page before the handler is attached, so it opens with content.
            // Later page-count changes arrive through NewPageAmount.
            P_NewPageAmount(1);
            // While the preview is open, each page-count change the user makes rebuilds the
            // bitmaps and resets PrintPages through this handler.
            PrPreview.NewPageAmount +=new PrintPreview.NewPageEvent(P_NewPageAmount);



            // The handler is detached on both paths, so a later preview does not call back into
            // this one.
            if (PrPreview.ShowDialog() != DialogResult.OK)
            {
                PrPreview.NewPageAmount -=new PrintPreview.NewPageEvent(P_NewPageAmount);
                return;            
            }
            PrPreview.NewPageAmount -=new PrintPreview.NewPageEvent(P_NewPageAmount);
            if (printDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Print raises QueryPageSettings and printDocument1_PrintPage once per page, until
            // TotalPrinted reaches the PrintPages value the preview left behind.
            printDocument1.Print();
        }

        /// <summary>
        /// Renders one landscape bitmap per page for the preview, using the same slice offsets as
        /// printDocument1_PrintPage. It also sets PrintPages, so the page count chosen in the
        /// preview is the one that gets printed.
        /// </summary>
        private void P_NewPageAmount(int NumPages)
        {
            // One bitmap per page, all handed to the preview at the end.
            Image[] T = new Image[NumPages];
            PrintPages = NumPages;
            // If NumPages is larger than TimeRange, step is 0 and every page draws an empty slice.
            int step = (DoChart1.TimeRange / NumPages) ;

            for (int X = 0; X < NumPages; X++ )
            {
                // 1100 x 850 is a landscape sheet. The chart rectangle of 1000 x 750 at (50, 50)
                // leaves a 50 pixel margin on every side.
                T[X] = new Bitmap(1100,850);
                // The Graphics object is disposed after each page. The bitmaps themselves go on to
                // the preview.
                using (Graphics GR = Graphics.FromImage(T[X]))
                {
                    using (Brush b = new SolidBrush(Color.White))
                    {
                        GR.FillRectangle(b, 0, 0, 1100, 850);
                    }
                    DoChart1.DrawChart(GR, Color.White, new Rectangle(50, 50, 1000, 750),
                        DoChart1.TimeStart + (step * ((NumPages - 1) - X)), step, true, 1F);
                }
            }
            // Bitmap 0 holds the slice farthest from TimeStart, the same order in which
            // printDocument1_PrintPage sends pages to the printer.
            PrPreview.LoadPreview(T, PrintPreview.PageOrientation.Landscape);
        }		 

        private void barButtonPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Reloads with the pond and day count stored by LoadData, so LoadData must have run first.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Shows a wait cursor while LoadQuarozaData rebuilds the chart and the grid. It
            // depends on ID and DAYS from an earlier LoadData call.
            this.Cursor = Cursors.WaitCursor;
            LoadQuarozaData(ID, DAYS);
            this.Cursor = Cursors.Default;

        }

        private void PrintGrid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // The shared dialog is pointed at the grid document for this job.
            printDialog1.Document = printGridDocument;
            const int LinesPerMeg = 96;
            // 96 rows per day, so 2 days gives 192 lines.
            int NumLines = DAYS * LinesPerMeg;
            // With DAYS 1 this gives 96 * 47 / 1000 + 1 = 5. P_NewPageAmountGrid then replaces
            // PrintPages with its own count, and that count is the one printing uses.
            int NumPages = ((((NumLines * LinesPerPage) / 1000) + 1)); 
            PrintPages = NumPages;
            TotalPrinted = 0;
            // No NewPageAmount handler is attached here, so the page count comes only from the row
            // count given to P_NewPageAmountGrid.
            PrPreview = new PrintPreview(0, false);
            // This sets PrintPages and loads the portrait page images before the preview opens.
            P_NewPageAmountGrid(NumLines);



            // Cancelling either the preview or the print dialog ends the job without printing.
            if (PrPreview.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (printDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Each page goes through printGridDocument_PrintPage, which calls DrawGrid with the
            // same start rows the preview used.
            printGridDocument.Print();
        }
        /// <summary>
        /// Builds the grid preview pages, using the same row slices that
        /// printGridDocument_PrintPage later prints.
        /// </summary>
        private void P_NewPageAmountGrid(int NumLines)
        {
            // With 96 lines this gives (96 + 46) / 47 = 3 pages. Each page draws LinesPerPage
            // (47) rows starting at page * 47; the last page draws only the rows left.
            int NumPages = ((NumLines + LinesPerPage - 1) / LinesPerPage);
            Image[] T = new Image[NumPages];
            PrintPages = NumPages;
            Image I = new Bitmap(750, 1000 * NumPages);
            Graphics GR = Graphics.FromImage(I);

            for (int X = 0; X < NumPages; X++)
            {
                // 850 x 1100 is a portrait sheet, matching the portrait setting forced for
                // printGridDocument.
                T[X] = new Bitmap(850, 1100);
                // Each page gets its own Graphics on its own 850 x 1100 bitmap.
                GR = Graphics.FromImage(T[X]);
                using (Brush b = new SolidBrush(Color.White))
                {
                    GR.FillRectangle(b, 0, 0, 850, 1100);
                }
                // Page X draws rows 47 * X onward. DrawGrid itself stops at DAYS * 96, so the last
                // page can be short.
                DrawGrid(GR, LinesPerPage * X, LinesPerPage);
            }
            // The preview shows these pages portrait, which matches
            // printGridDocument_QueryPageSettings.
            PrPreview.LoadPreview(T, PrintPreview.PageOrientation.Portrait);
            I.Dispose();
        }
        /// <summary>
        /// Draws one grid page: a header of the columns this pond uses, then up to Samples rows of
        /// DoChart1.LocalLog starting at Start. The page is first cleared to white over the whole
        /// 850 x 1100 sheet, and each row sits one PixelsPerLine below the one before. All reads of
        /// the pond configuration happen under MP.Datalock[ID].
        /// </summary>
        private void DrawGrid(Graphics GR, int Start, int Samples)
        {
            const int X_Offset = 50;
            string s;
            Rectangle R = new Rectangle(0, 0, 850, 1100);
            using (Brush b = new SolidBrush(Color.White))
            {
                GR.FillRectangle(b, R);
            }


           Brush B = new SolidBrush(Color.Black);
           Font F = new Font("Tahoma", 10F);
           lock (MP.Datalock[ID])
           {
               if (MP.PondConfig.Pond[ID].Name == null)
                   ;
           }
           int K = 0;
           // X_Offsets holds the left edge of each column. Each edge is the previous edge plus the
           // measured header width plus a gap. The most columns possible is 2 + 1 + 2 + 2 + 12 =
           // 19, plus one trailing edge, so 24 slots are enough.
           int[] X_Offsets = new int[24];
           X_Offsets[0] = X_Offset;
           lock (MP.Datalock[ID])
           { 
               int Y = 3;
               s = "Buoy 1";


               GR.DrawString(s, F, B, X_Offsets[K], Y * PixelsPerLine);

               K++;

               // For example, if "Buoy 1" measures 45 pixels, the second column starts at 50 + 45
               // + 10 = 105.
               X_Offsets[K] = X_Offsets[K - 1] + (int)GR.MeasureString(s, F).Width + 10;

               s = "Temp ";
               GR.DrawString(s, F, B, X_Offsets[K], Y * PixelsPerLine);
               K++;

               X_Offsets[K] = X_Offsets[K - 1] + (int)GR.MeasureString(s, F).Width + 10;
               if (MP.PondConfig.Pond[ID].CO2)
               {
                   s = "Co2";
                   GR.DrawString(s, F, B, X_Offsets[K], Y * PixelsPerLine);
                   K++;
                   // This gap is PixelsPerLine (20) rather than the 10 used elsewhere.
                   X_Offsets[K] = X_Offsets[K - 1] + (int)GR.MeasureString(s, F).Width + PixelsPerLine;                
               }
               if (MP.PondConfig.Pond[ID].UseBuoy2 == true)
               {
                   s = "Buoy 2";
                   GR.DrawString(s, F, B, X_Offsets[K], Y * PixelsPerLine);
                   K++;
                   X_Offsets[K] = X_Offsets[K - 1] + (int)GR.MeasureString(s, F).Width + 10;

                   s = "Temp " ;
                   GR.DrawString(s, F, B, X_Offsets[K], Y * PixelsPerLine);
                   K++;
                   X_Offsets[K] = X_Offsets[K - 1] + (int)GR.MeasureString(s, F).Width + 10;
               }

               s = "Date";
               GR.DrawString(s, F, B, X_Offsets[K], Y * PixelsPerLine);
               K++;

               // The Date and Time columns are sized by measuring a current date or time string
               // rather than the header word, so the values fit.
               X_Offsets[K] = X_Offsets[K - 1] + (int)GR.MeasureString(DateTime.Now.ToShortDateString(), F).Width + 10;


               s = "Time";
               GR.DrawString(s, F, B, X_Offsets[K], Y * PixelsPerLine);
               K++;
               X_Offsets[K] = X_Offsets[K - 1] + (int)GR.MeasureString(DateTime.Now.ToShortTimeString(), F).Width + 10;

               for (int X = 0; X < 12; X++)
               {
                   if (MP.PondConfig.Pond[ID].get_EnabledAerators(X) == true)
                   {
                       // Each aerator header is "# " plus its 1-based number. Only enabled
                       // aerators get a header and a column edge.
                       s = "# " + (X + 1).ToString();
                       GR.DrawString(s, F, B, X_Offsets[K], Y * PixelsPerLine);
                       K++;

                       X_Offsets[K] = X_Offsets[K - 1] + (int)GR.MeasureString(s, F).Width + 10;
                   }
               }

               // The end row is capped at DAYS * 96. With DAYS 1, page 2 starts at 94 and draws
               // only rows 94 and 95.
               for (int X = Start; X < Math.Min(Start + Samples, DAYS * 96); X++)
               {
                   Color C;
                   // Samples not marked QuarozaValid are drawn in light gray.
                   if (DoChart1.LocalLog.LogOrd[X].QuarozaValid == false)
                       C = Color.LightGray;
                   else
                       C = Color.Black;
                   // A new brush is made for every row, because the colour depends on that row's
                   // validity flag.
                   B = new SolidBrush(C);
                   // K restarts at the first column for every row. Each cell that is drawn
                   // advances K by exactly one, in the same order as the header.
                   K = 0;
                   Y++;

                   string T1;
                   string T2;
                   // The unit comes from each log entry's own Celsius flag, which LoadQuarozaData
                   // set from AwConfig.View.
                   if (DoChart1.LocalLog.LogOrd[X].Celsius == false)
                   {
                       // WT and DO values are stored in tenths, hence the 0.1 scaling.
                       T1 = ((Fahrenheit(DoChart1.LocalLog.LogOrd[X].WT[0].Value) * .1F).ToString("0.0") + "F");
                       T2 = ((Fahrenheit(DoChart1.LocalLog.LogOrd[X].WT[1].Value) * .1F).ToString("0.0") + "F");
                   }
                   else
                   {
                       T1 = ((DoChart1.LocalLog.LogOrd[X].WT[0].Value * .1F).ToString("0.0") + "C");
                       T2 = ((DoChart1.LocalLog.LogOrd[X].WT[1].Value * .1F).ToString("0.0") + "C");
                   }
                   // The first two cells are buoy 1 DO and buoy 1 temperature, in the same order
                   // as the header.
                   GR.DrawString((DoChart1.LocalLog.LogOrd[X].DO[0].Value * .1F).ToString("0.0"), F, B, X_Offsets[K], Y * PixelsPerLine);
                   K++;
                   GR.DrawString(T1, F, B, X_Offsets[K], Y * PixelsPerLine);
                   K++;
                   // CO2 and the second buoy's DO both read DO[1]. The CO2 value is written
                   // without the 0.1 scaling.
                   if (MP.PondConfig.Pond[ID].CO2)
                   {
                       GR.DrawString(DoChart1.LocalLog.LogOrd[X].DO[1].Value.ToString("0.0"),
                             F, B, X_Offsets[K], Y * PixelsPerLine);
                       K++;
                   }
                   if (MP.PondConfig.Pond[ID].UseBuoy2 == true)
                   {
                       GR.DrawString((DoChart1.LocalLog.LogOrd[X].DO[1].Value * .1F).ToString("0.0"),
                           F, B, X_Offsets[K], Y * PixelsPerLine);
                       K++;

                       GR.DrawString(T2, F, B, X_Offsets[K], Y * PixelsPerLine);

                       K++;
                   }

                   // The date and time cells are formatted with the same short formats that were
                   // measured to size these two columns.
                   GR.DrawString(DoChart1.LocalLog.LogOrd[X].TimeDate.ToShortDateString(), 
                       F, B, X_Offsets[K], Y * PixelsPerLine);
                   K++;
                   GR.DrawString(DoChart1.LocalLog.LogOrd[X].TimeDate.ToShortTimeString(),
                       F, B, X_Offsets[K], Y * PixelsPerLine);
                   K++;
                   for (int Y1 = 0; Y1 < 12; Y1++)
                   {
                       if (MP.PondConfig.Pond[ID].get_EnabledAerators(Y1) == true)
                       {
                           if (DoChart1.LocalLog.LogOrd[X].Aerator[Y1].ON == true)
                           {
                               GR.DrawString("ON", F, B, X_Offsets[K], Y * PixelsPerLine);
                           }
                           // K advances for an enabled aerator even when it is off, so later ON
                           // cells stay under their own header.
                           K++;
                       }
                   }
               }
           }
           B.Dispose();
           F.Dispose();
        }

        /// <summary>
        /// The OK button on the status bar closes the form.
        /// </summary>
        private void barLargeButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        private void chartControl1_SizeChanged(object sender, System.EventArgs e)
        {

        }
  
        /// <summary>
        /// Writes a header line and DAYS * 96 data rows from DoChart1.LocalLog to a CSV file the
        /// user picks, then offers to open it. The column set follows the same pond flags as
        /// DrawGrid, but the aerator columns are headed by aerator name here rather than by number.
        /// </summary>
        private void Export_Csv_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog ofd = new SaveFileDialog();
            string N;
            // Rows per day. DAYS 2 exports 192 rows.
            const int RowSize = 96;

            lock (MP.Datalock[ID])
            {
                N = MP.PondConfig.Pond[ID].Name;
            }
            // The default file name is the pond name placed in the user's Documents folder.
            ofd.FileName = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + N + ".csv");
            ofd.Filter = "CSV Files | *.csv";

            // Cancelling the save dialog returns before anything is built or written.
            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            System.Text.StringBuilder FinalReport = new System.Text.StringBuilder();

            lock (MP.Datalock[ID])
            {
                // The header columns must match the per-row columns below one for one, including
                // the optional CO2 and buoy 2 columns. Every line ends with a trailing comma.
                FinalReport.Append(MP.PondConfig.Pond[ID].Buoy1 + " DO ppm,");
                FinalReport.Append("Water temp,");
                if (MP.PondConfig.Pond[ID].CO2)
                    FinalReport.Append("Co2 ppm,");
                if (MP.PondConfig.Pond[ID].UseBuoy2 == true)
                {
                    FinalReport.Append(MP.PondConfig.Pond[ID].Buoy2 + " DO ppm,");
                    FinalReport.Append("Water temp,");
                }
                FinalReport.Append("Date,");
                FinalReport.Append("Time,");

                for (int X = 0; X < 12; X++)
                {
                    if (MP.PondConfig.Pond[ID].get_EnabledAerators(X) == true)
                        FinalReport.Append(MP.PondConfig.Pond[ID].get_AeratorName(X) + ",");
                }
                // The header line ends with CRLF, like every data row.
                FinalReport.Append("\r\n");
                // Exports DAYS * 96 rows from DoChart1.LocalLog, whatever the Logging setting is.
                for (int X = 0; X < DAYS * RowSize; X++)
                {
                    string T1;
                    string T2;
                    if (DoChart1.LocalLog.LogOrd[X].Celsius == false)
                    {
                        // Temperatures carry an F or C suffix inside the cell, and each string
                        // already includes its separating comma.
                        T1 = (Fahrenheit(DoChart1.LocalLog.LogOrd[X].WT[0].Value) * .1F).ToString("0.0") + "F,"; 
                        T2 = (Fahrenheit(DoChart1.LocalLog.LogOrd[X].WT[1].Value) * .1F).ToString("0.0") + "F,";
                    }
                    else
                    {
                        T1 = (DoChart1.LocalLog.LogOrd[X].WT[0].Value * .1F).ToString("0.0") + "C,";
                        T2 = (DoChart1.LocalLog.LogOrd[X].WT[1].Value * .1F).ToString("0.0") + "C,";                    
                    }
                    FinalReport.Append((DoChart1.LocalLog.LogOrd[X].DO[0].Value * .1F).ToString("0.0") + ",");
                    FinalReport.Append(T1);
                    if (MP.PondConfig.Pond[ID].CO2)
                        FinalReport.Append(DoChart1.LocalLog.LogOrd[X].DO[1].Value.ToString("0.0") + ",");
                    if (MP.PondConfig.Pond[ID].UseBuoy2 == true)
                    {
                        FinalReport.Append((DoChart1.LocalLog.LogOrd[X].DO[1].Value * .1F).ToString("0.0") + ",");
                        FinalReport.Append(T2);
                    }
                    FinalReport.Append(DoChart1.LocalLog.LogOrd[X].TimeDate.ToShortDateString() + ",");
                    FinalReport.Append(DoChart1.LocalLog.LogOrd[X].TimeDate.ToShortTimeString() + ",");
                    for (int Y = 0; Y < 12; Y++)
                    {
                        if (MP.PondConfig.Pond[ID].get_EnabledAerators(Y) == true)
                        {
                            if (DoChart1.LocalLog.LogOrd[X].Aerator[Y].ON == true)
                                FinalReport.Append("ON,");
                            else
                                FinalReport.Append(" ,");
                        }
                    }
                    FinalReport.Append("\r\n");
                }
            }
            // A failure to write or open the file is shown to the user instead of being thrown.
            try
            {
                // WriteAllText replaces any existing file at the chosen path.
                File.WriteAllText(ofd.FileName, FinalReport.ToString());
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Open file?", "", MessageBoxButtons.YesNo) 
                    == DialogResult.Yes)
                {
                    Process.Start(ofd.FileName);
                }
            }
            catch (System.Exception Exc)
            {
                // The whole exception text, stack trace included, goes into the message box.
                DevExpress.XtraEditors.XtraMessageBox.Show(Exc.ToString());
            }
        }
        /// <summary>
        /// Works in tenths of a degree: 320 is 32.0 F. For example, 250 (25.0 C) gives 2250 / 5 +
        /// 320 = 770, which prints as 77.0F. The division is an integer division, so 251 gives 771.
        /// </summary>
        private static int Fahrenheit(int celsius)
        {
            return ((celsius * 9) / 5) + 320;
        }
        /// <summary>
        /// barManager1 was created with the components container, so disposing that container
        /// disposes the bar manager too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the form: a File menu with Print chart, Print grid and Export CSV, a help button
        /// on the right of the menu bar, an OK button on the status bar, and a tab control holding
        /// the chart tab and the read-only grid tab. The grid has sorting, filtering, grouping,
        /// column moving and column resizing turned off. The chart starts with designer defaults
        /// that LoadData later overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.Question = new DevExpress.XtraBars.BarButtonItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.DoChart1 = new Quaroza.DOchart();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printGridDocument = new System.Drawing.Printing.PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2,
            this.barSubItem3,
            this.barButtonItem1,
            this.barButtonItem3,
            this.barLargeButtonItem1,
            this.Question,
            this.barButtonItem2});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 11;
            this.barManager1.StatusBar = this.bar1;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.Question)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "File";
            this.barSubItem3.Id = 3;
            this.barSubItem3.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barSubItem3.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Print chart";
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barButtonItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintChart_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Print grid";
            this.barButtonItem3.Id = 6;
            this.barButtonItem3.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barButtonItem3.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintGrid_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Export CSV";
            this.barButtonItem2.Id = 10;
            this.barButtonItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barButtonItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Export_Csv_ItemClick);
            // 
            // Question
            // 
            this.Question.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.Question.Caption = "??";
            this.Question.Id = 9;
            this.Question.ImageOptions.Image = global::Quaroza.Properties.Resources.Question;
            this.Question.Name = "Question";
            // 
            // bar1
            // 
            this.bar1.BarName = "Status";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Status";
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barLargeButtonItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLargeButtonItem1.Caption = "OK";
            this.barLargeButtonItem1.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Top;
            this.barLargeButtonItem1.Id = 8;
            this.barLargeButtonItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barLargeButtonItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barLargeButtonItem1.MinSize = new System.Drawing.Size(100, 0);
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barLargeButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(792, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 540);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(792, 28);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 511);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(792, 29);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 511);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "barSubItem1";
            this.barSubItem1.Id = 0;
            this.barSubItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barSubItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "File";
            this.barSubItem2.Id = 1;
            this.barSubItem2.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barSubItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(450, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(63, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "labelControl1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(790, 490);
            this.xtraTabPage2.Text = "Grid";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new System.Drawing.Size(790, 490);
            this.gridControl1.TabIndex = 51;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.DoChart1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.xtraTabPage1.Size = new System.Drawing.Size(790, 488);
            this.xtraTabPage1.Text = "Chart";
            // 
            // DoChart1
            // 
            this.DoChart1.AerationGradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(154)))), ((int)(((byte)(0)))));
            this.DoChart1.AerationGradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(217)))), ((int)(((byte)(0)))));
            this.DoChart1.AerationOutline = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(0)))));
            this.DoChart1.QuarozaDisplay = false;
            this.DoChart1.AerEnables = new bool[] {
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false};
            this.DoChart1.AerNames = new string[] {
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null};
            this.DoChart1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.DoChart1.Buoy1 = "Fish cell";
            this.DoChart1.Buoy2 = "Waste cell";
            this.DoChart1.Co2 = false;
            this.DoChart1.Co2Bottom = 0;
            this.DoChart1.Co2Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58)))));
            this.DoChart1.Co2Top = 10;
            this.DoChart1.DarkHatch = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.DoChart1.DayMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.DoChart1.Do1Color = System.Drawing.Color.Black;
            this.DoChart1.Do2Color = System.Drawing.Color.CornflowerBlue;
            this.DoChart1.DoBottom = 0;
            this.DoChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DoChart1.DoLineWidth = 3;
            this.DoChart1.DoTop = 16;
            this.DoChart1.LightHatch = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.DoChart1.Location = new System.Drawing.Point(3, 3);
            this.DoChart1.MaxZoom = 192;
            this.DoChart1.MinZoom = 48;
            this.DoChart1.Name = "DoChart1";
            this.DoChart1.PenOffChartColor = System.Drawing.Color.Red;
            this.DoChart1.Size = new System.Drawing.Size(784, 482);
            this.DoChart1.TabIndex = 1;
            this.DoChart1.Temp1Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(76)))), ((int)(((byte)(27)))));
            this.DoChart1.Temp2Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58)))));
            this.DoChart1.TempBottom = 70;
            this.DoChart1.TempLineWidth = 2;
            this.DoChart1.TempTop = 90;
            this.DoChart1.TextColor = System.Drawing.Color.Black;
            this.DoChart1.TickMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.DoChart1.TimeRange = 96;
            this.DoChart1.TimeStart = 0;
            this.DoChart1.UseBuoy2 = true;
            this.DoChart1.VerticalLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabControl1.Appearance.Options.UseBackColor = true;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 29);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(792, 511);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "Chart";
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            // 
            // printGridDocument
            // 
            this.printGridDocument.DocumentName = "Grid";
            // 
            // GeneralGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 568);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.Image = global::Quaroza.Properties.Resources.favicon;
            this.Location = new System.Drawing.Point(25, 25);
            this.MinimumSize = new System.Drawing.Size(750, 550);
            this.Name = "GeneralGraph";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Graph";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
