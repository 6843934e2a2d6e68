/*
 * Builds a two-year balance sheet comparison for two year ends entered as YYYYMM. It produces
 * either a paged print, with optional preview and an optional chart page, or a CSV file. The OK
 * handler turns both inputs into period keys in PeriodCol and resets the account cursors, then
 * calls printCSV or starts the PrintDocument. That document's BeginPrint handler resets totals and
 * flags, and its PrintPage handler calls PrintBS once per page. PrintBS and printCSV each walk the
 * account table twice: first asset and liability rows with a subtotal at each change of type, then
 * capital rows followed by current-year profit, equity and combined totals. Paging state is kept
 * in fields, so each PrintPage call resumes where the previous page stopped.
 */
using System;
using WindowsFormsApplication5.Models;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Globalization;
using System.ComponentModel;

using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Printing;
using System.Drawing;


namespace WindowsFormsApplication5
{

    public partial class FormBS2Year : Form
    {
        /// <summary>
        /// The form passed to the constructor; FormBS2Year_FormClosing shows it again when this
        /// form closes.
        /// </summary>
        public Form0 Form0;

        /// <summary>
        /// Created and connected in FormBS2Year_Load; every company, account, balance and
        /// registration read below goes through it.
        /// </summary>
        public DatabaseAccess Database;
        public XmlSettingsHelper Settings;
        /// <summary>
        /// Print helper, also created in Load. It converts character counts into page positions and
        /// draws the text and lines for PrintBS and PrintHead.
        /// </summary>
        public PrintHelper libp;

        /// <summary>
        /// Localised text table indexed as [message number, lang]. The constructor fills rows 1 to
        /// 27 in columns 1 to 3: English first, then two Chinese variants. Row 0 and column 0 are
        /// never assigned and stay null.
        /// </summary>
        public string[,] DacMsgTxt = new string[31, 4];
        /// <summary>
        /// Company details; PrintHead, printCSV and DrawBSChart1 read columns 1 to 5 of row 0, so
        /// ok_but_Click refuses to run when this table has no rows.
        /// </summary>
        public DataSet myDataSetCoInfo;
        public DataSet myDataSetRegistration;
        /// <summary>
        /// Account table filled by ReadDataCOAcc3. Column 0 is the account code, column 1 the name,
        /// column 3 must be "B" for a row to be used, and column 8 is the account type ("Asset",
        /// "Liability" or "Capital").
        /// </summary>
        public DataSet myDataSetCOAcc;
        /// <summary>
        /// Reused by every balance lookup, so its contents belong only to the most recent
        /// ReadDataBSBal3 call.
        /// </summary>
        public DataSet myDataSetBSBal;
        /// <summary>
        /// Read from DDR.xml in Load and used as the second index of DacMsgTxt. Only 1, 2 and 3
        /// have text; a value outside 0 to 3 makes the index throw.
        /// </summary>
        public int lang;
        /// <summary>
        /// Copied from column 1 of the first registration row when that read returns 1; otherwise
        /// it keeps its default of 0.
        /// </summary>
        public int isRegSuccess;
        /// <summary>
        /// A value of 1 in DDR.xml pre-ticks the chart box when the form loads.
        /// </summary>
        public int ChartChkSel;

        /// <summary>
        /// Number of compared year ends. Every per-year array is sized noYear + 1 and used from
        /// index 1. The comparison code also reads indexes 1 and 2 directly.
        /// </summary>
        public static int noYear = 2;

        public string CrLf = "\r\n";
        /// <summary>
        /// Column position and width for each year's amounts; PrintBS recomputes them at the start
        /// of every page.
        /// </summary>
        public formatColX[] Colx = new formatColX[noYear + 1];
        /// <summary>
        /// Period keys "YYYYMM01" for year 1 and year 2, built in ok_but_Click. They are passed to
        /// ReadDataBSBal3 and cut into "MM/YYYY" labels for headings and chart points.
        /// </summary>
        public string[] PeriodCol = new string[noYear + 1];
        /// <summary>
        /// Points at the 10 pt Courier New font set in the constructor. Because that font is
        /// monospaced, padding a string to a character count lines the amounts up in columns.
        /// </summary>
        public Font PrintFont;
        public Font PrintFontBold;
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
        /// Layout for the current print job, rebuilt in popDocument_BeginPrint. PrintBS adds the
        /// row height (mRowySpace) on every page.
        /// </summary>
        public popPageSettings PageSettings;
        /// <summary>
        /// Set to true at the start of each PrintBS call, so the first row, total or profit block
        /// printed on a page writes the page header first.
        /// </summary>
        private bool print_head = true;
        /// <summary>
        /// Row counter on the current page. PrintHead resets it to 0, and Rowy is always currentRow
        /// times the row height in inches.
        /// </summary>
        public int currentPage;
        public int currentRow;
        /// <summary>
        /// Number of rows that fit on a page, computed on every page from the paper height and the
        /// font height.
        /// </summary>
        public int PrintRowMax;
        /// <summary>
        /// Stays 1 until the liabilities subtotal has been printed. This keeps the subtotal from
        /// repeating when printing runs over several pages.
        /// </summary>
        public int p_LiabTotal;
        /// <summary>
        /// Stays 1 until the profit, equity and combined totals block has been printed. That block
        /// prints once, after the capital pass ends.
        /// </summary>
        public int p_EquityTotal;
        /// <summary>
        /// Set to 1 in BeginPrint when the chart is wanted. It is cleared once the chart has been
        /// drawn on its own final page.
        /// </summary>
        public int p_BSChart1;
        public float Rowy;
        /// <summary>
        /// Index of the next account row to examine in the asset/liability pass. It survives
        /// between pages so the next page resumes at the row that did not fit.
        /// </summary>
        private int row_i;
        /// <summary>
        /// Separate cursor for the capital pass over the same table, so equity rows always follow
        /// the liabilities whatever the table order.
        /// </summary>
        private int row_i3;
        private int rowmax;
        /// <summary>
        /// Running totals per year: ColTotal1 for assets, ColTotal2 for liabilities, ColTotal3 for
        /// capital plus current-year profit.
        /// </summary>
        public double[] ColTotal1 = new double[noYear + 1];
        public double[] ColTotal2 = new double[noYear + 1];
        public double[] ColTotal3 = new double[noYear + 1];

        /// <summary>
        /// Chart category labels ("MM/YYYY"). They are filled only when the asset subtotal prints;
        /// DrawBSChart1 stops at the first null label.
        /// </summary>
        string[] seriesArray = new string[noYear + 1];
        /// <summary>
        /// Chart values: assets, liabilities, and the current-year profit alone, each indexed by
        /// year like ColTotal1.
        /// </summary>
        float[] pointsArray1 = new float[noYear + 1];
        float[] pointsArray2 = new float[noYear + 1];
        float[] pointsArray3 = new float[noYear + 1];

        /// <summary>
        /// The print job used for both preview and direct printing. Its events are wired in the
        /// constructor, and Dispose releases it together with the fonts.
        /// </summary>
        System.Drawing.Printing.PrintDocument popDocument = new System.Drawing.Printing.PrintDocument();
        PrintHelper.MyPrintPreviewDialog popPrintPreview = new PrintHelper.MyPrintPreviewDialog();

