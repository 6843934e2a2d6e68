/*
 * Builds a four-quarter balance sheet for a year the user types, and sends it to the printer, to a
 * print preview or to a CSV file, with an optional column chart on a page of its own. Load reads
 * the settings and the company, chart-of-accounts and registration data. The OK handler turns the
 * year into four period keys and then either writes the CSV at once or starts the PrintDocument,
 * whose BeginPrint resets the report state before PrintBS draws each page. Both paths walk the
 * account table twice, first for Asset and Liability rows and then for Capital rows, skip accounts
 * that are zero in all four quarters, and keep running totals in the ColTotal arrays. Printing can
 * resume across pages because the row cursors, totals and pending flags are fields, so a page that
 * fills up returns with HasMorePages and the next PrintPage call carries on from the same account.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using System.Resources;
using WindowsFormsApplication5.Models;

namespace WindowsFormsApplication5
{
    public partial class FormBSQuarter : Form
    {
        /// <summary>
        /// The calling form. FormClosing shows it again, so closing this form by any route, Cancel
        /// or the title bar, brings that form back.
        /// </summary>
        public Form0 Form0;
        /// <summary>
        /// Number of quarter columns. The arrays below are sized noYear + 1 and used from index 1,
        /// so index 0 stays empty. The per-account code reads PeriodCol[1] to PeriodCol[4] and
        /// Account1 to Account4 directly, so this value and those blocks have to change together.
        /// </summary>
        public static int noYear = 4;

        /// <summary>
        /// Created in Load, which calls ReadConfig and then connectdb on it before any read; every
        /// data read and the registration update in this form go through this one instance.
        /// </summary>
        public DatabaseAccess Database;
        public XmlSettingsHelper Settings;
        public PrintHelper libp;
        /// <summary>
        /// Filled once in Load. Row 0 supplies the company lines: columns 1, 3 and 4 are always
        /// used, and columns 2 and 5 only when they are not blank.
        /// </summary>
        public DataSet myDataSetCoInfo;
        /// <summary>
        /// Row 0 is read at print and export time. Column 7 equal to 1 while isRegSuccess is 0
        /// switches the report to placeholder text. printCSV reads this set again by ref, which
        /// replaces it for later runs of this form.
        /// </summary>
        public DataSet myDataSetRegistration;
        /// <summary>
        /// Chart of accounts. Column 0 is the account number and balance key, column 1 the name,
        /// column 3 must be "B" for a row to be used, and column 8 holds the type: Asset, Liability
        /// or Capital.
        /// </summary>
        public DataSet myDataSetCOAcc;
        /// <summary>
        /// Refilled by ref for every account and quarter lookup. Column 2 holds the period key and
        /// column 3 the balance.
        /// </summary>
        public DataSet myDataSetBSBal;
        /// <summary>
        /// Second index into DacMsgTxt: 1 selects English, 2 traditional Chinese and 3 simplified
        /// Chinese, as the texts in the table show.
        /// </summary>
        public int lang;
        /// <summary>
        /// Copied from column 1 of the registration row in Load. It stays 0 when that read does not
        /// return 1.
        /// </summary>
        public int isRegSuccess;
        /// <summary>
        /// Read from the settings file in Load. Only the value 1 pre-checks the chart box; any
        /// other value leaves it unchecked.
        /// </summary>
        public int ChartChkSel;

        /// <summary>
        /// Message table indexed [message number, lang]. Only rows 1 to 32 and columns 1 to 3 are
        /// filled and the other cells are null, so a new message needs a row below 41 with text in
        /// all three columns.
        /// </summary>
        public string[,] DacMsgTxt = new string[41, 4];

        public string CrLf = "\r\n";

        /// <summary>
        /// Set to SysFont10 and SysFont10Bold in the constructor. They are the same objects and not
        /// copies, so Dispose frees them through the SysFont list and must not free them a second
        /// time.
        /// </summary>
        public Font PrintFont;
        public Font PrintFontBold;
        /// <summary>
        /// Made once in the constructor and freed in Dispose. The printing code reaches only the
        /// 10-point pair, through PrintFont and PrintFontBold.
        /// </summary>
        public Font SysFont5;
        public Font SysFont5Bold;
        public Font SysFont6;
        public Font SysFont6Bold;
        public Font SysFont7;
        public Font SysFont7Bold;
        public Font SysFont8;
        public Font SysFont8Bold;
        public Font SysFont10;
        public Font SysFont10Bold;
        public Font SysFont11;
        public Font SysFont15;
        /// <summary>
        /// Per-column x position and pad width. PrintBS rebuilds it at the start of every page from
        /// character counts; index 0 is unused.
        /// </summary>
        public formatColX[] Colx = new formatColX[noYear + 1];
        /// <summary>
        /// Period keys in yyyyMMdd form, such as "20230301" for the first quarter of 2023.
        /// ok_but_Click sets them, and the lookups compare them as strings with column 2 of the
        /// balance rows.
        /// </summary>
        public string[] PeriodCol = new string[noYear + 1];
        /// <summary>
        /// Created anew in each BeginPrint. It holds the paper size in inches, the fixed margins,
        /// the body font and the row height that PrintBS measures on each page.
        /// </summary>
        public popPageSettings PageSettings;

        public int currentPage;
        /// <summary>
        /// Row number on the current page, counted from the top margin. PrintHead sets it back to
        /// 0, each body line adds 1 and each total adds 2, and Rowy is worked out as currentRow
        /// times the row height.
        /// </summary>
        public int currentRow;
        /// <summary>
        /// Number of rows that fit between the top and bottom margins, worked out on each page.
        /// When a body row would go past it, that row is carried to the next page.
        /// </summary>
        public int PrintRowMax;
        /// <summary>
        /// Pending flags: 1 means that total block is still to be output and 0 means it is done.
        /// BeginPrint and printCSV set them to 1, and they keep their value across pages so a block
        /// is not printed twice.
        /// </summary>
        public int p_LiabTotal;
        public int p_EquityTotal;
        /// <summary>
        /// 1 while the chart page is still to be printed. BeginPrint sets it from the two check
        /// boxes, and PrintBS clears it once the chart has been painted.
        /// </summary>
        public int p_BSChart1;

        /// <summary>
        /// Chart data gathered while printing. seriesArray gets the quarter labels and pointsArray1
        /// the asset totals when the asset total row is printed, pointsArray2 gets the liability
        /// totals, and pointsArray3 the profit (loss) figures. DrawBSChart1 reads all four.
        /// </summary>
        private string[] seriesArray = new string[noYear + 1];
        private float[] pointsArray1 = new float[noYear + 1];
        private float[] pointsArray2 = new float[noYear + 1];
        private float[] pointsArray3 = new float[noYear + 1];
        /// <summary>
        /// Vertical position, in inches, of the line being drawn.
        /// </summary>
        public float Rowy;
        /// <summary>
        /// Cursor into the account table for the Asset and Liability pass. It lives across
        /// PrintPage calls and moves only after a row has been printed or skipped, so the next page
        /// resumes at the account that did not fit.
        /// </summary>
        private int row_i;
        /// <summary>
        /// A second cursor for the Capital pass over the same table. It starts again at row 0 and
        /// only runs after the first pass is finished.
        /// </summary>
        private int row_i3;
        /// <summary>
        /// True when the page header has not yet been drawn on the current page; PrintBS sets it at
        /// the start of every page.
        /// </summary>
        private bool print_head = true;
        /// <summary>
        /// Number of rows in the chart-of-accounts table, set in ok_but_Click. Both passes stop
        /// when their cursor reaches it.
        /// </summary>
        private int rowmax;
        /// <summary>
        /// Running totals per quarter: ColTotal1 for assets, ColTotal2 for liabilities, and
        /// ColTotal3 for equity, which is the Capital accounts plus profit (loss). A value is added
        /// only after its row has been output, so a row that is printed again after a page break is
        /// not counted twice.
        /// </summary>
        public double[] ColTotal1 = new double[noYear + 1];
        public double[] ColTotal2 = new double[noYear + 1];
        public double[] ColTotal3 = new double[noYear + 1];

        /// <summary>
        /// One document and one preview dialog serve the whole life of the form. The constructor
        /// wires their events once, and Dispose frees both.
        /// </summary>
        private PrintDocument popDocument = new PrintDocument();
        private PrintHelper.MyPrintPreviewDialog popPrintPreview = new PrintHelper.MyPrintPreviewDialog();

        /// <summary>
        /// Fills the message table, hooks up the print events and creates the fonts. Data and
        /// settings are loaded later, in Load, so nothing here touches the database.
        /// </summary>
        public FormBSQuarter(Form0 Form0)
        {
            InitializeComponent();

            this.Form0 = Form0;

            DacMsgTxt[1, 1] = "Balance Sheet Year";
            DacMsgTxt[1, 2] = "資產負債表 年份";
            DacMsgTxt[1, 3] = "資產負债表 年份";

            // Messages 2, 12 and 14 hold empty strings, so those cells are not null even though
            // they have no text.
            DacMsgTxt[2, 1] = "";
            DacMsgTxt[2, 2] = "";
            DacMsgTxt[2, 3] = "";

            DacMsgTxt[3, 1] = "OK";
            DacMsgTxt[3, 2] = "確定";
            DacMsgTxt[3, 3] = "确定";

            DacMsgTxt[4, 1] = "Exit";
            DacMsgTxt[4, 2] = "離開";
            DacMsgTxt[4, 3] = "离开";

            DacMsgTxt[5, 1] = "Print Preview";
            DacMsgTxt[5, 2] = "預覽列印";
            DacMsgTxt[5, 3] = "预览列印";

            DacMsgTxt[6, 1] = "Export CSV";
            DacMsgTxt[6, 2] = "匯出 CSV";
            DacMsgTxt[6, 3] = "汇出 CSV";

            DacMsgTxt[7, 1] = "Include Chart";
            DacMsgTxt[7, 2] = "印圖表";
            DacMsgTxt[7, 3] = "印图表";

            DacMsgTxt[8, 1] = "Warning: BS Year missing  !!!";
            DacMsgTxt[8, 2] = "警告：沒有資產負債表 年份  !!!";
            DacMsgTxt[8, 3] = "警告：没有資產負债表 年份  !!!";

            DacMsgTxt[9, 1] = "Warning: No Copmany Data  !!!";
            DacMsgTxt[9, 2] = "警告：沒有公司資料  !!!";
            DacMsgTxt[9, 3] = "警告：没有公司资料  !!!";

            DacMsgTxt[10, 1] = "Input YYYY format";
            DacMsgTxt[10, 2] = "輸入 YYYY 格式";
            DacMsgTxt[10, 3] = "输入 YYYY 格式";

            DacMsgTxt[11, 1] = "Warning: Pleae Input YYYY format  !!!";
            DacMsgTxt[11, 2] = "警告：請輸入 YYYY 格式  !!!";
            DacMsgTxt[11, 3] = "警告：请输入 YYYY 格式  !!!";

            DacMsgTxt[12, 1] = "";
            DacMsgTxt[12, 2] = "";
            DacMsgTxt[12, 3] = "";

            DacMsgTxt[13, 1] = "Warning: BS Year Invalid  !!!";
            DacMsgTxt[13, 2] = "警告：資產負債表 年份 不正確  !!!";
            DacMsgTxt[13, 3] = "警告：資產負债表 年份 不正确  !!!";

            DacMsgTxt[14, 1] = "";
            DacMsgTxt[14, 2] = "";
            DacMsgTxt[14, 3] = "";

            DacMsgTxt[15, 1] = "Balance Sheet As At - Quarter";
            DacMsgTxt[15, 2] = "資產負債表 截至 - 季";
            DacMsgTxt[15, 3] = "资产负债表 截至 - 季";

            DacMsgTxt[16, 1] = "Account";
            DacMsgTxt[16, 2] = "帳戶編號";
            DacMsgTxt[16, 3] = "帐户编号";

            DacMsgTxt[17, 1] = "Account Name";
            DacMsgTxt[17, 2] = "帳戶名稱";
            DacMsgTxt[17, 3] = "帐户名称";

            DacMsgTxt[18, 1] = "Total Assets";
            DacMsgTxt[18, 2] = "總資產";
            DacMsgTxt[18, 3] = "总资产";

            DacMsgTxt[19, 1] = "Total Liabilities";
            DacMsgTxt[19, 2] = "總負債";
            DacMsgTxt[19, 3] = "总负债";

            DacMsgTxt[20, 1] = "Total Equity";
            DacMsgTxt[20, 2] = "總股本";
            DacMsgTxt[20, 3] = "总股本";

            DacMsgTxt[21, 1] = "Profit (Loss) Current Yr.";
            DacMsgTxt[21, 2] = "本年盈利（虧損）";
            DacMsgTxt[21, 3] = "本年盈利（亏损）";

            DacMsgTxt[22, 1] = "CSV File ";
            DacMsgTxt[22, 2] = "CSV 檔案 ";
            DacMsgTxt[22, 3] = "CSV 档案 ";

            DacMsgTxt[23, 1] = " was saved !!!";
            DacMsgTxt[23, 2] = " 已經儲存";
            DacMsgTxt[23, 3] = " 已经储存";

            DacMsgTxt[24, 1] = "Total Liabilities plus Equity";
            DacMsgTxt[24, 2] = "總負債 加 總股本";
            DacMsgTxt[24, 3] = "总负债 加 总股本";

            DacMsgTxt[25, 1] = "Percentage";
            DacMsgTxt[25, 2] = "百分比";
            DacMsgTxt[25, 3] = "百分比";

            DacMsgTxt[26, 1] = "Quarter 1";
            DacMsgTxt[26, 2] = "季 1";
            DacMsgTxt[26, 3] = "季 1";

            DacMsgTxt[27, 1] = "Quarter 2";
            DacMsgTxt[27, 2] = "季 2";
            DacMsgTxt[27, 3] = "季 2";

            DacMsgTxt[28, 1] = "Quarter 3";
            DacMsgTxt[28, 2] = "季 3";
            DacMsgTxt[28, 3] = "季 3";

            DacMsgTxt[29, 1] = "Quarter 4";
            DacMsgTxt[29, 2] = "季 4";
            DacMsgTxt[29, 3] = "季 4";

            // Joins the year to the quarter number in column labels. For example, "2023" + " Q" +
            // "1" gives "2023 Q1".
            DacMsgTxt[30, 1] = " Q";
            DacMsgTxt[30, 2] = " 季";
            DacMsgTxt[30, 3] = " 季";

            // PrintBS shows this when fewer than 15 rows fit on the page.
            DacMsgTxt[31, 1] = "Warning: Paper Size Problem , Please check  !!!";
            DacMsgTxt[31, 2] = "警告：紙張大小問題, 請檢查 !!!";
            DacMsgTxt[31, 3] = "警告：纸张大小问题, 请检查  !!!";

            DacMsgTxt[32, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[32, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[32, 3] = "警告：请先注册 !!!";


            // PrintPage fires once for each page and calls PrintBS. BeginPrint runs before the
            // first page of every print or preview and resets all report state.
            popDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
            popDocument.BeginPrint += new PrintEventHandler(popDocument_BeginPrint);
            popDocument.EndPrint += new PrintEventHandler(popDocument_EndPrint);

            // This name identifies the job, for example in the print queue.
            popDocument.DocumentName = "BS_Quarter";
            // The preview renders this same document, so ShowDialog runs the full BeginPrint and
            // PrintPage sequence. The cast shows the dialog is a Form, which lets it open
            // maximised.
            popPrintPreview.Document = popDocument;
            ((Form)popPrintPreview).WindowState = FormWindowState.Maximized;

            // All fonts use point units, so their size does not depend on the resolution of the
            // printer or the screen.
            SysFont5 = new Font("Courier New", 5, GraphicsUnit.Point);
            SysFont5Bold = new Font("Courier New", 5, FontStyle.Bold, GraphicsUnit.Point);
            SysFont6 = new Font("Courier New", 6, GraphicsUnit.Point);
            SysFont6Bold = new Font("Courier New", 6, FontStyle.Bold, GraphicsUnit.Point);
            SysFont7 = new Font("Courier New", 7, GraphicsUnit.Point);
            SysFont7Bold = new Font("Courier New", 7, FontStyle.Bold, GraphicsUnit.Point);
            SysFont8 = new Font("Courier New", 8, GraphicsUnit.Point);
            SysFont8Bold = new Font("Courier New", 8, FontStyle.Bold, GraphicsUnit.Point);
            SysFont10 = new Font("Courier New", 10, GraphicsUnit.Point);
            SysFont10Bold = new Font("Courier New", 10, FontStyle.Bold, GraphicsUnit.Point);
            SysFont11 = new Font("Courier New", 11, GraphicsUnit.Point);
            SysFont15 = new Font("Courier New", 15, GraphicsUnit.Point);

            // The report's body and bold fonts. PrintBS uses the body font through
            // PageSettings.mTextFont and the bold font directly for titles and totals.
            PrintFont = SysFont10;
            PrintFontBold = SysFont10Bold;
        }

        /// <summary>
        /// Connects to the database, reads the language and chart settings, relabels the controls
        /// and loads the company, account and registration data. Printing and export later read
        /// this data and do not load it again.
        /// </summary>
        private void FormBSQuarter_Load(object sender, EventArgs e)
        {
            Database = new DatabaseAccess();
            Settings = new XmlSettingsHelper();
            libp = new PrintHelper();

            Database.ReadConfig();
            Database.connectdb();

            // lang is used as the second index into DacMsgTxt, so the setting must be 1, 2 or
            // 3. A missing or non-numeric value throws here.
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            // Converted in the same way as lang. Only the value 1 has an effect further down.
            ChartChkSel = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));

            // Controls are relabelled from DacMsgTxt. A lang of 0 reads the unfilled column 0 and
            // gives empty labels, while a lang of 4 or more throws IndexOutOfRangeException.
            label1.Text = DacMsgTxt[1, lang];
            ok_but.Text = DacMsgTxt[3, lang];
            cancel_but.Text = DacMsgTxt[4, lang];
            PreviewChk.Text = DacMsgTxt[5, lang];
            CSVChk.Text = DacMsgTxt[6, lang];
            ChartChk.Text = DacMsgTxt[7, lang];

            textBox1.Text = "";
            // By default the report opens in print preview, with no CSV export.
            PreviewChk.Checked = true;
            CSVChk.Checked = false;
            ChartChk.Checked = false;
            if (ChartChkSel == 1) { ChartChk.Checked = true; }
            StatusBar.Text = "";


            // The chart control never appears on the form. DrawBSChart1 fills it and PrintBS
            // paints it straight onto the printed page.
            BSchart1.Visible = false;

            // Company data is read only here. ok_but_Click refuses to run when its first table is
            // empty, because the header and the CSV read row 0.
            Database.ReadDataCoInfo(ref myDataSetCoInfo);
            // Its row count becomes rowmax in ok_but_Click.
            Database.ReadDataCOAcc3(ref myDataSetCOAcc);
            if (Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
            {
                // The (int) unboxing needs column 1 to hold a boxed int; any other type throws
                // InvalidCastException.
                isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
            }
        }

        private void FormBSQuarter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel goes through this handler too, since Close raises FormClosing.
            Form0.Show();
        }

        /// <summary>
        /// Turns the year into four quarter keys, checks the company data, resets the report
        /// cursors and then either exports or prints.
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
            int i;
            string periodStr;

            periodStr = textBox1.Text;
            // Validating lets an empty box through, so the empty case is caught here. Any other
            // value has already been checked to be four characters that parse as a year, so
            // Convert.ToInt32 below receives digits.
            if (periodStr.Length == 0)
            {
                MessageBox.Show(DacMsgTxt[8, lang]);
                return;
            }
            int periodNum = Convert.ToInt32(periodStr);
            // For 2023, periodNum starts at 202303. Adding 3 each time gives the keys 20230301,
            // 20230601, 20230901 and 20231201.
            periodNum = (periodNum * 100) + 3;
            for (i = 1; i <= noYear; i++)
            {
                // The "000000" format keeps the year and month as six digits, and the appended
                // "01" makes an eight-character key that matches column 2 of the balance rows.
                PeriodCol[i] = periodNum.ToString("000000") + "01";
                periodNum = periodNum + 3;
                // A month of 13 rolls over into the next year: 202313 + 100 - 12 gives 202401.
                if (periodNum.ToString("000000").Substring(4, 2) == "13")
                {
                    periodNum = periodNum + 100 - 12;
                }
            }

            // The header and the CSV read row 0 of this table, so an empty table stops the report
            // here.
            if (myDataSetCoInfo.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(DacMsgTxt[9, lang]);
                return;
            }
            // Both passes start from row 0. BeginPrint resets the cursors again for printing, but
            // the CSV path relies on this reset.
            rowmax = myDataSetCOAcc.Tables[0].Rows.Count;
            row_i = 0;
            row_i3 = 0;
            Cursor.Current = Cursors.WaitCursor;
            // CSV export takes the place of printing: it writes the file and returns without
            // touching the PrintDocument.
            if (CSVChk.Checked)
            {
                printCSV();
                Cursor.Current = Cursors.Default;
                return;
            }
            print_head = true;
            if (PreviewChk.Checked)
            {
                // ShowDialog renders the document into the preview by running BeginPrint and the
                // PrintPage calls. Print sends the same page sequence to the printer set in
                // popDocument.
                popPrintPreview.ShowDialog();
            }
            else
            {
                popDocument.Print();
            }
            Cursor.Current = Cursors.Default;
        }
        private void cancel_but_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the format hint and selects any text already in the box, so typing replaces it.
        /// </summary>
        private void textBox1_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, lang];
            if (textBox1.Text.Length > 0)
            {
                textBox1.SelectionStart = 0;
                textBox1.SelectionLength = textBox1.Text.Length;
            }
        }

        /// <summary>
        /// Lets an empty box pass. Anything else must be exactly four characters that form a valid
        /// year. Appending "/01/01" turns "2023" into "2023/01/01", which ParseExact accepts, while
        /// "20a3" throws FormatException.
        /// </summary>
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            string periodStr = textBox1.Text;

            if (periodStr.Length == 0)
            {
                return;
            }

            if (periodStr.Length != 4)
            {
                // Setting Cancel keeps the focus in the box until the value is corrected.
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }

            periodStr = periodStr.Substring(0, 4) + "/01/01";
            try
            {
                DateTime.ParseExact(periodStr, "yyyy/MM/dd", CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }


            // A valid year clears the format hint that Enter put in the status line.
            StatusBar.Text = "";
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {  //Enter key is down.
                // Sending Tab moves the focus on, which runs Validating just as if the user had
                // tabbed out.
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Preview and CSV exclude each other: checking one clears the other. Both may be
        /// unchecked, which prints straight to the printer.
        /// </summary>
        private void PreviewChk_CheckedChanged(object sender, EventArgs e)
        {
            if (PreviewChk.Checked)
            {
                CSVChk.Checked = false;
            }
        }

        private void CSVChk_CheckedChanged(object sender, EventArgs e)
        {
            if (CSVChk.Checked)
            {
                // Setting PreviewChk here raises its CheckedChanged handler, but that handler acts
                // only when the box becomes checked, so the two handlers do not loop.
                PreviewChk.Checked = false;
                // Charts are only printed, so the chart option is disabled while CSV is chosen.
                // BeginPrint also checks that CSV is not chosen.
                ChartChk.Enabled = false;
            }
            else
            {
                ChartChk.Enabled = true;
            }
        }

        /// <summary>
        /// Only passes the call on. All paging state lives in fields that PrintBS updates, so this
        /// handler keeps nothing between pages.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            PrintBS(e);
        }

        /// <summary>
        /// Resets everything a print run needs, so each print, and each preview rendering, starts
        /// from the first account with zero totals and empty chart data.
        /// </summary>
        private void popDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            PageSettings = new popPageSettings();

            PageSettings.mPaperSize = "A4";
            PageSettings.mTextFont = PrintFont;
            PageSettings.mLandscape = true;

            // Searches the printer's paper sizes for one named A4 only when the default is
            // different. If none is found, the default size is kept.
            if (popDocument.DefaultPageSettings.PaperSize.PaperName != PageSettings.mPaperSize)
            {
                for (int i = 0; i <= popDocument.PrinterSettings.PaperSizes.Count - 1; i++)
                {
                    if (popDocument.PrinterSettings.PaperSizes[i].PaperName == PageSettings.mPaperSize)
                    {
                        popDocument.DefaultPageSettings.PaperSize = popDocument.PrinterSettings.PaperSizes[i];
                        break;
                    }
                }
            }

            PageSettings.mleftMargin = popDocument.DefaultPageSettings.Margins.Left / 100f;
            PageSettings.mrightMargin = popDocument.DefaultPageSettings.Margins.Right / 100f;
            PageSettings.mtopMargin = popDocument.DefaultPageSettings.Margins.Top / 100f;
            PageSettings.mbottomMargin = popDocument.DefaultPageSettings.Margins.Bottom / 100f;
            // PaperSize is in hundredths of an inch, so A4 at 827 by 1169 becomes 8.27 by 11.69
            // inches. These values are read after the A4 search, so they describe the size that
            // was actually chosen.
            PageSettings.mPaperWidth = popDocument.DefaultPageSettings.PaperSize.Width / 100f;
            PageSettings.mPagerHeight = popDocument.DefaultPageSettings.PaperSize.Height / 100f;

            // These fixed inch margins replace the printer margins read above. Top plus bottom is
            // 1.0 inch, which PrintBS subtracts when it works out the row count.
            PageSettings.mleftMargin = 0.15f;
            PageSettings.mrightMargin = 0.10f;
            PageSettings.mtopMargin = 0.50f;
            PageSettings.mbottomMargin = 0.50f;

            // In landscape the paper's width becomes the printable height. PrintBS relies on this
            // when it computes PrintRowMax from mPaperWidth.
            popDocument.DefaultPageSettings.Landscape = PageSettings.mLandscape;

            currentPage = 0;
            currentRow = 0;

            p_LiabTotal = 1;
            p_EquityTotal = 1;
            // The chart page is printed only when the option is checked and CSV export is not.
            if (!CSVChk.Checked && ChartChk.Checked) { p_BSChart1 = 1; } else { p_BSChart1 = 0; }
            // Cursors and totals go back to zero here as well as in ok_but_Click, so a second
            // print from the same preview starts again from the top.
            row_i = 0;
            row_i3 = 0;
            for (int i = 1; i <= noYear; i++)
            {
                ColTotal1[i] = 0;
                ColTotal2[i] = 0;
                ColTotal3[i] = 0;
            }
            // New arrays drop any chart data from an earlier print run.
            seriesArray = new string[noYear + 1];
            pointsArray1 = new float[noYear + 1];
            pointsArray2 = new float[noYear + 1];
            pointsArray3 = new float[noYear + 1];
        }

        private void popDocument_EndPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Draws one page and sets HasMorePages. Each call prints the header, continues the Asset
        /// and Liability pass from row_i, prints any pending liability total, continues the Capital
        /// pass from row_i3, then the equity block, and finally the chart on a page of its own.
        /// When a row does not fit, it returns with HasMorePages true before changing any cursor or
        /// total, so the next call draws that row first.
        /// </summary>
        private void PrintBS(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Inch;

            // The height is measured in pixels and divided by DpiY to get inches. For example, 94
            // pixels at 600 dpi gives about 0.157 inch per row.
            g.PageUnit = GraphicsUnit.Pixel;
            SizeF stringSize = g.MeasureString("A", PageSettings.mTextFont);
            g.PageUnit = GraphicsUnit.Inch;
            PageSettings.mRowySpace = stringSize.Height / g.DpiY;

            // With A4 landscape and a row of 0.157 inch, (8.27 - 0.5 - 0.5) / 0.157 is about 46.3,
            // and Convert.ToInt32 rounds that to 46 rows.
            if (PageSettings.mLandscape)
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPaperWidth - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            else
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPagerHeight - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            // Below 15 rows the job ends on this page with the paper-size warning instead of
            // printing the report.
            if (PrintRowMax < 15)
            {
                e.HasMorePages = false;
                MessageBox.Show(DacMsgTxt[31, lang]);
                return;
            }

            int colChars = 0;
            float colx = 0;

            // The first 36 characters hold the account number and name. Each quarter adds 15
            // characters plus a space, so the columns start at 52, 68, 84 and 100 characters.
            colChars = 36;
            for (int i = 1; i <= noYear; i++)
            {
                colChars = colChars + 15 + 1;
                // calc_colSpace takes the running character count and returns the x position used
                // for that column.
                colx = libp.calc_colSpace(e, PageSettings, colChars);
                Colx[i] = new formatColX(colx, 15);
            }

            formatPrintText text;
            // Each page starts at the top with the header still to be drawn.
            Rowy = 0;
            print_head = true;

            string yr = "";

            string account = "";
            string account_type = "";
            int i1;
            double Account1 = 0;
            double Account2 = 0;
            double Account3 = 0;
            double Account4 = 0;

            // First pass. Only rows marked "B" in column 3 with type Asset or Liability in column
            // 8 are printed; other rows only move row_i on. account_type is a local variable, so
            // it starts empty on every page.
            while (row_i <= rowmax - 1)
            {
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }

                // Column 0 is both the printed account number and the key for the balance lookups.
                account = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "B")
                {
                    row_i = row_i + 1;
                }
                else if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Asset" && myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Liability")
                {
                    row_i = row_i + 1;
                }
                else
                {
                    // When the type changes after at least one row, the total of the previous type
                    // is printed. This runs before the new row's fit check, so the total is
                    // printed once even if that row then moves to the next page, where
                    // account_type starts empty again.
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != account_type && account_type.Length > 0)
                    {
                        currentRow = currentRow + 2;
                        Rowy = currentRow * PageSettings.mRowySpace;
                        // A rule from the first quarter column to 16 characters past the last one.
                        // The -0.05 inch offset places it just above the total's text.
                        libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy - 0.05f, 1);
                        if (account_type == "Asset")
                        {
                            // Total labels start at 19 characters, indented from the account
                            // column.
                            text = new formatPrintText(DacMsgTxt[18, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                            PrintText(e, text);
                            for (int i = 1; i <= noYear; i++)
                            {
                                text = new formatPrintText((string.Format("{0:#,0.00}", ColTotal1[i]).ToString()).PadLeft(Colx[i].mColWidth), PageSettings.mTextFont, Colx[i].mColx, Rowy);
                                PrintText(e, text);

                                // The asset total also feeds the chart. For "20230601" the label
                                // is "2023" + " Q" + 6/3, which gives "2023 Q2".
                                yr = PeriodCol[i].Substring(0, 4);
                                yr = yr + DacMsgTxt[30, lang];
                                yr = yr + (Convert.ToInt32(PeriodCol[i].Substring(4, 2)) / 3).ToString().Trim();
                                seriesArray[i] = yr;
                                pointsArray1[i] = (float)ColTotal1[i];
                            }
                            // Each total is followed by one blank row, since the step is two rows.
                            currentRow = currentRow + 2;
                            Rowy = currentRow * PageSettings.mRowySpace;
                        }
                        if (account_type == "Liability")
                        {
                            text = new formatPrintText(DacMsgTxt[19, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                            PrintText(e, text);
                            for (int i = 1; i <= noYear; i++)
                            {
                                text = new formatPrintText((string.Format("{0:#,0.00}", ColTotal2[i]).ToString()).PadLeft(Colx[i].mColWidth), PageSettings.mTextFont, Colx[i].mColx, Rowy);
                                PrintText(e, text);
                                pointsArray2[i] = (float)ColTotal2[i];
                            }
                            currentRow = currentRow + 2;
                            Rowy = currentRow * PageSettings.mRowySpace;
                            // Marks the liability total as printed, so the check after the loop
                            // does not print it again.
                            p_LiabTotal = 0;
                        }
                    }

                    Account1 = 0;
                    Account2 = 0;
                    Account3 = 0;
                    Account4 = 0;
                    account_type = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString();

                    // Each quarter is fetched with the same key as both start and end. The loop
                    // takes the first returned row whose column 2 equals the key and reads column
                    // 3 as the balance. With no match, or when the read does not return 1, the
                    // balance stays 0.
                    if (Database.ReadDataBSBal3(account, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account1 = Account1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account2 = Account2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[3], PeriodCol[3], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[3] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account3 = Account3 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[4], PeriodCol[4], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[4] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account4 = Account4 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    // Accounts that are zero in all four quarters are neither printed nor added to
                    // the totals.
                    if (Account1 == 0 && Account2 == 0 && Account3 == 0 && Account4 == 0)
                    {
                        row_i = row_i + 1;
                    }
                    else
                    {
                        currentRow = currentRow + 1;
                        Rowy = currentRow * PageSettings.mRowySpace;

                        // The row does not fit, so this returns before printing or moving row_i.
                        // The account is fetched again and printed near the top of the next page.
                        if (currentRow > PrintRowMax)
                        {
                            e.HasMorePages = true;
                            return;
                        }

                        text = new formatPrintText(account, PageSettings.mTextFont, 0, Rowy);
                        PrintText(e, text);
                        // The account name starts at 11 characters, after the account number.
                        text = new formatPrintText(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString(), PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                        PrintText(e, text);

                        // Amounts use thousands separators and two decimals, so 1234567.5 prints
                        // as "1,234,567.50" in a culture using commas and dots. They are padded on
                        // the left to 15 characters so the figures line up on the right of the
                        // column.
                        text = new formatPrintText((string.Format("{0:#,0.00}", Account1).ToString()).PadLeft(Colx[1].mColWidth), PageSettings.mTextFont, Colx[1].mColx, Rowy);
                        PrintText(e, text);
                        text = new formatPrintText((string.Format("{0:#,0.00}", Account2).ToString()).PadLeft(Colx[2].mColWidth), PageSettings.mTextFont, Colx[2].mColx, Rowy);
                        PrintText(e, text);
                        text = new formatPrintText((string.Format("{0:#,0.00}", Account3).ToString()).PadLeft(Colx[3].mColWidth), PageSettings.mTextFont, Colx[3].mColx, Rowy);
                        PrintText(e, text);
                        text = new formatPrintText((string.Format("{0:#,0.00}", Account4).ToString()).PadLeft(Colx[4].mColWidth), PageSettings.mTextFont, Colx[4].mColx, Rowy);
                        PrintText(e, text);

                        // Totals are added only after the row has been printed, which keeps them
                        // correct across page breaks.
                        if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Asset")
                        {
                            ColTotal1[1] = ColTotal1[1] + Account1;
                            ColTotal1[2] = ColTotal1[2] + Account2;
                            ColTotal1[3] = ColTotal1[3] + Account3;
                            ColTotal1[4] = ColTotal1[4] + Account4;
                        }
                        if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Liability")
                        {
                            ColTotal2[1] = ColTotal2[1] + Account1;
                            ColTotal2[2] = ColTotal2[2] + Account2;
                            ColTotal2[3] = ColTotal2[3] + Account3;
                            ColTotal2[4] = ColTotal2[4] + Account4;
                        }

                        row_i = row_i + 1;
                    }
                }
            }

            // The liability total is still pending when no asset row followed the liabilities. It
            // is printed here only if the last row handled on this page was a Liability row,
            // because account_type is reset on each new page.
            if (p_LiabTotal == 1)
            {
                // On a page where the first loop had nothing left to do, the header has not been
                // drawn yet.
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }
                if (account_type == "Liability")
                {
                    currentRow = currentRow + 2;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy - 0.05f, 1);
                    text = new formatPrintText(DacMsgTxt[19, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                    PrintText(e, text);
                    for (int i = 1; i <= noYear; i++)
                    {
                        text = new formatPrintText((string.Format("{0:#,0.00}", ColTotal2[i]).ToString()).PadLeft(Colx[i].mColWidth), PageSettings.mTextFont, Colx[i].mColx, Rowy);
                        PrintText(e, text);
                        pointsArray2[i] = (float)ColTotal2[i];
                    }

                    account_type = "";
                    currentRow = currentRow + 2;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    p_LiabTotal = 0;
                }
            }

            // Equity Total
            while (row_i3 <= rowmax - 1)
            {
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }

                // Second pass over the same table, for rows marked "B" with type Capital. It is
                // reached only after the first pass has reached rowmax, because a page break
                // inside the first loop returns before this point.
                account = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[0].ToString();

                if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[3].ToString() != "B")
                {
                    row_i3 = row_i3 + 1;
                }
                else if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() != "Capital")
                {
                    row_i3 = row_i3 + 1;
                }
                else
                {
                    Account1 = 0;
                    Account2 = 0;
                    Account3 = 0;
                    Account4 = 0;
                    account_type = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString();
                    if (Database.ReadDataBSBal3(account, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account1 = Account1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account2 = Account2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[3], PeriodCol[3], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[3] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account3 = Account3 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[4], PeriodCol[4], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[4] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account4 = Account4 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (Account1 == 0 && Account2 == 0 && Account3 == 0 && Account4 == 0)
                    {
                        row_i3 = row_i3 + 1;
                    }
                    else
                    {
                        currentRow = currentRow + 1;
                        Rowy = currentRow * PageSettings.mRowySpace;

                        // Same page break as in the first pass; row_i3 stays on this Capital
                        // account.
                        if (currentRow > PrintRowMax)
                        {
                            e.HasMorePages = true;
                            return;
                        }

                        text = new formatPrintText(account, PageSettings.mTextFont, 0, Rowy);
                        PrintText(e, text);
                        text = new formatPrintText(myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[1].ToString(), PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                        PrintText(e, text);

                        text = new formatPrintText((string.Format("{0:#,0.00}", Account1).ToString()).PadLeft(Colx[1].mColWidth), PageSettings.mTextFont, Colx[1].mColx, Rowy);
                        PrintText(e, text);
                        text = new formatPrintText((string.Format("{0:#,0.00}", Account2).ToString()).PadLeft(Colx[2].mColWidth), PageSettings.mTextFont, Colx[2].mColx, Rowy);
                        PrintText(e, text);
                        text = new formatPrintText((string.Format("{0:#,0.00}", Account3).ToString()).PadLeft(Colx[3].mColWidth), PageSettings.mTextFont, Colx[3].mColx, Rowy);
                        PrintText(e, text);
                        text = new formatPrintText((string.Format("{0:#,0.00}", Account4).ToString()).PadLeft(Colx[4].mColWidth), PageSettings.mTextFont, Colx[4].mColx, Rowy);
                        PrintText(e, text);

                        // Only Capital rows reach this branch, so every equity row that is printed
                        // is added to ColTotal3.
                        if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() == "Capital")
                        {
                            ColTotal3[1] = ColTotal3[1] + Account1;
                            ColTotal3[2] = ColTotal3[2] + Account2;
                            ColTotal3[3] = ColTotal3[3] + Account3;
                            ColTotal3[4] = ColTotal3[4] + Account4;
                        }

                        row_i3 = row_i3 + 1;
                    }
                }
            }
            // Final block: profit (loss), total equity, total liabilities plus equity, and the
            // registration note. p_EquityTotal lets it run only once per print.
            if (p_EquityTotal == 1)
            {
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }

                // The block needs the next row plus eight more. With currentRow at 40 and
                // PrintRowMax at 46, 41 + 8 = 49 is more than 46, so the whole block moves to a
                // new page. The decrement undoes the trial step.
                currentRow = currentRow + 1;
                if ((currentRow + 8) > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }
                currentRow = currentRow - 1;

                Account1 = 0;
                Account2 = 0;
                Account3 = 0;
                Account4 = 0;
                // Profit (loss) for the year is read from the balance table under the fixed
                // account key POP_PL, with the same per-quarter lookup as the account rows.
                account = "POP_PL";
                if (Database.ReadDataBSBal3(account, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)
                {
                    i1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i = 0; i <= i1 - 1; i++)
                    {
                        if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                        {
                            Account1 = Account1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                            break;
                        }
                    }
                }
                if (Database.ReadDataBSBal3(account, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)
                {
                    i1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i = 0; i <= i1 - 1; i++)
                    {
                        if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                        {
                            Account2 = Account2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                            break;
                        }
                    }
                }
                if (Database.ReadDataBSBal3(account, PeriodCol[3], PeriodCol[3], ref myDataSetBSBal) == 1)
                {
                    i1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i = 0; i <= i1 - 1; i++)
                    {
                        if (PeriodCol[3] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                        {
                            Account3 = Account3 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                            break;
                        }
                    }
                }
                if (Database.ReadDataBSBal3(account, PeriodCol[4], PeriodCol[4], ref myDataSetBSBal) == 1)
                {
                    i1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i = 0; i <= i1 - 1; i++)
                    {
                        if (PeriodCol[4] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                        {
                            Account4 = Account4 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                            break;
                        }
                    }
                }

                currentRow = currentRow + 1;

                Rowy = currentRow * PageSettings.mRowySpace;

                // This check comes before ColTotal3 is changed, so a retry on the next page does
                // not add the profit twice.
                if (currentRow > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }
                text = new formatPrintText("", PageSettings.mTextFont, 0, Rowy);
                PrintText(e, text);
                text = new formatPrintText(DacMsgTxt[21, lang], PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                PrintText(e, text);

                text = new formatPrintText((string.Format("{0:#,0.00}", Account1).ToString()).PadLeft(Colx[1].mColWidth), PageSettings.mTextFont, Colx[1].mColx, Rowy);
                PrintText(e, text);
                text = new formatPrintText((string.Format("{0:#,0.00}", Account2).ToString()).PadLeft(Colx[2].mColWidth), PageSettings.mTextFont, Colx[2].mColx, Rowy);
                PrintText(e, text);
                text = new formatPrintText((string.Format("{0:#,0.00}", Account3).ToString()).PadLeft(Colx[3].mColWidth), PageSettings.mTextFont, Colx[3].mColx, Rowy);
                PrintText(e, text);
                text = new formatPrintText((string.Format("{0:#,0.00}", Account4).ToString()).PadLeft(Colx[4].mColWidth), PageSettings.mTextFont, Colx[4].mColx, Rowy);
                PrintText(e, text);

                // Total equity is the Capital accounts plus profit (loss). The chart's third
                // series gets only the profit figures.
                ColTotal3[1] = ColTotal3[1] + Account1;
                ColTotal3[2] = ColTotal3[2] + Account2;
                ColTotal3[3] = ColTotal3[3] + Account3;
                ColTotal3[4] = ColTotal3[4] + Account4;
                pointsArray3[1] = (float)Account1;
                pointsArray3[2] = (float)Account2;
                pointsArray3[3] = (float)Account3;
                pointsArray3[4] = (float)Account4;

                currentRow = currentRow + 2;
                Rowy = currentRow * PageSettings.mRowySpace;
                // The rule above total equity sits 0.05 inch above the text, like the other total
                // rules.
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy - 0.05f, 1);
                text = new formatPrintText(DacMsgTxt[20, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text);
                for (int i = 1; i <= noYear; i++)
                {
                    text = new formatPrintText((string.Format("{0:#,0.00}", ColTotal3[i]).ToString()).PadLeft(Colx[i].mColWidth), PageSettings.mTextFont, Colx[i].mColx, Rowy);
                    PrintText(e, text);
                }

                account_type = "";

                currentRow = currentRow + 2;
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy - 0.05f, 1);
                text = new formatPrintText(DacMsgTxt[24, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text);
                for (int i = 1; i <= noYear; i++)
                {
                    // Liabilities plus equity for each quarter. For example, liabilities of 500.00
                    // and equity of 1,500.00 print as 2,000.00.
                    text = new formatPrintText((string.Format("{0:#,0.00}", ColTotal2[i] + ColTotal3[i]).ToString()).PadLeft(Colx[i].mColWidth), PageSettings.mTextFont, Colx[i].mColx, Rowy);
                    PrintText(e, text);
                }

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                // The closing rule is drawn 0.03 inch below the last total line.
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy + 0.03f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy + 0.03f, 8);

                // In unregistered mode the note goes on the same y as the closing rule, starting
                // at the first quarter column.
                if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    text = new formatPrintText("Please enter activation number to register system and remove this message", PageSettings.mTextFont, Colx[1].mColx, Rowy);
                    PrintText(e, text);
                }
                // Cleared before the chart check, so the next call skips this block.
                p_EquityTotal = 0;
                // The chart gets a page of its own: this reports one more page and stops. On the
                // next call both passes and this block are already finished, so control reaches
                // the chart code.
                if (p_BSChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // On the chart page the header is drawn only if p_LiabTotal is still 1, because both
            // loops are already exhausted there.
            if (p_BSChart1 == 1)
            {
                // The chart is built only now, once all totals and labels are final.
                DrawBSChart1();

                g.PageUnit = GraphicsUnit.Pixel;
                // Sizes are given in 1/600 inch and scaled by the device's dpi. At 600 dpi the box
                // is 300, 500, 6000 and 4000 pixels: an offset of 0.5 by about 0.83 inch, 10
                // inches wide and about 6.67 inches high. At 300 dpi each number is halved.
                Rectangle pictureRectangle = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                // The chart is drawn at the rectangle's size, not at the 75 by 24 size of the
                // control on the form.
                BSchart1.Printing.PrintPaint(g, pictureRectangle);
                p_BSChart1 = 0;
            }
            // Nothing is left to print, so the job ends after this page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws the page header starting at row 0 and leaves currentRow on the first free row for
        /// the body. Company lines come from row 0 of the company data, or fixed placeholder lines
        /// in unregistered mode. They are followed by the bold title, a blank row, the column
        /// headings and a rule.
        /// </summary>
        private void PrintHead(PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Inch;
            formatPrintText text;
            string print_text = "";

            // Starting again at 0 lets every page use the same row arithmetic from the top margin.
            currentRow = 0;
            Rowy = currentRow * PageSettings.mRowySpace;
            print_text = "1234567890123456789012345678901234567890123456789012345678901234567890123456789E12345678901234567890123456789012345678901234567890";
            float xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
            text = new formatPrintText(print_text, PageSettings.mTextFont, 0, Rowy);

            // Line 1
            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                // Unregistered mode means isRegSuccess is 0 and column 7 of the registration row
                // is 1. The chart title and the CSV header use the same test.
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                print_text = "Show Company Name";
                xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
                text = new formatPrintText(print_text, PageSettings.mTextFont, xPos, Rowy);
                PrintText(e, text);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                print_text = "Address";
                xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
                text = new formatPrintText(print_text, PageSettings.mTextFont, xPos, Rowy);
                PrintText(e, text);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                print_text = "for registered Version";
                xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
                text = new formatPrintText(print_text, PageSettings.mTextFont, xPos, Rowy);
                PrintText(e, text);
            }
            else
            {
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                // Column 1 is the company name, centred on the first row.
                print_text = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString(); ;
                xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
                text = new formatPrintText(print_text, PageSettings.mTextFont, xPos, Rowy);
                PrintText(e, text);
                // Column 2 is printed only when it is not blank, so the header's height varies.
                // The body follows currentRow rather than fixed positions.
                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    print_text = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString();
                    xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
                    text = new formatPrintText(print_text, PageSettings.mTextFont, xPos, Rowy);
                    PrintText(e, text);
                }

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                print_text = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString();
                xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
                text = new formatPrintText(print_text, PageSettings.mTextFont, xPos, Rowy);
                PrintText(e, text);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                print_text = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString();
                xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
                text = new formatPrintText(print_text, PageSettings.mTextFont, xPos, Rowy);
                PrintText(e, text);
                // Column 5 is also optional, like column 2.
                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    print_text = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString();
                    xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
                    text = new formatPrintText(print_text, PageSettings.mTextFont, xPos, Rowy);
                    PrintText(e, text);
                }
            }

            // Line 2
            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            print_text = DacMsgTxt[15, lang];
            xPos = libp.CenterText(e, PageSettings, print_text, PageSettings.mTextFont);
            text = new formatPrintText(print_text, PrintFontBold, xPos, Rowy);
            PrintText(e, text);

            // Line 3
            currentRow = currentRow + 2;
            // Leaves a blank row between the title and the column headings.
            Rowy = currentRow * PageSettings.mRowySpace;

            // Line 4
            print_text = DacMsgTxt[16, lang];
            text = new formatPrintText(print_text, PageSettings.mTextFont, 0, Rowy);
            PrintText(e, text);
            print_text = DacMsgTxt[17, lang];
            // Headings use the same x positions as the body: 0, 11 characters and the quarter
            // columns.
            text = new formatPrintText(print_text, PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
            PrintText(e, text);
            for (int i = 1; i <= noYear; i++)
            {
                // Stops at the first period that has not been set.
                if (PeriodCol[i] == null)
                {
                    break;
                }
                print_text = PeriodCol[i].Substring(0, 4);
                print_text = print_text + DacMsgTxt[30, lang];
                // The quarter number is the month divided by 3, so month 09 gives 3.
                print_text = print_text + (Convert.ToInt32(PeriodCol[i].Substring(4, 2)) / 3).ToString().Trim();
                // PadLeftEx receives the label and the column's 15-character width.
                print_text = Settings.PadLeftEx(print_text, Colx[i].mColWidth);
                text = new formatPrintText(print_text, PageSettings.mTextFont, Colx[i].mColx, Rowy);
                PrintText(e, text);
            }

            // Line 5
            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            // The rule runs from x 0 to 16 characters past the start of the last column, the same
            // right end as the total rules.
            libp.DrawLine(e, PageSettings, 0, Rowy + 0.03f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy + 0.03f, 12);

            // Line 6
            currentRow = currentRow + 1;
        }

        private void PrintText(PrintPageEventArgs e, formatPrintText text1)
        {
            // Every piece of text in this form is drawn through this call, which passes the shared
            // PageSettings to PrintHelper.
            libp.PrintText(e, PageSettings, text1);
        }

        /// <summary>
        /// Writes the report that PrintBS prints to export\BS_Quarter.CSV, in the same order:
        /// company lines, title, headings, the Asset and Liability pass with its totals, the
        /// Capital pass, then profit (loss), total equity and liabilities plus equity. It depends
        /// on ok_but_Click for PeriodCol, rowmax, row_i and row_i3, and resets the totals and flags
        /// itself. There is no paging, so each pass runs to the end in one go.
        /// </summary>
        private void printCSV()
        {
            // A relative path, resolved against the process's current directory. StreamWriter
            // replaces an existing file and throws DirectoryNotFoundException when the export
            // folder does not exist there.
            string CSVfile = "export\\BS_Quarter.CSV";
            string account = "";
            string account_type = "";

            int i1;
            double Account1 = 0;
            double Account2 = 0;
            double Account3 = 0;
            double Account4 = 0;

            // Both total blocks start as pending, as in BeginPrint.
            p_LiabTotal = 1;
            p_EquityTotal = 1;
            for (int i = 1; i <= noYear; i++)
            {
                ColTotal1[i] = 0;
                ColTotal2[i] = 0;
                ColTotal3[i] = 0;
            }

            // using closes and flushes the file before the confirmation message, and also when an
            // exception ends the export early.
            using (StreamWriter writer = new StreamWriter(CSVfile))
            {

                string print_text = "";

                if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    // Placeholder lines for unregistered mode, each written as one quoted field.
                    print_text = "\"Show Company Name\"";
                    writer.WriteLine(print_text);
                    print_text = "\"Address\"";
                    writer.WriteLine(print_text);
                    print_text = "\"for registered Version\"";
                    writer.WriteLine(print_text);
                }
                else
                {
                    // Company text is wrapped in quotes so that commas inside it stay in one
                    // field.
                    print_text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString() + "\"";
                    writer.WriteLine(print_text);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        print_text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString() + "\"";
                        writer.WriteLine(print_text);
                    }
                    print_text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString() + "\"";
                    writer.WriteLine(print_text);
                    print_text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString() + "\"";
                    writer.WriteLine(print_text);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                    {
                        print_text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString() + "\"";
                        writer.WriteLine(print_text);
                    }
                }

                // The title and the blank line after it take the place of the printed title row.
                print_text = DacMsgTxt[15, lang]; // Balance Sheet As At - Quarter
                writer.WriteLine(print_text);
                writer.WriteLine("");

                // Heading row: Account, Account Name, then one label for each quarter, every field
                // followed by a comma. For example, "...,2023 Q1,2023 Q2,2023 Q3,2023 Q4,".
                print_text = DacMsgTxt[16, lang] + ",";
                print_text = print_text + DacMsgTxt[17, lang] + ","; ;
                for (int i = 1; i <= noYear; i++)
                {
                    if (PeriodCol[i] == null)
                    {
                        break;
                    }
                    print_text = print_text + PeriodCol[i].Substring(0, 4);
                    print_text = print_text + DacMsgTxt[30, lang];
                    print_text = print_text + (Convert.ToInt32(PeriodCol[i].Substring(4, 2)) / 3).ToString().Trim() + ",";
                }
                writer.WriteLine(print_text);

                // Same selection and type-change rules as PrintBS. Here account_type lives for the
                // whole export, so a change of type is seen across the entire table rather than
                // page by page.
                while (row_i <= rowmax - 1)
                {
                    account = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "B")
                    {
                        row_i = row_i + 1;
                    }
                    else if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Asset" && myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Liability")
                    {
                        row_i = row_i + 1;
                    }
                    else
                    {
                        if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != account_type && account_type.Length > 0)
                        {
                            print_text = "";
                            if (account_type == "Asset")
                            {
                                // Total lines begin with an empty field so the label falls under
                                // Account Name, and a blank line follows each total.
                                print_text = ",";
                                print_text = print_text + DacMsgTxt[18, lang]; // Total Assets
                                print_text = print_text + ",";
                                for (int i = 1; i <= noYear; i++)
                                {
                                    // Each amount is quoted because the #,0.00 format inserts
                                    // commas. Unquoted, "1,234,567.50" would split into three
                                    // fields.
                                    print_text = print_text + "\"" + string.Format("{0:#,0.00}", ColTotal1[i]) + "\",";
                                }
                                writer.WriteLine(print_text);
                                writer.WriteLine("");
                            }
                            if (account_type == "Liability")
                            {
                                print_text = ",";
                                print_text = print_text + DacMsgTxt[19, lang]; // Total Liabilities
                                print_text = print_text + ",";
                                for (int i = 1; i <= noYear; i++)
                                {
                                    print_text = print_text + "\"" + string.Format("{0:#,0.00}", ColTotal2[i]) + "\",";
                                }
                                writer.WriteLine(print_text);
                                writer.WriteLine("");
                                // Marks the liability total as written, so the check after the
                                // loop skips it.
                                p_LiabTotal = 0;
                            }
                        }
                        Account1 = 0;
                        Account2 = 0;
                        Account3 = 0;
                        Account4 = 0;
                        account_type = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString();
                        // The same per-quarter lookup as PrintBS: the first balance row whose
                        // column 2 equals the key gives the amount, and otherwise the amount is 0.
                        if (Database.ReadDataBSBal3(account, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)
                        {
                            i1 = myDataSetBSBal.Tables[0].Rows.Count;
                            for (int i = 0; i <= i1 - 1; i++)
                            {
                                if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    Account1 = Account1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                        if (Database.ReadDataBSBal3(account, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)
                        {
                            i1 = myDataSetBSBal.Tables[0].Rows.Count;
                            for (int i = 0; i <= i1 - 1; i++)
                            {
                                if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    Account2 = Account2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                        if (Database.ReadDataBSBal3(account, PeriodCol[3], PeriodCol[3], ref myDataSetBSBal) == 1)
                        {
                            i1 = myDataSetBSBal.Tables[0].Rows.Count;
                            for (int i = 0; i <= i1 - 1; i++)
                            {
                                if (PeriodCol[3] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    Account3 = Account3 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                        if (Database.ReadDataBSBal3(account, PeriodCol[4], PeriodCol[4], ref myDataSetBSBal) == 1)
                        {
                            i1 = myDataSetBSBal.Tables[0].Rows.Count;
                            for (int i = 0; i <= i1 - 1; i++)
                            {
                                if (PeriodCol[4] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    Account4 = Account4 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }

                        // Accounts that are zero in all four quarters are left out of the file and
                        // the totals.
                        if (Account1 == 0 && Account2 == 0 && Account3 == 0 && Account4 == 0)
                        {
                            row_i = row_i + 1;
                        }
                        else
                        {
                            print_text = account + ",";
                            // This test reads only column 7 of the registration row, without
                            // isRegSuccess. When it is 1, the account name is replaced by fixed
                            // text.
                            if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                            {
                                print_text = print_text + "Show Account Name for registered Version" + ",";
                            }
                            else
                            {
                                print_text = print_text + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                            }
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account1) + "\",";
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account2) + "\",";
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account3) + "\",";
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account4) + "\",";
                            writer.WriteLine(print_text);

                            // Totals grow only for rows that were written, as in the printed
                            // report.
                            if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Asset")
                            {
                                ColTotal1[1] = ColTotal1[1] + Account1;
                                ColTotal1[2] = ColTotal1[2] + Account2;
                                ColTotal1[3] = ColTotal1[3] + Account3;
                                ColTotal1[4] = ColTotal1[4] + Account4;
                            }
                            if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Liability")
                            {
                                ColTotal2[1] = ColTotal2[1] + Account1;
                                ColTotal2[2] = ColTotal2[2] + Account2;
                                ColTotal2[3] = ColTotal2[3] + Account3;
                                ColTotal2[4] = ColTotal2[4] + Account4;
                            }

                            row_i = row_i + 1;
                        }
                    }
                }

                // As in PrintBS, this writes the liability total when no asset row followed the
                // liabilities.
                if (p_LiabTotal == 1)
                {
                    if (account_type == "Liability")
                    {
                        print_text = ",";
                        print_text = print_text + DacMsgTxt[19, lang]; // Total Liabilities 
                        print_text = print_text + ",";
                        for (int i = 1; i <= noYear; i++)
                        {
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", ColTotal2[i]) + "\",";
                        }
                        writer.WriteLine(print_text);
                        writer.WriteLine("");

                        account_type = "";
                        p_LiabTotal = 0;
                    }
                }

                // Equity Total
                while (row_i3 <= rowmax - 1)
                {
                    // Second pass over the whole table for Capital rows, written in the same
                    // layout as the first pass. ColTotal3 collects them for total equity.
                    account = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[0].ToString();

                    if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[3].ToString() != "B")
                    {
                        row_i3 = row_i3 + 1;
                    }
                    else if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() != "Capital")
                    {
                        row_i3 = row_i3 + 1;
                    }
                    else
                    {
                        Account1 = 0;
                        Account2 = 0;
                        Account3 = 0;
                        Account4 = 0;
                        account_type = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString();
                        if (Database.ReadDataBSBal3(account, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)
                        {
                            i1 = myDataSetBSBal.Tables[0].Rows.Count;
                            for (int i = 0; i <= i1 - 1; i++)
                            {
                                if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    Account1 = Account1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                        if (Database.ReadDataBSBal3(account, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)
                        {
                            i1 = myDataSetBSBal.Tables[0].Rows.Count;
                            for (int i = 0; i <= i1 - 1; i++)
                            {
                                if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    Account2 = Account2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                        if (Database.ReadDataBSBal3(account, PeriodCol[3], PeriodCol[3], ref myDataSetBSBal) == 1)
                        {
                            i1 = myDataSetBSBal.Tables[0].Rows.Count;
                            for (int i = 0; i <= i1 - 1; i++)
                            {
                                if (PeriodCol[3] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    Account3 = Account3 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                        if (Database.ReadDataBSBal3(account, PeriodCol[4], PeriodCol[4], ref myDataSetBSBal) == 1)
                        {
                            i1 = myDataSetBSBal.Tables[0].Rows.Count;
                            for (int i = 0; i <= i1 - 1; i++)
                            {
                                if (PeriodCol[4] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    Account4 = Account4 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }

                        if (Account1 == 0 && Account2 == 0 && Account3 == 0 && Account4 == 0)
                        {
                            row_i3 = row_i3 + 1;
                        }
                        else
                        {
                            print_text = account + ",";
                            if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                            {
                                print_text = print_text + "Show Account Name for registered Version" + ",";
                            }
                            else
                            {
                                print_text = print_text + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[1].ToString() + "\",";
                            }
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account1) + "\",";
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account2) + "\",";
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account3) + "\",";
                            print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account4) + "\",";
                            writer.WriteLine(print_text);

                            if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() == "Capital")
                            {
                                ColTotal3[1] = ColTotal3[1] + Account1;
                                ColTotal3[2] = ColTotal3[2] + Account2;
                                ColTotal3[3] = ColTotal3[3] + Account3;
                                ColTotal3[4] = ColTotal3[4] + Account4;
                            }

                            row_i3 = row_i3 + 1;
                        }
                    }
                }
                // Runs once per export and writes profit (loss), total equity and liabilities plus
                // equity.
                if (p_EquityTotal == 1)
                {
                    Account1 = 0;
                    Account2 = 0;
                    Account3 = 0;
                    Account4 = 0;
                    // Profit (loss) comes from the fixed balance key POP_PL, looked up like an
                    // ordinary account.
                    account = "POP_PL";
                    if (Database.ReadDataBSBal3(account, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account1 = Account1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account2 = Account2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[3], PeriodCol[3], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[3] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account3 = Account3 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                    if (Database.ReadDataBSBal3(account, PeriodCol[4], PeriodCol[4], ref myDataSetBSBal) == 1)
                    {
                        i1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= i1 - 1; i++)
                        {
                            if (PeriodCol[4] == myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                Account4 = Account4 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    print_text = ",";
                    print_text = print_text + DacMsgTxt[21, lang] + ","; //  Profit (Loss) Current Yr. 
                    print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account1) + "\",";
                    print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account2) + "\",";
                    print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account3) + "\",";
                    print_text = print_text + "\"" + string.Format("{0:#,0.00}", Account4) + "\",";
                    writer.WriteLine(print_text);

                    // Profit (loss) joins ColTotal3 before total equity is written, which matches
                    // the printed report.
                    ColTotal3[1] = ColTotal3[1] + Account1;
                    ColTotal3[2] = ColTotal3[2] + Account2;
                    ColTotal3[3] = ColTotal3[3] + Account3;
                    ColTotal3[4] = ColTotal3[4] + Account4;

                    print_text = ",";
                    print_text = print_text + DacMsgTxt[20, lang] + ","; //  Total Equity
                    for (int i = 1; i <= noYear; i++)
                    {
                        print_text = print_text + "\"" + string.Format("{0:#,0.00}", ColTotal3[i]) + "\",";
                    }
                    writer.WriteLine(print_text);
                    writer.WriteLine("");
                    account_type = "";

                    print_text = ",";
                    print_text = print_text + DacMsgTxt[24, lang] + ","; //  Total Liabilities plus Equity
                    for (int i = 1; i <= noYear; i++)
                    {
                        // Sums liabilities and equity per quarter, with the same format and
                        // quoting as the other amounts.
                        print_text = print_text + "\"" + string.Format("{0:#,0.00}", ColTotal2[i] + ColTotal3[i]) + "\",";
                    }
                    writer.WriteLine(print_text);

                    // Applies only while isRegSuccess is 0. A column 7 of 1 adds the registration
                    // note. Then the registration row is read again into myDataSetRegistration,
                    // which also replaces what later prints and exports in this form see.
                    if (isRegSuccess == 0)
                    {
                        if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                        {
                            print_text = "Please enter activation number to register system , and remove this message";
                            writer.WriteLine(print_text);
                        }
                        if (Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
                        {
                            // When the freshly read column 7 is 0, a copy of the row is written
                            // back with column 0 set to 1, column 1 to 0 and column 5 one higher.
                            // Each such export therefore raises column 5 by one.
                            if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0)
                            {
                                // NewRow gives a row with the table's schema that is not added to
                                // the table; it is only passed to UpdateDataRegistration.
                                DataRow tmp1 = myDataSetRegistration.Tables[0].NewRow();
                                tmp1[0] = 1;
                                tmp1[1] = 0;
                                tmp1[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                                tmp1[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                                tmp1[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                                // The (int) unboxing needs column 5 to hold a boxed int, as column
                                // 7 does in the tests above; any other type throws
                                // InvalidCastException.
                                tmp1[5] = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5] + 1;
                                tmp1[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                                tmp1[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                                tmp1[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();
                                Database.UpdateDataRegistration(false, tmp1);
                            }
                        }
                    }
                    p_EquityTotal = 0;
                }
            }

            // In English this reads "CSV File export\BS_Quarter.CSV was saved !!!", showing the
            // relative path.
            MessageBox.Show(DacMsgTxt[22, lang] + CSVfile + DacMsgTxt[23, lang]);
        }

        /// <summary>
        /// Rebuilds the hidden chart from the arrays that PrintBS filled: two titles, then three
        /// column series over the quarter labels for assets, liabilities and profit (loss). Titles
        /// and series are cleared first, so printing again does not stack old data on the chart.
        /// </summary>
        public void DrawBSChart1()
        {
            BSchart1.Titles.Clear();
            BSchart1.Series.Clear();
            // ResetAutoValues drops the values the chart worked out for the previous data, so the
            // new series are scaled afresh.
            BSchart1.ResetAutoValues();

            string cmpyname = "";

            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                cmpyname = "Show Company Name for registered Version";
            }
            else
            {
                cmpyname = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }
            // Titles stack in the order they are added: the company line, or the placeholder text,
            // above the report title.
            BSchart1.Titles.Add(cmpyname); // Show Company Name for registered Version
            BSchart1.Titles.Add(DacMsgTxt[15, lang]); // Balance Sheet As At - Quarter

            // Series names must be unique within the chart. Messages 18, 19 and 21 differ in every
            // language, so adding the three series does not clash.
            Series BSseries1 = new Series(DacMsgTxt[18, lang]); // Total Assets
            // Index 0 is unused, and the loop stops at the first null label. If the asset total
            // row was never printed in this run, seriesArray is all null and no points are added
            // to any series.
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                // The X values are the label strings, so each column is labelled with its quarter,
                // such as "2023 Q1".
                BSseries1.Points.AddXY(seriesArray[i], pointsArray1[i]);
            }
            BSseries1.ChartType = SeriesChartType.Column;
            BSchart1.Series.Add(BSseries1);

            Series BSseries2 = new Series(DacMsgTxt[19, lang]); // Total Liabilities
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                BSseries2.Points.AddXY(seriesArray[i], pointsArray2[i]);
            }
            BSseries2.ChartType = SeriesChartType.Column;
            BSchart1.Series.Add(BSseries2);

            // The third series carries only the POP_PL profit (loss) figures, not total equity.
            Series BSseries3 = new Series(DacMsgTxt[21, lang]); // Profit (Loss) Current Yr.
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                BSseries3.Points.AddXY(seriesArray[i], pointsArray3[i]);
            }
            BSseries3.ChartType = SeriesChartType.Column;
            BSchart1.Series.Add(BSseries3);
        }
    }
}
