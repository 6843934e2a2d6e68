/*
 * Prints or exports a profit and loss report that sets, for each income and expense account, the
 * 12-month total ending at one year-end month beside the 12-month total ending at a second, later
 * year-end month, with the percentage change between them. The OK handler checks both YYYYMM
 * inputs and fills PeriodCol with 24 month keys. It then either writes a CSV file through printCSV
 * or drives a PrintDocument, whose BeginPrint handler resets the shared counters and whose
 * PrintPage handler, PrintPL, lays out the rows page by page. Both paths walk the account dataset
 * with the same row_i cursor, sum monthly balances fetched through Data.ReadDataPLBal3, and build
 * income and expense totals in ColTotal1 and ColTotal2. The print path can add one last page
 * holding a column chart that DrawPLChart1 builds from arrays filled while the totals are printed.
 * Every caption comes from DacMsgTxt, chosen by the lang value read at load.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using WindowsFormsApplication5.Models;

namespace WindowsFormsApplication5
{
    /// <summary>
    /// All report state lives in instance fields that each OK click resets and reuses, so one form
    /// instance runs one report at a time.
    /// </summary>
    public class FormPL2Year : System.Windows.Forms.Form
    {
        /// <summary>
        /// The form passed in by the caller; FormClosing shows it again.
        /// </summary>
        public Form0 Form0;
        /// <summary>
        /// Created in Load, not in the constructor, so every handler that reads data relies on Load
        /// having run first.
        /// </summary>
        public WindowsFormsApplication5.Models.DatabaseAccess Data;
        /// <summary>
        /// Reads DDR.xml at load and pads the percentage caption in the printed header.
        /// </summary>
        public WindowsFormsApplication5.Models.XmlSettingsHelper Settings;
        /// <summary>
        /// Measures column offsets, centres text and draws text and lines on each print page.
        /// </summary>
        public WindowsFormsApplication5.Models.PrintHelper libp;
        /// <summary>
        /// Each dataset is filled by ref through Data; myDataSetPLBal is refilled twice per
        /// account, once for each year range.
        /// </summary>
        public System.Data.DataSet myDataSetCoInfo;
        public System.Data.DataSet myDataSetRegistration;
        public System.Data.DataSet myDataSetCOAcc;
        public System.Data.DataSet myDataSetPLBal;

        /// <summary>
        /// Column index into DacMsgTxt, read from DDR.xml. Columns 1 to 3 hold the English and two
        /// Chinese caption sets. Column 0 is never filled, so a value of 0 gives null captions, and
        /// a value above 3 throws IndexOutOfRangeException.
        /// </summary>
        public int lang;
        /// <summary>
        /// Taken from column 1 of the first registration row, and left at 0 when that read does not
        /// return 1. A value of 0, together with registration column 7 equal to 1, switches
        /// headings, titles and CSV names to fixed placeholder text.
        /// </summary>
        public int isRegSuccess;
        /// <summary>
        /// A value of 1 in DDR.xml pre-checks the chart box at load.
        /// </summary>
        public int ChartChkSel;
        /// <summary>
        /// Number of year columns in the report. Every per-year array is sized noYear + 1 because
        /// index 0 is left unused.
        /// </summary>
        public static int noYear = 2; 
        /// <summary>
        /// 24 month slots, 12 per year, indexed 1 to 24 in PeriodCol.
        /// </summary>
        public static int MonthMax = 12 * noYear;

        /// <summary>
        /// Indexed [message number, lang]. Rows 1 to 26 are filled and column 0 is left empty.
        /// </summary>
        public string[,] DacMsgTxt = new string[31, 4];
        public string CrLf = "\r\n";

        /// <summary>
        /// X position and width of each year column, rebuilt at the start of every printed page.
        /// </summary>
        public formatColX[] Colx = new formatColX[noYear + 1];
        /// <summary>
        /// Slots 1 to 12 hold the first year's months in ascending order and slots 13 to 24 the
        /// second year's. Each entry is a yyyyMM number followed by "01", matched as text against
        /// the period column of the balance rows.
        /// </summary>
        public string[] PeriodCol = new string[MonthMax + 1];


        public Font PrintFont, PrintFontBold;
        public Font SysFont5, SysFont5Bold;
        public Font SysFont6, SysFont6Bold;
        public Font SysFont7, SysFont7Bold;
        public Font SysFont8, SysFont8Bold;
        public Font SysFont10, SysFont10Bold;
        public Font SysFont11, SysFont15;
        /// <summary>
        /// Built fresh in BeginPrint. Its row height and margins drive all vertical layout in
        /// PrintPL and PrintHead.
        /// </summary>
        public popPageSettings PageSettings;
        /// <summary>
        /// currentRow counts rows down the current page and is reset by PrintHead. PrintRowMax is
        /// the row limit computed from paper height and font height.
        /// </summary>
        public int currentPage, currentRow, PrintRowMax;

        /// <summary>
        /// Set to 1 in BeginPrint and cleared once the expense and net totals have been printed.
        /// While it is 1, the totals are still owed, even after a page break.
        /// </summary>
        public int p_grandtotal = 0;
        /// <summary>
        /// 1 while a chart page is still owed. It is set only when charts are checked outside CSV
        /// mode.
        /// </summary>
        public int p_PLChart1 = 0;
        /// <summary>
        /// Vertical offset in inches of the current row, always currentRow times the row height.
        /// </summary>
        public float Rowy;

        /// <summary>
        /// Cursor into the account rows that survives between PrintPage calls, so each new page
        /// resumes where the last one stopped. The CSV export uses the same cursor.
        /// </summary>
        int row_i;
        int rowmax;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button cancel_but;
        private System.Windows.Forms.Button ok_but;
        private System.Windows.Forms.Label StatusBar;
        private System.Windows.Forms.CheckBox PreviewChk;
        private System.Windows.Forms.CheckBox CSVChk;
        private System.Windows.Forms.DataVisualization.Charting.Chart PLchart1;
        private System.Windows.Forms.CheckBox ChartChk;
        private System.Windows.Forms.DataVisualization.Charting.Chart Incomechart1;
        private System.Windows.Forms.DataVisualization.Charting.Chart Expensechart1;

        /// <summary>
        /// Chart inputs per year column: X labels, then the income, expense and net values. They
        /// are filled while the totals are printed and read by DrawPLChart1.
        /// </summary>
        string[] seriesArray = new string[noYear + 1];
        float[] pointsArray1 = new float[noYear + 1];
        float[] pointsArray2 = new float[noYear + 1];
        float[] pointsArray3 = new float[noYear + 1];

        /// <summary>
        /// True when the next data row must first print the page header; PrintPL sets it at the top
        /// of each page.
        /// </summary>
        bool print_head = true;

        /// <summary>
        /// ColTotal1 sums income accounts and ColTotal2 sums expense accounts, per year column; net
        /// income is their difference.
        /// </summary>
        public double[] ColTotal1  = new double[noYear + 1];
        public double[] ColTotal2 = new double[noYear + 1];

        /// <summary>
        /// The preview dialog is given this same document, so its print handlers serve both the
        /// preview and the direct print.
        /// </summary>
        private PrintDocument popDocument = new PrintDocument();
        PrintHelper.MyPrintPreviewDialog popPrintPreview = new PrintHelper.MyPrintPreviewDialog();
        
        /// <summary>
        /// Only fills captions, wires print events and builds fonts. Database, settings and print
        /// helpers are created in Load.
        /// </summary>
        public FormPL2Year(Form0 Form0)
        {
            InitializeComponent();
            this.Form0 = Form0;
            // A doubled ampersand in label captions shows as one ampersand in a WinForms label,
            // while message-box texts below use a single one.
            DacMsgTxt[1, 1] = "P && L Year End 1";
            DacMsgTxt[1, 2] = "損益表 年結 1";
            DacMsgTxt[1, 3] = "损益表 年结 1";

            DacMsgTxt[2, 1] = "P && L Year End 2";
            DacMsgTxt[2, 2] = "損益表 年結 2";
            DacMsgTxt[2, 3] = "损益表 年结 2";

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

            DacMsgTxt[7, 1] = "Include Charts";
            DacMsgTxt[7, 2] = "印圖表";
            DacMsgTxt[7, 3] = "印图表";

            DacMsgTxt[8, 1] = "Warning: P & L Year End missing  !!!";
            DacMsgTxt[8, 2] = "警告：沒有損益表 年結  !!!";
            DacMsgTxt[8, 3] = "警告：没有损益表 年結  !!!";

            DacMsgTxt[9, 1] = "Warning: No Copmany Data  !!!";
            DacMsgTxt[9, 2] = "警告：沒有公司資料  !!!";
            DacMsgTxt[9, 3] = "警告：没有公司资料  !!!";

            DacMsgTxt[10, 1] = "Input YYYYMM format";
            DacMsgTxt[10, 2] = "輸入 YYYYMM 格式";
            DacMsgTxt[10, 3] = "输入 YYYYMM 格式";

            DacMsgTxt[11, 1] = "Warning: Pleae Input YYYYMM format  !!!";
            DacMsgTxt[11, 2] = "警告：請輸入 YYYYMM 格式  !!!";
            DacMsgTxt[11, 3] = "警告：请输入 YYYYMM 格式  !!!";

            DacMsgTxt[12, 1] = "Warning: P & L Year End 2 missing  !!!";
            DacMsgTxt[12, 2] = "警告：沒有損益表 年結 2  !!!";
            DacMsgTxt[12, 3] = "警告：没有损益表 年結 2  !!!";

            DacMsgTxt[13, 1] = "Warning: P & L Year End Invalid  !!!";
            DacMsgTxt[13, 2] = "警告：損益表 年結 不正確  !!!";
            DacMsgTxt[13, 3] = "警告：损益表 年结 不正确  !!!";

            DacMsgTxt[14, 1] = "";
            DacMsgTxt[14, 2] = "";
            DacMsgTxt[14, 3] = "";

            DacMsgTxt[15, 1] = "Profit & Loss Report Compare with 2 Year End";
            DacMsgTxt[15, 2] = "損益表 - 比較兩個年度狀況";
            DacMsgTxt[15, 3] = "损益表 - 比较两个年度状况";

            DacMsgTxt[16, 1] = "Account";
            DacMsgTxt[16, 2] = "帳戶編號";
            DacMsgTxt[16, 3] = "帐户编号";

            DacMsgTxt[17, 1] = "Account Name";
            DacMsgTxt[17, 2] = "帳戶名稱";
            DacMsgTxt[17, 3] = "帐户名称";

            DacMsgTxt[18, 1] = "Total Income";
            DacMsgTxt[18, 2] = "總收入";
            DacMsgTxt[18, 3] = "总收入";

            DacMsgTxt[19, 1] = "Total Expenses";
            DacMsgTxt[19, 2] = "總支出";
            DacMsgTxt[19, 3] = "总支出";

            DacMsgTxt[20, 1] = "NET INCOME";
            DacMsgTxt[20, 2] = "淨收入";
            DacMsgTxt[20, 3] = "净收入";

            DacMsgTxt[21, 1] = "Percentage";
            DacMsgTxt[21, 2] = "百分比";
            DacMsgTxt[21, 3] = "百分比";

            DacMsgTxt[22, 1] = "CSV File ";
            DacMsgTxt[22, 2] = "CSV 檔案 ";
            DacMsgTxt[22, 3] = "CSV 档案 ";

            DacMsgTxt[23, 1] = " was saved !!!";
            DacMsgTxt[23, 2] = " 已經儲存";
            DacMsgTxt[23, 3] = " 已经储存";

            DacMsgTxt[24, 1] = "Period : ";
            DacMsgTxt[24, 2] = "時期 : ";
            DacMsgTxt[24, 3] = "时期 : ";

            DacMsgTxt[25, 1] = "Warning: Paper Size Problem , Please check  !!!";
            DacMsgTxt[25, 2] = "警告：紙張大小問題, 請檢查 !!!";
            DacMsgTxt[25, 3] = "警告：纸张大小问题, 请检查  !!!";

            DacMsgTxt[26, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[26, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[26, 3] = "警告：请先注册 !!!";

            // BeginPrint resets the counters before the first page; PrintPage is called once per
            // page until HasMorePages is false.
            popDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
            popDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(popDocument_BeginPrint);
            popDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(popDocument_EndPrint);
            //Document Name 
            popDocument.DocumentName = "PL_2Year";
            
            popPrintPreview.Document = popDocument;
            // The preview window opens maximized.
            popPrintPreview.WindowState = System.Windows.Forms.FormWindowState.Maximized;


            // Courier New is fixed-pitch, so PadLeft by a character count right-aligns amounts
            // within a column.
            SysFont5 = new System.Drawing.Font("Courier New", 5, System.Drawing.GraphicsUnit.Point);
            SysFont5Bold = new System.Drawing.Font("Courier New", 5, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            SysFont6 = new System.Drawing.Font("Courier New", 6, System.Drawing.GraphicsUnit.Point);
            SysFont6Bold = new System.Drawing.Font("Courier New", 6, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            SysFont7 = new System.Drawing.Font("Courier New", 7, System.Drawing.GraphicsUnit.Point);
            SysFont7Bold = new System.Drawing.Font("Courier New", 7, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            SysFont8 = new System.Drawing.Font("Courier New", 8, System.Drawing.GraphicsUnit.Point);
            SysFont8Bold = new System.Drawing.Font("Courier New", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            SysFont10 = new System.Drawing.Font("Courier New", 10, System.Drawing.GraphicsUnit.Point);
            SysFont10Bold = new System.Drawing.Font("Courier New", 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            SysFont11 = new System.Drawing.Font("Courier New", 11, System.Drawing.GraphicsUnit.Point);
            SysFont15 = new System.Drawing.Font("Courier New", 15, System.Drawing.GraphicsUnit.Point);
            // PrintFont and PrintFontBold refer to the same objects as SysFont10 and
            // SysFont10Bold, which are freed once through those fields in Dispose.
            PrintFont = SysFont10;
            PrintFontBold = SysFont10Bold;

        }
        #region Connection
        /// <summary>
        /// Creates the helpers, connects, applies the language to every caption, sets the default
        /// output mode and loads the company, account and registration datasets once for the life
        /// of the form.
        /// </summary>
        private void FormPL2Year_Load(object sender, System.EventArgs e)
        {
            Data = new WindowsFormsApplication5.Models.DatabaseAccess();
            Settings = new WindowsFormsApplication5.Models.XmlSettingsHelper();
            libp = new WindowsFormsApplication5.Models.PrintHelper();

            // The configuration is read before connectdb.
            Data.ReadConfig();
            Data.connectdb();

            // Convert.ToInt32 throws if the stored text is not a number, so DDR.xml must hold
            // integers for both keys.
            lang = System.Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            ChartChkSel = System.Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));

            label1.Text = DacMsgTxt[1, lang];
            label2.Text = DacMsgTxt[2, lang];
            ok_but.Text = DacMsgTxt[3, lang];
            cancel_but.Text = DacMsgTxt[4, lang];
            PreviewChk.Text = DacMsgTxt[5, lang];
            CSVChk.Text = DacMsgTxt[6, lang];
            ChartChk.Text = DacMsgTxt[7, lang];
            textBox1.Text = "";
            textBox2.Text = "";
            // Default output is a print preview; with both preview and CSV unchecked, the report
            // goes straight to the printer.
            PreviewChk.Checked = true;
            CSVChk.Checked = false;
            ChartChk.Checked = false;
            if (ChartChkSel == 1)
            {
                ChartChk.Checked = true;
            }

            StatusBar.Text = "";

            // The charts are never shown on the form; PLchart1 is only painted onto a print page.
            PLchart1.Visible = false;
            Incomechart1.Visible = false;
            Expensechart1.Visible = false;

            // The company and account data are read once here, so accounts changed after the form
            // opens are not seen until it is reopened.
            Data.ReadDataCoInfo(ref this.myDataSetCoInfo);
            Data.ReadDataCOAcc2(ref this.myDataSetCOAcc);

            // The cast to int requires column 1 of the first registration row to hold a boxed int;
            // otherwise it throws InvalidCastException.
            if (Data.ReadDataRegistration(ref this.myDataSetRegistration) == 1)
            {
                isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
            }
        }

        /// <summary>
        /// Also runs when the Exit button closes the form, so the calling form reappears on every
        /// exit path.
        /// </summary>
        private void FormPL2Year_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.Form0.Show();
        }

        /// <summary>
        /// Checks both inputs, fills the 24 month slots, confirms company data exists, resets the
        /// account cursor and then exports or prints. Its wait cursor is restored on every path
        /// that gets past the checks.
        /// </summary>
        private void ok_but_Click(object sender, System.EventArgs e)
        {
            int k;
            String YearEnd;
            String YearEnd2;
            int YearEndi;
            YearEnd = textBox1.Text;
            YearEnd2 = textBox2.Text;

            // Both year-end months are required; a single empty box stops the run with the same
            // warning.
            if (YearEnd.Length == 0 || YearEnd2.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[8, lang]);
                return;
            }
            // The order and span of the periods are checked again, since textBox2 is not
            // validated again when textBox1 is changed after it.
            System.ComponentModel.CancelEventArgs chk = new System.ComponentModel.CancelEventArgs();
            // When Cancel is set, the validating handler has already shown its own message.
            textBox2_Validating(textBox2, chk);
            if (chk.Cancel)
            {
                return;
            }
            // Fills slots 12 down to 1. For an input yyyy03, slots 12, 11 and 10 get months 03, 02
            // and 01 of that year. Slot 9 gets month 12 of the year before, and slot 1 ends at
            // month 04 of that year.
            YearEndi = System.Convert.ToInt32(YearEnd);
            for (k = 1; k <= 12; k++)
            {
                this.PeriodCol[12 - k + 1] = YearEndi.ToString("000000") + "01";
                YearEndi = YearEndi - 1;
                if (YearEndi.ToString("000000").Substring(4, 2) == "00")
                {
                    // Subtracting 1 from month 01 leaves month 00. Taking off 100 steps back one
                    // year and adding 12 sets the month to 12.
                    YearEndi = YearEndi - 100 + 12;
                }
            }
            // The same 12-month walk for the second year-end fills slots 24 down to 13.
            YearEndi = System.Convert.ToInt32(YearEnd2);
            for (k = 1; k <= 12; k++)
            {
                this.PeriodCol[24 - k + 1] = YearEndi.ToString("000000") + "01";
                YearEndi = YearEndi - 1;
                if (YearEndi.ToString("000000").Substring(4, 2) == "00")
                {
                    YearEndi = YearEndi - 100 + 12;
                }
            }

            // The page header and the CSV header both read row 0 of the company data, so an empty
            // table stops here.
            if (myDataSetCoInfo.Tables[0].Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[9, lang]);
                return;
            }
            // Both output paths walk the account rows from the first one.
            rowmax = myDataSetCOAcc.Tables[0].Rows.Count;
            row_i = 0;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // CSV mode takes precedence and returns before any print job starts.
            if (CSVChk.Checked)
            {
                this.printCSV();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }
            // PrintPL sets this again on every page; it is reset here as well before the job
            // starts.
            print_head = true;
            if (PreviewChk.Checked)
            {
                popPrintPreview.ShowDialog();
            }
            else
            {
                popDocument.Print();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void cancel_but_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the YYYYMM hint and selects any existing text so typing replaces it.
        /// </summary>
        private void textBox1_Enter(object sender, System.EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, lang];
            if (textBox1.Text.Length > 0)
            {
                textBox1.SelectionStart = 0;
                textBox1.SelectionLength = textBox1.Text.Length;
            }
        }

        /// <summary>
        /// Accepts an empty box so the user can leave it; otherwise it requires six characters that
        /// form a real year and month. On failure it sets Cancel, which keeps focus in the box.
        /// </summary>
        private void textBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String YearEnd;
            YearEnd = textBox1.Text;
            if (YearEnd.Length == 0)
            {
                return;
            }
            if (YearEnd.Length != 6)
            {
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            try
            {
                // Turns yyyyMM into yyyy/MM/01 for ParseExact. Letters, or a month such as 13 or
                // 00, raise FormatException.
                YearEnd = YearEnd.Substring(0, 4) + "/" + YearEnd.Substring(4, 2) + "/01";
                DateTime.ParseExact(YearEnd, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            // The hint is cleared only after a valid entry.
            StatusBar.Text = "";
        }

        /// <summary>
        /// Enter becomes Tab, which moves focus and so triggers the Validating handler.
        /// </summary>
        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(System.Windows.Forms.Keys.Return))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Same hint and select-all behaviour as the first box.
        /// </summary>
        private void textBox2_Enter(object sender, System.EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, lang];
            if (textBox2.Text.Length > 0)
            {
                textBox2.SelectionStart = 0;
                textBox2.SelectionLength = textBox2.Text.Length;
            }
        }

        /// <summary>
        /// Checks the second year-end, including its order against the first. OK calls it directly
        /// as well as on focus change, so it reads both text boxes rather than relying on sender.
        /// </summary>
        private void textBox2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String YearEnd, YearEnd2;
            // These defaults are never compared, because the order check at the end runs only when
            // the first box is non-empty.
            DateTime chkYearEnd = DateTime.Now;
            DateTime chkYearEnd2 = DateTime.Now;
            
            YearEnd = textBox1.Text;
            YearEnd2 = textBox2.Text;
            // An empty second box is accepted only while the first is empty too, so the pair is
            // either both blank or both filled.
            if (YearEnd2.Length == 0)
            {
                if (textBox1.Text.Length == 0)
                {
                    return;
                }
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[12, lang]);
                return;
            }
            // Same six-character and real-month rules as the first box.
            if (YearEnd2.Length != 6)
            {
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            if (YearEnd.Length != 0)
            {
                YearEnd = YearEnd.Substring(0, 4) + "/" + YearEnd.Substring(4, 2) + "/01";
            }
            YearEnd2 = YearEnd2.Substring(0, 4) + "/" + YearEnd2.Substring(4, 2) + "/01";

            try
            {
                if (YearEnd.Length != 0)
                {
                    chkYearEnd = System.DateTime.ParseExact(YearEnd, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
                }
                chkYearEnd2 = DateTime.ParseExact(YearEnd2, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            // The second year-end must be strictly later: a month equal to or before the first is
            // rejected with the invalid-year-end message.
            if (YearEnd.Length != 0 && chkYearEnd2.CompareTo(chkYearEnd) <= 0)
            {
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[13, lang]);
                return;
            }
            StatusBar.Text = ""; 
        }

        private void textBox2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(System.Windows.Forms.Keys.Return))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Checking preview clears CSV export; the two modes are exclusive when either is checked.
        /// </summary>
        private void PreviewChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (PreviewChk.Checked)
                CSVChk.Checked = false;
        }

        /// <summary>
        /// CSV output has no chart, so the chart option is greyed out while CSV is checked and
        /// enabled again when it is cleared.
        /// </summary>
        private void CSVChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (CSVChk.Checked)
            {
                PreviewChk.Checked = false;
                ChartChk.Enabled = false;
            }
            else
                ChartChk.Enabled = true;
        }
        #endregion

        #region PrintLogic

        /// <summary>
        /// Each call renders one page; PrintPL sets HasMorePages to ask for the next one.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            //event.HasMorePages to trigger additional OnPrintPage
            PrintPL(e);
        }

        /// <summary>
        /// Runs at the start of each print job on popDocument, including a reprint started from the
        /// preview. It resets every counter, flag, total and chart array so each job starts from
        /// the first account.
        /// </summary>
        private void popDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            int i;
            PageSettings = new popPageSettings();
            PageSettings.mPaperSize = "A4";
            PageSettings.mTextFont = PrintFont;
            PageSettings.mLandscape = true;
            // Searches the printer's paper list for a size named A4 and selects it. If none
            // matches, the current paper size is kept.
            if (popDocument.DefaultPageSettings.PaperSize.PaperName != PageSettings.mPaperSize)
            {
                for (i = 0; i <= popDocument.PrinterSettings.PaperSizes.Count - 1; i++)
                {
                    if ((popDocument.PrinterSettings.PaperSizes[i].PaperName == PageSettings.mPaperSize))
                    {
                        popDocument.DefaultPageSettings.PaperSize = popDocument.PrinterSettings.PaperSizes[i];
                        break;
                    }
                }
            }
            // Margins and paper size are read in hundredths of an inch and stored in inches.
            PageSettings.mleftMargin = (float)popDocument.DefaultPageSettings.Margins.Left / 100;
            PageSettings.mrightMargin = (float)popDocument.DefaultPageSettings.Margins.Right / 100;
            PageSettings.mtopMargin = (float)popDocument.DefaultPageSettings.Margins.Top / 100;
            PageSettings.mbottomMargin = (float)popDocument.DefaultPageSettings.Margins.Bottom / 100;
            PageSettings.mPaperWidth = (float)popDocument.DefaultPageSettings.PaperSize.Width / 100;
            PageSettings.mPagerHeight = (float)popDocument.DefaultPageSettings.PaperSize.Height / 100;

            // Layout uses these fixed inch margins in place of the printer margins read above.
            PageSettings.mleftMargin = .15f;
            PageSettings.mrightMargin = .1f;
            PageSettings.mtopMargin = .5f;
            PageSettings.mbottomMargin = .5f;

            popDocument.DefaultPageSettings.Landscape = PageSettings.mLandscape;

            currentPage = 0;
            currentRow = 0;
            p_grandtotal = 1;
            // A chart page is owed only when charts are checked and the job is not a CSV export.
            if (!CSVChk.Checked && ChartChk.Checked)
            {
                p_PLChart1 = 1;
            }
            else
            {
                p_PLChart1 = 0;
            }
            row_i = 0;
            for (i = 1; i <= noYear; i++)
            {
                ColTotal1[i] = 0;
                ColTotal2[i] = 0;
            }

            // New arrays leave every slot null or zero, so DrawPLChart1 stops at labels that were
            // never set.
            seriesArray = new String[noYear + 1];
            pointsArray1 = new float[noYear + 1];
            pointsArray2 = new float[noYear + 1];
            pointsArray3 = new float[noYear + 1];

        }
        private void popDocument_EndPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Prints the page header, then one row per income or expense account that has a non-zero
        /// amount in either year, a Total Income row where the account type changes, and after the
        /// last account the Total Expenses and NET INCOME rows. An optional chart page follows.
        /// Across pages it keeps its place in row_i, p_grandtotal and p_PLChart1.
        /// </summary>
        private void PrintPL(System.Drawing.Printing.PrintPageEventArgs e)
        {
            int i;
            float li_x;
            formatPrintText text1;
            int index;
            String line_value, line_valueafter;
            int xrow;
            double value1, value2, value3;

            System.Drawing.Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Inch;
            // The letter is measured in pixels, so dividing its height by DpiY gives the row
            // height in inches.
            g.PageUnit = GraphicsUnit.Pixel;
            System.Drawing.SizeF mySizeF = g.MeasureString("A", PageSettings.mTextFont);
            g.PageUnit = GraphicsUnit.Inch;
            // For example, if "A" is 16 pixels high at 100 dpi, each row is 0.16 inch.
            PageSettings.mRowySpace = mySizeF.Height / g.DpiY;
            if (PageSettings.mLandscape)
            {
                // In landscape, the vertical extent is the paper width. An A4 width of 827
                // hundredths is 8.27 inches; less 0.5 + 0.5 margins that leaves 7.27 inches, and
                // with 0.16-inch rows PrintRowMax is Convert.ToInt32(45.44) = 45.
                PrintRowMax = System.Convert.ToInt32((PageSettings.mPaperWidth - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            else
            {
                PrintRowMax = System.Convert.ToInt32((PageSettings.mPagerHeight - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            // With under 15 rows a page cannot hold the header plus any useful rows, so the job
            // ends after the warning.
            if (PrintRowMax < 15)
            {
                e.HasMorePages = false;
                System.Windows.Forms.MessageBox.Show(DacMsgTxt[25, lang]);
                return;
            }
            int i_column;
            float li_space;
            // Count and set max ColWidth
            i_column = 36;
            for (i = 1; i <= noYear; i++)
            {
                i_column = i_column + 15 + 1;
                li_space = libp.calc_colSpace(e, PageSettings, i_column);
                Colx[i] = new formatColX(li_space, 15);
            }
            // First Data Line
            Rowy = 0;
            print_head = true;
            line_value = "";
            line_valueafter = "";
            value1 = 0;
            value2 = 0;
            value3 = 0;
            // Runs until every account row has been handled or a row no longer fits on the page.
            while (row_i <= rowmax - 1)
            {
                if (print_head)
                {
                    this.PrintHead(e);
                    print_head = false;
                }
                // Column 0 is the account number, used both as the printed key and as the balance
                // query key.
                line_value = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();
                // Only accounts whose column 3 type is "I" or "E" take part; any other row is
                // passed over.
                if (!(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                    && !(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E"))
                {
                    // not income , expense
                    row_i = row_i + 1;
                }
                else
                {
                    if (!(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == line_valueafter) && line_valueafter.Length > 0)
                    {
                        currentRow = currentRow + 2;
                        Rowy = currentRow * PageSettings.mRowySpace;
                        // Draws a rule just above the totals row, from the first year column to 31
                        // characters beyond the last.
                        libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - .05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - .05f, 1);
                        text1 = new formatPrintText(DacMsgTxt[18, lang], PrintFontBold,
                            libp.calc_colSpace(e, PageSettings, 19), Rowy);
                        this.PrintText(e, text1);
                        for (i = 1; i <= noYear; i++)
                        {
                            text1 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal1[i]).ToString().PadLeft(Colx[i].mColWidth), PageSettings.mTextFont,
                                Colx[i].mColx, Rowy);
                            this.PrintText(e, text1);
                            // Income totals are kept for the chart.
                            pointsArray1[i] = (float)ColTotal1[i];
                        }
                        value3 = 0;
                        // Percentage change from year 1 to year 2, divided by the absolute year-1
                        // value so the sign follows the direction of change. For example, 200 to
                        // 250 gives 25.00 and -200 to -100 gives 50.00. Equal values give 0, and a
                        // zero year 1 gives 100, or -100 when year 2 is negative.
                        if ((ColTotal1[1]==ColTotal1[2]))
                        {
                            value3 = 0;
                        }else if(ColTotal1[1]==0)
                        {
                            value3 = 100 ;
                            if(ColTotal1[2]<0)
                            {
                                value3 = -100;
                            }
                        }
                        else
                        {
                           value3 = (ColTotal1[2] - ColTotal1[1]) / Math.Abs(ColTotal1[1])*100;
                        }
                        text1 = new formatPrintText(string.Format("{0:#,0.00}", value3).ToString().PadLeft(Colx[noYear].mColWidth), PageSettings.mTextFont,
                            Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                        this.PrintText(e, text1);
                        
                        // Leaves a blank row after the total before the first expense account.
                        currentRow = currentRow + 2;
                        Rowy = currentRow * PageSettings.mRowySpace;
                    }
                    value1 = 0;
                    value2 = 0;
                    // The type is recorded before the zero check, so an account skipped for having
                    // no amounts still marks a change of type.
                    line_valueafter = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString();
                    // year end1
                    if (Data.ReadDataPLBal3(line_value,
                        this.PeriodCol[1], this.PeriodCol[12],
                        ref myDataSetPLBal) == 1)
                    {
                        // Each balance row is counted at most once, and only when its period text
                        // equals one of the 12 year-1 keys. Rows with any other period text add
                        // nothing.
                        index = myDataSetPLBal.Tables[0].Rows.Count;
                        for (int jj = 0; jj <= index - 1; jj++)
                        {
                            for (i = 1; i <= 12; i++)
                            {
                                if (this.PeriodCol[i] == myDataSetPLBal.Tables[0].Rows[jj].ItemArray[2].ToString())
                                {
                                    value1 = value1 + System.Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[jj].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                    }
                    //year end2
                    if (Data.ReadDataPLBal3(line_value,
                        this.PeriodCol[13], this.PeriodCol[24],
                        ref myDataSetPLBal) == 1)
                    {
                        // Same matching for year 2 against slots 13 to 24.
                        index = myDataSetPLBal.Tables[0].Rows.Count;
                        for (int jj = 0; jj <= index - 1; jj++)
                        {
                            for (i = 13; i <= 24; i++)
                            {
                                if (this.PeriodCol[i] == myDataSetPLBal.Tables[0].Rows[jj].ItemArray[2].ToString())
                                {
                                    value2 = value2 + System.Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[jj].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                    }
                    // Accounts with nothing in either year produce no printed row and no totals.
                    if (value1 == 0 && value2 == 0)
                    {
                        row_i = row_i + 1;
                    }
                    else
                    {

                        // When the row would fall past the page limit, row_i is not advanced. The
                        // next page reprints the header and queries the same account again.
                        currentRow = currentRow + 1;
                        Rowy = currentRow * PageSettings.mRowySpace;
                        if (currentRow > PrintRowMax)
                        {
                            e.HasMorePages = true;
                            return;
                        }

                        //Account
                        li_x = 0;
                        xrow = 0;
                        text1 = new formatPrintText(line_value, PageSettings.mTextFont,
                            li_x, Rowy);
                        this.PrintText(e, text1);
                        //Account Name
                        li_x = libp.calc_colSpace(e, PageSettings, 11);
                        // xrow picks the Colx entry for the year columns below.
                        xrow = 1;
                        text1 = new formatPrintText(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString(), PageSettings.mTextFont,
                            li_x, Rowy);
                        this.PrintText(e, text1);
                        //value
                        xrow = 1;
                        // Year-1 amount, right-aligned in the 15-character column.
                        text1 = new formatPrintText(string.Format("{0:#,0.00}", value1).ToString().PadLeft(Colx[xrow].mColWidth), PageSettings.mTextFont,
                            Colx[xrow].mColx, Rowy);
                        this.PrintText(e, text1);
                        xrow = 2;
                        text1 = new formatPrintText(string.Format("{0:#,0.00}", value2).ToString().PadLeft(Colx[xrow].mColWidth), PageSettings.mTextFont,
                            Colx[xrow].mColx, Rowy);
                        this.PrintText(e, text1);

                        // Same percentage rules as the Total Income row, applied to the account's
                        // own two values.
                        value3 = 0;
                        if ((value1 == value2))
                        {
                            value3 = 0;
                        }
                        else if (value1 == 0)
                        {
                            value3 = 100;
                            if (value2 < 0)
                            {
                                value3 = -100;
                            }
                        }
                        else
                        {
                            value3 = (value2 - value1) / Math.Abs(value1) *100;
                        }

                        text1 = new formatPrintText(string.Format("{0:#,0.00}", value3).ToString().PadLeft(Colx[noYear].mColWidth), PageSettings.mTextFont,
                            Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                        this.PrintText(e, text1);

                        // Totals take only the amounts that were printed, so a page break before a
                        // row does not count it twice.
                        if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                        {
                            this.ColTotal1[1] = this.ColTotal1[1] + value1;
                            this.ColTotal1[2] = this.ColTotal1[2] + value2;
                        }
                        if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                        {
                            this.ColTotal2[1] = this.ColTotal2[1] + value1;
                            this.ColTotal2[2] = this.ColTotal2[2] + value2;
                        }
                        row_i = row_i + 1;
                    }

                }
            }
            // Reached once the account rows are done; p_grandtotal stays 1 until these totals have
            // fitted on a page.
            if (p_grandtotal == 1)
            {
                // Prints a header when the totals start a fresh page.
                if (print_head)
                {
                    this.PrintHead(e);
                    print_head = false;
                }
                currentRow = currentRow + 2;
                // Four more rows must fit. For example, with PrintRowMax 45 and currentRow 42
                // after the gap, 46 > 45 asks for a new page. There the loop above does nothing
                // because row_i is at the end, and the totals print under a new header.
                if (currentRow + 4 > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - .05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - .05f, 1);
                text1 = new formatPrintText(DacMsgTxt[19, lang], PrintFontBold,
                    libp.calc_colSpace(e, PageSettings, 19), Rowy);
                this.PrintText(e, text1);
                for (i = 1; i <= noYear; i++)
                {
                    text1 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal2[i]).ToString().PadLeft(Colx[i].mColWidth), PageSettings.mTextFont,
                        Colx[i].mColx, Rowy);
                    this.PrintText(e, text1);
                    // Expense totals are kept for the chart.
                    pointsArray2[i] = (float)ColTotal2[i];
                }
                value3 = 0;
                if ((ColTotal2[1] == ColTotal2[2]))
                {
                    value3 = 0;
                }
                else if (ColTotal2[1] == 0)
                {
                    value3 = 100;
                    if (ColTotal2[2] < 0)
                    {
                        value3 = -100;
                    }
                }
                else
                {
                    value3 = (ColTotal2[2] - ColTotal2[1]) / Math.Abs(ColTotal2[1])*100;
                }
                text1 = new formatPrintText(string.Format("{0:#,0.00}", value3).ToString().PadLeft(Colx[noYear].mColWidth), PageSettings.mTextFont,
                    Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                this.PrintText(e, text1);
                
                // NET INCOME is income minus expenses for each year column.
                currentRow = currentRow + 2;
                Rowy = currentRow * PageSettings.mRowySpace;
                text1 = new formatPrintText(DacMsgTxt[20, lang], PrintFontBold,
                    libp.calc_colSpace(e, PageSettings, 19), Rowy);
                this.PrintText(e, text1);
                for (i = 1; i <= noYear; i++)
                {
                    text1 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal1[i]-ColTotal2[i]).ToString().PadLeft(Colx[i].mColWidth), PageSettings.mTextFont,
                        Colx[i].mColx, Rowy);
                    this.PrintText(e, text1);
                    // Slots 12 and 24 hold each year-end month, so a key yyyyMM01 becomes the
                    // label MM/yyyy for the chart axis.
                    index = i * 12;
                    seriesArray[i] = PeriodCol[index].Substring(4, 2) + "/" + PeriodCol[index].Substring(0, 4);
                    pointsArray3[i] = (float)(ColTotal1[i]-ColTotal2[i]);
                }
                value3 = 0;
                if ((ColTotal1[1]-ColTotal2[1]==ColTotal1[2]-ColTotal2[2]))
                {
                    value3 = 0;
                }
                else if (ColTotal1[1] - ColTotal2[1] == 0)
                {
                    value3 = 100;
                    if (ColTotal1[2] - ColTotal2[2] < 0)
                    {
                        value3 = -100;
                    }
                }else
                {
                    // Same percentage rule applied to net income: a net of -100 in year 1 and 50
                    // in year 2 gives (50 - -100) / 100 * 100 = 150.00.
                    value3 = (ColTotal1[2] - ColTotal2[2] - (ColTotal1[1] - ColTotal2[1])) / Math.Abs(ColTotal1[1] - ColTotal2[1]) * 100;
                }
                text1 = new formatPrintText(string.Format("{0:#,0.00}", value3).ToString().PadLeft(Colx[noYear].mColWidth), PageSettings.mTextFont,
                    Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                this.PrintText(e, text1);


                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                // A heavier rule just under NET INCOME closes the table.
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy + .03f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy + .03f, 8);
                // The registration notice prints under the table only for the unregistered case
                // that also drives the placeholder header.
                if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    text1 = new formatPrintText("Please enter activation number to register system and remove this message", PageSettings.mTextFont,
                        Colx[1].mColx, Rowy);
                    this.PrintText(e, text1);
                }
                // Totals are done. If a chart is owed, it goes on its own page.
                p_grandtotal = 0;
                if (p_PLChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }

            }
            // Print PLChart1
            if (p_PLChart1 == 1)
            {
                // On the chart page, row_i is at the end and p_grandtotal is 0, so only the chart
                // is drawn.
                this.DrawPLChart1();
                g.PageUnit = GraphicsUnit.Pixel;
                // Units are 1/600 inch scaled by the device dpi: the chart starts 0.5 inch from
                // the left and about 0.83 inch from the top, and is 10 inches wide by about 6.67
                // inches high.
                Rectangle rectCanvas = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                this.PLchart1.Printing.PrintPaint(g, rectCanvas);
                p_PLChart1 = 0;
            }
            // Reached only after the totals, and any chart, have been drawn, which ends the job.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws the page header: either the company lines or three placeholder lines, then the
        /// report title, the column captions and a rule. It leaves currentRow just below the
        /// header.
        /// </summary>
        private void PrintHead(System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Inch;
            formatPrintText text1;
            String Strprinthead = "";

            // Each header starts at the top of the page, which is how every page restarts its row
            // count.
            currentRow = 0;
            Rowy = currentRow * PageSettings.mRowySpace;
            String LS32 = "1234567890123456789012345678901234567890123456789012345678901234567890123456789E12345678901234567890123456789012345678901234567890";
            float li_x = libp.CenterText(e, PageSettings, LS32, PageSettings.mTextFont);
            text1 = new formatPrintText(LS32, PageSettings.mTextFont, 0, Rowy);

            // In the unregistered case, fixed placeholder lines replace the company details.
            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                Strprinthead = "Show Company Name";
                li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
                text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, li_x, Rowy);
                this.PrintText(e, text1);
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                Strprinthead = "Address";
                li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
                text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, li_x, Rowy);
                this.PrintText(e, text1);
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                Strprinthead = "for registered Version";
                li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
                text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, li_x, Rowy);
                this.PrintText(e, text1);
            }
            else
            {
                // Company columns 1, 3 and 4 always print; columns 2 and 5 print only when they
                // are not blank.
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                Strprinthead = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
                text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, li_x, Rowy);
                this.PrintText(e, text1);
                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    Strprinthead = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString();
                    li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
                    text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, li_x, Rowy);
                    this.PrintText(e, text1);
                }
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                Strprinthead = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString();
                li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
                text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, li_x, Rowy);
                this.PrintText(e, text1);
                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                Strprinthead = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString();
                li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
                text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, li_x, Rowy);
                this.PrintText(e, text1);
                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    Strprinthead = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString();
                    li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
                    text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, li_x, Rowy);
                    this.PrintText(e, text1);
                }
            }
            // The report title is printed in bold.
            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            Strprinthead = DacMsgTxt[15, lang];
            li_x = libp.CenterText(e, PageSettings, Strprinthead, PageSettings.mTextFont);
            text1 = new formatPrintText(Strprinthead, PrintFontBold, li_x, Rowy);
            this.PrintText(e, text1);
            // One blank row separates the title from the column captions.
            currentRow = currentRow + 2;
            Rowy = currentRow * PageSettings.mRowySpace;
            Strprinthead = DacMsgTxt[16, lang];
            text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont, 0, Rowy);
            this.PrintText(e, text1);
            Strprinthead = DacMsgTxt[17, lang];
            text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont,
                libp.calc_colSpace(e, PageSettings, 11), Rowy);
            this.PrintText(e, text1);

            // Year captions come from slots 12 and 24, the two year-end months, as MM/yyyy.
            for (int j = 1; j <= noYear; j++)
            {
                int index = j * 12;
                if (this.PeriodCol[j] == null)
                {
                    break;
                }
                Strprinthead = PeriodCol[index].Substring(4, 2) + "/" + PeriodCol[index].Substring(0, 4);
                Strprinthead = Strprinthead.ToString().PadLeft(Colx[j].mColWidth);
                text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont,
                    Colx[j].mColx, Rowy);
                this.PrintText(e, text1);
            }
            Strprinthead = DacMsgTxt[21, lang];
            Strprinthead = Settings.PadLeftEx(Strprinthead, Colx[noYear].mColWidth);
            text1 = new formatPrintText(Strprinthead, PageSettings.mTextFont,
                Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
            this.PrintText(e, text1);
            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            // Full-width rule under the captions, from the left edge to 31 characters past the
            // last year column.
            libp.DrawLine(e, PageSettings, 0, Rowy + .03f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy + .03f, 12);
            // Data rows add 1 before printing, so the first account sits two rows below the
            // caption line.
            currentRow++;
        }

        /// <summary>
        /// Passes every draw through libp with the current page settings.
        /// </summary>
        private void PrintText(System.Drawing.Printing.PrintPageEventArgs e, formatPrintText text1)
        {
            libp.PrintText(e, PageSettings, text1);
        }

        #endregion



        #region CSVmode
        /// <summary>
        /// Writes the same report as CSV. Company lines and the title come first, then one line per
        /// account with non-zero amounts, the Total Income row, and the Total Expenses and NET
        /// INCOME rows. Afterwards a message box names the file.
        /// </summary>
        private void printCSV()
        {
            // The path is relative to the working directory. StreamWriter overwrites an existing
            // file and throws if the export folder does not exist.
            String fileName = "export\\PL_2Year.CSV";
            String Source = "";
            String line_value = "";
            String line_valueafter = "";
            int index;
            int i;
            double value1, value2, value3;
            int j;
            // BeginPrint does not run in CSV mode, so the totals are cleared here.
            for (j = 1; j <= noYear; j++)
            {
                ColTotal1[j] = 0;
                ColTotal2[j] = 0;
            }
            // The finally block disposes the writer, which flushes and closes the file even when a
            // later step throws.
            StreamWriter newtxt = new StreamWriter(fileName);
            try
            {
                // Add header infomation
                String PrintHead;
                // Same placeholder rule as the printed header, with each line quoted.
                if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    PrintHead = "\"Show Company Name\"";
                    newtxt.WriteLine(PrintHead);
                    PrintHead = "\"Address\"";
                    newtxt.WriteLine(PrintHead);
                    PrintHead = "\"for registered Version\"";
                    newtxt.WriteLine(PrintHead);
                }
                else
                {
                    PrintHead = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString() + "\"";
                    newtxt.WriteLine(PrintHead);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        PrintHead = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString() + "\"";
                        newtxt.WriteLine(PrintHead);
                    }
                    PrintHead = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString() + "\"";
                    newtxt.WriteLine(PrintHead);
                    PrintHead = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString() + "\"";
                    newtxt.WriteLine(PrintHead);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                    {
                        PrintHead = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString() + "\"";
                        newtxt.WriteLine(PrintHead);
                    }
                }
                // The title line and the column captions are written without quotes.
                PrintHead = DacMsgTxt[15, lang];
                newtxt.WriteLine(PrintHead);
                newtxt.WriteLine("");
                //column header
                Source = DacMsgTxt[16, lang] + ",";
                Source = Source + DacMsgTxt[17, lang] + ",";
                for (int jj = 1; jj <= noYear; jj++)
                {
                    index = 12 * jj;
                    if (this.PeriodCol[jj] == null)
                    {
                        break;
                    }
                    Source = Source + PeriodCol[index].Substring(4, 2) + "/" + PeriodCol[index].Substring(0, 4) + ",";
                }
                Source = Source + DacMsgTxt[21, lang];
                newtxt.WriteLine(Source);
                //Write Data

                while (row_i <= rowmax - 1)
                {
                    line_value = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();
                    if (!(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                        && !(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E"))
                    {
                        // not income , expense
                        row_i = row_i + 1;
                    }
                    else
                    {
                        // Total rows start with a comma, so the label falls under the Account Name
                        // column.
                        if (!(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == line_valueafter) && line_valueafter.Length > 0)
                        {
                            Source = "," + DacMsgTxt[18, lang] + ",";
                            for (i = 1; i <= noYear; i++)
                            {
                                // Amounts are quoted because the format adds comma group
                                // separators: 1234.5 becomes "1,234.50", which stays one field.
                                Source = Source + "\"" + string.Format("{0:#,0.00}", ColTotal1[i]) + "\",";
                            }
                            value3 = 0;
                            if ((ColTotal1[1] == ColTotal1[2]))
                            {
                                value3 = 0;
                            }
                            else if (ColTotal1[1] == 0)
                            {
                                value3 = 100;
                                if (ColTotal1[2] < 0)
                                {
                                    value3 = -100;
                                }
                            }
                            else
                            {
                                value3 = (ColTotal1[2] - ColTotal1[1]) / Math.Abs(ColTotal1[1])*100;
                            }
                            Source = Source + "\"" + string.Format("{0:#,0.00}", value3) + "\"";
                            newtxt.WriteLine(Source);
                            newtxt.WriteLine("");
                        }
                        value1 = 0;
                        value2 = 0;
                        // Records the type before the zero check, as in the print path.
                        line_valueafter = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString();
                        // year end1
                        if (Data.ReadDataPLBal3(line_value,
                            this.PeriodCol[1], this.PeriodCol[12],
                            ref myDataSetPLBal) == 1)
                        {
                            // Same period matching as PrintPL; only balance rows whose period text
                            // equals one of the 12 year-1 keys are summed.
                            index = myDataSetPLBal.Tables[0].Rows.Count;
                            for (int jj = 0; jj <= index - 1; jj++)
                            {
                                for (i = 1; i <= 12; i++)
                                {
                                    if (this.PeriodCol[i] == myDataSetPLBal.Tables[0].Rows[jj].ItemArray[2].ToString())
                                    {
                                        value1 = value1 + System.Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[jj].ItemArray[3]);
                                        break;
                                    }
                                }
                            }
                        }
                        //year end2
                        if (Data.ReadDataPLBal3(line_value,
                            this.PeriodCol[13], this.PeriodCol[24],
                            ref myDataSetPLBal) == 1)
                        {
                            // Year-2 balances are matched against slots 13 to 24.
                            index = myDataSetPLBal.Tables[0].Rows.Count;
                            for (int jj = 0; jj <= index - 1; jj++)
                            {
                                for (i = 13; i <= 24; i++)
                                {
                                    if (this.PeriodCol[i] == myDataSetPLBal.Tables[0].Rows[jj].ItemArray[2].ToString())
                                    {
                                        value2 = value2 + System.Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[jj].ItemArray[3]);
                                        break;
                                    }
                                }
                            }
                        }
                        // Accounts with no amount in either year are left out of the file and the
                        // totals.
                        if (value1 == 0 && value2 == 0)
                        {
                            row_i = row_i + 1;
                        }
                        else
                        {

                            //Account
                            Source = line_value + ",";
                            // When registration column 7 is 1, a fixed text replaces the account
                            // name.
                            if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                            {
                                Source = Source + "Show Account Name for registered Version" + ",";
                            }
                            else
                            {
                                // Account names are quoted, so a comma inside a name stays in its
                                // field.
                                Source = Source + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                            }
                            //value
                            Source = Source + "\"" + string.Format("{0:#,0.00}", value1) + "\",";
                            // Year-2 amount, quoted for the same group-separator reason.
                            Source = Source + "\"" + string.Format("{0:#,0.00}", value2) + "\",";

                            value3 = 0;
                            if ((value1 == value2))
                            {
                                value3 = 0;
                            }
                            else if (value1 == 0)
                            {
                                value3 = 100;
                                if (value2 < 0)
                                {
                                    value3 = -100;
                                }
                            }
                            else
                            {
                                value3 = (value2 - value1) / Math.Abs(value1) *100;
                            }
                            // Percentage uses the same rules as the printed rows.
                            Source = Source + "\"" + string.Format("{0:#,0.00}", value3) + "\"";

                            newtxt.WriteLine(Source);

                            // The account adds to the income or expense totals only after its line
                            // is written.
                            if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                            {
                                this.ColTotal1[1] = this.ColTotal1[1] + value1;
                                this.ColTotal1[2] = this.ColTotal1[2] + value2;
                            }
                            if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                            {
                                this.ColTotal2[1] = this.ColTotal2[1] + value1;
                                this.ColTotal2[2] = this.ColTotal2[2] + value2;
                            }
                            row_i = row_i + 1;
                        }
                    }
                }
                // grand total
                Source = "," + DacMsgTxt[19, lang] + ",";
                // Total Expenses row, one quoted total per year, followed by its percentage.
                for (j = 1; j <= noYear; j++)
                {
                    Source = Source + "\"" + string.Format("{0:#,0.00}", ColTotal2[j]) + "\",";
                }
                value3 = 0;
                if ((ColTotal2[1] == ColTotal2[2]))
                {
                    value3 = 0;
                }
                else if (ColTotal2[1] == 0)
                {
                    value3 = 100;
                    if (ColTotal2[2] < 0)
                    {
                        value3 = -100;
                    }
                }
                else
                {
                    value3 = (ColTotal2[2] - ColTotal2[1]) / Math.Abs(ColTotal2[1])*100;
                }
                Source = Source + "\"" + string.Format("{0:#,0.00}", value3) + "\"";
                newtxt.WriteLine(Source);
                newtxt.WriteLine("");

                // NET INCOME row: income minus expenses per year, with the percentage change of
                // the net.
                value3 = 0;
                Source = "," + DacMsgTxt[20, lang] + ",";
                for (j = 1; j <= noYear; j++)
                {
                    Source = Source + "\"" + string.Format("{0:#,0.00}", ColTotal1[j]-ColTotal2[j]) + "\",";
                }
                value3 = 0;
                if (ColTotal1[1] - ColTotal2[1] == ColTotal1[2] - ColTotal2[2])
                {
                    value3 = 0;
                }
                else if (ColTotal1[1] - ColTotal2[1] == 0)
                {
                    value3 = 100;
                    if (ColTotal1[2] - ColTotal2[2] < 0)
                    {
                        value3 = -100;
                    }
                }
                else
                {
                    value3 = (ColTotal1[2] - ColTotal2[2] - (ColTotal1[1] - ColTotal2[1])) / Math.Abs(ColTotal1[1] - ColTotal2[1]) * 100;
                }
                Source = Source + "\"" + string.Format("{0:#,0.00}", value3) + "\"";

                newtxt.WriteLine(Source);

                // In the unregistered case, a notice line is written. Then, if registration column
                // 7 reads 0, a copy of the registration row is saved back through Data.
                if (isRegSuccess == 0)
                {
                    if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                    {
                        String LS0 = "Please enter activation number to register system , and remove this message";
                        newtxt.WriteLine(LS0);
                    }
                    if (Data.ReadDataRegistration(ref myDataSetRegistration) == 1)
                    {
                        if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0)
                        {
                            // The new row copies columns 2 to 4 and 6 to 8 from the current row,
                            // sets column 0 to 1 and column 1 to 0, and raises column 5 by one.
                            System.Data.DataRow drow;
                            drow = myDataSetRegistration.Tables[0].NewRow();
                            drow[0] = 1;
                            drow[1] = 0;
                            drow[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                            drow[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                            drow[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                            drow[5] = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5] + 1;
                            drow[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                            drow[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                            drow[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();
                            Data.UpdateDataRegistration(false, drow);
                        }
                    }
                }
            }
            finally
            {
                // Runs whether the export finished or threw.
                if (newtxt != null) ((IDisposable)newtxt).Dispose();
            }

            // The message is shown only after a successful write, with the relative file path.
            System.Windows.Forms.MessageBox.Show(DacMsgTxt[22, lang] + fileName + DacMsgTxt[23, lang]);
        }
        #endregion
        #region PLChart
        /// <summary>
        /// Rebuilds PLchart1 from the chart arrays. It adds two titles and three column series,
        /// income, expenses and net income, each with one point per year labelled MM/yyyy.
        /// </summary>
        public void DrawPLChart1()
        {
            System.Windows.Forms.DataVisualization.Charting.Series series1;


            // Titles and series from an earlier print are cleared so they do not pile up across
            // jobs.
            PLchart1.Titles.Clear();
            PLchart1.Series.Clear();
            PLchart1.ResetAutoValues();
            String Title;
            // Same placeholder-title rule as the printed header.
            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                Title = "Show Company Name for registered Version";
            }
            else
            {
                Title = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }
            PLchart1.Titles.Add(Title);

            PLchart1.Titles.Add(DacMsgTxt[15, lang]);
            // Income
            series1 = new System.Windows.Forms.DataVisualization.Charting.Series(DacMsgTxt[18, lang]);
            // Stops at the first label never set, so only years whose totals were printed get
            // points.
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (this.seriesArray[i] == null)
                {
                    break;
                }
                series1.Points.AddXY(this.seriesArray[i], this.pointsArray1[i]);
            }
            // Column type puts the three series side by side for each year.
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            PLchart1.Series.Add(series1);
            // Expenses
            series1 = new System.Windows.Forms.DataVisualization.Charting.Series(DacMsgTxt[19, lang]);
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (this.seriesArray[i] == null)
                {
                    break;
                }
                series1.Points.AddXY(this.seriesArray[i], this.pointsArray2[i]);
            }
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            PLchart1.Series.Add(series1);
            // Net income
            series1 = new System.Windows.Forms.DataVisualization.Charting.Series(DacMsgTxt[20, lang]);
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (this.seriesArray[i] == null)
                {
                    break;
                }
                series1.Points.AddXY(this.seriesArray[i], this.pointsArray3[i]);
            }
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            PLchart1.Series.Add(series1);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Frees the designer components and, when disposing, the fonts, print document and preview
        /// dialog that the form created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // PrintFont and PrintFontBold are not listed, because they point at SysFont10 and
            // SysFont10Bold.
            if (disposing)
            {
                // The print fonts, document and preview dialog belong to this form alone.
                foreach (System.Drawing.Font font in new System.Drawing.Font[] { SysFont5, SysFont5Bold, SysFont6, SysFont6Bold, SysFont7, SysFont7Bold, SysFont8, SysFont8Bold, SysFont10, SysFont10Bold, SysFont11, SysFont15 })
                {
                    font.Dispose();
                }
                popDocument.Dispose();
                popPrintPreview.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their handlers. The Enter, KeyPress and Validating
        /// handlers on both text boxes, and the CheckedChanged handlers on the mode boxes, are
        /// attached here, and tab order runs from year end 1 to year end 2 and then OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cancel_but = new System.Windows.Forms.Button();
            this.ok_but = new System.Windows.Forms.Button();
            this.StatusBar = new System.Windows.Forms.Label();
            this.PreviewChk = new System.Windows.Forms.CheckBox();
            this.CSVChk = new System.Windows.Forms.CheckBox();
            this.PLchart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ChartChk = new System.Windows.Forms.CheckBox();
            this.Incomechart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.Expensechart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.PLchart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Incomechart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Expensechart1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "P && L Year End 1";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.Location = new System.Drawing.Point(129, 35);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(62, 22);
            this.textBox1.TabIndex = 1;
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "P && L Year End 2";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(129, 64);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(62, 22);
            this.textBox2.TabIndex = 3;
            this.textBox2.Enter += new System.EventHandler(this.textBox2_Enter);
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            this.textBox2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox2_Validating);
            // 
            // cancel_but
            // 
            this.cancel_but.Location = new System.Drawing.Point(179, 192);
            this.cancel_but.Name = "cancel_but";
            this.cancel_but.Size = new System.Drawing.Size(75, 23);
            this.cancel_but.TabIndex = 6;
            this.cancel_but.Text = "Cancel";
            this.cancel_but.UseVisualStyleBackColor = true;
            this.cancel_but.Click += new System.EventHandler(this.cancel_but_Click);
            // 
            // ok_but
            // 
            this.ok_but.Location = new System.Drawing.Point(43, 192);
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
            this.StatusBar.Location = new System.Drawing.Point(10, 248);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(32, 12);
            this.StatusBar.TabIndex = 7;
            this.StatusBar.Text = "Stauts";
            // 
            // PreviewChk
            // 
            this.PreviewChk.AutoSize = true;
            this.PreviewChk.Location = new System.Drawing.Point(12, 105);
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
            this.CSVChk.Location = new System.Drawing.Point(12, 127);
            this.CSVChk.Name = "CSVChk";
            this.CSVChk.Size = new System.Drawing.Size(81, 16);
            this.CSVChk.TabIndex = 9;
            this.CSVChk.Text = "Export CSV";
            this.CSVChk.UseVisualStyleBackColor = true;
            this.CSVChk.CheckedChanged += new System.EventHandler(this.CSVChk_CheckedChanged);
            // 
            // PLchart1
            // 
            chartArea1.Name = "ChartArea1";
            this.PLchart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.PLchart1.Legends.Add(legend1);
            this.PLchart1.Location = new System.Drawing.Point(97, 248);
            this.PLchart1.Name = "PLchart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.PLchart1.Series.Add(series1);
            this.PLchart1.Size = new System.Drawing.Size(75, 24);
            this.PLchart1.TabIndex = 10;
            this.PLchart1.Text = "PL";
            // 
            // ChartChk
            // 
            this.ChartChk.AutoSize = true;
            this.ChartChk.Location = new System.Drawing.Point(12, 149);
            this.ChartChk.Name = "ChartChk";
            this.ChartChk.Size = new System.Drawing.Size(92, 16);
            this.ChartChk.TabIndex = 11;
            this.ChartChk.Text = "Include Charts";
            this.ChartChk.UseVisualStyleBackColor = true;
            // 
            // Incomechart1
            // 
            chartArea2.Name = "ChartArea1";
            this.Incomechart1.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.Incomechart1.Legends.Add(legend2);
            this.Incomechart1.Location = new System.Drawing.Point(179, 248);
            this.Incomechart1.Name = "Incomechart1";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.Incomechart1.Series.Add(series2);
            this.Incomechart1.Size = new System.Drawing.Size(40, 75);
            this.Incomechart1.TabIndex = 12;
            this.Incomechart1.Text = "Income";
            // 
            // Expensechart1
            // 
            chartArea3.Name = "ChartArea1";
            this.Expensechart1.ChartAreas.Add(chartArea3);
            legend3.Name = "Legend1";
            this.Expensechart1.Legends.Add(legend3);
            this.Expensechart1.Location = new System.Drawing.Point(226, 248);
            this.Expensechart1.Name = "Expensechart1";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.Expensechart1.Series.Add(series3);
            this.Expensechart1.Size = new System.Drawing.Size(36, 57);
            this.Expensechart1.TabIndex = 13;
            this.Expensechart1.Text = "Expense";
            // 
            // FormPL2Year
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.ClientSize = new System.Drawing.Size(407, 272);
            this.Controls.Add(this.Expensechart1);
            this.Controls.Add(this.Incomechart1);
            this.Controls.Add(this.ChartChk);
            this.Controls.Add(this.PLchart1);
            this.Controls.Add(this.CSVChk);
            this.Controls.Add(this.PreviewChk);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.cancel_but);
            this.Controls.Add(this.ok_but);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "FormPL2Year";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "P & L Compare with 2 Year End";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPL2Year_FormClosing);
            this.Load += new System.EventHandler(this.FormPL2Year_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PLchart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Incomechart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Expensechart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