        /// <summary>
        /// Builds the controls, fills the message table in all three languages, wires the print
        /// events and creates the fonts. Database work waits until Load.
        /// </summary>
        public FormBS2Year(Form0 Form0)
        {
            InitializeComponent();
            this.Form0 = Form0;

            // Each message number has one text per language column. Load and the print code pick
            // the column with lang.
            DacMsgTxt[1, 1] = "Balance Sheet Year End 1";
            DacMsgTxt[1, 2] = "資產負債表 年結 1";
            DacMsgTxt[1, 3] = "資產負债表 年結 1";

            DacMsgTxt[2, 1] = "Balance Sheet Year End 2";
            DacMsgTxt[2, 2] = "資產負債表 年結 2";
            DacMsgTxt[2, 3] = "資產負债表 年結 2";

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

            DacMsgTxt[8, 1] = "Warning: BS Year End missing  !!!";
            DacMsgTxt[8, 2] = "警告：沒有資產負債表 年結  !!!";
            DacMsgTxt[8, 3] = "警告：没有資產負债表 年結  !!!";

            DacMsgTxt[9, 1] = "Warning: No Copmany Data  !!!";
            DacMsgTxt[9, 2] = "警告：沒有公司資料  !!!";
            DacMsgTxt[9, 3] = "警告：没有公司资料  !!!";

            DacMsgTxt[10, 1] = "Input YYYYMM format";
            DacMsgTxt[10, 2] = "輸入 YYYYMM 格式";
            DacMsgTxt[10, 3] = "输入 YYYYMM 格式";

            DacMsgTxt[11, 1] = "Warning: Pleae Input YYYYMM format  !!!";
            DacMsgTxt[11, 2] = "警告：請輸入 YYYYMM 格式  !!!";
            DacMsgTxt[11, 3] = "警告：请输入 YYYYMM 格式  !!!";

            DacMsgTxt[12, 1] = "Warning: BS Year End 2  missing  !!!";
            DacMsgTxt[12, 2] = "警告：沒有資產負債表 年結 2  !!!";
            DacMsgTxt[12, 3] = "警告：没有資產負债表 年結 2  !!!";

            DacMsgTxt[13, 1] = "Warning: BS Year End Invalid  !!!";
            DacMsgTxt[13, 2] = "警告：資產負債表 年結 不正確  !!!";
            DacMsgTxt[13, 3] = "警告：資產負债表 年結不正确  !!!";

            DacMsgTxt[14, 1] = "";
            DacMsgTxt[14, 2] = "";
            DacMsgTxt[14, 3] = "";

            DacMsgTxt[15, 1] = "Balance Sheet As At Compare with 2 Year End";
            DacMsgTxt[15, 2] = "資產負債表 截至 比較兩個年度狀況";
            DacMsgTxt[15, 3] = "资产负债表 截至 比较两个年度状况";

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

            DacMsgTxt[26, 1] = "Warning: Paper Size Problem , Please check  !!!";
            DacMsgTxt[26, 2] = "警告：紙張大小問題, 請檢查 !!!";
            DacMsgTxt[26, 3] = "警告：纸张大小问题, 请检查  !!!";

            DacMsgTxt[27, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[27, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[27, 3] = "警告：请先注册 !!!";

            // PrintPage fires once per page until PrintBS leaves HasMorePages false. BeginPrint
            // fires first for each job and resets the paging state.
            popDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
            popDocument.BeginPrint += new PrintEventHandler(popDocument_BeginPrint);
            popDocument.EndPrint += new PrintEventHandler(popDocument_EndPrint);
            popDocument.DocumentName = "BS_2Year";

            // The preview renders pages through the same document, so preview and direct print
            // share one code path.
            popPrintPreview.Document = popDocument;
            popPrintPreview.WindowState = FormWindowState.Maximized;

            // All fonts are Courier New in points, from 5 to 15. Only the 10 pt pair is used as
            // print fonts here.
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

            PrintFont = SysFont10;
            PrintFontBold = SysFont10Bold;
        }

        /// <summary>
        /// Connects to the database, reads the language and chart preference from DDR.xml,
        /// localises the controls and loads company, account and registration data. All of this is
        /// needed before OK can produce output.
        /// </summary>
        private void FormBS2Year_Load(object sender, EventArgs e)
        {
            Database = new DatabaseAccess();
            Settings = new XmlSettingsHelper();
            libp = new PrintHelper();

            // The configuration is read before connecting, since connectdb runs after it.
            Database.ReadConfig();
            Database.connectdb();

            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            ChartChkSel = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));

            // Control captions come from the same message rows that the constructor fills.
            label1.Text = DacMsgTxt[1, lang];
            label2.Text = DacMsgTxt[2, lang];

            ok_but.Text = DacMsgTxt[3, lang];
            cancel_but.Text = DacMsgTxt[4, lang];

            PreviewChk.Text = DacMsgTxt[5, lang];
            CSVChk.Text = DacMsgTxt[6, lang];
            ChartChk.Text = DacMsgTxt[7, lang];

            textBox1.Text = "";
            textBox2.Text = "";
            // Ticking preview also runs PreviewChk_CheckedChanged, which clears CSVChk; CSV is
            // then set false explicitly as well.
            PreviewChk.Checked = true;
            CSVChk.Checked = false;
            ChartChk.Checked = false;
            if (ChartChkSel == 1)
            {
                ChartChk.Checked = true;
            }
            StatusBar.Text = "";
            // The chart control is never shown on the form; its image is only painted onto the
            // printed chart page.
            BSchart1.Visible = false;
            Database.ReadDataCoInfo(ref myDataSetCoInfo);

            Database.ReadDataCOAcc3(ref myDataSetCOAcc);

            // Get Regsitration
            if (Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
            {
                // Unboxing with an (int) cast needs the column's stored value to be an Int32
                // exactly; any other numeric type throws.
                isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
            }
        }
        /// <summary>
        /// Brings the opening form back into view whenever this form closes, whether by Cancel or
        /// by the window's close box.
        /// </summary>
        private void FormBS2Year_FormClosing(Object sender, FormClosingEventArgs e)
        {
            Form0.Show();
        }

        /// <summary>
        /// Runs the report. It checks both year ends, builds the period keys, resets the row
        /// cursors, then writes the CSV or prints (previewed or direct).
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
            string s1 = textBox1.Text;
            string s2 = textBox2.Text;
            // Both periods are required; if either is empty, a single missing-year-end message is
            // shown.
            if (s1.Length == 0 || s2.Length == 0)
            {
                MessageBox.Show(DacMsgTxt[8, lang]);
                return;
            }
            // The order and span of the periods are checked again, since textBox2 is not
            // validated again when textBox1 is changed after it.
            CancelEventArgs chk = new CancelEventArgs();
            textBox2_Validating(textBox2, chk);
            if (chk.Cancel)
            {
                return;
            }
            // Example: "202312" becomes 202312, then "202312" through the six-digit format, plus
            // "01", giving the key "20231201". The "000000" format pads any shorter number with
            // leading zeros.
            int i1 = Convert.ToInt32(s1);
            PeriodCol[1] = i1.ToString("000000") + "01";
            i1 = Convert.ToInt32(s2);
            PeriodCol[2] = i1.ToString("000000") + "01";

            // The header and CSV read company row 0, so output stops here if the company table is
            // empty.
            if (myDataSetCoInfo.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(DacMsgTxt[9, lang]);
                return;
            }

            // Both cursors start at the first account. printCSV depends on this reset, and
            // BeginPrint repeats it for each print job.
            rowmax = myDataSetCOAcc.Tables[0].Rows.Count;
            row_i = 0;
            row_i3 = 0;
            Cursor.Current = Cursors.WaitCursor;

            // With CSV ticked, only the file is written and nothing is printed.
            if (CSVChk.Checked)
            {
                printCSV();

                Cursor.Current = Cursors.Default;

                return;
            }

            // Header is requested before printing starts; PrintBS also sets it at the top of each
            // page.
            print_head = true;
            if (PreviewChk.Checked)
            {
                // ShowDialog blocks until the preview closes. The preview runs the document to
                // render pages, which raises BeginPrint and PrintPage.
                popPrintPreview.ShowDialog();
            }
            else
            {
                // Sends the document straight to the default printer settings of popDocument with
                // no dialog.
                popDocument.Print();
            }

            Cursor.Current = Cursors.Default;
        }

