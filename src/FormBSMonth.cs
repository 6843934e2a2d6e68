/*
 * Builds a month-by-month balance sheet from a start and end month typed as YYYYMM, and either
 * prints it (directly or through a preview) or writes it to a CSV file. ok_but_Click checks the
 * range, fills PeriodCol with one key per month and picks a font by column count. It then either
 * calls printCSV or starts popDocument, whose BeginPrint handler resets counters, totals and
 * section flags, and whose PrintPage handler calls PrintBS once per page. PrintBS and printCSV
 * make the same two passes over the chart of accounts loaded at Load time: first Asset and
 * Liability, then Capital, followed by the "POP_PL" profit row. For each account they query its
 * balances, place each balance in the column whose period matches, and add it to the per-month
 * totals in ColTotal1..3. The cursors row_i and row_i3 and the p_ flags live in fields, so each
 * PrintPage call resumes where the previous page stopped, and every caption comes from DacMsgTxt
 * in the language read from settings.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using WindowsFormsApplication5.Models;
using System.Data;

namespace WindowsFormsApplication5
{
    /// <summary>
    /// The constructor fills the message table, creates the fonts and wires the print events; Load
    /// connects to the database and reads the lookup data once; each OK click then produces one
    /// report from that data.
    /// </summary>
    public class FormBSMonth : System.Windows.Forms.Form
    {
        // Main Form Open
        public Form0 Form0;
        // Library Initial
        public DatabaseAccess Database;
        /// <summary>
        /// Created in FormBSMonth_Load, together with Database and libp, so none of these helpers
        /// can be used before Load has run.
        /// </summary>
        public XmlSettingsHelper Settings;
        /// <summary>
        /// Drawing helper that turns character offsets into x positions and draws text and lines in
        /// PageSettings units.
        /// </summary>
        public PrintHelper libp;
        // DataSet
        public DataSet myDataSetCoInfo, myDataSetRegistration, myDataSetCOAcc, myDataSetBSBal;

        // LangVariable
        public int lang;
        // Month Max
        public static int MonthMax = 12;
        /// <summary>
        /// Taken from column 1 of the first registration row at Load and left at 0 if that read
        /// does not return 1; together with column 7 of that row it decides whether placeholder
        /// text replaces company data.
        /// </summary>
        public int isRegSuccess;
        /// <summary>
        /// Read from settings at Load; a value of 1 ticks ChartChk by default.
        /// </summary>
        public int ChartChkSel;
        
        // Message String
        public string[,] DacMsgTxt = new string[31, 4];
        public string CrLf = "\r\n";

        // PrintValue
        public formatColX[] Colx = new formatColX[13];
        /// <summary>
        /// Index 1..MonthMax holds one eight-character period key per month: the six YYYYMM digits
        /// followed by "01", in the same form as column 2 of the balance rows it is compared with.
        /// Slot 0 is never used.
        /// </summary>
        public string[] PeriodCol = new string[13];
        /// <summary>
        /// Chart label per month ("MM/YYYY"), filled only when the Total Assets row is printed;
        /// DrawBSChart1 stops at the first null entry.
        /// </summary>
        private string[] seriesArray = new string[13];
        /// <summary>
        /// Per-month Total Assets values for the first chart series.
        /// </summary>
        private float[] pointsArray1 = new float[13];
        /// <summary>
        /// Per-month Total Liabilities values for the second chart series.
        /// </summary>
        private float[] pointsArray2 = new float[13];
        /// <summary>
        /// Per-month values of the POP_PL profit row for the third chart series (not the equity
        /// total).
        /// </summary>
        private float[] pointsArray3 = new float[13];

        /// <summary>
        /// When true, the next PrintBS step prints the page header first; PrintBS sets it to true
        /// at the start of every page.
        /// </summary>
        private bool print_head = true;
        /// <summary>
        /// Running per-month Asset totals; index 1..MonthMax, reset in BeginPrint and in printCSV.
        /// </summary>
        public double[] ColTotal1 = new double[13];
        /// <summary>
        /// Running per-month Liability totals; also summed with ColTotal3 for the combined
        /// liabilities plus equity row.
        /// </summary>
        public double[] ColTotal2 = new double[13];
        /// <summary>
        /// Running per-month Capital totals, with the POP_PL profit row added in, so Total Equity
        /// includes the current-year result.
        /// </summary>
        public double[] ColTotal3 = new double[13];

        // Printing font values
        public Font PrintFont,
        PrintFontBold, SysFont5, SysFont5Bold, SysFont6, SysFont6Bold, SysFont7, SysFont7Bold, SysFont8, SysFont8Bold,
            SysFont10, SysFont11, SysFont15;

        // Printing paper value
        public popPageSettings PageSettings;

        // Printing Document
        private System.Drawing.Printing.PrintDocument popDocument = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Opened maximized with popDocument as its document, so preview pages come from the same
        /// BeginPrint and PrintPage handlers as a real print.
        /// </summary>
        private PrintHelper.MyPrintPreviewDialog popPrintPreview = new PrintHelper.MyPrintPreviewDialog();

        /// <summary>
        /// currentRow is the line index on the current page, and every y position is currentRow
        /// times PageSettings.mRowySpace inches; PrintRowMax is the last usable line index,
        /// computed on each page.
        /// </summary>
        public int currentPage, currentRow, PrintRowMax;
        /// <summary>
        /// 1 while the trailing Total Liabilities row is still owed; set to 0 once that row is
        /// printed, so later pages skip it.
        /// </summary>
        public int p_LiabTotal;
        /// <summary>
        /// 1 until the equity block (profit row, Total Equity, combined total) has been emitted;
        /// later pages skip that block once it is 0.
        /// </summary>
        public int p_EquityTotal;
        /// <summary>
        /// 1 when a chart page still has to follow the tables; set in BeginPrint and cleared after
        /// the chart is painted.
        /// </summary>
        public int p_BSChart1;

        /// <summary>
        /// Vertical position in inches of the line being drawn, always recomputed from currentRow.
        /// </summary>
        public float Rowy;
        // for main section while
        private int row_i;
        // for POP_BBF section while
        private int row_i3, rowmax;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private TextBox textBox2;
        private Button cancel_but;
        private Button ok_but;
        private Label StatusBar;
        private CheckBox PreviewChk;
        private CheckBox CSVChk;
        /// <summary>
        /// Hidden chart control; it is never shown and is used only to render the chart onto a
        /// printed page.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart BSchart1;
        private CheckBox ChartChk;

        // Main Form Open
        public FormBSMonth(Form0 Form0)
        {
            // Must run first, because the code below sets text on the controls it creates.
            InitializeComponent();

            // Message String
            this.Form0 = Form0;
            // Row index is the message number; columns 1, 2 and 3 hold the English and two
            // Chinese-script versions, picked by lang. Column 0 and rows 0 and 27..30 stay null.
            DacMsgTxt[1, 1] = "Balance Sheet Period From"; DacMsgTxt[1, 2] = "資產負債表 時期由"; DacMsgTxt[1, 3] = "資產負债表 时期由";
            DacMsgTxt[2, 1] = "To"; DacMsgTxt[2, 2] = "至"; DacMsgTxt[2, 3] = "至";
            DacMsgTxt[3, 1] = "OK"; DacMsgTxt[3, 2] = "確定"; DacMsgTxt[3, 3] = "确定";
            DacMsgTxt[4, 1] = "Exit"; DacMsgTxt[4, 2] = "離開"; DacMsgTxt[4, 3] = "离开";
            DacMsgTxt[5, 1] = "Print Preview"; DacMsgTxt[5, 2] = "預覽列印"; DacMsgTxt[5, 3] = "预览列印";
            DacMsgTxt[6, 1] = "Export CSV"; DacMsgTxt[6, 2] = "匯出 CSV"; DacMsgTxt[6, 3] = "汇出 CSV";
            DacMsgTxt[7, 1] = "Include Chart"; DacMsgTxt[7, 2] = "印圖表"; DacMsgTxt[7, 3] = "印图表";
            DacMsgTxt[8, 1] = "Warning: BS Period missing  !!!"; DacMsgTxt[8, 2] = "警告：沒有資產負債表 時期  !!!"; DacMsgTxt[8, 3] = "警告：没有資產負债表 时期  !!!";
            DacMsgTxt[9, 1] = "Warning: No Copmany Data  !!!"; DacMsgTxt[9, 2] = "警告：沒有公司資料  !!!"; DacMsgTxt[9, 3] = "警告：没有公司资料  !!!";
            DacMsgTxt[10, 1] = "Input YYYYMM format"; DacMsgTxt[10, 2] = "輸入 YYYYMM 格式"; DacMsgTxt[10, 3] = "输入 YYYYMM 格式";
            DacMsgTxt[11, 1] = "Warning: Pleae Input YYYYMM format  !!!"; DacMsgTxt[11, 2] = "警告：請輸入 YYYYMM 格式  !!!"; DacMsgTxt[11, 3] = "警告：请输入 YYYYMM 格式  !!!";
            DacMsgTxt[12, 1] = "Warning: BS Period To  missing  !!!"; DacMsgTxt[12, 2] = "警告：沒有資產負債表 時期 至  !!!"; DacMsgTxt[12, 3] = "警告：没有資產負债表 时期 至  !!!";
            DacMsgTxt[13, 1] = "Warning: BS Period Invalid  !!!"; DacMsgTxt[13, 2] = "警告：資產負債表 時期 不正確  !!!"; DacMsgTxt[13, 3] = "警告：資產負债表 时期不正确  !!!";
            DacMsgTxt[14, 1] = "Warning: BS Period cannot moer than 12 Months  !!!"; DacMsgTxt[14, 2] = "警告：資產負債表 時期 不能超過 12 個月  !!!"; DacMsgTxt[14, 3] = "警告：資產負债表 时期 不能超过 12 个月  !!!";
            DacMsgTxt[15, 1] = "Balance Sheet As At - Month"; DacMsgTxt[15, 2] = "資產負債表 截至 - 月"; DacMsgTxt[15, 3] = "资产负债表 截至 - 月";
            DacMsgTxt[16, 1] = "Account"; DacMsgTxt[16, 2] = "帳戶編號"; DacMsgTxt[16, 3] = "帐户编号";
            DacMsgTxt[17, 1] = "Account Name"; DacMsgTxt[17, 2] = "帳戶名稱"; DacMsgTxt[17, 3] = "帐户名称";
            DacMsgTxt[18, 1] = "Total Assets"; DacMsgTxt[18, 2] = "總資產"; DacMsgTxt[18, 3] = "总资产";
            DacMsgTxt[19, 1] = "Total Liabilities"; DacMsgTxt[19, 2] = "總負債"; DacMsgTxt[19, 3] = "总负债";
            DacMsgTxt[20, 1] = "Total Equity"; DacMsgTxt[20, 2] = "總股本"; DacMsgTxt[20, 3] = "总股本";
            DacMsgTxt[21, 1] = "Profit (Loss) Current Yr."; DacMsgTxt[21, 2] = "本年盈利（虧損）"; DacMsgTxt[21, 3] = "本年盈利（亏损）";
            DacMsgTxt[22, 1] = "CSV File "; DacMsgTxt[22, 2] = "CSV 檔案 "; DacMsgTxt[22, 3] = "CSV 档案 ";
            DacMsgTxt[23, 1] = " was saved !!!"; DacMsgTxt[23, 2] = " 已經儲存"; DacMsgTxt[23, 3] = " 已经储存";
            DacMsgTxt[24, 1] = "Total Liabilities plus Equity"; DacMsgTxt[24, 2] = "總負債 加 總股本"; DacMsgTxt[24, 3] = "总负债 加 总股本";
            DacMsgTxt[25, 1] = "Warning: Paper Size Problem , Please check  !!!"; DacMsgTxt[25, 2] = "警告：紙張大小問題, 請檢查 !!!"; DacMsgTxt[25, 3] = "警告：纸张大小问题, 请检查  !!!";
            DacMsgTxt[26, 1] = "Warning: Please Registration First  !!!"; DacMsgTxt[26, 2] = "警告：請先註冊 !!!"; DacMsgTxt[26, 3] = "警告：请先注册 !!!";

            // The handlers are attached once here, and the preview dialog reuses the same
            // document, so both preview and direct print go through BeginPrint and then one
            // OnPrintPage call per page.
            popDocument.PrintPage += OnPrintPage;
            popDocument.BeginPrint += popDocument_BeginPrint;
            popDocument.EndPrint += popDocument_EndPrint;
            popDocument.DocumentName = "BS_Month";
            popPrintPreview.Document = popDocument;
            popPrintPreview.WindowState = System.Windows.Forms.FormWindowState.Maximized;

            // The fonts are built once and released in Dispose; ok_but_Click only switches
            // PrintFont and PrintFontBold between the 5, 6 and 8 point pairs.
            SysFont5 = new System.Drawing.Font("Courier New", 5, GraphicsUnit.Point);
            SysFont5Bold = new System.Drawing.Font("Courier New", 5, System.Drawing.FontStyle.Bold, GraphicsUnit.Point);
            SysFont6 = new System.Drawing.Font("Courier New", 6, GraphicsUnit.Point);
            SysFont6Bold = new System.Drawing.Font("Courier New", 6, System.Drawing.FontStyle.Bold, GraphicsUnit.Point);
            SysFont7 = new System.Drawing.Font("Courier New", 7, GraphicsUnit.Point);
            SysFont7Bold = new System.Drawing.Font("Courier New", 7, System.Drawing.FontStyle.Bold, GraphicsUnit.Point);
            SysFont8 = new System.Drawing.Font("Courier New", 8, GraphicsUnit.Point);
            SysFont8Bold = new System.Drawing.Font("Courier New", 8, System.Drawing.FontStyle.Bold, GraphicsUnit.Point);
            SysFont10 = new System.Drawing.Font("Courier New", 10, GraphicsUnit.Point);
            SysFont11 = new System.Drawing.Font("Courier New", 11, GraphicsUnit.Point);
            SysFont15 = new System.Drawing.Font("Courier New", 15, GraphicsUnit.Point);
            // initial Printing Font
PrintFont = SysFont8;
            // PrintFont and PrintFontBold only refer to fonts created above; they own nothing of
            // their own.
            PrintFontBold = SysFont8Bold;
        }

        /// <summary>
        /// Runs once when the form opens. It creates the helpers, connects to the database,
        /// localizes the controls, and loads company info, the chart of accounts and registration
        /// data into datasets reused by every report run.
        /// </summary>
        private void FormBSMonth_Load(object sender, EventArgs e)
        {
            // Lib Initial
            Database = new WindowsFormsApplication5.Models.DatabaseAccess();
            Settings = new WindowsFormsApplication5.Models.XmlSettingsHelper();
            libp = new WindowsFormsApplication5.Models.PrintHelper();

            Database.ReadConfig();
            Database.connectdb();

            // lang indexes the second dimension of DacMsgTxt, so the settings value must be 1, 2
            // or 3 for the captions below to be filled.
            this.lang = System.Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            this.ChartChkSel = System.Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));
            label1.Text = DacMsgTxt[1, this.lang];
            label2.Text = DacMsgTxt[2, this.lang];
            ok_but.Text = DacMsgTxt[3, this.lang];
            cancel_but.Text = DacMsgTxt[4, this.lang];
            PreviewChk.Text = DacMsgTxt[5, this.lang];
            CSVChk.Text = DacMsgTxt[6, this.lang];
            ChartChk.Text = DacMsgTxt[7, this.lang];
                        
            // Both period boxes start empty; OK rejects an empty box with message 8.
            textBox1.Text = "";
            textBox2.Text = "";
            PreviewChk.Checked = true;
            CSVChk.Checked = false;
            ChartChk.Checked = false;
            // Chart printing defaults to the stored preference; CSVChk starts unticked, so
            // ChartChk stays enabled.
            if (this.ChartChkSel == 1)
            {
                ChartChk.Checked = true;
            }
            StatusBar.Text = "";
            BSchart1.Visible = false;

            // Company info and accounts are read only here, so changes made elsewhere while this
            // form is open do not appear until it is reopened.
            Database.ReadDataCoInfo(ref myDataSetCoInfo);
            Database.ReadDataCOAcc3(ref myDataSetCOAcc);

            // Only a return value of 1 from the read is taken as a usable first row; otherwise
            // isRegSuccess keeps its default of 0.
            if (Database.ReadDataRegistration(ref myDataSetRegistration)==1)
            {
                this.isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
            }
        }

        /// <summary>
        /// Closing by any route, the Exit button included, brings the calling form back.
        /// </summary>
        private void FormBSMonth_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Form0.Show();
        }

        /// <summary>
        /// Validates the range, builds the month columns, then sends control either to printCSV or
        /// to the PrintDocument, which calls back into PrintBS.
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
            // MonthMax is static and is shortened by the loop below, so it must be set back to 12
            // before each run, or a shorter earlier range would cap this one.
            MonthMax = 12;
            string TextBoxValue1 = textBox1.Text;
            string TextBoxValue2 = textBox2.Text;
            // An empty box is caught here, because the Validating handlers let an empty From box
            // pass.
            if (TextBoxValue1.Length == 0 || TextBoxValue2.Length == 0)
            {
                MessageBox.Show(DacMsgTxt[8, this.lang]);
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

            // pretocess
            int i;
            int Cnt;

            // Walks month by month from From to To. Adding 1 to a value ending in 12 gives one
            // ending in 13, and adding 100 - 12 = 88 then carries into the year and leaves 01.
            // Example: From ending in 11 and To ending in 02 of the next year gives the keys for
            // months 11, 12, 01 and 02; at Cnt = 5 the value is past To, so MonthMax becomes 4.
            i = System.Convert.ToInt32(TextBoxValue1);
            for (Cnt = 1; Cnt <= MonthMax; Cnt++)
            {
                // A range of exactly 12 months never hits this break, so MonthMax stays 12;
                // validation caps the span there.
                if (i > System.Convert.ToInt32(TextBoxValue2))
                {
                    MonthMax = Cnt - 1;
                    break;
                }
                // "000000" keeps six digits, so Substring(4, 2) always finds the month.
                this.PeriodCol[Cnt] = i.ToString("000000") + "01";
                i++;
                if (i.ToString("000000").Substring(4, 2) == "13")
                {
                    i = i + 100 - 12;
                }
            }

            // The company row is required because PrintHead, printCSV and DrawBSChart1 read
            // Rows[0] of this table without checking.
            if (myDataSetCoInfo.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(DacMsgTxt[9, this.lang]);
                return;
            }
            // rowmax bounds both account passes, which read the same accounts table.
            rowmax = myDataSetCOAcc.Tables[0].Rows.Count;

            // These cursors advance through the accounts and stay where they stop; the CSV path
            // relies on this reset, while printing resets them again in BeginPrint.
            row_i = 0;
            row_i3 = 0;

            // set the cursor of Form1 to an hourglass
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The CSV path needs no fonts or page handling and returns as soon as the file is
            // written.
            if (CSVChk.Checked)
            {
                printCSV();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }
            // Cleared after the first header; PrintBS also sets it back to true per page.
            this.print_head = true;

            // Fewer columns allow a larger font: up to 6 months use 8 pt, 7 to 9 use 6 pt and 10
            // to 12 use 5 pt, so all columns fit across a landscape page. BeginPrint copies
            // PrintFont into PageSettings, so the choice must be made before printing starts.
            if (MonthMax <= 6)
            {
                PrintFont = SysFont8;
                PrintFontBold = SysFont8Bold;
            }
            else if (MonthMax <= 9)
            {
                PrintFont = SysFont6;
                PrintFontBold = SysFont6Bold;
            }
            else
            {
                PrintFont = SysFont5;
                PrintFontBold = SysFont5Bold;
            }

            // Both branches raise BeginPrint and then PrintPage until a page leaves HasMorePages
            // false.
            if (PreviewChk.Checked)
            {
                popPrintPreview.ShowDialog();
            }
            else
            {
                popDocument.Print();
            }

            // set the cursor of Form1 to an normal

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return;
        }

        // Exit button called
        private void cancel_but_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the YYYYMM hint and selects existing text, so typing replaces it.
        /// </summary>
        private void textBox1_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, this.lang];
            if (textBox1.Text.Length > 0)
            {
                textBox1.SelectionStart = 0;
                textBox1.SelectionLength = textBox1.Text.Length;
            }
        }

        // textbox1 leaving call
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            string strTxt = textBox1.Text;
            if (strTxt.Length == 0)
            {
                return;
            }
            if (strTxt.Length != 6)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, this.lang]);
                return;
            }

            // Six digits "YYYYMM" become "YYYY/MM/01", so an invalid month such as 13, or any
            // non-digit, fails ParseExact.
            strTxt = strTxt.Substring(0, 4) + "/" + strTxt.Substring(4, 2) + "/01";
            try
            {
                // Parsing serves only as a check here; the invariant culture makes it independent
                // of the user's regional settings.
                DateTime myDT = DateTime.ParseExact(strTxt, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, this.lang]);
                return;
            }
            // Clears the hint only after a valid entry.
            StatusBar.Text = "";
            return;
        }

        // textbox1 key press call
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter acts like Tab: it moves focus on, which also raises the Validating check for
            // this box.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }


        /// <summary>
        /// Same hint and select-all behaviour as the From box.
        /// </summary>
        private void textBox2_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, this.lang];
            if (textBox2.Text.Length > 0)
            {
                textBox2.SelectionStart = 0;
                textBox2.SelectionLength = textBox2.Text.Length;
            }
        }

        // textbox2 leaving call
        private void textBox2_Validating(object sender, CancelEventArgs e)
        {
            string strTxt1 = textBox1.Text;
            string strTxt2 = textBox2.Text;
            DateTime dtAsOf1 = new DateTime();
            DateTime dtAsOf2 = new DateTime();

            // An empty To box is allowed only while From is also empty; otherwise message 12 is
            // shown.
            if (strTxt2.Length == 0)
            {
                if (textBox1.Text.Length == 0)
                {
                    return;
                }
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[12, this.lang]);
                return;
            }
            if (strTxt2.Length != 6)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, this.lang]);
                return;
            }

            // From is reformatted and parsed only when filled; dtAsOf1 keeps its default value
            // otherwise, and the checks against it are skipped.
            if (strTxt1.Length != 0)
            {
                strTxt1 = strTxt1.Substring(0, 4) + "/" + strTxt1.Substring(4, 2) + "/01";
            }
            strTxt2 = strTxt2.Substring(0, 4) + "/" + strTxt2.Substring(4, 2) + "/01";
            try
            {
                if (strTxt1.Length != 0)
                {
                    dtAsOf1 = DateTime.ParseExact(strTxt1, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
                }
                dtAsOf2 = DateTime.ParseExact(strTxt2, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, this.lang]);
                return;
            }

            if (strTxt1.Length != 0)
            {
                // A To month earlier than From is rejected with message 13.
                if (dtAsOf2.CompareTo(dtAsOf1) < 0)
                {
                    e.Cancel = true;
                    MessageBox.Show(DacMsgTxt[13, this.lang]);
                    return;
                }

                // The range is counted in months as year*12+month. From month M of one year to
                // month M of the next gives 12 and is rejected, so at most 12 columns (a
                // difference of 11) are allowed.
                if ((dtAsOf2.Year * 12 + dtAsOf2.Month) - (dtAsOf1.Year * 12 + dtAsOf1.Month) > 11)
                {
                    e.Cancel = true;
                    MessageBox.Show(DacMsgTxt[14, this.lang]);
                    return;
                }
            }

            StatusBar.Text = "";
            return;
        }

        // textbox2 key press call
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Preview and CSV are mutually exclusive; unticking preview does not tick CSV, and with
        /// both unticked OK prints straight to the printer.
        /// </summary>
        private void PreviewChk_CheckedChanged(object sender, EventArgs e)
        {
            if (PreviewChk.Checked)
            {
                CSVChk.Checked = false;
            }
        }

        /// <summary>
        /// A CSV export carries no chart, so ChartChk is disabled while CSV is ticked and enabled
        /// again afterwards.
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
        /// Called by the PrintDocument once per page for as long as PrintBS leaves HasMorePages
        /// true.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            PrintBS(e);
        }

        /// <summary>
        /// Runs before the first page of each print or preview run. It fixes paper, orientation and
        /// margins in inches, and resets every counter, flag and total, so a repeated preview
        /// render starts from scratch.
        /// </summary>
        private void popDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // printer setup section
            this.PageSettings = new WindowsFormsApplication5.Models.popPageSettings();

            PageSettings.mPaperSize = "A4";
            PageSettings.mTextFont = PrintFont;
            PageSettings.mLandscape = true;

            //Set the Paper Size
            if (popDocument.DefaultPageSettings.PaperSize.PaperName != PageSettings.mPaperSize)
            {
                // Takes the first printer paper size named "A4"; if the printer offers none, the
                // current paper size is kept.
                for (int i = 0; i <= popDocument.PrinterSettings.PaperSizes.Count - 1; i++)
                {
                    if (popDocument.PrinterSettings.PaperSizes[i].PaperName == PageSettings.mPaperSize)
                    {
                        popDocument.DefaultPageSettings.PaperSize = popDocument.PrinterSettings.PaperSizes[i];
                        break;
                    }
                }
            }
            // Printer values are in hundredths of an inch, so dividing by 100 gives inches; for
            // example, a width of 827 becomes 8.27. The fixed margins set just below replace these
            // four.
            PageSettings.mleftMargin = popDocument.DefaultPageSettings.Margins.Left / 100f;
            PageSettings.mrightMargin = popDocument.DefaultPageSettings.Margins.Right / 100f;
            PageSettings.mtopMargin = popDocument.DefaultPageSettings.Margins.Top / 100f;
            PageSettings.mbottomMargin = popDocument.DefaultPageSettings.Margins.Bottom / 100f;
            PageSettings.mPaperWidth = popDocument.DefaultPageSettings.PaperSize.Width / 100f;
            PageSettings.mPagerHeight = popDocument.DefaultPageSettings.PaperSize.Height / 100f;
            PageSettings.mleftMargin = 0.15f;
            PageSettings.mrightMargin = 0.1f;
            PageSettings.mtopMargin = 0.5f;
            PageSettings.mbottomMargin = 0.5f;

            // The paper size keeps its portrait dimensions, which is why PrintBS uses the paper
            // width as the vertical extent in landscape.
            popDocument.DefaultPageSettings.Landscape = PageSettings.mLandscape;

            // page setup section 

            currentPage = 0;
            currentRow = 0;
            p_LiabTotal = 1;
            p_EquityTotal = 1;
            // The chart is printed only when the checkbox is ticked and CSV export is not
            // selected.
            if (!this.CSVChk.Checked && this.ChartChk.Checked)
            {
                p_BSChart1 = 1;
            }
            else
            {
                p_BSChart1 = 0;
            }

            // Resets the account cursors again, because a preview dialog can start a second print
            // run without OK being clicked.
            row_i = 0;
            row_i3 = 0;

            for (int Cnt = 1; Cnt <= MonthMax; Cnt++)
            {
                this.ColTotal1[Cnt] = 0;
                this.ColTotal2[Cnt] = 0;
                this.ColTotal3[Cnt] = 0;
            }

            // The chart arrays are sized to MonthMax + 1 so that DrawBSChart1, which loops to
            // Length, covers only this run's months.
            seriesArray = new string[MonthMax + 1];
            pointsArray1 = new float[MonthMax + 1];
            pointsArray2 = new float[MonthMax + 1];
            pointsArray3 = new float[MonthMax + 1];
        }

        private void popDocument_EndPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Prints as much of the report as fits on one page and sets HasMorePages. Order on each
        /// page: header, Asset/Liability accounts with their subtotals, the trailing Liability
        /// total, Capital accounts, the equity block, and finally the chart on a page of its own.
        /// Progress lives in row_i, row_i3 and the p_ flags, so the next call continues from there.
        /// </summary>
        private void PrintBS(PrintPageEventArgs e)
        {
            float x = 0;

            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Inch;

            // Text is measured in pixels and divided by the vertical dpi to get the line height in
            // inches; for example, 13 pixels at 100 dpi give 0.13 inch.
            g.PageUnit = GraphicsUnit.Pixel;
            SizeF size = g.MeasureString("A", PageSettings.mTextFont);
            g.PageUnit = GraphicsUnit.Inch;
            PageSettings.mRowySpace = size.Height / g.DpiY;

            // With 0.5 inch top and bottom margins on landscape A4, 11.69 - 1.0 = 10.69 inches; at
            // 0.13 inch per line that gives 10.69 / 0.13 ≈ 82.2, which Convert.ToInt32 rounds to
            // 82 lines.
            if (PageSettings.mLandscape)    // Landscape
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPaperWidth - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            else                            // Protraint
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPagerHeight - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            // A page that holds fewer than 15 lines stops the job with a paper-size warning
            // instead of printing.
            if (PrintRowMax < 15)
            {
                e.HasMorePages = false;
                MessageBox.Show(this.DacMsgTxt[25, this.lang]);
                return;
            }

            // Month columns sit at character offsets k, starting at 36 and stepping 16 (15 wide
            // plus one gap): column 1 at 52, column 2 at 68, up to column 12 at 228. Each entry
            // has a width of 15 used for right alignment.
            int k = 36;
            for (int Cnt = 1; Cnt <= MonthMax; Cnt++)
            {
                k = k + 15 + 1;
                x = libp.calc_colSpace(e, PageSettings, k);
                this.Colx[Cnt] = new formatColX(x, 15);
            }

            // Every page starts with print_head true, so whichever section runs first on a page
            // prints the header.
            this.Rowy = 0;
            this.print_head = true;
            string strTxt = "";
            string currentType = "";
            formatPrintText text1;
            double x_Total = 0;
            int Row_i2 = 1;

            // A. Asset B. Liability 一段
            while (row_i <= rowmax - 1)
            {
                // PrintHead sets currentRow back to 0 and leaves it just below the column
                // headings.
                if (this.print_head)
                {
                    PrintHead(e);
                    this.print_head = false;
                }
                // Columns of an account row used here: 0 is the account number, 1 the name, 3 must
                // be "B" for the account to be kept, and 8 is the category.
                strTxt = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "B")
                {
                    row_i = row_i + 1;
                    continue;  // 這個假設會 出問題
                }

                // The first pass keeps only Asset and Liability accounts; Capital is handled by
                // the second pass.
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Asset" && myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Liability")
                {
                    row_i = row_i + 1;
                    continue;   // 這個假設會 出問題
                }

                // A subtotal is emitted when the category differs from the previous kept
                // account's, so the Asset total prints when the first Liability account arrives.
                // currentType is a local variable, so it starts empty on every page.
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != currentType && currentType.Length > 0)
                {
                    currentRow++;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    // Draws a rule just above the total row, from the first month column to the
                    // end of the last one.
                    libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy-0.05f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy-0.05f, 1);

                    if (currentType == "Asset")
                    {
                        // Total Assets row: the label, then each month's ColTotal1. The month
                        // labels and values for the first chart series are also captured here.
                        text1 = new formatPrintText(DacMsgTxt[18, this.lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                        PrintText(e, text1);
                        x_Total = 0;
                        for (int Cnt = 1; Cnt <= MonthMax; Cnt++)
                        {
                            text1 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal1[Cnt]).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                            PrintText(e, text1);
                            x_Total = x_Total + ColTotal1[Cnt];

                            // series array for chart
                            seriesArray[Cnt] = PeriodCol[Cnt].Substring(4, 2) + "/" + PeriodCol[Cnt].Substring(0, 4);
                            pointsArray1[Cnt] = (float)ColTotal1[Cnt];
                        }
                        // The extra line leaves a blank row after the total.
                        currentRow = currentRow + 2;
                        Rowy = currentRow * PageSettings.mRowySpace;

                    }

                    if (currentType == "Liability")
                    {
                        // Total Liabilities is printed here only when another kept category
                        // follows Liability; otherwise the block after the loop prints it.
                        text1 = new formatPrintText(DacMsgTxt[19, this.lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                        PrintText(e, text1);
                        x_Total = 0;
                        for (int Cnt = 1; Cnt <= MonthMax; Cnt++)
                        {
                            text1 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal2[Cnt]).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                            PrintText(e, text1);
                            x_Total = x_Total + ColTotal2[Cnt];
                            pointsArray2[Cnt] = (float)ColTotal2[Cnt];
                        }
                        currentRow = currentRow + 2;
                        Rowy = currentRow * PageSettings.mRowySpace;
                        // Marks the Liability total as printed, so the block after the loop skips
                        // it.
                        this.p_LiabTotal = 0;
                    }
                    
                }
                currentType = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString();
                
                // Fetches this account's balances between the first and last period keys. Only a
                // return value of 1 leads to printing; column 2 of each balance row is its period
                // key and column 3 its amount.
                if (Database.ReadDataBSBal3(strTxt, PeriodCol[1], PeriodCol[MonthMax], ref myDataSetBSBal) == 1)
                {
                    // 很土的方法變成 橫 著 印
                    bool print_head2 = true;
                    x_Total = 0;
                    // Row_i2 is the first column still free. Each match moves it past the matched
                    // column, so balance rows must come in ascending period order. Example:
                    // balances for months 1 and 3 land in columns 1 and 3, and column 2 stays
                    // blank.
                    Row_i2 = 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    int rowmax2 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int j = 0; j <= rowmax2 - 1; j++)
                    {
                        for (int Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                        {
                            if (PeriodCol[Cnt] == myDataSetBSBal.Tables[0].Rows[j].ItemArray[2].ToString())
                            {
                                if (print_head2)
                                {
                                    // The account line is claimed on its first matched balance. If
                                    // that line passes PrintRowMax, the method returns before
                                    // row_i advances or any total changes, so the next page
                                    // re-queries the account and prints it in full without
                                    // counting it twice.
                                    currentRow = currentRow + 1;
                                    if (currentRow > this.PrintRowMax)
                                    {
                                        e.HasMorePages = true;
                                        return;
                                    }

                                    // Rowy was computed before currentRow was incremented, so the
                                    // account prints on that line while currentRow already points
                                    // to the next one.
                                    text1 = new formatPrintText(strTxt, PageSettings.mTextFont, 0, Rowy);
                                    PrintText(e, text1);
                                    print_head2 = false;
                                    text1 = new formatPrintText(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString(), PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                                    PrintText(e, text1);
                                }
                                // Amounts use "#,0.00" and are padded to the column width for
                                // right alignment; for example, 1234.5 becomes "1,234.50".
                                text1 = new formatPrintText(string.Format("{0:#,0.00}", myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                                PrintText(e, text1);
                                x_Total = x_Total + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);

                                // Each placed amount is added to its month's total for the
                                // account's category.
                                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Asset")
                                {
                                    ColTotal1[Cnt] = ColTotal1[Cnt] + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);
                                }
                                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Liability")
                                {
                                    ColTotal2[Cnt] = ColTotal2[Cnt] + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);
                                }
                                Row_i2 = Cnt + 1;
                                break;
                            }
                        }
                    }
                }
                // The cursor moves on only after the whole account has been printed, or when the
                // account has no balances.
                row_i = row_i + 1;
            }

            // A. Asset B. Liability 一段 看最後一段為 Liability 纔印出
            if ((this.p_LiabTotal == 1) && (print_head))
            {
                PrintHead(e);
                this.print_head = false;
            }

            // Prints the Liability total that the loop owes when Liability was the last category
            // seen on this page.
            if ((this.p_LiabTotal == 1) && (currentType == "Liability"))
            {
                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy-0.05f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy-0.05f, 1);
                text1 = new formatPrintText(DacMsgTxt[19, this.lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text1);
                x_Total = 0;
                for (int Cnt = 1; Cnt <= MonthMax; Cnt++)
                {
                    text1 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal2[Cnt]).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                    PrintText(e, text1);
                    x_Total = x_Total + ColTotal2[Cnt];
                    pointsArray2[Cnt] = (float)ColTotal2[Cnt];
                }
                currentType = "";
                currentRow = currentRow + 2;
                Rowy = currentRow * PageSettings.mRowySpace;
                this.p_LiabTotal = 0;
            }

            
            // SHAREHOLDER EQ 一段
            while (row_i3 <= rowmax - 1)
            {
                // Same header rule as the first pass, for pages where the Capital pass is the
                // first to run.
                if (this.print_head)
                {
                    PrintHead(e);
                    this.print_head = false;
                }
                // The second pass rescans every account from the top, with its own cursor row_i3,
                // and keeps only "B" accounts whose category is Capital.
                strTxt = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[0].ToString();
                if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[3].ToString() != "B")
                {
                    row_i3 = row_i3 + 1;
                    continue;  // 這個假設會 出問題
                }

                if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() != "Capital")
                {
                    row_i3 = row_i3 + 1;
                    continue;   // 這個假設會 出問題
                }

                currentType = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString();

                // Same placement and page-break scheme as the first pass; amounts go into
                // ColTotal3.
                if (Database.ReadDataBSBal3(strTxt, PeriodCol[1], PeriodCol[MonthMax], ref myDataSetBSBal) == 1)
                {
                    // 很土的方法變成 橫 著 印
                    bool print_head2 = true;
                    x_Total = 0;
                    Row_i2 = 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    int rowmax2 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int j = 0; j <= rowmax2 - 1; j++)
                    {
                        for (int Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                        {
                            if (PeriodCol[Cnt] == myDataSetBSBal.Tables[0].Rows[j].ItemArray[2].ToString())
                            {
                                if (print_head2)
                                {
                                    currentRow = currentRow + 1;
                                    if (currentRow > this.PrintRowMax)
                                    {
                                        e.HasMorePages = true;
                                        return;
                                    }

                                    text1 = new formatPrintText(strTxt, PageSettings.mTextFont, 0, Rowy);
                                    PrintText(e, text1);
                                    print_head2 = false;
                                    text1 = new formatPrintText(myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[1].ToString(), PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                                    PrintText(e, text1);
                                }
                                text1 = new formatPrintText(string.Format("{0:#,0.00}", myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                                PrintText(e, text1);
                                x_Total = x_Total + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);


                                if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() == "Capital")
                                {
                                    // This condition always holds here, because non-Capital rows
                                    // were skipped above.
                                    ColTotal3[Cnt] = ColTotal3[Cnt] + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);
                                }

                                Row_i2 = Cnt + 1;
                                break;

                            }
                        }
                    }
                }
                // row_i3 advances only after the account's line has been printed.
                row_i3 = row_i3 + 1;
            }

            // POP_PL Notice Blank Account Blank Remarks SHAREHOLDER EQ .
            if (this.p_EquityTotal == 1)
            {
                // Header for a page on which the equity block is the first thing printed.
                if (this.print_head)
                {
                    PrintHead(e);
                    this.print_head = false;
                }
                // Net effect: the block starts only if currentRow + 9 still fits (profit row, two
                // totals, their rules and the notice); otherwise the whole block moves to the next
                // page.
                currentRow = currentRow + 1;
                if (currentRow + 8 > this.PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }

                currentRow = currentRow - 1;

                // The current-year profit or loss is read through the same balance query, with the
                // fixed key "POP_PL" in place of an account number.
                strTxt = "POP_PL";
                if (Database.ReadDataBSBal3(strTxt, PeriodCol[1], PeriodCol[MonthMax], ref myDataSetBSBal) == 1)
                {
                    bool print_head2 = true;
                    x_Total = 0;
                    Row_i2 = 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    int rowmax2 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int j = 0; j <= rowmax2 - 1; j++)
                    {
                        for (int Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                        {
                            if (PeriodCol[Cnt] == myDataSetBSBal.Tables[0].Rows[j].ItemArray[2].ToString())
                            {
                                if (print_head2)
                                {
                                    currentRow = currentRow + 1;
                                    if (currentRow > this.PrintRowMax)
                                    {
                                        e.HasMorePages = true;
                                        return;
                                    }

                                    // The account-number column stays blank, and the profit label
                                    // goes in the name column.
                                    text1 = new formatPrintText("", PageSettings.mTextFont, 0, Rowy);
                                    PrintText(e, text1);
                                    print_head2 = false;
                                    text1 = new formatPrintText(DacMsgTxt[21, this.lang], PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                                    PrintText(e, text1);
                                }
                                text1 = new formatPrintText(string.Format("{0:#,0.00}", myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                                PrintText(e, text1);
                                x_Total = x_Total + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);
                                // The profit amount is added into ColTotal3, so Total Equity
                                // includes it; it also feeds the third chart series.
                                ColTotal3[Cnt] = ColTotal3[Cnt] + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);

                                pointsArray3[Cnt] = (float) Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);

                                Row_i2 = Cnt + 1;
                                break;
                            }
                        }
                    }

                }

                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy-0.05f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy-0.05f, 1);

                // Total Equity row: ColTotal3 per month, that is, Capital accounts plus profit.
                text1 = new formatPrintText(DacMsgTxt[20, this.lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text1);
                x_Total = 0;
                for (int Cnt = 1; Cnt <= MonthMax; Cnt++)
                {
                    text1 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal3[Cnt]).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                    PrintText(e, text1);
                    x_Total = x_Total + ColTotal3[Cnt];
                }
                currentType = "";
                currentRow = currentRow + 2;
                Rowy = currentRow * PageSettings.mRowySpace;

                // Combined row: per month, ColTotal2 + ColTotal3, the liabilities plus equity.
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy-0.05f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy-0.05f, 1);

                text1 = new formatPrintText(DacMsgTxt[24, this.lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text1);

                x_Total = 0;
                for (int Cnt = 1; Cnt <= MonthMax; Cnt++)
                {
                    text1 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal2[Cnt]+ColTotal3[Cnt]).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                    PrintText(e, text1);
                    x_Total = x_Total + ColTotal2[Cnt] + ColTotal3[Cnt];
                }

                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                // Closing rule under the combined total, drawn with a different last argument (8)
                // from the rules above the totals (1).
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy+0.03f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy+0.03f, 8);

                // The same registration condition as in PrintHead adds a notice line under the
                // totals.
                if ((this.isRegSuccess == 0) && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
                {
                    text1 = new formatPrintText("Please enter activation number to register system and remove this message", PageSettings.mTextFont, Colx[1].mColx, Rowy);
                    PrintText(e, text1);
                }

                // Clearing the flag keeps a later page, such as the chart page, from printing the
                // equity block again.
                this.p_EquityTotal = 0;

                // The chart always gets a page of its own. On the next call both passes are
                // finished and the equity block is skipped, so that page carries the chart.
                if (this.p_BSChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // The chart is filled from the arrays, then painted in device pixels. The rectangle is
            // given in 1/600-inch units scaled by dpi: 0.5 inch from the left, about 0.83 inch
            // from the top, 10 inches wide and about 6.67 inches high.
            if (this.p_BSChart1 == 1)
            {
                DrawBSChart1();
                g.PageUnit = GraphicsUnit.Pixel;
                Rectangle rect = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                BSchart1.Printing.PrintPaint(g, rect);
                this.p_BSChart1 = 0;
            }

            // Reached only when nothing more is pending, which ends the print or preview run.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Starts a page: it sets currentRow back to 0, prints the company lines (or placeholder
        /// lines), the report title, the account and name captions, one "MM/YYYY" caption per month
        /// column and a full-width rule. currentRow is left one line below that rule, where the
        /// body begins.
        /// </summary>
        private void PrintHead(PrintPageEventArgs e)
        {
            formatPrintText text1;
            string strTxt;

            // Distances in PageSettings are in inches, so the page unit is set back to inches
            // here.
            e.Graphics.PageUnit = GraphicsUnit.Inch;
            currentRow = 0;

            Rowy = currentRow * PageSettings.mRowySpace;
            strTxt = "1234567890123456789012345678901234567890123456789012345678901234567890123456789E12345678901234567890123456789012345678901234567890";
            float x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
            text1 = new formatPrintText(strTxt, PageSettings.mTextFont, 0, Rowy);

            // When isRegSuccess is 0 and registration column 7 is 1, three fixed placeholder lines
            // replace the company data.
            if ((this.isRegSuccess == 0) && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
            {
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                strTxt = "Show Company Name";
                x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
                text1 = new formatPrintText(strTxt, PageSettings.mTextFont, x, Rowy);
                PrintText(e, text1);
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                strTxt = "Address";
                x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
                text1 = new formatPrintText(strTxt, PageSettings.mTextFont, x, Rowy);
                PrintText(e, text1);
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                strTxt = "for registered Version";
                x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
                text1 = new formatPrintText(strTxt, PageSettings.mTextFont, x, Rowy);
                PrintText(e, text1);
            }
            else
            {
                // company information
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                // Company columns 1, 3 and 4 are always printed; columns 2 and 5 only when they
                // are not blank. The header therefore takes three to five lines before the title.
                strTxt = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
                text1 = new formatPrintText(strTxt, PageSettings.mTextFont, x, Rowy);
                PrintText(e, text1);

                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    strTxt = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString();
                    x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
                    text1 = new formatPrintText(strTxt, PageSettings.mTextFont, x, Rowy);
                    PrintText(e, text1);
                }

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                strTxt = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString();
                x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
                text1 = new formatPrintText(strTxt, PageSettings.mTextFont, x, Rowy);
                PrintText(e, text1);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                strTxt = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString();
                x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
                text1 = new formatPrintText(strTxt, PageSettings.mTextFont, x, Rowy);
                PrintText(e, text1);

                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    strTxt = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString();
                    x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
                    text1 = new formatPrintText(strTxt, PageSettings.mTextFont, x, Rowy);
                    PrintText(e, text1);
                }
            }


            // Report Tile section
            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            strTxt = DacMsgTxt[15, this.lang];
            x = libp.CenterText(e, PageSettings, strTxt, PageSettings.mTextFont);
            text1 = new formatPrintText(strTxt, PrintFontBold, x, Rowy);
            PrintText(e, text1);

            currentRow = currentRow + 2;
            Rowy = currentRow * PageSettings.mRowySpace;
            text1 = new formatPrintText(DacMsgTxt[16, this.lang], PageSettings.mTextFont, 0, Rowy);
            PrintText(e, text1);

            text1 = new formatPrintText(DacMsgTxt[17, this.lang], PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
            PrintText(e, text1);

            // Print Period Month 
            for (int Cnt = 1; Cnt <= MonthMax; Cnt++)
            {
                // Stops at the first month with no period key.
                if (PeriodCol[Cnt] == null)
                {
                    break;
                }
                text1 = new formatPrintText((PeriodCol[Cnt].Substring(4, 2) + "/" + PeriodCol[Cnt].Substring(0, 4)).ToString().PadLeft(Colx[Cnt].mColWidth), PageSettings.mTextFont, Colx[Cnt].mColx, Rowy);
                PrintText(e, text1);
            }

            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            // The rule runs from the left edge to the end of the last month column.
            libp.DrawLine(e, PageSettings, 0, Rowy+0.03f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16),Rowy+0.03f, 12);

            currentRow = currentRow + 1;
        }

        /// <summary>
        /// Adds this form's page settings to each text item before passing it to the print helper.
        /// </summary>
        private void PrintText(PrintPageEventArgs e, formatPrintText text1)
        {
            libp.PrintText(e, PageSettings, text1);
        }

        /// <summary>
        /// Writes the same report as PrintBS to the relative path export\BS_Month.CSV in a single
        /// call, with no pages. StreamWriter replaces an existing file and fails if the folder is
        /// missing. Since BeginPrint does not run, this method resets the flags and totals itself,
        /// while ok_but_Click resets the cursors.
        /// </summary>
        private void printCSV()
        {
            string path = "export\\BS_Month.CSV";
            string CSV_Txt = "";
            string strTxt = "";
            string currentType = "";
            int rowmax2;
            bool print_head2;
            double x_Total = 0;
            int Row_i2 = 1;

            // Only p_LiabTotal and p_EquityTotal are reset here; the chart flag plays no part in
            // CSV output.
            p_LiabTotal = 1;
            p_EquityTotal = 1;

            int Cnt;
            for (Cnt = 1; Cnt <= MonthMax; Cnt++)
            {
                this.ColTotal1[Cnt] = 0;
                this.ColTotal2[Cnt] = 0;
                this.ColTotal3[Cnt] = 0;
            }

            // The using block closes and flushes the file even if a later step throws.
            using (System.IO.StreamWriter objCSVFile = new System.IO.StreamWriter(path))
            {
                string s;
                // Same header rule as PrintHead: placeholder lines or company columns 1 to 5, each
                // wrapped in quotes.
                if ((this.isRegSuccess == 0) && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
                {
                    s = "\"" + "Show Company Name" + "\"";
                    objCSVFile.WriteLine(s);
                    s = "\"" + "Address" + "\"";
                    objCSVFile.WriteLine(s);
                    s = "\"" + "for registered Version" + "\"";
                    objCSVFile.WriteLine(s);


                }
                else
                {
                    s = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString() + "\"";
                    objCSVFile.WriteLine(s);

                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        s = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString() + "\"";
                        objCSVFile.WriteLine(s);
                    }

                    s = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString() + "\"";
                    objCSVFile.WriteLine(s);

                    s = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString() + "\"";
                    objCSVFile.WriteLine(s);

                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                    {
                        s = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString() + "\"";
                        objCSVFile.WriteLine(s);
                    }
                }

                strTxt = DacMsgTxt[15, this.lang];
                objCSVFile.WriteLine(strTxt);
                objCSVFile.WriteLine("");


                // The heading row lists the account caption, the name caption and one "MM/YYYY"
                // per month, each followed by a comma.
                CSV_Txt = DacMsgTxt[16, this.lang] + ",";
                CSV_Txt = CSV_Txt + DacMsgTxt[17, this.lang] + ",";

                for (Cnt = 1; Cnt <= MonthMax; Cnt++)
                {
                    if (PeriodCol[Cnt] == null)
                    {
                        break;
                    }
                    CSV_Txt = CSV_Txt + PeriodCol[Cnt].Substring(4, 2) + "/" + PeriodCol[Cnt].Substring(0, 4) + ",";
                }
                objCSVFile.WriteLine(CSV_Txt);

                // A. Asset B. Liability 一段
                while (row_i <= rowmax - 1)
                {
                    strTxt = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "B")
                    {
                        row_i = row_i + 1;
                        continue;  // 這個假設會 出問題
                    }

                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Asset" && myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Liability")
                    {
                        row_i = row_i + 1;
                        continue;   // 這個假設會 出問題
                    }

                    // Subtotal rows start with an empty account cell. Amounts are quoted because
                    // "#,0.00" puts commas inside the number.
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != currentType && currentType.Length > 0)
                    {
                        CSV_Txt = "";
                        if (currentType == "Asset")
                        {
                            CSV_Txt = "," + DacMsgTxt[18, this.lang] + ",";
                            x_Total = 0;
                            for (Cnt = 1; Cnt <= MonthMax; Cnt++)
                            {
                                CSV_Txt = CSV_Txt + "\"" + string.Format("{0:#,0.00}", ColTotal1[Cnt]).ToString() + "\",";
                                x_Total = x_Total + ColTotal1[Cnt];
                            }
                            objCSVFile.WriteLine(CSV_Txt);
                            objCSVFile.WriteLine("");
                        }

                        if (currentType == "Liability")
                        {
                            CSV_Txt = "," + DacMsgTxt[19, this.lang] + ",";
                            x_Total = 0;
                            for (Cnt = 1; Cnt <= MonthMax; Cnt++)
                            {
                                CSV_Txt = CSV_Txt + "\"" + string.Format("{0:#,0.00}", ColTotal2[Cnt]).ToString() + "\",";
                                x_Total = x_Total + ColTotal2[Cnt];
                            }

                            objCSVFile.WriteLine(CSV_Txt);
                            objCSVFile.WriteLine("");
                            this.p_LiabTotal = 0;
                        }
                    }
                    currentType = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString();

                    // Same query and the same ascending-period placement as in PrintBS.
                    if (Database.ReadDataBSBal3(strTxt, PeriodCol[1], PeriodCol[MonthMax], ref myDataSetBSBal) == 1)
                    {
                        // 很土的方法變成 橫 著 印
                        print_head2 = true;
                        x_Total = 0;
                        Row_i2 = 1;
                        rowmax2 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int j = 0; j <= rowmax2 - 1; j++)
                        {
                            for (Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                            {
                                if (PeriodCol[Cnt] == myDataSetBSBal.Tables[0].Rows[j].ItemArray[2].ToString())
                                {
                                    if (print_head2)
                                    {
                                        CSV_Txt = strTxt + ",";
                                        // Registration column 7 alone decides here whether the
                                        // real account name or the fixed placeholder text is
                                        // written.
                                        if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                                        {
                                            CSV_Txt = CSV_Txt + "Show Account Name for registered Version" + ",";

                                        }
                                        else
                                        {
                                            CSV_Txt = CSV_Txt + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                                        }


                                        print_head2 = false;
                                        // Commas added for columns scanned before the first match
                                        // are thrown away when CSV_Txt is restarted with the
                                        // account number; this loop puts back one empty cell for
                                        // each of the Cnt - 1 earlier months.
                                        if (Cnt > 1)
                                        {
                                            for (int Cnt2 = 1; Cnt2 <= Cnt - 1; Cnt2++)
                                            {
                                                CSV_Txt = CSV_Txt + ",";
                                            }
                                        }
                                    }
                                    CSV_Txt = CSV_Txt + "\"" + string.Format("{0:#,0.00}", myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]).ToString() + "\",";
                                    x_Total = x_Total + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);

                                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Asset")
                                    {
                                        ColTotal1[Cnt] = ColTotal1[Cnt] + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);
                                    }
                                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Liability")
                                    {
                                        ColTotal2[Cnt] = ColTotal2[Cnt] + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);
                                    }
                                    Row_i2 = Cnt + 1;
                                    break;
                                }
                                // Each scanned column that does not match the current balance
                                // becomes an empty cell, which keeps later amounts under their
                                // month.
                                CSV_Txt = CSV_Txt + ",";

                            }
                        }

                        // check the data nees how many commer 
                        if (Row_i2 <= MonthMax)
                        {
                            for (Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                            {
                                CSV_Txt = CSV_Txt + ",";
                            }
                        }

                        objCSVFile.WriteLine(CSV_Txt);

                    }
                    row_i = row_i + 1;
                }

                // A. Asset B. Liability 一段 看最後一段為 Liability 纔印出
                if ((this.p_LiabTotal == 1) && (currentType == "Liability"))
                {
                    CSV_Txt = "," + DacMsgTxt[19, this.lang] + ",";
                    x_Total = 0;
                    for (Cnt = 1; Cnt <= MonthMax; Cnt++)
                    {
                        CSV_Txt = CSV_Txt + "\"" + string.Format("{0:#,0.00}", ColTotal2[Cnt]).ToString() + "\",";
                        x_Total = x_Total + ColTotal2[Cnt];
                    }
                    objCSVFile.WriteLine(CSV_Txt);
                    objCSVFile.WriteLine("");
                    currentType = "";
                    this.p_LiabTotal = 0;
                }

                // SHAREHOLDER EQ 一段
                while (row_i3 <= rowmax - 1)
                {
                    // The Capital pass rescans every account with row_i3, as in PrintBS.
                    strTxt = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[0].ToString();
                    if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[3].ToString() != "B")
                    {
                        row_i3 = row_i3 + 1;
                        continue;  // 這個假設會 出問題
                    }

                    if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() != "Capital")
                    {
                        row_i3 = row_i3 + 1;
                        continue;   // 這個假設會 出問題
                    }

                    currentType = myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString();

                    if (Database.ReadDataBSBal3(strTxt, PeriodCol[1], PeriodCol[MonthMax], ref myDataSetBSBal) == 1)
                    {
                        // 很土的方法變成 橫 著 印
                        print_head2 = true;
                        x_Total = 0;
                        Row_i2 = 1;
                        rowmax2 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int j = 0; j <= rowmax2 - 1; j++)
                        {
                            for (Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                            {
                                if (PeriodCol[Cnt] == myDataSetBSBal.Tables[0].Rows[j].ItemArray[2].ToString())
                                {
                                    if (print_head2)
                                    {
                                        CSV_Txt = strTxt + ",";
                                        if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                                        {
                                            CSV_Txt = CSV_Txt + "Show Account Name for registered Version" + ",";

                                        }
                                        else
                                        {
                                            CSV_Txt = CSV_Txt + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[1].ToString() + "\",";
                                        }

                                        print_head2 = false;
                                        if (Cnt > 1)
                                        {
                                            for (int Cnt2 = 1; Cnt2 <= Cnt - 1; Cnt2++)
                                            {
                                                CSV_Txt = CSV_Txt + ",";
                                            }
                                        }
                                    }
                                    CSV_Txt = CSV_Txt + "\"" + string.Format("{0:#,0.00}", myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]).ToString() + "\",";
                                    x_Total = x_Total + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);


                                    if (myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() == "Capital")
                                    {
                                        ColTotal3[Cnt] = ColTotal3[Cnt] + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);
                                    }

                                    Row_i2 = Cnt + 1;
                                    break;

                                }
                                CSV_Txt = CSV_Txt + ",";
                            }
                        }
                        // check the data nees how many commer 
                        if (Row_i2 <= MonthMax)
                        {
                            for (Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                            {
                                CSV_Txt = CSV_Txt + ",";
                            }
                        }

                        objCSVFile.WriteLine(CSV_Txt);
                    }
                    row_i3 = row_i3 + 1;
                }

                // POP_PL Notice Blank Account Blank Remarks SHAREHOLDER EQ .
                if (this.p_EquityTotal == 1)
                {
                    // The profit row is read with the fixed key "POP_PL", written with an empty
                    // account cell, and added into ColTotal3.
                    strTxt = "POP_PL";
                    if (Database.ReadDataBSBal3(strTxt, PeriodCol[1], PeriodCol[MonthMax], ref myDataSetBSBal) == 1)
                    {
                        print_head2 = true;
                        x_Total = 0;
                        Row_i2 = 1;
                        rowmax2 = myDataSetBSBal.Tables[0].Rows.Count;
                        for (int j = 0; j <= rowmax2 - 1; j++)
                        {
                            for (Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                            {
                                if (PeriodCol[Cnt] == myDataSetBSBal.Tables[0].Rows[j].ItemArray[2].ToString())
                                {
                                    if (print_head2)
                                    {
                                        CSV_Txt = ",";

                                        CSV_Txt = CSV_Txt + DacMsgTxt[21, this.lang] + ",";

                                        print_head2 = false;
                                        if (Cnt > 1)
                                        {
                                            for (int Cnt2 = 1; Cnt2 <= Cnt - 1; Cnt2++)
                                            {
                                                CSV_Txt = CSV_Txt + ",";
                                            }
                                        }
                                    }
                                    CSV_Txt = CSV_Txt + "\"" + string.Format("{0:#,0.00}", myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]).ToString() + "\",";
                                    x_Total = x_Total + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);
                                    ColTotal3[Cnt] = ColTotal3[Cnt] + Convert.ToDouble(myDataSetBSBal.Tables[0].Rows[j].ItemArray[3]);

                                    Row_i2 = Cnt + 1;
                                    break;
                                }
                                CSV_Txt = CSV_Txt + ",";
                            }
                        }
                        // check the data nees how many commer 
                        if (Row_i2 <= MonthMax)
                        {
                            for (Cnt = Row_i2; Cnt <= MonthMax; Cnt++)
                            {
                                CSV_Txt = CSV_Txt + ",";
                            }
                        }

                        objCSVFile.WriteLine(CSV_Txt);
                    }

                    // Total Equity and the combined liabilities plus equity row are written only
                    // when the second pass saw at least one Capital account, which sets
                    // currentType.
                    if (currentType == "Capital")
                    {
                        CSV_Txt = "," + DacMsgTxt[20, this.lang] + ",";
                        x_Total = 0;
                        for (Cnt = 1; Cnt <= MonthMax; Cnt++)
                        {
                            CSV_Txt = CSV_Txt + "\"" + string.Format("{0:#,0.00}", ColTotal3[Cnt]).ToString() + "\",";
                            x_Total = x_Total + ColTotal3[Cnt];
                        }

                        objCSVFile.WriteLine(CSV_Txt);
                        objCSVFile.WriteLine("");

                        currentType = "";

                        CSV_Txt = "," + DacMsgTxt[24, this.lang] + ",";
                        x_Total = 0;
                        for (Cnt = 1; Cnt <= MonthMax; Cnt++)
                        {
                            CSV_Txt = CSV_Txt + "\"" + string.Format("{0:#,0.00}", ColTotal2[Cnt] + ColTotal3[Cnt]).ToString() + "\",";

                            x_Total = x_Total + ColTotal2[Cnt] + ColTotal3[Cnt];
                        }

                        objCSVFile.WriteLine(CSV_Txt);
                    }

                    // With isRegSuccess at 0, a notice line is written when column 7 is 1.
                    // Otherwise the registration data is read again, and if that read returns 1
                    // with column 7 at 0, a row is built from the first row with column 0 set to
                    // 1, column 1 set to 0 and column 5 one higher (3 becomes 4), and passed to
                    // UpdateDataRegistration.
                    if (this.isRegSuccess == 0)
                    {
                        if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                        {
                            s = "Please enter activation number to register system , and remove this message";
                            objCSVFile.WriteLine(s);
                        }

                        // This read replaces myDataSetRegistration, so later checks in this form
                        // see the freshly loaded data.
                        if (Database.ReadDataRegistration(ref myDataSetRegistration) == 1 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0)
                        {
                            DataRow dr = myDataSetRegistration.Tables[0].NewRow();
                            dr[0] = 1;
                            dr[1] = 0;
                            dr[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                            dr[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                            dr[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                            dr[5] = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5] + 1;
                            dr[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                            dr[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                            dr[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();

                            Database.UpdateDataRegistration(false, dr);
                        }
                    }
                    this.p_EquityTotal = 0;
                }
            }
            // Reports the relative path the file was written to.
            MessageBox.Show(this.DacMsgTxt[22, this.lang] + path + this.DacMsgTxt[23, this.lang]);
        }

        /// <summary>
        /// Rebuilds the hidden chart: two titles and three column series (assets, liabilities,
        /// profit row) over the month labels captured while printing. If the Total Assets row was
        /// never printed, the labels are null and all three series stay empty.
        /// </summary>
        public void DrawBSChart1()
        {
            BSchart1.Titles.Clear();
            BSchart1.Series.Clear();
            // Clears automatic axis values left from an earlier run before the new series are
            // added.
            BSchart1.ResetAutoValues();

            string strTxt="";
            // Same registration rule as the printed header for the first title.
            if ((this.isRegSuccess == 0) && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
            {
                strTxt = "Show Company Name for registered Version";
            }
            else
            {
                strTxt = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }
            BSchart1.Titles.Add(strTxt);
            BSchart1.Titles.Add(DacMsgTxt[15, this.lang]);

            // First series
            System.Windows.Forms.DataVisualization.Charting.Series mySeries1 = new System.Windows.Forms.DataVisualization.Charting.Series(DacMsgTxt[18, this.lang]);
            // Starts at 1 because index 0 of the arrays is never filled.
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                mySeries1.Points.AddXY(seriesArray[i], pointsArray1[i]);
            }
            mySeries1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            BSchart1.Series.Add(mySeries1);

            // Second
            System.Windows.Forms.DataVisualization.Charting.Series mySeries2 = new System.Windows.Forms.DataVisualization.Charting.Series(DacMsgTxt[19, this.lang]);
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                mySeries2.Points.AddXY(seriesArray[i], pointsArray2[i]);
            }
            mySeries2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            BSchart1.Series.Add(mySeries2);

            // Third 
            System.Windows.Forms.DataVisualization.Charting.Series mySeries3 = new System.Windows.Forms.DataVisualization.Charting.Series(DacMsgTxt[21, this.lang]);
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                mySeries3.Points.AddXY(seriesArray[i], pointsArray3[i]);
            }
            mySeries3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            BSchart1.Series.Add(mySeries3);
        }

        // Form Main UI
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The print fonts, document and preview dialog belong to this form alone.
                foreach (System.Drawing.Font font in new System.Drawing.Font[] { SysFont5, SysFont5Bold, SysFont6, SysFont6Bold, SysFont7, SysFont7Bold, SysFont8, SysFont8Bold, SysFont10, SysFont11, SysFont15 })
                {
                    // PrintFont and PrintFontBold only point at fonts in this list, so releasing
                    // this list covers them.
                    font.Dispose();
                }
                popDocument.Dispose();
                popPrintPreview.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cancel_but = new System.Windows.Forms.Button();
            this.ok_but = new System.Windows.Forms.Button();
            this.StatusBar = new System.Windows.Forms.Label();
            this.PreviewChk = new System.Windows.Forms.CheckBox();
            this.CSVChk = new System.Windows.Forms.CheckBox();
            this.BSchart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ChartChk = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.BSchart1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Balance Sheet Period From";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(171, 44);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(62, 22);
            this.textBox1.TabIndex = 1;
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(258, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "To";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(298, 44);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(62, 22);
            this.textBox2.TabIndex = 3;
            this.textBox2.Enter += new System.EventHandler(this.textBox2_Enter);
            this.textBox2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox2_Validating);
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // cancel_but
            // 
            this.cancel_but.Location = new System.Drawing.Point(181, 169);
            this.cancel_but.Name = "cancel_but";
            this.cancel_but.Size = new System.Drawing.Size(75, 23);
            this.cancel_but.TabIndex = 6;
            this.cancel_but.Text = "Cancel";
            this.cancel_but.UseVisualStyleBackColor = true;
            this.cancel_but.Click += new System.EventHandler(this.cancel_but_Click);
            // 
            // ok_but
            // 
            this.ok_but.Location = new System.Drawing.Point(45, 169);
            this.ok_but.Name = "ok_but";
            this.ok_but.Size = new System.Drawing.Size(75, 23);
            this.ok_but.TabIndex = 5;
            this.ok_but.Text = "OK";
            this.ok_but.UseVisualStyleBackColor = true;
            this.ok_but.Click += new System.EventHandler(this.ok_but_Click);
            // 
            // StatusBar
            // 
            this.StatusBar.AutoSize = true;
            this.StatusBar.Location = new System.Drawing.Point(12, 225);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(32, 12);
            this.StatusBar.TabIndex = 7;
            this.StatusBar.Text = "Stauts";
            // 
            // PreviewChk
            // 
            this.PreviewChk.AutoSize = true;
            this.PreviewChk.Location = new System.Drawing.Point(14, 82);
            this.PreviewChk.Name = "PreviewChk";
            this.PreviewChk.Size = new System.Drawing.Size(86, 16);
            this.PreviewChk.TabIndex = 8;
            this.PreviewChk.Text = "Print Preview";
            this.PreviewChk.UseVisualStyleBackColor = true;
            this.PreviewChk.CheckedChanged += new System.EventHandler(this.PreviewChk_CheckedChanged);
            // 
            // CSVChk
            // 
            this.CSVChk.AutoSize = true;
            this.CSVChk.Location = new System.Drawing.Point(14, 104);
            this.CSVChk.Name = "CSVChk";
            this.CSVChk.Size = new System.Drawing.Size(81, 16);
            this.CSVChk.TabIndex = 9;
            this.CSVChk.Text = "Export CSV";
            this.CSVChk.UseVisualStyleBackColor = true;
            this.CSVChk.CheckedChanged += new System.EventHandler(this.CSVChk_CheckedChanged);
            // 
            // BSchart1
            // 
            chartArea1.Name = "ChartArea1";
            this.BSchart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.BSchart1.Legends.Add(legend1);
            this.BSchart1.Location = new System.Drawing.Point(99, 225);
            this.BSchart1.Name = "BSchart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.BSchart1.Series.Add(series1);
            this.BSchart1.Size = new System.Drawing.Size(75, 24);
            this.BSchart1.TabIndex = 10;
            this.BSchart1.Text = "BS";
            // 
            // ChartChk
            // 
            this.ChartChk.AutoSize = true;
            this.ChartChk.Location = new System.Drawing.Point(14, 126);
            this.ChartChk.Name = "ChartChk";
            this.ChartChk.Size = new System.Drawing.Size(88, 16);
            this.ChartChk.TabIndex = 11;
            this.ChartChk.Text = "Include Chart";
            this.ChartChk.UseVisualStyleBackColor = true;
            // 
            // FormBSMonth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.ClientSize = new System.Drawing.Size(407, 246);
            this.Controls.Add(this.ChartChk);
            this.Controls.Add(this.BSchart1);
            this.Controls.Add(this.CSVChk);
            this.Controls.Add(this.PreviewChk);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.cancel_but);
            this.Controls.Add(this.ok_but);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "FormBSMonth";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Balance Sheet -  Month";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBSMonth_FormClosing);
            this.Load += new System.EventHandler(this.FormBSMonth_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BSchart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
