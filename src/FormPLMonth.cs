/*
 * Builds a monthly profit and loss report for a span of up to twelve months, as a printed or
 * previewed page set or as a CSV file. The user enters a start and end month as YYYYMM, and
 * ok_but_Click turns them into the period keys in PeriodCol and picks the output. For printing,
 * BeginPrint resets the shared counters and totals, then each PrintPage call runs PrintPL, which
 * resumes from row_i and the p_ flags left by the previous page. Pages come out in order: account
 * detail, income and expense totals, net income, then up to three chart pages. printCSV walks the
 * same accounts in one pass and writes the same figures to a file. All visible text comes from
 * DacMsgTxt, indexed by message number and the language read at load.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlServerCe;
using System.IO;
using System.Globalization;
using System.Drawing.Printing;
using System.Collections;
using WindowsFormsApplication5.Models;



namespace WindowsFormsApplication5
{
    public partial class FormPLMonth : Form
    {
        
        /// <summary>
        /// The calling form; it is shown again when this form closes.
        /// </summary>
        public Form0 Form0;
        /// <summary>
        /// Number of month columns in the current report. ok_but_Click resets it to 12 and then
        /// cuts it down to the months actually requested, and every column loop runs from 1 to this
        /// value.
        /// </summary>
        public static int MonthMax = 12;
        public DatabaseAccess Database;
        public XmlSettingsHelper Settings;
        public PrintHelper libp;
        public DataSet myDataSetCoInfo;
        public DataSet myDataSetRegistration;
        /// <summary>
        /// Account list. Column 0 is the account number, column 1 the name and column 3 the type,
        /// where only "I" (income) and "E" (expense) rows reach the report.
        /// </summary>
        public DataSet myDataSetCOAcc;
        /// <summary>
        /// Per-account balances, refilled by Database.ReadDataPLBal3 for each account. Column 2
        /// holds the period key and column 3 the amount.
        /// </summary>
        public DataSet myDataSetPLBal;
        /// <summary>
        /// Language column for DacMsgTxt, read from DDR.xml at load. Columns 1 to 3 hold text and
        /// column 0 is never filled.
        /// </summary>
        public int  lang;
        /// <summary>
        /// Read from registration column 1 at load. When it is 0 and registration column 7 is 1,
        /// the output replaces company and account names with placeholder text.
        /// </summary>
        public int isRegSuccess;
        /// <summary>
        /// When it is 1 in DDR.xml, Include Charts starts ticked.
        /// </summary>
        public int ChartChkSel;
        
        
        /// <summary>
        /// Fonts used for the detail rows. ok_but_Click picks them by month count so that more
        /// columns fit on the page.
        /// </summary>
        public Font PrintFont, PrintFontBold;
        public Font SysFont5, SysFont5Bold;
        public Font SysFont6, SysFont6Bold;
        public Font SysFont7, SysFont7Bold;
        public Font SysFont8, SysFont8Bold;
        public Font SysFont10, SysFont11, SysFont15;
        public popPageSettings PageSettings;
        /// <summary>
        /// currentRow is the next print row on the current page, and row positions are currentRow
        /// times the row height.
        /// </summary>
        public int currentPage;
        public int currentRow;
        /// <summary>
        /// Rows that fit between the top and bottom margins, recomputed on each page.
        /// </summary>
        public int PrintRowMax;
        /// <summary>
        /// Set to 1 while the expense and net income totals are still to be printed, and cleared
        /// once they are on a page.
        /// </summary>
        public int p_grandtotal;
        /// <summary>
        /// Each flag is 1 while its chart page is still pending. PrintPL draws them in PL, income,
        /// expense order and clears each flag once its page is drawn.
        /// </summary>
        public int p_PLChart1, p_IncomeChart1, p_ExpenseChart1;

        /// <summary>
        /// Running sums of the per-account totals for income and expense accounts. The pie charts
        /// divide each account's total by these.
        /// </summary>
        public double IncomeTotal;
        public double ExpenseTotal;
        public float Rowy;
        /// <summary>
        /// Index of the next account row to print. It survives across PrintPage calls, which is how
        /// each page resumes where the last one stopped.
        /// </summary>
        private int row_i;
        private int rowmax;
        /// <summary>
        /// PrintPL sets this at the start of every page, so the first account or total printed on a
        /// page draws the heading first.
        /// </summary>
        private bool print_head = true;
        /// <summary>
        /// Type ("I" or "E") of the last account handled. A change from a non-empty value triggers
        /// the Total Income row.
        /// </summary>
        private string wk_ltype = "";


        /// <summary>
        /// PaperSize and Margins are given in hundredths of an inch, so dividing by this gives
        /// inches.
        /// </summary>
        const float INCH = 100f;
        /// <summary>
        /// Income totals per month column (ColTotal1) and expense totals (ColTotal2), indexed 1 to
        /// MonthMax with slot 0 unused.
        /// </summary>
        public double[] ColTotal1 = new double[13];
        public double[] ColTotal2 = new double[13];
        /// <summary>
        /// Message table. The first index is the message number (1 to 26 are filled) and the second
        /// is the language.
        /// </summary>
        public string[,] DacMsgTxt = new string[31, 4];
        public string CrLf = Environment.NewLine;


        /// <summary>
        /// Print x position and pad width for each month column, rebuilt by PrintPL on each page.
        /// </summary>
        public formatColX[] Colx = new formatColX[13];
        /// <summary>
        /// Period key per column, built as YYYYMM plus "01". For example, 202403 becomes
        /// "20240301". These keys are matched against column 2 of the balance rows.
        /// </summary>
        public string[] PeriodCol = new string[13];
        /// <summary>
        /// Chart data per month: column labels and the income, expense and net values. BeginPrint
        /// resizes these to MonthMax + 1, so index 0 stays unused and the chart loops stop at the
        /// first null label.
        /// </summary>
        private string[] seriesArray = new string[13];
        private float[] pointsArray1 = new float[13];
        private float[] pointsArray2 = new float[13];
        private float[] pointsArray3 = new float[13];

        /// <summary>
        /// Names and totals of income and expense accounts with a non-zero total. They are filled
        /// in parallel by PrintPL and feed the pie charts.
        /// </summary>
        public ArrayList IncomeList = new ArrayList();
        public ArrayList IncomeValue = new ArrayList();
        public ArrayList ExpenseList = new ArrayList();
        public ArrayList ExpenseValue = new ArrayList();

        
        /// <summary>
        /// The preview dialog drives the same document, so preview and direct print run the same
        /// page handlers.
        /// </summary>
        PrintDocument popDocument = new PrintDocument();
        PrintHelper.MyPrintPreviewDialog popPrintPreview = new PrintHelper.MyPrintPreviewDialog();

        /// <summary>
        /// Fills the message table, wires the print events and creates the fonts. Database access
        /// and settings are left to the Load handler.
        /// </summary>
        public FormPLMonth(Form0 Form0)
        {
            InitializeComponent();
            this.Form0 = Form0;
            //
            DacMsgTxt[1, 1] = "P && L Period From";
            DacMsgTxt[1, 2] = "損益表 時期由";
            DacMsgTxt[1, 3] = "损益表 时期由";
            //
            DacMsgTxt[2, 1] = "To";
            DacMsgTxt[2, 2] = "至";
            DacMsgTxt[2, 3] = "至";
            //
            DacMsgTxt[3, 1] = "OK";
            DacMsgTxt[3, 2] = "確定";
            DacMsgTxt[3, 3] = "确定";
            //
            DacMsgTxt[4, 1] = "Exit";
            DacMsgTxt[4, 2] = "離開";
            DacMsgTxt[4, 3] = "离开";
            //
            DacMsgTxt[5, 1] = "Print Preview";
            DacMsgTxt[5, 2] = "預覽列印";
            DacMsgTxt[5, 3] = "预览列印";
            //
            DacMsgTxt[6, 1] = "Export CSV";
            DacMsgTxt[6, 2] = "匯出 CSV";
            DacMsgTxt[6, 3] = "汇出 CSV";
            //

            DacMsgTxt[7, 1] = "Include Charts";
            DacMsgTxt[7, 2] = "印圖表";
            DacMsgTxt[7, 3] = "印图表";
            
            //
            DacMsgTxt[8, 1] = "Warning: P & L Period missing  !!!";
            DacMsgTxt[8, 2] = "警告：沒有損益表 時期  !!!";
            DacMsgTxt[8, 3] = "警告：没有损益表 时期  !!!";
            //
            DacMsgTxt[9, 1] = "Warning: No Copmany Data  !!!";
            DacMsgTxt[9, 2] = "警告：沒有公司資料  !!!";
            DacMsgTxt[9, 3] = "警告：没有公司资料  !!!";
            //
            DacMsgTxt[10, 1] = "Input YYYYMM format";
            DacMsgTxt[10, 2] = "輸入 YYYYMM 格式";
            DacMsgTxt[10, 3] = "输入 YYYYMM 格式";
            //
            DacMsgTxt[11, 1] = "Warning: Pleae Input YYYYMM format  !!!";
            DacMsgTxt[11, 2] = "警告：請輸入 YYYYMM 格式  !!!";
            DacMsgTxt[11, 3] = "警告：请输入 YYYYMM 格式  !!!";
            //
            DacMsgTxt[12, 1] = "Warning: P & L Period To  missing  !!!";
            DacMsgTxt[12, 2] = "警告：沒有損益表 時期 至  !!!";
            DacMsgTxt[12, 3] = "警告：没有损益表 时期 至  !!!";
            //
            DacMsgTxt[13, 1] = "Warning: P & L Period Invalid  !!!";
            DacMsgTxt[13, 2] = "警告：損益表 時期 不正確  !!!";
            DacMsgTxt[13, 3] = "警告：损益表 时期不正确  !!!";
            //
            DacMsgTxt[14, 1] = "Warning: P & L Period cannot moer than 12 Months  !!!";
            DacMsgTxt[14, 2] = "警告：損益表 時期 不能超過 12 個月  !!!";
            DacMsgTxt[14, 3] = "警告：损益表 时期 不能超过 12 个月  !!!";
            //
            DacMsgTxt[15, 1] = "Profit & Loss Report - Month";
            DacMsgTxt[15, 2] = "損益表 - 月";
            DacMsgTxt[15, 3] = "损益表 - 月";
            //
            DacMsgTxt[16, 1] = "Account";
            DacMsgTxt[16, 2] = "帳戶編號";
            DacMsgTxt[16, 3] = "帐户编号";
            //
            DacMsgTxt[17, 1] = "Account Name";
            DacMsgTxt[17, 2] = "帳戶名稱";
            DacMsgTxt[17, 3] = "帐户名称";
            //
            DacMsgTxt[18, 1] = "Total Income";
            DacMsgTxt[18, 2] = "總收入";
            DacMsgTxt[18, 3] = "总收入";
            //
            DacMsgTxt[19, 1] = "Total Expenses";
            DacMsgTxt[19, 2] = "總支出";
            DacMsgTxt[19, 3] = "总支出";
            //
            DacMsgTxt[20, 1] = "NET INCOME";
            DacMsgTxt[20, 2] = "淨收入";
            DacMsgTxt[20, 3] = "净收入";

            //
            DacMsgTxt[21, 1] = "Total";
            DacMsgTxt[21, 2] = "總數";
            DacMsgTxt[21, 3] = "总数";

            //
            DacMsgTxt[22, 1] = "CSV File ";
            DacMsgTxt[22, 2] = "CSV 檔案 ";
            DacMsgTxt[22, 3] = "CSV 档案 ";
            //
            DacMsgTxt[23, 1] = " was saved !!!";
            DacMsgTxt[23, 2] = " 已經儲存";
            DacMsgTxt[23, 3] = " 已经储存";
            //
            DacMsgTxt[24, 1] = "Period : ";
            DacMsgTxt[24, 2] = "時期 : ";
            DacMsgTxt[24, 3] = "时期 : ";
            //
            DacMsgTxt[25, 1] = "Warning: Paper Size Problem , Please check  !!!";
            DacMsgTxt[25, 2] = "警告：紙張大小問題, 請檢查 !!!";
            DacMsgTxt[25, 3] = "警告：纸张大小问题, 请检查  !!!";
            //
            //
            DacMsgTxt[26, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[26, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[26, 3] = "警告：请先注册 !!!";


     
            // PrintPage renders one page per call. BeginPrint resets the report state before each
            // print or preview run.
            popDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
            popDocument.BeginPrint += new PrintEventHandler(popDocument_BeginPrint);
            popDocument.EndPrint += new PrintEventHandler(popDocument_EndPrint);
            popDocument.DocumentName = "PL_Month";
            popPrintPreview.Document = popDocument;
            popPrintPreview.WindowState = FormWindowState.Maximized;
            

            //設定 文本1 格式
            SysFont5 = new Font("Courier New", 5f, GraphicsUnit.Point);
            SysFont5Bold = new Font("Courier New", 5f, FontStyle.Bold, GraphicsUnit.Point);
            SysFont6 = new Font("Courier New", 6f, GraphicsUnit.Point);
            SysFont6Bold = new Font("Courier New", 6f, FontStyle.Bold, GraphicsUnit.Point);
            SysFont7 = new Font("Courier New", 7f, GraphicsUnit.Point);
            SysFont7Bold = new Font("Courier New", 7f, FontStyle.Bold, GraphicsUnit.Point);
            SysFont8 = new Font("Courier New", 8f, GraphicsUnit.Point);
            SysFont8Bold = new Font("Courier New", 8f, FontStyle.Bold, GraphicsUnit.Point);
            SysFont10 = new Font("Courier New", 10f, GraphicsUnit.Point);
            SysFont11 = new Font("Courier New", 11f, GraphicsUnit.Point);
            SysFont15 = new Font("Courier New", 15f, GraphicsUnit.Point);
            // Eight-point fonts are the default until ok_but_Click chooses by column count.
            PrintFont = SysFont8;
            PrintFontBold = SysFont8Bold;

        }

        /// <summary>
        /// Opens the database, applies the saved language and chart preference, and loads company,
        /// account and registration data once. Every report run on this form reuses that data.
        /// </summary>
        private void FormPLMonth_Load(object sender, EventArgs e)
        {

            Database = new DatabaseAccess();
            Settings = new XmlSettingsHelper();
            libp = new PrintHelper();

            Database.ReadConfig();
            Database.connectdb();
            // The language value indexes DacMsgTxt directly, so it must be 1, 2 or 3.
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            ChartChkSel = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));

            label1.Text = DacMsgTxt[ 1, lang];
            label2.Text = DacMsgTxt[ 2, lang];
            ok_but.Text = DacMsgTxt[ 3, lang];
            cancel_but.Text = DacMsgTxt[ 4, lang];
            PreviewChk.Text = DacMsgTxt[ 5, lang];
            CSVChk.Text = DacMsgTxt[ 6, lang];
            ChartChk.Text = DacMsgTxt[7, lang];

            textBox1.Text = "";
            textBox2.Text = "";
            PreviewChk.Checked = true;
            CSVChk.Checked = false;
            ChartChk.Checked = false;
            // Preview is on and CSV is off by default. The chart box follows the saved setting.
            if (ChartChkSel == 1)
            {
                ChartChk.Checked = true;
            }
            StatusBar.Text = "";


            // The chart controls are never shown on screen. They are only filled and painted onto
            // printed pages.
            PLchart1.Visible = false;
            Incomechart1.Visible = false;
            Expensechart1.Visible = false;

            // Company info and the account list are read here and not again, so edits made
            // elsewhere while this form is open are not picked up.
            Database.ReadDataCoInfo(ref myDataSetCoInfo);
            Database.ReadDataCOAcc2(ref myDataSetCOAcc);


            // If the registration read does not return 1, isRegSuccess keeps its default of 0.
            if (Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
            {
            isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
            }
 
        }

        /// <summary>
        /// Brings the calling form back whenever this form closes, whether through Cancel or the
        /// window's close box.
        /// </summary>
        private void FormPLMonth_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form0.Show();

        }

        /// <summary>
        /// Checks the period, builds the month keys and then either writes the CSV or starts a
        /// print or preview.
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
            // MonthMax is static and was cut down by any earlier run, so it is restored before the
            // loop below uses 12 as its limit.
            MonthMax = 12;
            String wk1 = textBox1.Text;
            String wk2 = textBox2.Text;
            int i;
            int wk3;
            
            // Both ends of the period are required here, even though each text box accepts an
            // empty value on its own.
            if ((wk1.Length == 0) || (wk2.Length == 0))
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

            //構建期初
            wk3 = Convert.ToInt32(wk1);
            // Builds one key per month from the start month to the end month. MonthMax ends as the
            // number of months built. For 202411 to 202502, the keys are 20241101, 20241201,
            // 20250101 and 20250201. On the fifth pass wk3 is 202503, which is past the end, so
            // MonthMax becomes 4.
            for (i = 1; i <= MonthMax; i++)
            {
                if (wk3 > Convert.ToInt32(wk2)) {
                    MonthMax = i - 1;
                    break;}
                PeriodCol[i] = wk3.ToString("000000") + "01";
                wk3++;
                // A month of 13 rolls into January of the next year: 202413 plus 100 minus 12
                // gives 202501.
                if (wk3.ToString("000000").Substring(4, 2) == "13")
                {
                    wk3 = wk3 + 100 - 12;
                }
            }
            
            // Headings read row 0 of the company table, so the report cannot run without it.
            if (myDataSetCoInfo.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(DacMsgTxt[9, lang]);
                return;
            }

            // Every run starts from the first account row. The print path resets it again in
            // BeginPrint.
            rowmax = myDataSetCOAcc.Tables[0].Rows.Count;
            row_i = 0;
            Cursor.Current = Cursors.WaitCursor;
            // CSV export replaces printing entirely, and the wait cursor is restored before
            // returning.
            if (CSVChk.Checked)
            {
                printCSV();
                Cursor.Current = Cursors.Default;
                return;
            }


            print_head = true;
            // Smaller type for more columns. Up to 6 months uses 8 point, 7 to 9 months uses 6
            // point, and 10 to 12 months uses 5 point.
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

     
            // Both paths raise BeginPrint and then the PrintPage calls. ShowDialog blocks until
            // the preview is closed.
            if (PreviewChk.Checked)
            {
                popPrintPreview.ShowDialog();
            }
            else
            {
                popDocument.Print();
            }
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Closing raises FormClosing, which shows the calling form again.
        /// </summary>
        private void cancel_but_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        /// <summary>
        /// Shows the YYYYMM hint and selects any existing text so that typing replaces it.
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
        /// Accepts an empty value or six characters that form a real year and month. Otherwise it
        /// cancels, which keeps focus in the box.
        /// </summary>
        private void textBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String wk1 = textBox1.Text;

            // An empty start month passes here and is rejected later by ok_but_Click.
            if (wk1.Length == 0)
            {
                return;
            }
            
            if (wk1.Length != 6)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang] );
                return;
            }

            // The month is checked by parsing the first day of that month. For example, "202413"
            // becomes "2024/13/01", fails to parse and is rejected.
            wk1 = wk1.Substring(0, 4) + "/" + wk1.Substring(4, 2) + "/01";
            try
            {
                DateTime value = DateTime.ParseExact(wk1, "yyyy/MM/dd", CultureInfo.InvariantCulture);
            }
            catch (System.FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang] );
                return;
            }

            StatusBar.Text = "";
        }

        /// <summary>
        /// Enter moves focus to the next control, which also runs this box's Validating handler.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                SendKeys.Send("{TAB}");
        }

        private void textBox2_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, lang];
            if (textBox2.Text.Length > 0)
            {
                textBox2.SelectionStart = 0;
                textBox2.SelectionLength = textBox2.Text.Length;
            }
        }

        /// <summary>
        /// Checks the end month the same way as the start month, and also checks it against the
        /// start month when one is given. ok_but_Click calls this directly to recheck the whole
        /// period.
        /// </summary>
        private void textBox2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String wk1 = textBox1.Text;
            String wk2 = textBox2.Text;
            DateTime wkdate1 = DateTime.Now;
            DateTime wkdate2 = DateTime.Now;
           
            // An empty end month is accepted only while the start month is empty too.
            if (wk2.Length == 0)
            {
                if (textBox1.Text.Length == 0)
                {
                    return;
                }
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[12, lang] );
                return;
            }
            
            if (wk2.Length != 6)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang] );
                return;
            }

            
            // The start month is reformatted and parsed here as well, so a bad start value is
            // caught even when this handler is called from ok_but_Click.
            if (wk1.Length != 0) {
            wk1 = wk1.Substring(0, 4) + "/" + wk1.Substring(4, 2) + "/01";
            }

            wk2 = wk2.Substring(0, 4) + "/" + wk2.Substring(4, 2) + "/01";

            try
            {
                if (wk1.Length != 0) {
                wkdate1 = DateTime.ParseExact(wk1, "yyyy/MM/dd", CultureInfo.InvariantCulture);
                }
                wkdate2= DateTime.ParseExact(wk2, "yyyy/MM/dd", CultureInfo.InvariantCulture);

            }
            catch (System.FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang] );
                return;
            }

            if (wk1.Length != 0) {
                
                // Both dates are the first of their month, so this compares whole months. An end
                // before the start is rejected, and an end equal to the start is accepted.
                if (  wkdate2.CompareTo(wkdate1) < 0)
                {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[13, lang] );
                return;
                }


                // Months are counted as year * 12 + month. From 202401 to 202412 the difference is
                // 11, which is allowed. From 202401 to 202501 it is 12, which is rejected, so a
                // span holds at most the 12 columns the arrays have room for.
                if (wkdate2.Year * 12 + wkdate2.Month - (wkdate1.Year * 12 + wkdate1.Month) > 11)
                {
                    e.Cancel = true;
                    MessageBox.Show(DacMsgTxt[14, lang] );
                    return;
                }
            }
            StatusBar.Text = "";
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
                SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Preview and CSV exclude each other. With both unticked, the OK button prints directly.
        /// </summary>
        private void PreviewChk_CheckedChanged(object sender, EventArgs e)
        {
            if (PreviewChk.Checked)
            {
                CSVChk.Checked = false;
            }
        }

        /// <summary>
        /// Charts only apply to printed output, so the chart option is disabled while CSV is
        /// ticked.
        /// </summary>
        private void CSVChk_CheckedChanged(object sender, EventArgs e)
        {
            if (CSVChk.Checked)
            {
                PreviewChk.Checked = false;
                ChartChk.Enabled = false;
                return;
            }
            ChartChk.Enabled = true;
        }

        private void OnPrintPage(Object sender, PrintPageEventArgs e)
        {
            PrintPL(e);
        }

        /// <summary>
        /// Runs at the start of each print or preview run. It fixes the page layout and resets
        /// every counter, total and chart list that PrintPL carries across pages, so a second run
        /// does not add to the first.
        /// </summary>
        private void popDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            

            PageSettings = new popPageSettings();
            PageSettings.mPaperSize = "A4"; PageSettings.mTextFont = PrintFont;
            PageSettings.mLandscape = true;
            // When the default paper is not A4, the printer's size list is searched by name. If no
            // A4 entry exists, the default size stays in use.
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
            // Dividing by INCH turns hundredths of an inch into inches. For example, A4 is 827 by
            // 1169, which gives 8.27 by 11.69.
            PageSettings.mleftMargin = popDocument.DefaultPageSettings.Margins.Left / INCH;
            PageSettings.mrightMargin = popDocument.DefaultPageSettings.Margins.Right / INCH;
            PageSettings.mtopMargin = popDocument.DefaultPageSettings.Margins.Top / INCH;
            PageSettings.mbottomMargin = popDocument.DefaultPageSettings.Margins.Bottom / INCH;
            PageSettings.mPaperWidth = popDocument.DefaultPageSettings.PaperSize.Width / INCH;
            PageSettings.mPagerHeight = popDocument.DefaultPageSettings.PaperSize.Height / INCH;

            // These fixed margins in inches replace the values just read from the printer. The top
            // and bottom values set how many rows PrintRowMax allows.
            PageSettings.mleftMargin = 0.15f;
            PageSettings.mrightMargin = 0.1f;
            PageSettings.mtopMargin = 0.5f;
            PageSettings.mbottomMargin = 0.5f;

            // Landscape is applied to the document, which is why PrintPL measures rows against the
            // paper width.
            popDocument.DefaultPageSettings.Landscape = PageSettings.mLandscape;


            // One grand-total pass is always queued. The chart pages are queued only when charts
            // are wanted.
            currentPage = 0;
            currentRow = 0;
            p_grandtotal = 1;
            // CSVChk is checked too, so charts are never queued while CSV export is selected.
            if (!CSVChk.Checked && ChartChk.Checked)
            {
                p_PLChart1 = 1;
                p_IncomeChart1 = 1;
                p_ExpenseChart1 = 1;
            }
            else {
                p_PLChart1 = 0;
                p_IncomeChart1 = 0;
                p_ExpenseChart1 = 0;
            }


            row_i = 0;
            wk_ltype = "";
            for (int i = 1; i <= MonthMax; i++)
            {
                ColTotal1[i] = 0;
                ColTotal2[i] = 0;
            }

            IncomeList.Clear();
            IncomeValue.Clear();
            ExpenseList.Clear();
            ExpenseValue.Clear();

            IncomeTotal = 0;
            ExpenseTotal = 0;

           
            // Chart arrays get one slot per month plus the unused slot 0, so the chart loops end
            // at MonthMax without extra points.
            seriesArray  = new string[MonthMax + 1];
            pointsArray1 = new float[MonthMax + 1];
            pointsArray2 = new float[MonthMax + 1];
            pointsArray3 = new float[MonthMax + 1];
            

        }
        
        private void popDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Prints one page and sets HasMorePages. It resumes through row_i, wk_ltype, p_grandtotal
        /// and the p_ chart flags, and returns early as soon as a row would pass PrintRowMax.
        /// Column totals are added only after a row has passed that check, so an account redone on
        /// the next page is not counted twice.
        /// </summary>
        private void PrintPL(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            // The height of one line is measured in pixels and divided by the vertical DPI, giving
            // the row spacing in inches that all Rowy values are multiples of.
            g.PageUnit = GraphicsUnit.Inch;
            SizeF wkSizeF;
            g.PageUnit = GraphicsUnit.Pixel;
            wkSizeF = g.MeasureString("A", PageSettings.mTextFont);
            g.PageUnit = GraphicsUnit.Inch;
            PageSettings.mRowySpace = wkSizeF.Height / g.DpiY;
            // In landscape the page's vertical extent is the paper width. For example, with A4
            // width 8.27, margins 0.5 + 0.5 and row spacing 0.1, (8.27 - 1.0) / 0.1 = 72.7, which
            // Convert.ToInt32 rounds to 73 rows.
            if (PageSettings.mLandscape == true)
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPaperWidth - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            else
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPagerHeight - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            
            // Fewer than 15 rows cannot hold the heading and totals, so printing stops with a
            // paper-size warning.
            if (PrintRowMax < 15)
            {
                e.HasMorePages = false;
                MessageBox.Show(DacMsgTxt[25, lang] );
                return;
            }

            int wk1 = 0;
            float colSpace = 0;
           
            // Character offsets for the month columns. Month 1 gets 52, month 2 gets 68, and so on
            // in steps of 16. Each offset goes through libp.calc_colSpace to get the column's x
            // position, and every value is padded to 15 characters.
            wk1 = 36;

            for (int i = 1; i <= MonthMax; i++)
            {
                wk1 = wk1 + 15 +1 ;
                colSpace = libp.calc_colSpace(e, PageSettings, wk1);
                Colx[i] = new formatColX(colSpace, 15);

            }

            Rowy = 0;
            print_head = true;

            String str1 = "";
            int j;
            bool FirstLine;
            double l_total = 0;
            int l_token = 1;

            //Print Detail
            while (row_i <= rowmax - 1)
            {

                // The heading is drawn lazily here, so a page that resumes past the last account
                // prints it only if totals follow.
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }

                str1 = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();

                

                    // Accounts that are neither income nor expense are skipped without using a
                    // row.
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "I" &&
                        myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "E")
                    {
                        row_i++;
                        continue;
                    }

                    // A change of type after an earlier income or expense account ends the income
                    // block. The accumulated income column totals are printed once before the new
                    // type's first account.
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != wk_ltype && wk_ltype.Length >0)
                    {

                        currentRow++;
                        // A full page moves the total to the next one; row_i is not advanced and
                        // wk_ltype keeps the income type, so the total is printed there.
                        if (currentRow > PrintRowMax)
                        {
                            e.HasMorePages = true;
                            return;
                        }
                        // The rule sits slightly above the total row and runs from the first month
                        // column to the far end of the total column.
                        Rowy = currentRow * PageSettings.mRowySpace;
                        
                        libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - 0.05f, 1);

                        formatPrintText wkPrint5;
                        wkPrint5 = new formatPrintText(DacMsgTxt[18, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                        PrintText(e, wkPrint5);
                        // l_total here sums the income row across months for the row's total
                        // column.
                        l_total = 0;
                        
                            for (int i = 1; i <= MonthMax; i++)
                            {

                                    wkPrint5 = new formatPrintText(String.Format("{0:#,0.00}", ColTotal1[i]).ToString().PadLeft(Colx[i].mColWidth), PageSettings.mTextFont, Colx[i].mColx, Rowy);
                                    PrintText(e, wkPrint5);
                                    l_total = l_total + ColTotal1[i];
                                    // The monthly income totals also feed the first series of the
                                    // profit and loss chart.
                                    pointsArray1[i] = (float)ColTotal1[i];

                            }
                            wkPrint5 = new formatPrintText(String.Format("{0:#,0.00}", l_total).ToString().PadLeft(Colx[MonthMax].mColWidth), PageSettings.mTextFont, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                            PrintText(e, wkPrint5);

                            // A blank row separates the income total from the first expense
                            // account.
                            currentRow = currentRow + 2;
                            Rowy = currentRow * PageSettings.mRowySpace;
                        
                    }
                    wk_ltype = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString();

                    // Balances are read for this account over the whole period. When the read does
                    // not return 1, the account produces no row and uses no space.
                    if (Database.ReadDataPLBal3(str1, PeriodCol[1], PeriodCol[MonthMax], ref myDataSetPLBal) == 1)
                    {
                        
                        FirstLine = true;
                        l_total = 0;
                        l_token = 1;
                        // Rowy is fixed before currentRow is advanced below. The account row
                        // therefore prints at the row currentRow pointed to on entry.
                        Rowy = currentRow * PageSettings.mRowySpace;
                        //Detail
                        j = myDataSetPLBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= j- 1; i++)
                            {

                                // Each balance row is placed in the first column, from l_token on,
                                // whose period key matches its period. l_token then moves past
                                // that column. With columns for Jan, Feb and Mar and balances for
                                // Jan and Mar, Jan lands in column 1, and the Mar search starts at
                                // column 2 and lands in column 3. A balance whose month lies
                                // before l_token is not printed.
                                for (int k = l_token; k <= MonthMax; k++)
                                {

                                    
                                    if (PeriodCol[k] == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                    {
                                        if (FirstLine)
                                        {
                                            // The row is only claimed when the account has its
                                            // first matching balance. An account with no balance
                                            // in the period prints nothing.
                                            currentRow++;
                                            if (currentRow > PrintRowMax)
                                            {
                                                e.HasMorePages = true;
                                                return;
                                            }
                                            formatPrintText wkPrint;
                                            wkPrint = new formatPrintText(str1, PageSettings.mTextFont, 0, Rowy);
                                            PrintText(e, wkPrint);
                                            FirstLine = false;

                                            formatPrintText wkPrint6;
                                            wkPrint6 = new formatPrintText(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString(), PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                                            PrintText(e, wkPrint6);
                                        }



                                        formatPrintText wkPrint1;
                                        // Amounts are formatted with thousands separators and two
                                        // decimals, then right-aligned to the column width.
                                        wkPrint1 = new formatPrintText(String.Format("{0:#,0.00}", myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]).ToString().PadLeft(Colx[k].mColWidth), PageSettings.mTextFont, Colx[k].mColx, Rowy);
                                        PrintText(e, wkPrint1);

                                        l_total = l_total + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);

                                        // The same amount goes into the income or expense column
                                        // total, depending on the account type.
                                        if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                                        {
                                            ColTotal1[k] = ColTotal1[k] + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                        }

                                        if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                                        {
                                            ColTotal2[k] = ColTotal2[k] + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                        }

                                        l_token = k + 1;
                                        break;

                                    }
                                }

                            }//Detail
                        // The row total, and the account's entry in the pie chart lists, are added
                        // only when the amounts sum to something other than zero.
                        if (l_total != 0)
                        {



                            formatPrintText wkPrint7;
                            wkPrint7 = new formatPrintText(String.Format("{0:#,0.00}", l_total).ToString().PadLeft(Colx[MonthMax].mColWidth), PageSettings.mTextFont, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                            PrintText(e, wkPrint7);


                            if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                            {
                                IncomeList.Add(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString());
                                IncomeValue.Add(l_total);
                                IncomeTotal = IncomeTotal + l_total;
                            }
                            if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                            {
                                ExpenseList.Add(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString());
                                ExpenseValue.Add(l_total);
                                ExpenseTotal = ExpenseTotal + l_total;
                            }



                        }

                    }
                    // row_i advances only once an account is completely printed. Early returns
                    // above leave it in place so the next page starts from the same account.
                    row_i++;
            }
            // Expense totals and net income are printed once, after the last account. They need
            // five free rows, otherwise they move to the next page.
            if (p_grandtotal == 1)
            {
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }
                currentRow++;
                if (currentRow + 4 > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }
                Rowy = currentRow * PageSettings.mRowySpace;

                // The rule under the last expense account spans the month columns and the total
                // column.
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - 0.05f, 1);

                //Print Total Expenses
                formatPrintText wkPrint;
                wkPrint = new formatPrintText(DacMsgTxt[19, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, wkPrint);
                l_total = 0;

                for (int i = 1; i <= MonthMax; i++)
                {

                    formatPrintText wkPrint5;
                    
                        wkPrint5 = new formatPrintText(String.Format("{0:#,0.00}", ColTotal2[i]).ToString().PadLeft(Colx[i].mColWidth), PageSettings.mTextFont, Colx[i].mColx, Rowy);
                        PrintText(e, wkPrint5);
                        l_total = l_total + ColTotal2[i];
                        // Monthly expense totals feed the second series of the profit and loss
                        // chart.
                        pointsArray2[i] = (float)ColTotal2[i];

                }

                formatPrintText wkPrint7;
                wkPrint7 = new formatPrintText(String.Format("{0:#,0.00}", l_total).ToString().PadLeft(Colx[MonthMax].mColWidth), PageSettings.mTextFont, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                PrintText(e, wkPrint7);

                currentRow = currentRow + 2;
                Rowy = currentRow * PageSettings.mRowySpace;

                //Print Net Income
                wkPrint = new formatPrintText(DacMsgTxt[20, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, wkPrint);
                l_total = 0;

                // Net income per month is income minus expense. With income 500 and expense 320 in
                // a month, the column shows 180.00 and the chart gets 180. The last column sums
                // these differences.
                for (int i = 1; i <= MonthMax; i++)
                {

                    formatPrintText wkPrint5;
                    
                        wkPrint5 = new formatPrintText(String.Format("{0:#,0.00}", ColTotal1[i] - ColTotal2[i]).ToString().PadLeft(Colx[i].mColWidth), PageSettings.mTextFont, Colx[i].mColx, Rowy);
                        PrintText(e, wkPrint5);
                        l_total = l_total + ColTotal1[i] - ColTotal2[i];
                        // Chart labels use MM/YYYY. For example, key 20240301 becomes "03/2024".
                        seriesArray[i] = PeriodCol[i].Substring(4, 2) + "/" + PeriodCol[i].Substring(0, 4);
                        pointsArray3[i] = (float)(ColTotal1[i] - ColTotal2[i]);

                }

                formatPrintText wkPrint8;
                wkPrint8 = new formatPrintText(String.Format("{0:#,0.00}", l_total).ToString().PadLeft(Colx[MonthMax].mColWidth), PageSettings.mTextFont, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                PrintText(e, wkPrint8);

                

                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                // A second rule closes the report under the net income row.
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy + 0.03f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy + 0.03f, 8);

                // Under the same registration condition used for the headings, a notice line is
                // printed over the closing rule.
                if (isRegSuccess == 0)
                {
                    if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    formatPrintText wkPrint6;
                    wkPrint6 = new formatPrintText("Please enter activation number to register system and remove this message", PageSettings.mTextFont, Colx[1].mColx, Rowy);
                    PrintText(e, wkPrint6);
                }
                }
               







                // The totals are marked done. When charts are queued they start on a fresh page,
                // so this page ends here.
                p_grandtotal = 0;
                if (p_PLChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }


            // Each chart is filled from the data gathered above and painted onto its own page. Its
            // flag is cleared, and a new page is requested if another chart is still pending.
            if (p_PLChart1 == 1)
            {
                DrawPLChart1();

                g.PageUnit = GraphicsUnit.Pixel;
                // The rectangle is given in units of 1/600 inch and converted to device pixels. It
                // starts 0.5 inch from the left and about 0.83 inch from the top, and is 10 by
                // about 6.67 inches. At 100 DPI that is 50, 83, 1000 and 666 pixels.
                Rectangle pixelsRect = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                PLchart1.Printing.PrintPaint(g, pixelsRect);
                p_PLChart1 = 0;
                if (p_IncomeChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }


            if (p_IncomeChart1 == 1)
            {
                DrawIncomeChart1();

                g.PageUnit = GraphicsUnit.Pixel;
                Rectangle pixelsRect = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                Incomechart1.Printing.PrintPaint(g, pixelsRect);
                p_IncomeChart1 = 0;
                if (p_ExpenseChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }
            if (p_ExpenseChart1 == 1)
            {
                DrawExpenseChart1();

                g.PageUnit = GraphicsUnit.Pixel;
                Rectangle pixelsRect = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                Expensechart1.Printing.PrintPaint(g, pixelsRect);

                p_ExpenseChart1 = 0;

            }
            // The last pending stage has been drawn, so the print run ends.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws the company lines, the report title, the column headings and a rule, starting from
        /// row 0. It leaves currentRow on the first free detail row, which PrintPL relies on.
        /// </summary>
        private void PrintHead(PrintPageEventArgs e)
       {
            //Print Heading
            e.Graphics.PageUnit = GraphicsUnit.Inch;
            formatPrintText wkPrint;
            string wkstr;

            // The heading always restarts the row count, which is how each new page begins at the
            // top.
            currentRow = 0;
            Rowy = currentRow * PageSettings.mRowySpace;

            string wkstr1 = "1234567890123456789012345678901234567890123456789012345678901234567890123456789E12345678901234567890123456789012345678901234567890";
            float wkfloat = libp.CenterText(e, PageSettings, wkstr1, PageSettings.mTextFont);
            wkPrint = new formatPrintText(wkstr1, PageSettings.mTextFont, 0, Rowy);


            // Under this registration condition, fixed placeholder lines replace the company name
            // and address.
            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {

                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                wkstr = "Show Company Name";
                wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
                wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, wkfloat, Rowy);
                PrintText(e, wkPrint);


                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                wkstr = "Address";
                wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
                wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, wkfloat, Rowy);
                PrintText(e, wkPrint);


                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                wkstr = "for registered Version";
                wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
                wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, wkfloat, Rowy);
                PrintText(e, wkPrint);
                
            }
            else
            {


                // Company column 1 is always printed. Columns 2 and 5 are printed only when they
                // are not blank, so the heading height varies.
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                wkstr = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
                wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, wkfloat, Rowy);
                PrintText(e, wkPrint);

                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    wkstr = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString();
                    wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
                    wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, wkfloat, Rowy);
                    PrintText(e, wkPrint);
                }

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                wkstr = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString();
                wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
                wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, wkfloat, Rowy);
                PrintText(e, wkPrint);

                currentRow = currentRow + 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                wkstr = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString();
                wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
                wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, wkfloat, Rowy);
                PrintText(e, wkPrint);


                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    currentRow = currentRow + 1;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    wkstr = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString();
                    wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
                    wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, wkfloat, Rowy);
                    PrintText(e, wkPrint);
                }
            }
            
            // The title is centred using the regular font's width but drawn in bold.
            currentRow = currentRow + 1;
            Rowy = currentRow * PageSettings.mRowySpace;
            wkstr = DacMsgTxt[15, lang];
            wkfloat = libp.CenterText(e, PageSettings, wkstr, PageSettings.mTextFont);
            wkPrint = new formatPrintText(wkstr, PrintFontBold, wkfloat, Rowy);
            PrintText(e, wkPrint);

            // One blank row is left between the title and the column headings.
            currentRow = currentRow + 2;
            Rowy = currentRow * PageSettings.mRowySpace;
            wkstr = DacMsgTxt[16, lang];
            wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, 0 , Rowy);
            PrintText(e, wkPrint);

            wkstr = DacMsgTxt[17, lang];
            wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
            PrintText(e, wkPrint);

            // Month headings are MM/YYYY, right-aligned over their amounts.
            for (int i = 1; i <= MonthMax; i++)
            {
                if (PeriodCol[i] == null)
                {
                    break;
                }

                wkstr = PeriodCol[i].Substring(4, 2) + "/" + PeriodCol[i].Substring(0, 4);
                wkstr = wkstr.ToString().PadLeft(Colx[i].mColWidth);
                wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, Colx[i].mColx, Rowy);
                PrintText(e, wkPrint);

            }

            //Print Total
            wkstr = DacMsgTxt[21, lang];
            // The Total heading sits in the extra column after the last month, the same place
            // where PrintPL puts row totals.
            wkstr = Settings.PadLeftEx(wkstr, Colx[MonthMax].mColWidth);
            wkPrint = new formatPrintText(wkstr, PageSettings.mTextFont, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
            PrintText(e, wkPrint);

            currentRow++;
            Rowy = currentRow * PageSettings.mRowySpace;
            // The heading rule starts at the left edge, unlike the total rules, which start at the
            // first month column.
            libp.DrawLine(e, PageSettings, 0, Rowy + 0.03f, Colx[MonthMax].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy + 0.03f, 12);

            // A blank row is left after the rule before the first account.
            currentRow++;


        }

        

        /// <summary>
        /// Every text draw goes through libp with the current page settings.
        /// </summary>
        private void PrintText(PrintPageEventArgs e, formatPrintText text1)
        {
            libp.PrintText(e, PageSettings, text1);
        }

        /// <summary>
        /// Writes the same report as PrintPL to a CSV file in one pass. Each amount is quoted
        /// because its thousands separators contain commas. Empty month cells are written as bare
        /// commas so that each value lines up under its month heading.
        /// </summary>
        private void printCSV()
        {
            // The path is relative to the working directory, and each export replaces the previous
            // file of the same name.
            String fileName = "export\\" + "PL_Month" + ".CSV";
            String wkprint = "";
            String wk1 = "";
            String wk_laccno = "";
            bool FirstLine;
            double l_total = 0;
            int l_token = 1;
            int i;

            // Totals are cleared here because BeginPrint, which clears them for printing, does not
            // run on the CSV path.
            for (i = 1; i <= MonthMax; i++)
            {
                ColTotal1[i] = 0;
                ColTotal2[i] = 0;
            }
            // The writer is closed in the finally block below. If writing fails, the exception
            // skips the "saved" message.
            StreamWriter wkFile = new StreamWriter(fileName);

            try
            {

        
                // Under this registration condition, placeholder lines replace the company
                // details, as in the printed heading.
                if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    String wkprint0 = "\"" + "Show Company Name" + "\"";
                    wkFile.WriteLine(wkprint0);

                    wkprint0 = "\"" + "Address" + "\"";
                    wkFile.WriteLine(wkprint0);

                    wkprint0 = "\"" + "for registered Version" + "\"";
                    wkFile.WriteLine(wkprint0);
                
                }
                else {

                String wkprint00 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString() + "\"";
                wkFile.WriteLine(wkprint00);

                 if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                wkprint00 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString() + "\"";
                wkFile.WriteLine(wkprint00);
                }

                wkprint00 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString() + "\"";
                wkFile.WriteLine(wkprint00);

                wkprint00 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString() + "\"";
                wkFile.WriteLine(wkprint00);

                  if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    wkprint00 = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString() + "\"";
                    wkFile.WriteLine(wkprint00);
                }
                }


                // The title line is followed by an empty line, then the heading row with
                // "Account", "Account Name", one MM/YYYY cell per month and "Total".
                String wkprint1 = DacMsgTxt[15, lang];
                wkFile.WriteLine(wkprint1);
                wkFile.WriteLine("");


                wkprint1 = DacMsgTxt[16, lang] + ",";
                wkprint1 = wkprint1 + DacMsgTxt[17, lang] + ",";

                for (int i1 = 1; i1 <= MonthMax; i1++)
                {
                    if (PeriodCol[i1] == null)
                    {
                        break;
                    }
                    wkprint1 = wkprint1 + PeriodCol[i1].Substring(4, 2) + "/" + PeriodCol[i1].Substring(0, 4) + ",";
                }
                wkprint1 = wkprint1 + DacMsgTxt[21, lang];
                wkFile.WriteLine(wkprint1);
                

                //Print Detail
                while (row_i <= rowmax - 1)
                {
                    
                    // wk_laccno holds the account number, while wk1 tracks the
                    // account type used to detect the income-to-expense change.
                    wk_laccno = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();

                    // Accounts that are neither income nor expense are skipped and write nothing.
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "I" &&
                        myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "E")
                    {
                        row_i++;
                        continue;
                    }

                    // The Total Income row opens with an empty account cell, so its label falls
                    // under the name column.
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != wk1 && wk1.Length > 0)
                    {
                        wkprint = "," + DacMsgTxt[18, lang] + ",";
                        l_total = 0;
                        for (i = 1; i <= MonthMax; i++)
                        {

                            wkprint = wkprint + "\"" + String.Format("{0:#,0.00}", ColTotal1[i]) + "\"" + ",";
                            l_total = l_total + ColTotal1[i];


                        }
                        wkprint = wkprint + "\"" + String.Format("{0:#,0.00}", l_total) + "\"";
                        wkFile.WriteLine(wkprint);
                        wkFile.WriteLine("");


                    }
                    wk1 = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString();

                    // Balances for this account over the whole period. When the read does not
                    // return 1, no line is written.
                    if (Database.ReadDataPLBal3(wk_laccno, PeriodCol[1], PeriodCol[MonthMax], ref myDataSetPLBal) == 1)
                    {
                        
                        FirstLine = true;
                        l_total = 0;
                        l_token = 1;
                        for (i = 0; i <= myDataSetPLBal.Tables[0].Rows.Count - 1; i++)
                        {
                            // Columns are scanned from l_token as in PrintPL. Each non-matching
                            // column passed on the way adds an empty cell.
                            for (int k = l_token; k <= MonthMax; k++)
                            {


                                if (PeriodCol[k] == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    if (FirstLine)
                                    {
                                        // The first match restarts the line, dropping any empty
                                        // cells added before it. It then pads with k - 1 empty
                                        // cells. For example, a first balance in month 3 gives
                                        // account, name, then two empty cells.
                                        wkprint = wk_laccno + ",";


                                        if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                                        {
                                            wkprint = wkprint + "Show Account Name for registered Version" + ",";
                                        }
                                        else {

                                            wkprint = wkprint + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                                        }

                                        FirstLine = false;
                                        if (k > 1)
                                        {
                                            for (int k1 = 1; k1 <= k - 1; k1++)
                                            {
                                                wkprint = wkprint + ",";
                                            }
                                        }

                                    }
                                    // This quoted amount fills column k, with a trailing comma
                                    // that separates it from the next column.
                                    wkprint = wkprint + "\"" + String.Format("{0:#,0.00}",myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]) + "\"" + ",";
                                    l_total = l_total + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);



                                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                                    {
                                        ColTotal1[k] = ColTotal1[k] + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                    }

                                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                                    {
                                        ColTotal2[k] = ColTotal2[k] + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                    }

                                    // Later balances resume the scan after this column. Any
                                    // columns skipped before the next match get the empty cells
                                    // from the else branch.
                                    l_token = k + 1;
                                    break;

                                }
                                else
                                {
                                    wkprint = wkprint + ",";
                                }
                            }

                        }
                        
                        // Columns after the last matched month get empty cells, so the row total
                        // always lands under the Total heading. With 3 months and balances in
                        // months 1 and 3, the line reads account, name, v1, empty, v3, total.
                        if (l_token <= MonthMax)
                        {
                            for (int l = l_token; l <= MonthMax; l++)
                                wkprint = wkprint + ",";


                        }

                        // As in the printed report, an account whose amounts sum to zero writes no
                        // line at all.
                        if (l_total !=0) {
                        wkprint = wkprint +"\"" +String.Format("{0:#,0.00}",l_total)+"\"";
                        wkFile.WriteLine(wkprint);
                        }
                    }
                    row_i++;
                }

                // The expense total and net income rows use the same layout as the income total.
                // The net income row holds income minus expense for each month and in total.
                wkprint = "," + DacMsgTxt[19, lang] + ",";
                l_total = 0;
                for (i = 1; i <= MonthMax; i++)
                {

                    wkprint = wkprint + "\"" + String.Format("{0:#,0.00}", ColTotal2[i]) + "\"" + ",";
                    l_total = l_total + ColTotal2[i];


                }
                wkprint = wkprint +"\"" + String.Format("{0:#,0.00}", l_total) +"\"";
                wkFile.WriteLine(wkprint);
                wkFile.WriteLine("");

                wkprint = "," + DacMsgTxt[20, lang] + ",";
                l_total = 0;
                for (i = 1; i <= MonthMax; i++)
                {

                    wkprint = wkprint  + "\"" + String.Format("{0:#,0.00}", ColTotal1[i]-ColTotal2[i]) +"\"" +",";
                    l_total = l_total + ColTotal1[i] - ColTotal2[i];


                }
                wkprint = wkprint + "\"" + String.Format("{0:#,0.00}", l_total) + "\"";
                wkFile.WriteLine(wkprint);

                // Under the registration condition a notice line is added.
                if (isRegSuccess == 0)
                {
                    if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {

                    wkprint = "Please enter activation number to register system , and remove this message";
                    wkFile.WriteLine(wkprint);
                }
                // When the re-read registration row has column 7 equal to 0, a copy of it is
                // written back with column 5 increased by one. Column 0 is set to 1, column 1 to
                // 0, and the other columns are copied from the row.
                if (Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
                {
                    if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0)
                {
                DataRow newRow = myDataSetRegistration.Tables[0].NewRow();
                newRow[0] = 1;
                newRow[1] = 0;
                newRow[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                newRow[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                newRow[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                newRow[5] = Convert.ToInt32(myDataSetRegistration.Tables[0].Rows[0].ItemArray[5]) + 1;
                newRow[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                newRow[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                newRow[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();

                Database.UpdateDataRegistration(false, newRow);
                }
                }
                }

                }
            finally
            {
                // Disposing the writer flushes and closes the file, even when an exception is on
                // its way out.
                if (wkFile != null)
                    ((IDisposable)wkFile).Dispose();
            }

            // Shows the relative file name between the "CSV File" and "was saved" texts.
            MessageBox.Show(DacMsgTxt[22, lang] + fileName + DacMsgTxt[23, lang]);

        }

        /// <summary>
        /// Fills the profit and loss chart with three column series for income, expense and net
        /// income per month, named in the current language. It reads the arrays that PrintPL filled
        /// while printing the totals, so it is only meaningful after those totals have been
        /// printed.
        /// </summary>
        public void DrawPLChart1()
        {   
            PLchart1.Titles.Clear();
            PLchart1.Series.Clear();
            // Titles and series are cleared first, because the same chart control is reused by
            // every print run.
            PLchart1.ResetAutoValues();

            String wk1 = "";
            // The first title is the company name, or a placeholder under the registration
            // condition.
            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                wk1 = "Show Company Name for registered Version";
            }
            else
            {
                wk1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }
            PLchart1.Titles.Add(wk1);

            PLchart1.Titles.Add(DacMsgTxt[15, lang]);

            

            Series series1 = new Series(DacMsgTxt[18, lang]);
            // Points go in month order from index 1, and the loop stops at the first month without
            // a label.
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                };
                series1.Points.AddXY(seriesArray[i], pointsArray1[i]); //可以自己添加數據
            }
            
            //可以自己選擇你要什麼類型的圖(柱形、點、線、餅)
            series1.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(series1);

            Series series2 = new Series(DacMsgTxt[19, lang]);
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                };
                series2.Points.AddXY(seriesArray[i], pointsArray2[i]); //可以自己添加數據
            }
            //可以自己選擇你要什麼類型的圖(柱形、點、線、餅)
            series2.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(series2);

            Series series3 = new Series(DacMsgTxt[20, lang]);
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                };
                series3.Points.AddXY(seriesArray[i], pointsArray3[i]); //可以自己添加數據
            }

            //可以自己選擇你要什麼類型的圖(柱形、點、線、餅)
            series3.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(series3);
        }

       
        /// <summary>
        /// Builds a 3D pie chart of each income account's share of IncomeTotal, titled with the
        /// company, the period range and "Total Income". It reads the lists gathered by PrintPL for
        /// accounts with a non-zero total.
        /// </summary>
        public void DrawIncomeChart1()
        {
            double wkvalue = 0;
            String wk1 = "";


            Incomechart1.Titles.Clear();
            Incomechart1.Series.Clear();
            Incomechart1.ResetAutoValues();
            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                wk1 = "Show Company Name for registered Version";
            }
            else
            {
                wk1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }
            Incomechart1.Titles.Add(wk1);
            wk1 = DacMsgTxt[24, lang];
            // The period range reads MM/YYYY - MM/YYYY, taken from the first and last period keys.
            wk1 = wk1 + PeriodCol[1].Substring(4, 2) + "/" + PeriodCol[1].Substring(0, 4);
            wk1 = wk1 + " - ";
            wk1 = wk1 + PeriodCol[MonthMax].Substring(4, 2) + "/" + PeriodCol[MonthMax].Substring(0, 4);

            Incomechart1.Titles.Add(wk1);
            Incomechart1.Titles.Add(DacMsgTxt[18, lang]);

            
            Series series1 = new Series("Income");
            for (int i = 0; i < IncomeList.Count; i++)
            {
                // Each slice is the account's percentage of the income total. Totals of 300 and
                // 100 give 75.00 and 25.00. Negative shares get no slice.
                wkvalue = Convert.ToDouble(IncomeValue[i]) / IncomeTotal * 100;
                if (wkvalue >= 0)
                    series1.Points.AddXY(IncomeList[i], string.Format("{0:#.00}", wkvalue)); //可以自己添加數據
            }

            //可以自己選擇你要什麼類型的圖(柱形、點、線、餅)
            series1.ChartType = SeriesChartType.Pie;
            // Each label shows the account name followed by its percentage, placed outside the
            // pie.
            series1.Label = "#VALX#VALY%";
            series1["PieLabelStyle"] = "Outside";
            Incomechart1.Series.Add(series1);

            // The legend is removed because the outside labels already name each slice.
            this.Incomechart1.ChartAreas["ChartArea1"].Area3DStyle.Enable3D = true;
            this.Incomechart1.Legends.Clear();

        }

        /// <summary>
        /// Builds the expense pie in the same way as the income pie, from ExpenseList, ExpenseValue
        /// and ExpenseTotal, titled "Total Expenses".
        /// </summary>
        public void DrawExpenseChart1()
        {
            double wkvalue = 0;
            String wk1 = "";


            
            Expensechart1.Titles.Clear();
            Expensechart1.Series.Clear();
            Expensechart1.ResetAutoValues();

            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                wk1 = "Show Company Name for registered Version";
            }
            else
            {
                wk1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }
            Expensechart1.Titles.Add(wk1);

            wk1 = DacMsgTxt[24, lang];
            wk1 = wk1 + PeriodCol[1].Substring(4, 2) + "/" + PeriodCol[1].Substring(0, 4);
            wk1 = wk1 + " - ";
            wk1 = wk1 + PeriodCol[MonthMax].Substring(4, 2) + "/" + PeriodCol[MonthMax].Substring(0, 4);

            Expensechart1.Titles.Add(wk1);
            Expensechart1.Titles.Add(DacMsgTxt[19, lang]);


            Series series1 = new Series("Expense");
            for (int i = 0; i < ExpenseList.Count; i++)
            {
                // Each slice is the account's percentage of the expense total, and negative shares
                // get no slice, as in the income chart.
                wkvalue = Convert.ToDouble(ExpenseValue[i]) / ExpenseTotal * 100;
                if (wkvalue >= 0)
                    series1.Points.AddXY(ExpenseList[i], string.Format("{0:#.00}", wkvalue)); //可以自己添加數據
            }

            //可以自己選擇你要什麼類型的圖(柱形、點、線、餅)
            series1.ChartType = SeriesChartType.Pie;
            series1.Label = "#VALX#VALY%";
            series1["PieLabelStyle"] = "Outside";

            Expensechart1.Series.Add(series1);

            this.Expensechart1.ChartAreas["ChartArea1"].Area3DStyle.Enable3D = true;
            this.Expensechart1.Legends.Clear();
            
        }
    }
}