        private void cancel_but_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Shows the YYYYMM format hint and selects any existing text so typing replaces it.
        /// </summary>
        void textBox1_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, lang];
            if (textBox1.Text.Length > 0)
            {
                textBox1.SelectionStart = 0;
                textBox1.SelectionLength = textBox1.Text.Length;
            }
        }
        /// <summary>
        /// Accepts an empty box. Otherwise it needs exactly six characters forming a real year and
        /// month, and cancels focus change with a warning when they do not.
        /// </summary>
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            string s1 = textBox1.Text;

            if (s1.Length == 0)
            {
                return;
            }
            if (s1.Length != 6)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            // Example: "202313" becomes "2023/13/01", which ParseExact rejects because there is no
            // month 13. "2023ab" fails the same way.
            s1 = s1.Substring(0, 4) + "/" + s1.Substring(4, 2) + "/01";
            try
            {
                DateTime d1 = DateTime.ParseExact(s1, "yyyy/MM/dd",
                                            CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            // Clears the format hint once the value is accepted.
            StatusBar.Text = "";
        }
        /// <summary>
        /// Turns Enter into Tab so the cursor moves on and Validating runs.
        /// </summary>
        void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// Same hint and select-all behaviour as the first box.
        /// </summary>
        void textBox2_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, lang];
            if (textBox2.Text.Length > 0)
            {
                textBox2.SelectionStart = 0;
                textBox2.SelectionLength = textBox2.Text.Length;
            }
        }
        /// <summary>
        /// Checks the second year end, and also ok_but_Click calls it directly. An empty box passes
        /// only if the first box is empty too. A value must be six characters forming a valid
        /// month, strictly later than the first year end.
        /// </summary>
        private void textBox2_Validating(object sender, CancelEventArgs e)
        {
            string s1 = textBox1.Text;
            string s2 = textBox2.Text;
            // Both dates start as now. d1 is replaced only when the first box has text, and the
            // order check below is skipped when it does not.
            DateTime d1 = DateTime.Now;
            DateTime d2 = DateTime.Now;

            if (s2.Length == 0)
            {
                if (textBox1.Text.Length == 0)
                {
                    return;
                }
                else
                {
                    e.Cancel = true;
                    MessageBox.Show(DacMsgTxt[12, lang]);
                    return;
                }
            }
            if (s2.Length != 6)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }

            if (s1.Length != 0)
            {
                s1 = s1.Substring(0, 4) + "/" + s1.Substring(4, 2) + "/01";
            }

            s2 = s2.Substring(0, 4) + "/" + s2.Substring(4, 2) + "/01";
            try
            {
                if (s1.Length != 0)
                {
                    d1 = DateTime.ParseExact(s1, "yyyy/MM/dd",
                                                CultureInfo.InvariantCulture);
                }
                d2 = DateTime.ParseExact(s2, "yyyy/MM/dd",
                                            CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            // Example: first "202212", second "202312" passes. Equal values such as "202312" and
            // "202312" give CompareTo 0 and are rejected, as is any earlier second date.
            if (s1.Length != 0 && d2.CompareTo(d1) <= 0)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[13, lang]);
                return;
            }

            StatusBar.Text = "";
        }
        void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Preview and CSV exclude each other; ticking preview clears CSV.
        /// </summary>
        private void PreviewChk_CheckedChanged(object sender, EventArgs e)
        {
            if (PreviewChk.Checked)
            {
                CSVChk.Checked = false;
            }
        }

        /// <summary>
        /// Ticking CSV clears preview and disables the chart box, because the CSV holds no chart.
        /// Unticking re-enables the chart box.
        /// </summary>
        private void CSVChk_CheckedChanged(object sender, EventArgs e)
        {
            if (CSVChk.Checked)
            {
                PreviewChk.Checked = false;
                ChartChk.Enabled = false;
            }
            else
            {
                ChartChk.Enabled = true;
            }
        }

        /// <summary>
        /// Called once per page; PrintBS sets HasMorePages to decide whether another call follows.
        /// </summary>
        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            PrintBS(e);
        }

        /// <summary>
        /// Prepares a print job: A4 landscape layout, fixed margins, reset paging flags, cursors,
        /// totals and chart arrays. Each preview or print restarts from the first account.
        /// </summary>
        private void popDocument_BeginPrint(Object sender, EventArgs e)
        {
            // Create PageSettings

            PageSettings = new popPageSettings();
            PageSettings.mPaperSize = "A4";
            PageSettings.mTextFont = PrintFont;
            PageSettings.mLandscape = true;

            // If the default paper is not A4, the printer's list is searched by name and the first
            // match is used. With no match, the default paper stays.
            if (popDocument.DefaultPageSettings.PaperSize.PaperName != PageSettings.mPaperSize)
            {
                for (int i1 = 0; i1 <= (popDocument.PrinterSettings.PaperSizes.Count - 1); i1++)
                {
                    if (popDocument.PrinterSettings.PaperSizes[i1].PaperName == PageSettings.mPaperSize)
                    {
                        popDocument.DefaultPageSettings.PaperSize = popDocument.PrinterSettings.PaperSizes[i1];
                        break;
                    }
                }
            }

            // The printer reports margins and paper size in hundredths of an inch; dividing by 100
            // gives inches, the unit PrintBS draws in.
            PageSettings.mleftMargin = popDocument.DefaultPageSettings.Margins.Left / 100f;
            PageSettings.mrightMargin = popDocument.DefaultPageSettings.Margins.Right / 100f;
            PageSettings.mtopMargin = popDocument.DefaultPageSettings.Margins.Top / 100f;
            PageSettings.mbottomMargin = popDocument.DefaultPageSettings.Margins.Bottom / 100f;
            PageSettings.mPaperWidth = popDocument.DefaultPageSettings.PaperSize.Width / 100f;
            PageSettings.mPagerHeight = popDocument.DefaultPageSettings.PaperSize.Height / 100f;

            // These fixed margins in inches replace the printer margins read just above, and they
            // are what the layout uses.
            PageSettings.mleftMargin = 0.15f;
            PageSettings.mrightMargin = 0.10f;
            PageSettings.mtopMargin = 0.5f;
            PageSettings.mbottomMargin = 0.5f;

            // Landscape is set on the document's page settings, so each page is printed turned.
            popDocument.DefaultPageSettings.Landscape = PageSettings.mLandscape;

            // Counters and total flags start fresh; p_LiabTotal and p_EquityTotal at 1 mean those
            // totals are still to print.
            currentPage = 0;
            currentRow = 0;
            p_LiabTotal = 1;
            p_EquityTotal = 1;
            // The chart is printed only if its box is ticked and CSV export is not chosen.
            if (!CSVChk.Checked && ChartChk.Checked)
            {
                p_BSChart1 = 1;
            }
            else
            {
                p_BSChart1 = 0;
            }

            // Cursors are reset again here, so printing again from the preview starts at the first
            // account.
            row_i = 0;
            row_i3 = 0;
            for (int i1 = 1; i1 <= noYear; i1++)
            {
                ColTotal1[i1] = 0;
                ColTotal2[i1] = 0;
                ColTotal3[i1] = 0;
            }

            // New chart arrays clear values left over from an earlier job.
            seriesArray = new string[noYear + 1];
            pointsArray1 = new Single[noYear + 1];
            pointsArray2 = new Single[noYear + 1];
            pointsArray3 = new Single[noYear + 1];

        }

        private void popDocument_EndPrint(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws one page. It sizes rows and columns, then resumes the asset/liability pass at
        /// row_i and the capital pass at row_i3. It prints the profit and total block once, then
        /// the chart page if one is wanted. It returns with HasMorePages true whenever a row or
        /// block does not fit.
        /// </summary>
        private void PrintBS(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Inch;


            // The text height is measured in pixels and divided by the vertical DPI to get row
            // height in inches. Example: 17 pixels at 100 DPI gives 0.17 inch per row.
            g.PageUnit = GraphicsUnit.Pixel;
            SizeF fs = g.MeasureString("A", PageSettings.mTextFont);
            g.PageUnit = GraphicsUnit.Inch;
            PageSettings.mRowySpace = fs.Height / g.DpiY;

            // In landscape the paper's width runs down the page, so the width is used as the
            // usable height. Example: 11.69 in minus 1.0 in of margins, divided by 0.17, rounds to
            // 63 rows.
            if (PageSettings.mLandscape)
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPaperWidth - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            else
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPagerHeight - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            // With fewer than 15 rows per page, printing stops after a paper-size warning.
            if (PrintRowMax < 15)
            {
                e.HasMorePages = false;
                MessageBox.Show(DacMsgTxt[26, lang]);
                return;
            }

            int colChars = 0;
            float colSpace = 0;

            // The account columns take 36 characters, and each year adds 15 plus one separator.
            // Year 1 is placed at the position for 52 characters and year 2 at 68, each 15
            // characters wide.
            colChars = 36;
            for (int i1 = 1; i1 <= noYear; i1++)
            {
                colChars = colChars + 15 + 1;
                colSpace = libp.calc_colSpace(e, PageSettings, colChars);
                Colx[i1] = new formatColX(colSpace, 15);
            }

            string s1 = "";
            // Rowy and the header flag restart on every page; currentRow is reset when the header
            // prints.
            Rowy = 0;
            print_head = true;
            string s2 = "";
            // Local, so it starts empty on every page. A subtotal already printed before a page
            // break is therefore not printed again for the row that moved to the new page.
            string pre_type = "";
            double d1 = 0;
            double d2 = 0;
            double d3 = 0;
            formatPrintText ft1;

            // Asset and liability pass; rows of other sources or types are skipped. Rows of one
            // type are expected to sit together, since a subtotal prints at every change of type.
            while (row_i <= (rowmax - 1))
            {
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }

                s2 = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();

                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "B")
                {
                    row_i = row_i + 1;
                    continue;
                }
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Asset"
                   && myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Liability")
                {
                    row_i = row_i + 1;
                    continue;
                }

                // A change of type closes the previous group: a rule, its subtotal per year, and
                // the percentage change. Two blank rows follow.
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != pre_type
                    && pre_type.Length > 0)
                {

                    currentRow = currentRow + 2;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    // The rule runs from the year 1 column to 31 characters past the last year
                    // column, covering both amounts and the percentage.
                    libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - 0.05f, 1);

                    if (pre_type == "Asset")
                    {
                        ft1 = new formatPrintText(DacMsgTxt[18, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                        PrintText(e, ft1);
                        for (int i1 = 1; i1 <= noYear; i1++)
                        {
                            s1 = string.Format("{0:#,0.00}", ColTotal1[i1]).ToString().PadLeft(Colx[i1].mColWidth);
                            ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[i1].mColx, Rowy);
                            PrintText(e, ft1);
                            // Example: key "20231201" becomes "12/2023". The chart labels and
                            // asset values are captured only here, when the asset subtotal prints.
                            seriesArray[i1] = PeriodCol[i1].Substring(4, 2) + "/" + PeriodCol[i1].Substring(0, 4);
                            pointsArray1[i1] = (float)ColTotal1[i1];
                        }
                        // Percentage change from year 1 to year 2. It is 0 when equal, and ±100
                        // when year 1 is 0 (negative if year 2 is below zero). Otherwise it is the
                        // change divided by the absolute year 1 value.
                        d3 = 0;
                        if (ColTotal1[1] == ColTotal1[2])
                        {
                            d3 = 0;
                        }
                        else
                        {
                            if (ColTotal1[1] == 0)
                            {
                                d3 = 100;
                                if (ColTotal1[2] < 0)
                                {
                                    d3 = -100;
                                }
                            }
                            else
                            {
                                // Example: 200 then 150 gives (150 − 200) / 200 × 100 = −25.00.
                                // −200 then −100 gives (−100 + 200) / 200 × 100 = 50.00; the
                                // absolute value keeps the sign following the direction of change.
                                d3 = ((ColTotal1[2] - ColTotal1[1]) / (Math.Abs(ColTotal1[1]))) * 100;
                            }
                        }

                        s1 = string.Format("{0:#,0.00}", d3).ToString().PadLeft(Colx[noYear].mColWidth);
                        // The percentage sits 16 characters right of the last year column, just
                        // past its 15-character width.
                        ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                        PrintText(e, ft1);

                        currentRow = currentRow + 2;
                        Rowy = currentRow * PageSettings.mRowySpace;
                    }
                    if (pre_type == "Liability")
                    {
                        ft1 = new formatPrintText(DacMsgTxt[19, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                        PrintText(e, ft1);
                        for (int i1 = 1; i1 <= noYear; i1++)
                        {
                            s1 = string.Format("{0:#,0.00}", ColTotal2[i1]).ToString().PadLeft(Colx[i1].mColWidth);
                            ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[i1].mColx, Rowy);
                            PrintText(e, ft1);
                            pointsArray2[i1] = (float)ColTotal2[i1];
                        }
                        d3 = 0;
                        if (ColTotal2[1] == ColTotal2[2])
                        {
                            d3 = 0;
                        }
                        else
                        {
                            if (ColTotal2[1] == 0)
                            {
                                d3 = 100;
                                if (ColTotal2[2] < 0)
                                {
                                    d3 = -100;
                                }
                            }
                            else
                            {
                                d3 = ((ColTotal2[2] - ColTotal2[1]) / (Math.Abs(ColTotal2[1]))) * 100;
                            }
                        }

                        s1 = string.Format("{0:#,0.00}", d3).ToString().PadLeft(Colx[noYear].mColWidth);
                        ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                        PrintText(e, ft1);

                        currentRow = currentRow + 2;
                        Rowy = currentRow * PageSettings.mRowySpace;
                        // Marks the liabilities subtotal as printed, so the closing check after
                        // the loop does not repeat it.
                        p_LiabTotal = 0;
                    }
                }

                d1 = 0;
                d2 = 0;

                // Remembered so the next row can tell whether its type differs.
                pre_type = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString();

                // Asks for the account's balance in one period, passing it as both bounds. Only
                // the first returned row whose period column equals the key is added, so a
                // duplicate row is not double counted. If the read does not return 1, the balance
                // stays 0.
                if (Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1],
                                                ref myDataSetBSBal) == 1)
                {
                    int max1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int k = 0; k <= (max1 - 1); k++)
                    {
                        if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                        {
                            d1 = d1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                            break;
                        }
                    }
                }

                if (Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2],
                                                ref myDataSetBSBal) == 1)
                {
                    int max1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int k = 0; k <= (max1 - 1); k++)
                    {
                        if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                        {
                            d2 = d2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                            break;
                        }
                    }
                }

                // Accounts with no balance in either year are left off the report and out of the
                // totals.
                if (d1 == 0 && d2 == 0)
                {
                    row_i = row_i + 1;
                    continue;
                }

                // When the row would go past the last usable row, the page ends without advancing
                // row_i. The same account is read again and printed first on the next page.
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;

                if (currentRow > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }

                // Account code at the left edge, name 11 characters in, then the two amounts
                // right-aligned in their columns.
                ft1 = new formatPrintText(s2, PageSettings.mTextFont, 0, Rowy);
                PrintText(e, ft1);

                s1 = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString();

                ft1 = new formatPrintText(s1, PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                PrintText(e, ft1);

                s1 = string.Format("{0:#,0.00}", d1).ToString().PadLeft(Colx[1].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[1].mColx, Rowy);
                PrintText(e, ft1);

                s1 = string.Format("{0:#,0.00}", d2).ToString().PadLeft(Colx[2].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[2].mColx, Rowy);
                PrintText(e, ft1);

                d3 = 0;
                if (d1 == d2)
                {
                    d3 = 0;
                }
                else
                {
                    if (d1 == 0)
                    {
                        d3 = 100;
                        if (d2 < 0)
                        {
                            d3 = -100;
                        }
                    }
                    else
                    {
                        d3 = ((d2 - d1) / (Math.Abs(d1))) * 100;
                    }
                }
                s1 = string.Format("{0:#,0.00}", d3).ToString().PadLeft(Colx[noYear].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                PrintText(e, ft1);

                // Only after the row has printed are its amounts added to the asset or liability
                // totals, so a row moved to the next page is counted once.
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Asset")
                {
                    ColTotal1[1] = ColTotal1[1] + d1;
                    ColTotal1[2] = ColTotal1[2] + d2;
                }
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Liability")
                {
                    ColTotal2[1] = ColTotal2[1] + d1;
                    ColTotal2[2] = ColTotal2[2] + d2;
                }

                row_i = row_i + 1;

            }

            // Prints the liabilities subtotal when the pass ended on a liability row, using the
            // same rule, totals and percentage as the in-loop subtotal.
            if (p_LiabTotal == 1)
            {

                // Prints the header if this page has not printed one yet, so a page that starts
                // here still has its header.
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }

                if (pre_type == "Liability")
                {
                    currentRow = currentRow + 2;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - 0.05f, 1);
                    ft1 = new formatPrintText(DacMsgTxt[19, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                    PrintText(e, ft1);
                    for (int i1 = 1; i1 <= noYear; i1++)
                    {
                        s1 = string.Format("{0:#,0.00}", ColTotal2[i1]).ToString().PadLeft(Colx[i1].mColWidth);
                        ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[i1].mColx, Rowy);
                        PrintText(e, ft1);
                        pointsArray2[i1] = (float)ColTotal2[i1];
                    }
                    d3 = 0;
                    if (ColTotal2[1] == ColTotal2[2])
                    {
                        d3 = 0;
                    }
                    else
                    {
                        if (ColTotal2[1] == 0)
                        {
                            d3 = 100;
                            if (ColTotal2[2] < 0)
                            {
                                d3 = -100;
                            }
                        }
                        else
                        {
                            d3 = ((ColTotal2[2] - ColTotal2[1]) / (Math.Abs(ColTotal2[1]))) * 100;
                        }
                    }

                    s1 = string.Format("{0:#,0.00}", d3).ToString().PadLeft(Colx[noYear].mColWidth);
                    ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                    PrintText(e, ft1);

                    pre_type = "";

                    currentRow = currentRow + 2;
                    Rowy = currentRow * PageSettings.mRowySpace;

                    p_LiabTotal = 0;

                }
            }

            // Capital pass over the same table with its own cursor, restricted to "B" rows of type
            // "Capital". It pages the same way as the first pass.
            while (row_i3 <= (rowmax - 1))
            {
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }


                s2 = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[0].ToString();

                if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[3].ToString() != "B")
                {
                    row_i3 = row_i3 + 1;
                    continue;
                }
                if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() != "Capital")
                {
                    row_i3 = row_i3 + 1;
                    continue;
                }


                d1 = 0;
                d2 = 0;

                pre_type = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString();

                if (Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1],
                                                ref myDataSetBSBal) == 1)
                {
                    int max1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int k = 0; k <= (max1 - 1); k++)
                    {
                        if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                        {
                            d1 = d1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                            break;
                        }
                    }
                }

                if (Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2],
                                                ref myDataSetBSBal) == 1)
                {
                    int max1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int k = 0; k <= (max1 - 1); k++)
                    {
                        if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                        {
                            d2 = d2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                            break;
                        }
                    }
                }

                if (d1 == 0 && d2 == 0)
                {
                    row_i3 = row_i3 + 1;
                    continue;
                }

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;

                if (currentRow > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }

                ft1 = new formatPrintText(s2, PageSettings.mTextFont, 0, Rowy);
                PrintText(e, ft1);

                s1 = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[1].ToString();

                ft1 = new formatPrintText(s1, PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                PrintText(e, ft1);

                s1 = string.Format("{0:#,0.00}", d1).ToString().PadLeft(Colx[1].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[1].mColx, Rowy);
                PrintText(e, ft1);

                s1 = string.Format("{0:#,0.00}", d2).ToString().PadLeft(Colx[2].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[2].mColx, Rowy);
                PrintText(e, ft1);

                d3 = 0;
                if (d1 == d2)
                {
                    d3 = 0;
                }
                else
                {
                    if (d1 == 0)
                    {
                        d3 = 100;
                        if (d2 < 0)
                        {
                            d3 = -100;
                        }
                    }
                    else
                    {
                        d3 = ((d2 - d1) / (Math.Abs(d1))) * 100;
                    }
                }
                s1 = string.Format("{0:#,0.00}", d3).ToString().PadLeft(Colx[noYear].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                PrintText(e, ft1);

                // Capital amounts go into ColTotal3, which later also takes the current-year
                // profit.
                if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() == "Capital")
                {
                    ColTotal3[1] = ColTotal3[1] + d1;
                    ColTotal3[2] = ColTotal3[2] + d2;
                }

                row_i3 = row_i3 + 1;
            }

            // Closing block, printed once: current-year profit, total equity, total liabilities
            // plus equity, a closing line, then the chart page if wanted.
            if (p_EquityTotal == 1)
            {
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }

                // Reserves room so the profit row and both totals land on one page. Example:
                // PrintRowMax 40 and currentRow 32 gives 33 + 8 = 41 > 40, so the block moves to
                // the next page. The temporary increment is then undone.
                currentRow = currentRow + 1;
                if (currentRow + 8 > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }
                currentRow = currentRow - 1;

                d1 = 0;
                d2 = 0;
                // The profit figure is read like an account, under the fixed key "POP_PL", for
                // each period.
                s2 = "POP_PL";
                if (Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1],
                                                ref myDataSetBSBal) == 1)
                {
                    int max1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int k = 0; k <= (max1 - 1); k++)
                    {
                        if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                        {
                            d1 = d1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                            break;
                        }
                    }
                }

                if (Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2],
                                                ref myDataSetBSBal) == 1)
                {
                    int max1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int k = 0; k <= (max1 - 1); k++)
                    {
                        if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                        {
                            d2 = d2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                            break;
                        }
                    }
                }
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;

                if (currentRow > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }

                ft1 = new formatPrintText("", PageSettings.mTextFont, 0, Rowy);
                PrintText(e, ft1);

                // The profit row has no account code; its localised label goes in the name column.
                s1 = DacMsgTxt[21, lang];

                ft1 = new formatPrintText(s1, PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                PrintText(e, ft1);

                s1 = string.Format("{0:#,0.00}", d1).ToString().PadLeft(Colx[1].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[1].mColx, Rowy);
                PrintText(e, ft1);

                s1 = string.Format("{0:#,0.00}", d2).ToString().PadLeft(Colx[2].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[2].mColx, Rowy);
                PrintText(e, ft1);

                d3 = 0;
                if (d1 == d2)
                {
                    d3 = 0;
                }
                else
                {
                    if (d1 == 0)
                    {
                        d3 = 100;
                        if (d2 < 0)
                        {
                            d3 = -100;
                        }
                    }
                    else
                    {
                        d3 = ((d2 - d1) / (Math.Abs(d1))) * 100;
                    }
                }
                s1 = string.Format("{0:#,0.00}", d3).ToString().PadLeft(Colx[noYear].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                PrintText(e, ft1);

                // Profit joins the capital totals, so total equity is capital plus current-year
                // profit.
                ColTotal3[1] = ColTotal3[1] + d1;
                ColTotal3[2] = ColTotal3[2] + d2;

                // The third chart series shows the profit values only, not total equity.
                pointsArray3[1] = (float)d1;
                pointsArray3[2] = (float)d2;

                currentRow = currentRow + 2;
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - 0.05f, 1);
                ft1 = new formatPrintText(DacMsgTxt[20, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, ft1);
                for (int i1 = 1; i1 <= noYear; i1++)
                {
                    s1 = string.Format("{0:#,0.00}", ColTotal3[i1]).ToString().PadLeft(Colx[i1].mColWidth);
                    ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[i1].mColx, Rowy);
                    PrintText(e, ft1);
                }
                d3 = 0;
                if (ColTotal3[1] == ColTotal3[2])
                {
                    d3 = 0;
                }
                else
                {
                    if (ColTotal3[1] == 0)
                    {
                        d3 = 100;
                        if (ColTotal3[2] < 0)
                        {
                            d3 = -100;
                        }
                    }
                    else
                    {
                        d3 = ((ColTotal3[2] - ColTotal3[1]) / (Math.Abs(ColTotal3[1]))) * 100;
                    }
                }

                s1 = string.Format("{0:#,0.00}", d3).ToString().PadLeft(Colx[noYear].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                PrintText(e, ft1);

                pre_type = "";

                currentRow = currentRow + 2;
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - 0.05f, 1);
                ft1 = new formatPrintText(DacMsgTxt[24, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, ft1);
                for (int i1 = 1; i1 <= noYear; i1++)
                {
                    // Combined total per year is liabilities plus equity; its percentage uses the
                    // same rules as the other rows.
                    s1 = string.Format("{0:#,0.00}", ColTotal2[i1] + ColTotal3[i1]).ToString().PadLeft(Colx[i1].mColWidth);
                    ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[i1].mColx, Rowy);
                    PrintText(e, ft1);
                }
                d3 = 0;
                if ((ColTotal2[1] + ColTotal3[1]) == (ColTotal2[2] + ColTotal3[2]))
                {
                    d3 = 0;
                }
                else
                {
                    if ((ColTotal2[1] + ColTotal3[1]) == 0)
                    {
                        d3 = 100;
                        if ((ColTotal2[2] + ColTotal3[2]) < 0)
                        {
                            d3 = -100;
                        }
                    }
                    else
                    {
                        d3 = (((ColTotal2[2] + ColTotal3[2]) - (ColTotal2[1] + ColTotal3[1])) / (Math.Abs((ColTotal2[1] + ColTotal3[1])))) * 100;
                    }
                }

                s1 = string.Format("{0:#,0.00}", d3).ToString().PadLeft(Colx[noYear].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                PrintText(e, ft1);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy + 0.03f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy + 0.03f, 8);

                // When isRegSuccess is 0 and registration column 7 is 1, a registration notice is
                // printed on the last row.
                if (isRegSuccess == 0)
                {
                    if (Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[7]) == 1)
                    {
                        ft1 = new formatPrintText("Please enter activation number to register system and remove this message",
                            PageSettings.mTextFont, Colx[1].mColx, Rowy);
                        PrintText(e, ft1);
                    }
                }
                // Cleared before any page break below, so this block is not printed again.
                p_EquityTotal = 0;

                // Ends the page so the chart gets a page of its own. On that next call both
                // cursors are at the end and both totals flags are 0, so only the chart is drawn,
                // with no header.
                if (p_BSChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // Fills the hidden chart from the captured totals and paints it into a fixed
            // rectangle.
            if (p_BSChart1 == 1)
            {

                DrawBSChart1();
                g.PageUnit = GraphicsUnit.Pixel;
                // Rectangle values are in 1/600 inch, scaled to pixels by the device DPI. At 600
                // DPI it is (300, 500, 6000, 4000); at 100 DPI, (50, 83, 1000, 666): half an inch
                // in, 10 inches wide.
                Rectangle rec1 = new System.Drawing.Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                BSchart1.Printing.PrintPaint(g, rec1);
                // Cleared so a later call cannot draw the chart again within the same job.
                p_BSChart1 = 0;
            }

            e.HasMorePages = false;
            return;
        }

        /// <summary>
        /// Starts a page at row 0. It prints centred company lines, or a placeholder block, then
        /// the centred report title, the column headings and a rule, and leaves the next row for
        /// data.
        /// </summary>
        private void PrintHead(PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Inch;

            formatPrintText ft1;

            string s1 = "";

            currentRow = 0;
            Rowy = currentRow * PageSettings.mRowySpace;

            string s4 = "1234567890123456789012345678901234567890123456789012345678901234567890123456789E12345678901234567890123456789012345678901234567890";
            float f2 = libp.CenterText(e, PageSettings, s4, PageSettings.mTextFont);
            ft1 = new formatPrintText(s4, PageSettings.mTextFont, 0, Rowy);

            // The registration condition here matches the one in printCSV and DrawBSChart1, and
            // replaces the company lines with fixed placeholder text.
            if (isRegSuccess == 0 && Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[7]) == 1)
            {
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;

                s4 = "Show Company Name";
                f2 = libp.CenterText(e, PageSettings, s4, PageSettings.mTextFont);
                ft1 = new formatPrintText(s4, PageSettings.mTextFont, f2, Rowy);
                PrintText(e, ft1);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                s4 = "Address";
                f2 = libp.CenterText(e, PageSettings, s4, PageSettings.mTextFont);
                ft1 = new formatPrintText(s4, PageSettings.mTextFont, f2, Rowy);
                PrintText(e, ft1);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                s4 = "for registered Version";
                f2 = libp.CenterText(e, PageSettings, s4, PageSettings.mTextFont);
                ft1 = new formatPrintText(s4, PageSettings.mTextFont, f2, Rowy);
                PrintText(e, ft1);
            }
            else
            {
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;

                // Company row columns 1, 3 and 4 always print. Columns 2 and 5 print only when
                // they hold non-blank text, so the header height varies from 3 to 5 lines.
                s1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                f2 = libp.CenterText(e, PageSettings, s1, PageSettings.mTextFont);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, f2, Rowy);
                PrintText(e, ft1);

                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    s1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString();
                    f2 = libp.CenterText(e, PageSettings, s1, PageSettings.mTextFont);
                    ft1 = new formatPrintText(s1, PageSettings.mTextFont, f2, Rowy);
                    PrintText(e, ft1);
                }
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                s1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString();
                f2 = libp.CenterText(e, PageSettings, s1, PageSettings.mTextFont);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, f2, Rowy);
                PrintText(e, ft1);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                s1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString();
                f2 = libp.CenterText(e, PageSettings, s1, PageSettings.mTextFont);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, f2, Rowy);
                PrintText(e, ft1);

                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    s1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString();
                    f2 = libp.CenterText(e, PageSettings, s1, PageSettings.mTextFont);
                    ft1 = new formatPrintText(s1, PageSettings.mTextFont, f2, Rowy);
                    PrintText(e, ft1);
                }
            }

            // Report title in bold, centred, on the row after the company lines.
            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            s1 = DacMsgTxt[15, lang];
            f2 = libp.CenterText(e, PageSettings, s1, PageSettings.mTextFont);
            ft1 = new formatPrintText(s1, PrintFontBold, f2, Rowy);
            PrintText(e, ft1);

            // Headings sit two rows below the title: account code, name, one "MM/YYYY" label per
            // year, and the percentage label.
            currentRow = currentRow + 2;
            Rowy = currentRow * PageSettings.mRowySpace;
            s1 = DacMsgTxt[16, lang];
            ft1 = new formatPrintText(s1, PageSettings.mTextFont, 0, Rowy);
            PrintText(e, ft1);
            s1 = DacMsgTxt[17, lang];
            ft1 = new formatPrintText(s1, PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
            PrintText(e, ft1);

            for (int i1 = 1; i1 <= noYear; i1++)
            {
                // Stops at the first year without a period key, so a header printed before OK set
                // PrintCol values would show no year labels.
                if (PeriodCol[i1] == null)
                {
                    break;
                }
                s1 = PeriodCol[i1].Substring(4, 2) + "/" + PeriodCol[i1].Substring(0, 4);
                s1 = s1.ToString().PadLeft(Colx[i1].mColWidth);
                ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[i1].mColx, Rowy);
                PrintText(e, ft1);
            }
            s1 = DacMsgTxt[25, lang];
            // The percentage label is padded with Settings.PadLeftEx to the column width,
            // right-aligned like the numbers under it.
            s1 = Settings.PadLeftEx(s1, Colx[noYear].mColWidth);
            ft1 = new formatPrintText(s1, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
            PrintText(e, ft1);

            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            // The heading rule spans from the left edge to the end of the percentage column.
            libp.DrawLine(e, PageSettings, 0, Rowy + 0.03f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy + 0.03f, 12);

            // Data starts one row below the rule; each data row adds one more before printing.
            currentRow = currentRow + 1;

        }

        private void PrintText(PrintPageEventArgs e, formatPrintText text1)
        {
            libp.PrintText(e, PageSettings, text1);
        }

        /// <summary>
        /// Writes the same report as PrintBS, with the same row filters, totals and percentages, as
        /// one CSV file. It relies on row_i and row_i3 being reset by ok_but_Click, then reports
        /// the saved path.
        /// </summary>
        private void printCSV()
        {
            // Relative path, resolved against the current working directory. StreamWriter
            // overwrites an existing file and throws if the folder does not exist.
            string fname1 = "export\\BS_2Year.CSV";

            string s1 = "";
            string s2 = "";
            string pre_type = "";
            string s3 = "";
            int max1;
            double d1 = 0;
            double d2 = 0;
            double d3 = 0;
            // Totals flags and running totals are reset here because BeginPrint does not run for
            // CSV output.
            p_LiabTotal = 1;
            p_EquityTotal = 1;

            for (int i1 = 1; i1 <= noYear; i1++)
            {
                ColTotal1[i1] = 0;
                ColTotal2[i1] = 0;
                ColTotal3[i1] = 0;
            }

            using (StreamWriter file1 = new System.IO.StreamWriter(fname1))
            {
                // Printing CSV 
                if (isRegSuccess == 0 && Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[7]) == 1)
                {
                    // Each header value is wrapped in double quotes so commas inside company text
                    // stay in one field.
                    s1 = "\"Show Company Name\"";
                    file1.WriteLine(s1);
                    s1 = "\"Address\"";
                    file1.WriteLine(s1);
                    s1 = "\"for registered Version\"";
                    file1.WriteLine(s1);
                }
                else
                {
                    s1 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString() + "\"";
                    file1.WriteLine(s1);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        s1 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString() + "\"";
                        file1.WriteLine(s1);
                    }
                    s1 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString() + "\"";
                    file1.WriteLine(s1);
                    s1 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString() + "\"";
                    file1.WriteLine(s1);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                    {
                        s1 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString() + "\"";
                        file1.WriteLine(s1);
                    }
                }

                s1 = DacMsgTxt[15, lang];
                file1.WriteLine(s1);

                file1.WriteLine("");

                // Column heading line: account, name, one "MM/YYYY" per year, then the percentage
                // label, separated by commas.
                s1 = DacMsgTxt[16, lang] + ",";
                s1 = s1 + DacMsgTxt[17, lang] + ",";
                for (int i1 = 1; i1 <= noYear; i1++)
                {
                    if (PeriodCol[i1] == null)
                    {
                        break;
                    }
                    s1 = s1 + PeriodCol[i1].Substring(4, 2) + "/" + PeriodCol[i1].Substring(0, 4) + ",";
                }
                s1 = s1 + DacMsgTxt[25, lang];
                file1.WriteLine(s1);

                // No paging here, so each pass runs straight to the end of the table.
                while (row_i <= (rowmax - 1))
                {
                    s2 = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();

                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "B")
                    {
                        row_i = row_i + 1;
                        continue;
                    }
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Asset"
                       && myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Liability")
                    {
                        row_i = row_i + 1;
                        continue;
                    }

                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != pre_type
                        && pre_type.Length > 0)
                    {
                        s1 = "";

                        if (pre_type == "Asset")
                        {
                            // Subtotal lines start with a comma, leaving the account column empty
                            // and putting the label in the name column. A blank line follows.
                            s1 = "," + DacMsgTxt[18, lang] + ",";
                            for (int i1 = 1; i1 <= noYear; i1++)
                            {
                                s1 = s1 + "\"" + string.Format("{0:#,0.00}", ColTotal1[i1]) + "\",";
                            }
                            d3 = 0;
                            if (ColTotal1[1] == ColTotal1[2])
                            {
                                d3 = 0;
                            }
                            else
                            {
                                if (ColTotal1[1] == 0)
                                {
                                    d3 = 100;
                                    if (ColTotal1[2] < 0)
                                    {
                                        d3 = -100;
                                    }
                                }
                                else
                                {
                                    d3 = ((ColTotal1[2] - ColTotal1[1]) / (Math.Abs(ColTotal1[1]))) * 100;
                                }
                            }
                            s1 = s1 + "\"" + string.Format("{0:#,0.00}", d3) + "\"";
                            file1.WriteLine(s1);
                            file1.WriteLine("");
                        }
                        if (pre_type == "Liability")
                        {
                            s1 = "," + DacMsgTxt[19, lang] + ",";
                            for (int i1 = 1; i1 <= noYear; i1++)
                            {
                                s1 = s1 + "\"" + string.Format("{0:#,0.00}", ColTotal2[i1]) + "\",";
                            }
                            d3 = 0;
                            if (ColTotal2[1] == ColTotal2[2])
                            {
                                d3 = 0;
                            }
                            else
                            {
                                if (ColTotal2[1] == 0)
                                {
                                    d3 = 100;
                                    if (ColTotal2[2] < 0)
                                    {
                                        d3 = -100;
                                    }
                                }
                                else
                                {
                                    d3 = ((ColTotal2[2] - ColTotal2[1]) / (Math.Abs(ColTotal2[1]))) * 100;
                                }
                            }
                            s1 = s1 + "\"" + string.Format("{0:#,0.00}", d3) + "\"";
                            file1.WriteLine(s1);
                            file1.WriteLine("");
                            p_LiabTotal = 0;
                        }
                    }

                    d1 = 0;
                    d2 = 0;

                    pre_type = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString();

                    if (Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1],
                                                    ref myDataSetBSBal) == 1)
                    {
                        max1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int k = 0; k <= (max1 - 1); k++)
                        {
                            if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                            {
                                d1 = d1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2],
                                                    ref myDataSetBSBal) == 1)
                    {
                        max1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int k = 0; k <= (max1 - 1); k++)
                        {
                            if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                            {
                                d2 = d2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (d1 == 0 && d2 == 0)
                    {
                        row_i = row_i + 1;
                        continue;
                    }

                    s3 = s2 + ",";
                    // When registration column 7 is 1, a fixed placeholder replaces the account
                    // name. Unlike the header, this check does not look at isRegSuccess.
                    if (Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[7]) == 1)
                    {
                        s3 = s3 + "Show Account Name for registered Version,";
                    }
                    else
                    {
                        s3 = s3 + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                    }

                    // Amounts are quoted because the "#,0.00" format adds thousands separators.
                    // Example: 1234567.8 gives "1,234,567.80", which would otherwise split into
                    // several fields.
                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d1) + "\",";
                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d2) + "\",";

                    d3 = 0;
                    if (d1 == d2)
                    {
                        d3 = 0;
                    }
                    else
                    {
                        if (d1 == 0)
                        {
                            d3 = 100;
                            if (d2 < 0)
                            {
                                d3 = -100;
                            }
                        }
                        else
                        {
                            d3 = ((d2 - d1) / (Math.Abs(d1))) * 100;
                        }
                    }
                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d3) + "\"";
                    file1.WriteLine(s3);

                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Asset")
                    {
                        ColTotal1[1] = ColTotal1[1] + d1;
                        ColTotal1[2] = ColTotal1[2] + d2;
                    }
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Liability")
                    {
                        ColTotal2[1] = ColTotal2[1] + d1;
                        ColTotal2[2] = ColTotal2[2] + d2;
                    }

                    row_i = row_i + 1;

                }

                // Writes the liabilities subtotal once if the pass ended on a liability row and no
                // later type change printed it already.
                if (p_LiabTotal == 1)
                {

                    if (pre_type == "Liability")
                    {
                        s1 = "," + DacMsgTxt[19, lang] + ",";
                        for (int i1 = 1; i1 <= noYear; i1++)
                        {
                            s1 = s1 + "\"" + string.Format("{0:#,0.00}", ColTotal2[i1]) + "\",";
                        }
                        d3 = 0;
                        if (ColTotal2[1] == ColTotal2[2])
                        {
                            d3 = 0;
                        }
                        else
                        {
                            if (ColTotal2[1] == 0)
                            {
                                d3 = 100;
                                if (ColTotal2[2] < 0)
                                {
                                    d3 = -100;
                                }
                            }
                            else
                            {
                                d3 = ((ColTotal2[2] - ColTotal2[1]) / (Math.Abs(ColTotal2[1]))) * 100;
                            }
                        }
                        s1 = s1 + "\"" + string.Format("{0:#,0.00}", d3) + "\"";
                        file1.WriteLine(s1);
                        file1.WriteLine("");

                        pre_type = "";
                        p_LiabTotal = 0;

                    }
                }


                // Capital rows, written in the same layout and added to ColTotal3.
                while (row_i3 <= (rowmax - 1))
                {
                    s2 = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[0].ToString();

                    if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[3].ToString() != "B")
                    {
                        row_i3 = row_i3 + 1;
                        continue;
                    }
                    if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() != "Capital")
                    {
                        row_i3 = row_i3 + 1;
                        continue;
                    }

                    d1 = 0;
                    d2 = 0;

                    pre_type = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString();

                    if (Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1],
                                                    ref myDataSetBSBal) == 1)
                    {
                        max1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int k = 0; k <= (max1 - 1); k++)
                        {
                            if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                            {
                                d1 = d1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2],
                                                    ref myDataSetBSBal) == 1)
                    {
                        max1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int k = 0; k <= (max1 - 1); k++)
                        {
                            if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                            {
                                d2 = d2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (d1 == 0 && d2 == 0)
                    {
                        row_i3 = row_i3 + 1;
                        continue;
                    }

                    s3 = s2 + ",";
                    if (Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[7]) == 1)
                    {
                        s3 = s3 + "Show Account Name for registered Version,";
                    }
                    else
                    {
                        s3 = s3 + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[1].ToString() + "\",";
                    }

                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d1) + "\",";
                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d2) + "\",";

                    d3 = 0;
                    if (d1 == d2)
                    {
                        d3 = 0;
                    }
                    else
                    {
                        if (d1 == 0)
                        {
                            d3 = 100;
                            if (d2 < 0)
                            {
                                d3 = -100;
                            }
                        }
                        else
                        {
                            d3 = ((d2 - d1) / (Math.Abs(d1))) * 100;
                        }
                    }
                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d3) + "\"";
                    file1.WriteLine(s3);

                    if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() == "Capital")
                    {
                        ColTotal3[1] = ColTotal3[1] + d1;
                        ColTotal3[2] = ColTotal3[2] + d2;
                    }

                    row_i3 = row_i3 + 1;
                }

                // Closing lines: current-year profit read under "POP_PL", total equity including
                // that profit, a blank line, and total liabilities plus equity.
                if (p_EquityTotal == 1)
                {
                    d1 = 0;
                    d2 = 0;
                    s2 = "POP_PL";
                    if (Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1],
                                                    ref myDataSetBSBal) == 1)
                    {
                        max1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int k = 0; k <= (max1 - 1); k++)
                        {
                            if (PeriodCol[1] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                            {
                                d1 = d1 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2],
                                                    ref myDataSetBSBal) == 1)
                    {
                        max1 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int k = 0; k <= (max1 - 1); k++)
                        {
                            if (PeriodCol[2] == myDataSetBSBal.Tables[0].Rows[k].ItemArray[2].ToString())
                            {
                                d2 = d2 + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[k].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    // The profit line has an empty account field and its label in the name column.
                    s3 = ",";
                    s3 = s3 + DacMsgTxt[21, lang] + ",";

                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d1) + "\",";
                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d2) + "\",";

                    d3 = 0;
                    if (d1 == d2)
                    {
                        d3 = 0;
                    }
                    else
                    {
                        if (d1 == 0)
                        {
                            d3 = 100;
                            if (d2 < 0)
                            {
                                d3 = -100;
                            }
                        }
                        else
                        {
                            d3 = ((d2 - d1) / (Math.Abs(d1))) * 100;
                        }
                    }
                    s3 = s3 + "\"" + string.Format("{0:#,0.00}", d3) + "\"";
                    file1.WriteLine(s3);

                    ColTotal3[1] = ColTotal3[1] + d1;
                    ColTotal3[2] = ColTotal3[2] + d2;

                    s1 = "," + DacMsgTxt[20, lang] + ",";
                    for (int i1 = 1; i1 <= noYear; i1++)
                    {
                        s1 = s1 + "\"" + string.Format("{0:#,0.00}", ColTotal3[i1]) + "\",";
                    }
                    d3 = 0;
                    if (ColTotal3[1] == ColTotal3[2])
                    {
                        d3 = 0;
                    }
                    else
                    {
                        if (ColTotal3[1] == 0)
                        {
                            d3 = 100;
                            if (ColTotal3[2] < 0)
                            {
                                d3 = -100;
                            }
                        }
                        else
                        {
                            d3 = ((ColTotal3[2] - ColTotal3[1]) / (Math.Abs(ColTotal3[1]))) * 100;
                        }
                    }

                    s1 = s1 + "\"" + string.Format("{0:#,0.00}", d3) + "\"";
                    file1.WriteLine(s1);

                    file1.WriteLine("");

                    pre_type = "";

                    s1 = "," + DacMsgTxt[24, lang] + ",";
                    for (int i1 = 1; i1 <= noYear; i1++)
                    {
                        s1 = s1 + "\"" + string.Format("{0:#,0.00}", ColTotal2[i1] + ColTotal3[i1]) + "\",";
                    }
                    d3 = 0;
                    if ((ColTotal2[1] + ColTotal3[1]) == (ColTotal2[2] + ColTotal3[2]))
                    {
                        d3 = 0;
                    }
                    else
                    {
                        if ((ColTotal2[1] + ColTotal3[1]) == 0)
                        {
                            d3 = 100;
                            if ((ColTotal2[2] + ColTotal3[2]) < 0)
                            {
                                d3 = -100;
                            }
                        }
                        else
                        {
                            d3 = (((ColTotal2[2] + ColTotal3[2]) - (ColTotal2[1] + ColTotal3[1])) / (Math.Abs((ColTotal2[1] + ColTotal3[1])))) * 100;
                        }
                    }

                    s1 = s1 + "\"" + string.Format("{0:#,0.00}", d3) + "\"";
                    file1.WriteLine(s1);

                    // After the totals, the same registration condition as the printout can add a
                    // notice line.
                    if (isRegSuccess == 0)
                    {
                        if (Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[7]) == 1)
                        {
                            s1 = "Please enter activation number to register system , and remove this message";
                            file1.WriteLine(s1);
                        }
                        // Re-reads the registration table. If that read returns 1 and column 7 is
                        // 0, a new row is built with column 0 set to 1, column 1 set to 0, column
                        // 5 increased by one and the other columns copied. That row is passed to
                        // UpdateDataRegistration.
                        if ((Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
                                        && Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[7]) == 0)
                        {
                            DataRow myRow3 = myDataSetRegistration.Tables[0].NewRow();
                            myRow3[0] = 1;
                            myRow3[1] = 0;
                            myRow3[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                            myRow3[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                            myRow3[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                            myRow3[5] = Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[5]) + 1;
                            myRow3[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                            myRow3[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                            myRow3[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();

                            Database.UpdateDataRegistration(false, myRow3);

                        }
                    }

                    p_EquityTotal = 0;

                }
            }

            // Confirms the export with the relative file name between the two localised message
            // parts.
            System.Windows.Forms.MessageBox.Show(DacMsgTxt[22, lang] + fname1 + DacMsgTxt[23, lang]);
        }

        /// <summary>
        /// Rebuilds the hidden chart from the arrays captured during printing. It adds two titles
        /// (company or placeholder, then the report title) and three column series (assets,
        /// liabilities and current-year profit), one point per year label.
        /// </summary>
        public void DrawBSChart1()
        {
            BSchart1.Titles.Clear();
            BSchart1.Series.Clear();
            BSchart1.ResetAutoValues();

            String s1 = "";
            // The company name is shown unless isRegSuccess is 0 and registration column 7 is 1,
            // in which case a placeholder title is used.
            if (isRegSuccess == 0)
            {
                if (Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[7]) == 1)
                {
                    s1 = "Show Company Name for registered Version";
                }
                else
                {
                    s1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                }
            }
            else
            {
                s1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }
            BSchart1.Titles.Add(s1);
            BSchart1.Titles.Add(DacMsgTxt[15, lang]);

            // Each series stops at the first null label. If no asset subtotal printed, seriesArray
            // stays empty and all three series have no points.
            Series series1 = new Series(DacMsgTxt[18, lang]);
            for (int i1 = 1; i1 < seriesArray.Length; i1++)
            {
                if (seriesArray[i1] == null)
                {
                    break;
                }
                series1.Points.AddXY(seriesArray[i1], pointsArray1[i1]);
            }
            series1.ChartType = SeriesChartType.Column;
            BSchart1.Series.Add(series1);

            Series series2 = new Series(DacMsgTxt[19, lang]);
            for (int i1 = 1; i1 < seriesArray.Length; i1++)
            {
                if (seriesArray[i1] == null)
                {
                    break;
                }
                series2.Points.AddXY(seriesArray[i1], pointsArray2[i1]);
            }
            series2.ChartType = SeriesChartType.Column;
            BSchart1.Series.Add(series2);

            // The third series is labelled with the profit message and plots the profit values
            // only.
            Series series3 = new Series(DacMsgTxt[21, lang]);
            for (int i1 = 1; i1 < seriesArray.Length; i1++)
            {
                if (seriesArray[i1] == null)
                {
                    break;
                }
                series3.Points.AddXY(seriesArray[i1], pointsArray3[i1]);
            }
            series3.ChartType = SeriesChartType.Column;
            BSchart1.Series.Add(series3);

        }

    }
}
