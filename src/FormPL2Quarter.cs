/*
 * Builds a profit-and-loss comparison of two calendar quarters and either prints it, with an
 * optional column chart on a final page, or exports it to a CSV file. ok_but_Click turns the two
 * year-and-quarter selections into six month keys in PeriodCol and then hands off to printCSV or
 * to popDocument. BeginPrint resets the paging state, and PrintPL then runs once per page,
 * carrying its progress between pages in the fields row_i, currentRow, p_grandtotal and
 * p_PLChart1. PrintPL and printCSV walk the same account list, fetch each account's balances per
 * quarter, and add them into the income totals ColTotal1 and the expense totals ColTotal2.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Data.SqlServerCe;
using System.Windows.Forms.DataVisualization.Charting;
using WindowsFormsApplication5.Models;
namespace WindowsFormsApplication5
{                                  
    public partial class FormPL2Quarter : Form
    {
        /// <summary>
        /// Owner form passed to the constructor; FormClosing shows it again when this form closes.
        /// </summary>
        public Form0 Form0;
        // Implements library class .
        public DatabaseAccess Database;
        /// <summary>
        /// Created in Load; it supplies the lang and ChartChkSel values from DDR.xml and the
        /// PadLeftEx padding used for the printed column captions.
        /// </summary>
        public XmlSettingsHelper Settings;
        /// <summary>
        /// Created in Load; it does the page work: column offsets from a position count, centring,
        /// ruling lines and text output. Printing therefore needs Load to have run first.
        /// </summary>
        public PrintHelper libp;
   
        /// <summary>
        /// Only row 0 is read, columns 1 to 5, as the header lines; ok_but_Click refuses to
        /// continue when this table has no rows.
        /// </summary>
        public DataSet myDataSetCoInfo; //company name
        /// <summary>
        /// Row 0 drives the registration checks: column 1 becomes isRegSuccess, column 7 switches
        /// the output to fixed notice text, and printCSV may write an updated copy of the row back.
        /// </summary>
        public DataSet myDataSetRegistration;
        /// <summary>
        /// Account list read once in Load: column 0 is the account code, 1 the name and 3 the
        /// section code. Row order sets both the report order and the points where a section total
        /// is printed.
        /// </summary>
        public DataSet myDataSetCOAcc;
        /// <summary>
        /// Refilled by every ReadDataPLBal3 call, so it holds only the rows of the last account and
        /// quarter queried.
        /// </summary>
        public DataSet myDataSetPLBal;

        /// <summary>
        /// Number of quarters compared. The arrays below are sized noYear + 1 so that index 0 is
        /// left aside and quarters use indexes 1 and 2; the balance and percentage code addresses
        /// indexes 1 and 2 directly.
        /// </summary>
        public static int noYear = 2;
        /// <summary>
        /// Six month keys, three per quarter. Static initializers run in textual order, so noYear
        /// must stay declared above this line for the product to be 6.
        /// </summary>
        public static int MonthMax = 3 * noYear;

        /// <summary>
        /// Column of DacMsgTxt used for every caption and message; the constructor fills columns 1,
        /// 2 and 3.
        /// </summary>
        public int lang;   // msg language selcection
        /// <summary>
        /// Copied from column 1 of the registration row in Load. When it is 0 and column 7 of that
        /// row is 1, the header, the CSV rows and the chart title use fixed notice strings instead
        /// of company and account names.
        /// </summary>
        public int isRegSuccess; // is system registration OK

        // Sys Font define  
        public Font PrintFont,PrintFontBold;
        /// <summary>
        /// Every print font is Courier New, which is fixed pitch, so padding a number with PadLeft
        /// to a character count lines its digits up in a column. Dispose releases all twelve of
        /// these fonts.
        /// </summary>
        public Font SysFont5,SysFont5Bold;
        public Font SysFont6,SysFont6Bold;
        public Font SysFont7,SysFont7Bold;
        public Font SysFont8,SysFont8Bold;
        public Font SysFont10,SysFont10Bold;
        public Font SysFont11;
        public Font SysFont15;

        /// <summary>
        /// Rebuilt at each BeginPrint; it holds the paper size, margins and row height in inches
        /// that PrintPL and PrintHead use to place every line.
        /// </summary>
        public popPageSettings PageSettings; // pageSetting class

        /// <summary>
        /// Indexed as [message, language]. Rows 1 to 31 are filled in the constructor and row 0 and
        /// column 0 are never set, so an index outside those ranges yields null.
        /// </summary>
        public string[,] DacMsgTxt = new string[41, 4] ; // for multi language
        public string CrLf = "\r\n";
        /// <summary>
        /// Position and width of each quarter's amount column, rebuilt at the start of every page
        /// in PrintPL.
        /// </summary>
        public formatColX[] Colx = new formatColX[noYear+1];                        
        /// <summary>
        /// Entries 1 to 3 hold the first quarter's months earliest first, and entries 4 to 6 hold
        /// the second quarter's. Each is the six digits of year and month followed by "01", the
        /// form compared against the balance rows.
        /// </summary>
        public string[] PeriodCol = new string[MonthMax + 1];
        /// <summary>
        /// Counts the rows on the current page. PrintHead resets it to 0 and each printed line
        /// moves it forward; Rowy is always currentRow times the row height in inches.
        /// </summary>
        public int currentPage;
        public int currentRow;
        /// <summary>
        /// Rows that fit between the top and bottom margins, recomputed on each page; an account
        /// row beyond it pushes the rest of the report to the next page.
        /// </summary>
        public int PrintRowMax;
        /// <summary>
        /// Set to 1 at BeginPrint and cleared once the expense and net income block has been drawn,
        /// so a page break inside the totals does not print them twice.
        /// </summary>
        public int p_grandtotal;
        /// <summary>
        /// Set to 1 at BeginPrint only when charts are wanted and CSV is off; it stays 1 until the
        /// chart page has been drawn.
        /// </summary>
        public int p_PLChart1;
        /// <summary>
        /// Read from DDR.xml in Load; a value of 1 starts the form with Include Charts ticked.
        /// </summary>
        public int ChartChkSel;
        public float Rowy;
        /// <summary>
        /// Index of the next account row. It persists between PrintPage calls, so each new page
        /// resumes at the account that did not fit on the previous one. printCSV also starts from
        /// it, so it must be 0 before either run.
        /// </summary>
        private int row_i;
        private int rowmax;

        /// <summary>
        /// Chart data, indexed 1 to noYear: the quarter labels, then income, expense and net
        /// values. PrintPL fills them while drawing the totals and DrawPLChart1 reads them.
        /// </summary>
        private string[] seriesArray = new string[noYear+1] ;
        private float[] pointsArray1 = new float[noYear + 1];
        private float[] pointsArray2 = new float[noYear + 1];
        private float[] pointsArray3 = new float[noYear + 1];

        /// <summary>
        /// When true, the next PrintPL step draws the page header first. PrintPL sets it at the
        /// start of every page.
        /// </summary>
        private bool print_head = true;
        /// <summary>
        /// Income sums per quarter, built from accounts in section "I"; ColTotal2 holds the same
        /// for section "E". Both are cleared at BeginPrint and at the start of printCSV.
        /// </summary>
        public double[] ColTotal1 = new double[noYear + 1];
        public double[] ColTotal2 = new double[noYear + 1];

        /// <summary>
        /// One document serves both the preview and direct printing, so both run the same
        /// BeginPrint and PrintPage handlers.
        /// </summary>
        System.Drawing.Printing.PrintDocument popDocument = new System.Drawing.Printing.PrintDocument();
        PrintHelper.MyPrintPreviewDialog popPrintPreview = new PrintHelper.MyPrintPreviewDialog();
       
        public FormPL2Quarter(Form0 Form0)
        {
            // The designer controls must exist before anything below touches them.
            InitializeComponent();
            this.Form0 = Form0;

            // Captions come in threes, columns 1 to 3 for the three languages; the double
            // ampersand keeps a literal "&" in a Label, where a single one would mark a mnemonic.
            DacMsgTxt[1, 1] = "P && L Quarter 1" ;
            DacMsgTxt[1, 2] = "損益表 季度 1" ;
            DacMsgTxt[1, 3] = "损益表 季度 1" ;

            DacMsgTxt[2, 1] = "P && L Quarter 2" ;
            DacMsgTxt[2, 2] = "損益表 季度 2" ;
            DacMsgTxt[2, 3] = "损益表 季度 2" ;

            DacMsgTxt[3, 1] = "OK" ;
            DacMsgTxt[3, 2] = "確定" ;
            DacMsgTxt[3, 3] = "确定" ;

            DacMsgTxt[4, 1] = "Exit" ;
            DacMsgTxt[4, 2] = "離開" ;
            DacMsgTxt[4, 3] = "离开" ;

            DacMsgTxt[5, 1] = "Print Preview" ;
            DacMsgTxt[5, 2] = "預覽列印" ;
            DacMsgTxt[5, 3] = "预览列印" ;

            DacMsgTxt[6, 1] = "Export CSV" ;
            DacMsgTxt[6, 2] = "匯出 CSV" ;
            DacMsgTxt[6, 3] = "汇出 CSV" ;

            DacMsgTxt[7, 1] = "Include Charts" ;
            DacMsgTxt[7, 2] = "印圖表" ;
            DacMsgTxt[7, 3] = "印图表" ;

            DacMsgTxt[8, 1] = "Warning: P & L Quarter missing  !!!" ;
            DacMsgTxt[8, 2] = "警告：沒有損益表 季度  !!!" ;
            DacMsgTxt[8, 3] = "警告：没有损益表 季度  !!!" ;

            DacMsgTxt[9, 1] = "Warning: No Copmany Data  !!!" ;
            DacMsgTxt[9, 2] = "警告：沒有公司資料  !!!";
            DacMsgTxt[9, 3] = "警告：没有公司资料  !!!";

            DacMsgTxt[10, 1] = "Input YYYY format";
            DacMsgTxt[10, 2] = "輸入 YYYY 格式";
            DacMsgTxt[10, 3] = "输入 YYYY 格式";

            DacMsgTxt[11, 1] = "Warning: Pleae Input YYYY format  !!!";
            DacMsgTxt[11, 2] = "警告：請輸入 YYYY 格式  !!!";
            DacMsgTxt[11, 3] = "警告：请输入 YYYY 格式  !!!";

            DacMsgTxt[12, 1] = "Warning: P & L Quarter 2 missing  !!!";
            DacMsgTxt[12, 2] = "警告：沒有損益表 季度 2  !!!";
            DacMsgTxt[12, 3] = "警告：没有损益表 季度 2  !!!";

            DacMsgTxt[13, 1] = "Warning: P & L Quarter Invalid  !!!";
            DacMsgTxt[13, 2] = "警告：損益表 季度 不正確  !!!";
            DacMsgTxt[13, 3] = "警告：损益表 季度 不正确  !!!";

            // Row 14 is kept as empty strings in all three languages.
            DacMsgTxt[14, 1] = "";
            DacMsgTxt[14, 2] = "";
            DacMsgTxt[14, 3] = "";

            DacMsgTxt[15, 1] = "Profit & Loss Report Compare with 2 Quarter";
            DacMsgTxt[15, 2] = "損益表 - 比較兩個季度狀況";
            DacMsgTxt[15, 3] = "损益表 - 比较两个季度状况";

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
            DacMsgTxt[22, 2] = "CSV 檔案 " ;
            DacMsgTxt[22, 3] = "CSV 档案 ";

            DacMsgTxt[23, 1] = " was saved !!!" ;
            DacMsgTxt[23, 2] = " 已經儲存" ;
            DacMsgTxt[23, 3] = " 已经储存";

            DacMsgTxt[24, 1] = "Period : " ;
            DacMsgTxt[24, 2] = "時期 : " ;
            DacMsgTxt[24, 3] = "时期 : ";

            // Rows 25 to 28 are the combo box items in list order, so a list index of 0 to 3
            // matches quarters 1 to 4.
            DacMsgTxt[25, 1] = "Quarter 1";
            DacMsgTxt[25, 2] = "季 1";
            DacMsgTxt[25, 3] = "季 1";

            DacMsgTxt[26, 1] = "Quarter 2";
            DacMsgTxt[26, 2] = "季 2";
            DacMsgTxt[26, 3] = "季 2";

            DacMsgTxt[27, 1] = "Quarter 3";
            DacMsgTxt[27, 2] = "季 3";
            DacMsgTxt[27, 3] = "季 3";

            DacMsgTxt[28, 1] = "Quarter 4";
            DacMsgTxt[28, 2] = "季 4";
            DacMsgTxt[28, 3] = "季 4";

            // Joined between the year and the quarter number in column captions and chart labels,
            // giving captions such as the year followed by " Q2".
            DacMsgTxt[29, 1] = " Q";
            DacMsgTxt[29, 2] = " 季";
            DacMsgTxt[29, 3] = " 季";

            DacMsgTxt[30, 1] = "Warning: Paper Size Problem , Please check  !!!" ;
            DacMsgTxt[30, 2] = "警告：紙張大小問題, 請檢查 !!!" ;
            DacMsgTxt[30, 3] = "警告：纸张大小问题, 请检查  !!!";

            DacMsgTxt[31, 1] = "Warning: Please Registration First  !!!" ;
            DacMsgTxt[31, 2] = "警告：請先註冊 !!!" ;
            DacMsgTxt[31, 3] = "警告：请先注册 !!!" ;

            // The print handlers are attached here rather than in the designer, since the document
            // is created in code; the preview dialog shares the same document.
            popDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
            popDocument.BeginPrint += new PrintEventHandler(popDocument_BeginPrint);
            popDocument.EndPrint += new PrintEventHandler(popDocument_EndPrint);
            popDocument.DocumentName = "PL_2Quarter";
            popPrintPreview.Document = popDocument;
            // The preview window opens maximized.
            popPrintPreview.WindowState = FormWindowState.Maximized;

            // All fonts are created once per form and released in Dispose.
            SysFont5 = new Font("Courier New", 5);
            SysFont5Bold = new Font("Courier New", 5, FontStyle.Bold);
            SysFont6 = new Font("Courier New", 6);
            SysFont6Bold = new Font("Courier New", 6, FontStyle.Bold);
            SysFont7 = new Font("Courier New", 7);
            SysFont7Bold = new Font("Courier New", 7, FontStyle.Bold);
            SysFont8 = new Font("Courier New", 8);
            SysFont8Bold = new Font("Courier New", 8, FontStyle.Bold);
            SysFont10 = new Font("Courier New", 10);
            SysFont10Bold = new Font("Courier New", 10, FontStyle.Bold);
            SysFont11 = new Font("Courier New", 11);
            SysFont15 = new Font("Courier New", 15);
            // PrintFont and PrintFontBold point to the same objects as SysFont10 and
            // SysFont10Bold, so Dispose must not release them a second time.
            PrintFont = SysFont10;
            PrintFontBold = SysFont10Bold;

        }

        /// <summary>
        /// Creates the helpers, connects to the database, applies the chosen language to every
        /// caption, sets the default input values and loads the company, account and registration
        /// data once for the life of the form.
        /// </summary>
        private void FormPL2Quarter_Load(object sender, EventArgs e)
        {
            this.Database = new DatabaseAccess();  // database exchange
            this.Settings = new XmlSettingsHelper();  // string manipulation
            this.libp = new PrintHelper();  // printing

            // The connection settings are read before connectdb, which needs them.
            Database.ReadConfig();         // read connection String
            this.Database.connectdb();     // connect Database 

            // read current lang and Display msg
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));

            // read report Chkbox select 
            this.ChartChkSel = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));

            // read msg data base on currnet lang
            label1.Text = DacMsgTxt[1, lang];
            // Every label and button text comes from the same lang column.
            label2.Text = DacMsgTxt[2, lang];
            ok_but.Text = DacMsgTxt[3, lang];
            cancel_but.Text = DacMsgTxt[4, lang];
            PreviewChk.Text = DacMsgTxt[5, lang];
            CSVChk.Text = DacMsgTxt[6, lang];
            ChartChk.Text = DacMsgTxt[7, lang];

            // Both lists get the same four quarter names; ok_but_Click reads only SelectedIndex,
            // so the order of these Adds sets which end month each index stands for.
            comboBox1.Items.Add(DacMsgTxt[25, lang]);
            comboBox1.Items.Add(DacMsgTxt[26, lang]);
            comboBox1.Items.Add(DacMsgTxt[27, lang]);
            comboBox1.Items.Add(DacMsgTxt[28, lang]);
             
            comboBox2.Items.Add(DacMsgTxt[25, lang]);
            comboBox2.Items.Add(DacMsgTxt[26, lang]);
            comboBox2.Items.Add(DacMsgTxt[27, lang]);
            comboBox2.Items.Add(DacMsgTxt[28, lang]);

            // initial value
            textBox1.Text = "";
            textBox2.Text = "";
            // Selecting by the item text picks index 0, so both sides default to Quarter 1.
            comboBox1.SelectedItem = DacMsgTxt[25, lang]  ;
            comboBox2.SelectedItem = DacMsgTxt[25, lang];
            PreviewChk.Checked = true;
            CSVChk.Checked = false;
            ChartChk.Checked = false;
            // ChartChkSel only sets the initial tick; the later choice is read from ChartChk
            // itself when printing starts.
            if (ChartChkSel ==1)
            {
                ChartChk.Checked = true;
            }
            StatusBar.Text = "";

            // The charts stay hidden on the form; PLchart1 is only drawn onto the printed chart
            // page through PrintPaint.
            PLchart1.Visible = false;
            Incomechart1.Visible = false;
            Expensechart1.Visible = false;

            // These reads happen once, so the report uses the data as it stood when the form was
            // opened.
            Database.ReadDataCoInfo(ref this.myDataSetCoInfo);
            Database.ReadDataCOAcc2(ref this.myDataSetCOAcc);
            // isRegSuccess stays 0 when the registration read does not return 1.
            if (Database.ReadDataRegistration(ref this.myDataSetRegistration) == 1)
            {
                isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
            }
        }

        /// <summary>
        /// Closing this form brings the owner form back into view.
        /// </summary>
        private void FormPL2Quarter_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form0.Show();
        }

        /// <summary>
        /// Checks the inputs, builds the six month keys for the two quarters, then either exports
        /// CSV or starts printing, with or without preview.
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
    
            // read year/month data from textbox
            string str1 = textBox1.Text;
            // Both years are required; the combo boxes always hold a quarter, starting at Quarter
            // 1.
            string str2 = textBox2.Text;

            // Emptiness is checked here. The 4-digit year format is enforced by the Validating
            // handlers.
            if (str1.Length == 0 || str2.Length == 0)
            {
                // Message 8 covers an empty year on either side.
                MessageBox.Show(DacMsgTxt[8, lang]);
                return;
            }
            // The order and span of the periods are checked again, since textBox2 is not
            // validated again when textBox1 is changed after it.
            CancelEventArgs chk = new CancelEventArgs();
            // The handler is called directly with a fresh CancelEventArgs; a cancel here means it
            // has already shown its own message.
            textBox2_Validating(textBox2, chk);
            if (chk.Cancel)
            {
                return;
            }
            // calcutat last 3 month and save to PeriodCol
            int period = Convert.ToInt32(str1);
            // The starting value is the last month of the chosen quarter as year times 100 plus
            // month. Index 1 gives month 6, 2 gives 9 and 3 gives 12; any other index, including
            // -1 when typed text matches no list item, keeps month 3.
            period = (period * 100) + 3;
            if (comboBox1.SelectedIndex == 1)
            {
                period = Convert.ToInt32(str1) * 100 + 6;
            }
            if (comboBox1.SelectedIndex == 2)
            {
                period = Convert.ToInt32(str1) * 100 + 9;
            }
            if (comboBox1.SelectedIndex == 3)
            {
                period = Convert.ToInt32(str1) * 100 + 12;
            }
            // Fills the keys backwards from the quarter's last month. For year Y and Quarter 2,
            // period starts at Y*100+6, so PeriodCol[3] gets Y's month 06, PeriodCol[2] month 05
            // and PeriodCol[1] month 04, each followed by "01". A month that reaches 00 rolls back
            // to month 12 of the previous year.
            for (int i = 1; i <= 3; i++)
            {
                this.PeriodCol[3 - i + 1] = period.ToString("000000") + "01";
                period = period - 1;
                if (period.ToString("000000").Substring(4, 2) == "00")
                {
                    period = period - 100 + 12;
                }
            }

            // The second quarter goes through the same steps into PeriodCol[4] to PeriodCol[6].
            period = Convert.ToInt32(str2);
            period = (period * 100) + 3;
            if (comboBox2.SelectedIndex == 1)
            {
                period = Convert.ToInt32(str2) * 100 + 6;
            }
            if (comboBox2.SelectedIndex == 2)
            {
                period = Convert.ToInt32(str2) * 100 + 9;
            }
            if (comboBox2.SelectedIndex == 3)
            {
                period = Convert.ToInt32(str2) * 100 + 12;
            }
            for (int i = 1; i <= 3; i++)
            {
                this.PeriodCol[6 - i + 1] = period.ToString("000000") + "01";
                period = period - 1;
                if (period.ToString("000000").Substring(4, 2) == "00")
                {
                    period = period - 100 + 12;
                }
            }

            // The header and CSV read row 0 of the company table, so the report stops here when it
            // is empty.
            if (myDataSetCoInfo.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(DacMsgTxt[9, lang]);
                return;
            }
            // process

            rowmax = myDataSetCOAcc.Tables[0].Rows.Count;

            // Both output paths start from the first account; printCSV relies on this reset, while
            // printing is reset again in BeginPrint.
            this.row_i = 0;

            Cursor.Current = Cursors.WaitCursor;

            // CSV export replaces printing; the two paths never run together from one click.
            if (CSVChk.Checked)
            {
                printCSV();
                Cursor.Current = Cursors.Default;
                return;
            }

            print_head = true;
            if (PreviewChk.Checked)
            {

                // ShowDialog renders the pages through the same BeginPrint and PrintPage handlers
                // as a direct print.
                popPrintPreview.ShowDialog();

            }
            else
            {
                // Print sends the pages to the printer without a preview window.
                popDocument.Print();
            }

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Closing triggers FormClosing, which brings the owner form back.
        /// </summary>
        private void cancel_but_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the year-format hint and selects any existing text, so typing replaces the year
        /// rather than adding to it.
        /// </summary>
        private void textBox1_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, lang];
            if (textBox1.Text.Length > 0)
            {
                textBox1.SelectionStart = 0;
                textBox1.SelectionLength = (textBox1.Text).Length;
            }
        }

        /// <summary>
        /// Allows an empty box, since ok_but_Click reports that case; otherwise it requires exactly
        /// four characters that parse as a year, and it keeps focus in the box until they do.
        /// </summary>
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            // read year/month data from textbox
            string str = textBox1.Text;
            if (str.Length == 0) {
            	return;
            	}

            // The length is checked before the Substring below, which would throw on text shorter
            // than four characters.
            if (str.Length != 4)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            // convert to date and check data come
            str = str.Substring(0, 4) + "/01/01";
            // The year is parsed as the first of January of that year.
            try
            {

                // ParseExact with the invariant culture rejects non-digits and a year of 0000,
                // which DateTime cannot hold; the parsed value itself is not kept.
                DateTime dt = DateTime.ParseExact(str, "yyyy/MM/dd",
                               System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }

            // A valid year clears the format hint shown on Enter.
            StatusBar.Text = "";//;cleartStatus bar text
        }

        /// <summary>
        /// Enter moves focus on as Tab would, which also raises Validating on this box.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Same hint and select-all behaviour as textBox1_Enter.
        /// </summary>
        private void textBox2_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = DacMsgTxt[10, lang];
            if (textBox2.Text.Length > 0)
            {
                textBox2.SelectionStart = 0;
                textBox2.SelectionLength = (textBox2.Text).Length;
            }
        }

        /// <summary>
        /// Requires the second year whenever the first is given, checks its format, and rejects a
        /// second year earlier than the first. ok_but_Click also calls it, so the order is checked
        /// again after either box changes.
        /// </summary>
        private void textBox2_Validating(object sender, CancelEventArgs e)
        {
            // read year/month data from textbox
            string str1 = textBox1.Text;
            string str2 = textBox2.Text;
            // The initial values matter only when the matching text is empty; each is replaced by
            // the parsed year before any comparison.
            DateTime dt1 = DateTime.Now;
            DateTime dt2 = DateTime.Now;

            // Both boxes empty passes, but a first year with an empty second shows message 12.
            if (str2.Length == 0) {
            	if (textBox1.Text.Length == 0) {
            	return;
            	}else {
               e.Cancel = true;
               MessageBox.Show(DacMsgTxt[12, lang]);
               return;
            	}
            	}
            // Four characters are required before the Substring below.
            if (str2.Length != 4)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }

            // The first year is only reformatted when present; its length was already enforced by
            // its own Validating handler.
            if (str1.Length != 0)
            {
                str1 = str1.Substring(0, 4) + "/01/01";
            }

            str2 = str2.Substring(0, 4) + "/01/01";
            // convert to date and check data come
            try
            {
                // Both years are parsed inside one try, so a bad value in either box shows the
                // same format message and cancels.
                if (str1.Length != 0)
                {
                    dt1 = DateTime.ParseExact(str1, "yyyy/MM/dd",
                                  System.Globalization.CultureInfo.InvariantCulture);
                }

                dt2 = DateTime.ParseExact(str2, "yyyy/MM/dd",
                               System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }

            // Only the years are compared; the quarter selections take no part in this check. A
            // second year below the first shows message 13.
            if (str1.Length != 0)
            {
                if (dt2.CompareTo(dt1) < 0)
                {
                    e.Cancel = true;
                    MessageBox.Show(DacMsgTxt[13, lang]);
                    return;
                }
            }
            // Passing every check clears the status hint.
            StatusBar.Text = "";//;cleartStatus bar text
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Enter moves on from the quarter list as from the year boxes.
        /// </summary>
        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void comboBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Preview and CSV export exclude each other; ticking Preview clears CSV.
        /// </summary>
        private void PreviewChk_CheckedChanged(object sender, EventArgs e)
        {
            if (PreviewChk.Checked)
            {
                CSVChk.Checked = false;
            }
        }

        /// <summary>
        /// Ticking CSV clears Preview and disables the chart option, since a CSV export has no
        /// chart; clearing CSV enables it again.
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
        /// Raised once per page; PrintPL sets HasMorePages to ask for the next call.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            PrintPL(e);

        }
        /// <summary>
        /// Runs at the start of each print or preview render and resets every value PrintPL carries
        /// between pages, so a second render from the same form starts again from the first
        /// account.
        /// </summary>
        private void popDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            PageSettings = new popPageSettings();

            // The report is laid out on A4 in landscape.
            PageSettings.mPaperSize = "A4";
            PageSettings.mTextFont = PrintFont;
            PageSettings.mLandscape = true;

            // When the default paper is not A4, the printer's list is searched by name; if no A4
            // entry exists, the default paper is kept.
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

            // PaperSize and Margins are in hundredths of an inch, so dividing by 100 gives inches;
            // A4 has a width of 827, giving 8.27.
            PageSettings.mleftMargin = popDocument.DefaultPageSettings.Margins.Left / 100f;
            PageSettings.mrightMargin = popDocument.DefaultPageSettings.Margins.Right / 100f;
            PageSettings.mtopMargin = popDocument.DefaultPageSettings.Margins.Top / 100f;
            PageSettings.mbottomMargin = popDocument.DefaultPageSettings.Margins.Bottom / 100f;
            PageSettings.mPaperWidth = popDocument.DefaultPageSettings.PaperSize.Width / 100f;
            PageSettings.mPagerHeight = popDocument.DefaultPageSettings.PaperSize.Height / 100f;

            // These fixed margins replace the printer margins just read, so only the paper size
            // values above are used for layout.
            PageSettings.mleftMargin = 0.15F;
            PageSettings.mrightMargin = 0.10F;
            PageSettings.mtopMargin = 0.5F;
            PageSettings.mbottomMargin = 0.5F;

            // The landscape flag is applied to the document before the first page is requested.
            popDocument.DefaultPageSettings.Landscape = PageSettings.mLandscape;

            // Paging counters start again for this run.
            currentPage = 0;
            currentRow = 0;
            p_grandtotal = 1;
            // The chart page is planned only when charts are ticked and the run is not a CSV
            // export.
            if (!CSVChk.Checked && ChartChk.Checked)
            {
                p_PLChart1 = 1 ;
            }
            else
            {
                p_PLChart1 = 0 ;
            }

     

            // The account cursor and the per-quarter totals start at zero, so sums never carry
            // over from an earlier render.
            this.row_i = 0;
            for (int i = 1; i <= noYear; i++)
            {
                ColTotal1[i] = 0;
                ColTotal2[i] = 0;
            }
            // Fresh chart arrays ensure that DrawPLChart1 sees no labels or values from a previous
            // run.
            seriesArray = new string[noYear+1 ];
            pointsArray1 = new float[noYear + 1] ;
            pointsArray2 = new float[noYear + 1];
            pointsArray3 = new float[noYear + 1];

        }
        private void popDocument_EndPrint(object sender, PrintEventArgs e)
        {
        }
        //---------- Print Balance  ---------
        private void PrintPL(PrintPageEventArgs e)
        {
            // Draws one page. It sizes rows and columns, prints account rows from row_i until the
            // page is full, then the totals block and finally the chart, each on a later page when
            // it does not fit.
            System.Drawing.Graphics g = e.Graphics;
            g.PageUnit = System.Drawing.GraphicsUnit.Inch;
            // The height of "A" is measured in pixels and divided by DpiY, giving the row height
            // in inches used for every Rowy.
            g.PageUnit = GraphicsUnit.Pixel;
            SizeF fsize = g.MeasureString("A", PageSettings.mTextFont);
            g.PageUnit = GraphicsUnit.Inch;
            PageSettings.mRowySpace = fsize.Height / g.DpiY;

            // In landscape the paper width runs down the page, so it limits the rows. For example,
            // A4 width 8.27 minus two 0.5 margins leaves 7.27 inches; with 0.17-inch rows
            // Convert.ToInt32 rounds 42.8 to 43.
            if (PageSettings.mLandscape == true) // current landscape
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPaperWidth - PageSettings.mtopMargin - PageSettings.mbottomMargin) / (PageSettings.mRowySpace));
            }
            else // current Portrait
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPagerHeight - PageSettings.mtopMargin - PageSettings.mbottomMargin) / (PageSettings.mRowySpace));
            }

            // Fewer than 15 rows per page is treated as a paper size problem; printing ends after
            // the message.
            if (PrintRowMax < 15)
            {
                e.HasMorePages = false;
                MessageBox.Show(DacMsgTxt[30, lang]);
                return;
            }

            // calculate column
            int xx = 0;
            float nSpace = 0;
            // define x range
            xx = (15 * 2) + 6;           

            // Column positions are given as counts: the fixed part is 15*2+6 = 36, and each
            // quarter adds 16, so quarter 1 gets 52 and quarter 2 gets 68. Each column is 15
            // characters wide.
            for (int i = 1; i <= noYear; i++)
            {
                xx += 15 + 1;
                nSpace = libp.calc_colSpace(e, PageSettings, xx);
                Colx[i] = new formatColX(nSpace, 15);
            }
            
            // Each page starts at the top and draws its header before its first account row.
            Rowy = 0;
            this.print_head = true;
            string str = "";
            string sectionCode = "";
            double balance1 = 0;
            double balance2 = 0;
            double tpercent = 0;

            // Walks the accounts from row_i; an account that does not fit returns early without
            // advancing row_i, so the next page starts with it.
            while (row_i <= rowmax - 1)  // main loop
            {
                // The header runs only on pages that reach this loop; it resets currentRow and
                // leaves it below the column captions.
                if (this.print_head)
                {
                    this.PrintHead(e);
                    this.print_head = false;
                }

                // str holds the account code for this row; it is both the printed code and the key
                // for the balance queries.
                str = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();

                // Only income "I" and expense "E" accounts appear; rows of any other section are
                // skipped without printing.
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString()!="I" && myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "E")
                {
                   row_i++; 
                   continue;
                }

              //calc Summary
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != sectionCode)
                {
                    // On a change of section code, and not before the first section, the Total
                    // Income line with the ColTotal1 sums and their percentage is drawn two rows
                    // down, then two more rows are left before the next section.
                    if (sectionCode.Length > 0)
                    {
                        currentRow += 2;
                        Rowy = currentRow * PageSettings.mRowySpace;
                        // The rule sits 0.05 inch above the totals row, from the first amount
                        // column to 31 positions past the last one.
                        libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - 0.05f, 1);
                        formatPrintText text2 = new formatPrintText(DacMsgTxt[18, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                        PrintText(e, text2);
                        for (int k = 1; k <= noYear; k++)
                        {
                        text2 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal1[k]).ToString().PadLeft(Colx[k].mColWidth), PageSettings.mTextFont, Colx[k].mColx, Rowy);
                        PrintText(e, text2);
                        // The chart's income values are taken from these same totals.
                        pointsArray1[k]=(float) ColTotal1[k];
                        }
                        tpercent = 0;
                        // Change from quarter 1 to quarter 2 as a percentage. Equal totals give 0,
                        // a first total of 0 gives 100 or -100 by the sign of the second, and
                        // otherwise the result is (second - first) / |first| * 100, so 1,000 then
                        // 1,250 gives 25.00.
                        if (ColTotal1[1] == ColTotal1[2])
                        {
                            tpercent = 0;
                        }
                        else if (ColTotal1[1] == 0)
                        {
                            tpercent = 100;
                            if (ColTotal1[2] < 0)
                            {
                                tpercent = -100;
                            }
                        }
                        else
                        {
                            tpercent = (ColTotal1[2] - ColTotal1[1]) / Math.Abs(ColTotal1[1]) * 100;
                        }
                        text2 = new formatPrintText(string.Format("{0:#,0.00}", tpercent).ToString().PadLeft(Colx[noYear].mColWidth), PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                        PrintText(e, text2);
                        currentRow += 2;
                            Rowy = currentRow * PageSettings.mRowySpace;
                    }
                    // The running balances restart for the new section, whose code becomes the one
                    // to compare against.
                    balance1 = 0;
                    balance2 = 0;

                    sectionCode = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString();
                }

                // Read Data  and caluclate

                balance1 = 0;
                // Each account's quarter balances are summed from zero.
                balance2 = 0;

                // One query per quarter uses its first and last month keys. Only rows whose column
                // 2 equals one of that quarter's three keys are added, with the break ensuring
                // each row is counted at most once. Rows matching no key are ignored.
                if (Database.ReadDataPLBal3(str, PeriodCol[1], PeriodCol[3], ref myDataSetPLBal) == 1)
                {
                    int rowmax2 = myDataSetPLBal.Tables[0].Rows.Count;
                    for (int i = 0; i <= rowmax2 - 1; i++)
                    {
                        for (int j = 1; j <= 3; j++)
                        {
                            if (PeriodCol[j] == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                balance1 = balance1 + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                }
                // The second quarter is summed the same way from keys 4 to 6.
                if (Database.ReadDataPLBal3(str, PeriodCol[4], PeriodCol[6], ref myDataSetPLBal) == 1)
                {
                    int rowmax2 = myDataSetPLBal.Tables[0].Rows.Count;
                    for (int i = 0; i <= rowmax2 - 1; i++)
                    {
                        for (int j = 4; j <= 6; j++)
                        {
                            if (PeriodCol[j] == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                balance2 = balance2 + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                break;                          
                            }
                        }
                    }
                }

                // Accounts with nothing in either quarter are neither printed nor counted;
                // skipping them leaves the totals unchanged.
                if (balance1 == 0 && balance2 == 0)
                {
                    row_i++;
                    continue;
                }
                // The row counter advances before the fit check, so an account that does not fit
                // is neither printed nor added to the totals until the next page.
                currentRow = currentRow + 1;

                Rowy = currentRow * PageSettings.mRowySpace;
                if (currentRow > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }

                // The code prints at the left margin and the name at 11 positions.
                formatPrintText text1 = new formatPrintText(str, PageSettings.mTextFont, 0, Rowy);
                PrintText(e, text1);
                text1 = new formatPrintText(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString(), PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                PrintText(e, text1);

                // balance 1
                text1 = new formatPrintText(string.Format("{0:#,0.00}", balance1).ToString().PadLeft(Colx[1].mColWidth), PageSettings.mTextFont, Colx[1].mColx, Rowy);
                // Amounts are formatted with thousands separators and two decimals, then padded
                // left to the column width so that their last digits line up.
                PrintText(e, text1);

                text1 = new formatPrintText(string.Format("{0:#,0.00}", balance2).ToString().PadLeft(Colx[2].mColWidth), PageSettings.mTextFont, Colx[2].mColx, Rowy);
                PrintText(e, text1);

                // percentage
                tpercent = 0;
                // Same percentage rules as the section total: 200 then 150 gives (150 - 200) / 200
                // * 100 = -25.00, and 0 then -50 gives -100.
                if (balance1 == balance2)
                {
                    tpercent = 0;
                }
                else if (balance1 == 0)
                {
                    tpercent = 100;
                    if (balance2 < 0)
                    {
                        tpercent = -100;
                    }
                }
                else
                {
                    tpercent = (balance2 - balance1) / Math.Abs(balance1) * 100;
                }

                // The percentage column sits 16 positions to the right of the last quarter column.
                text1 = new formatPrintText(string.Format("{0:#,0.00}", tpercent).ToString().PadLeft(Colx[noYear].mColWidth), PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
                PrintText(e, text1);

                // Totals are added only after the row has been printed, so a row deferred to the
                // next page is counted once.
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                {
                    ColTotal1[1] =  ColTotal1[1] + balance1;
                    ColTotal1[2] = ColTotal1[2] + balance2 ;
                }
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                {
                    ColTotal2[1] = ColTotal2[1] + balance1;
                    ColTotal2[2] = ColTotal2[2] + balance2;
                }
                // The cursor advances only after a row is fully handled.
                row_i++;

            }

            // Draws the expense total, the net income line and the chart labels once, after all
            // accounts have been handled.
            if (p_grandtotal == 1)
            {
                // A totals block pushed to a fresh page still gets its own header.
                if (this.print_head)
                {
                    this.PrintHead(e);
                    this.print_head = false;
                }

                currentRow += 2;
                // Four spare rows are needed for the block; if they are not there, the whole block
                // moves to the next page and is redrawn from its first line.
                if ((currentRow + 4) > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }
                Rowy = currentRow * PageSettings.mRowySpace;
                // The rule above the expense totals matches the one drawn for the income total.
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy - 0.05f, 1);

                formatPrintText text3 = new formatPrintText(DacMsgTxt[19, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text3);
                for (int k = 1; k <= noYear; k++)
                {
                    text3 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal2[k]).ToString().PadLeft(Colx[k].mColWidth), 
                                                PageSettings.mTextFont, Colx[k].mColx, Rowy);
                    PrintText(e, text3);
                    // The chart's expense values are these totals.
                    pointsArray2[k] = (float)ColTotal2[k];
                }

                // The expense percentage follows the same three cases as the income percentage.
                tpercent = 0;
                if (ColTotal2[1] == ColTotal2[2])
                {
                    tpercent = 0;
                }
                else if (ColTotal2[1] == 0)
                {
                    tpercent = 100;
                    if (ColTotal2[2] < 0)
                    {
                        tpercent = -100;
                    }
                }
                else
                {
                    tpercent = (ColTotal2[2] - ColTotal2[1]) / Math.Abs(ColTotal2[1]) * 100;
                }
                text3 = new formatPrintText(string.Format("{0:#,0.00}", tpercent).ToString().PadLeft(Colx[noYear].mColWidth), 
                                             PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings,16), Rowy);
                PrintText(e, text3);
                currentRow += 2;

                Rowy = currentRow * PageSettings.mRowySpace;


                // Net income per quarter is income total minus expense total.
                text3 = new formatPrintText(DacMsgTxt[20, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text3);
                for (int k = 1; k <= noYear; k++)
                {
                    text3 = new formatPrintText(string.Format("{0:#,0.00}", ColTotal1[k]-ColTotal2[k]).ToString().PadLeft(Colx[k].mColWidth), 
                                                PageSettings.mTextFont, Colx[k].mColx, Rowy);
                    PrintText(e, text3);
 
                    // Each quarter is labelled from its last month key: PeriodCol[3] for quarter 1
                    // and PeriodCol[6] for quarter 2. The month divided by 3 gives the quarter
                    // number, so month 06 gives 2 and month 12 gives 4.
                    int mm = k * 3 ;
                    string symd = PeriodCol[mm].Substring(0, 4);
                    symd += DacMsgTxt[29, lang];
                    symd += (Convert.ToInt32(PeriodCol[mm].Substring(4, 2))/3).ToString().Trim();
                    seriesArray[k] = symd;
                    // Net values are stored for the chart beside the labels just built.
                    pointsArray3[k] = (float)(ColTotal1[k] - ColTotal2[k]);


                }

                // Net percentage from net1 to net2 follows the same cases; for example 500 then
                // -100 gives (-100 - 500) / 500 * 100 = -120.00.
                tpercent = 0;
                if ((ColTotal1[1] - ColTotal2[1]) == (ColTotal1[2] - ColTotal2[2]))
                {
                    tpercent = 0;
                }
                else if ((ColTotal1[1] - ColTotal2[1]) == 0)
                {
                    tpercent = 100;
                    if ((ColTotal1[2] - ColTotal2[2]) < 0)
                    {
                        tpercent = -100;
                    }
                }
                else
                {
                    tpercent = ((ColTotal1[2] - ColTotal2[2]) - (ColTotal1[1] - ColTotal2[1])) / Math.Abs(ColTotal1[1] - ColTotal2[1]) * 100;
                }
                text3 = new formatPrintText(string.Format("{0:#,0.00}", tpercent).ToString().PadLeft(Colx[noYear].mColWidth), 
                                            PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings,16), Rowy);
                PrintText(e, text3);

                currentRow ++;
                Rowy = currentRow * PageSettings.mRowySpace;

                // A closing rule 0.03 inch below the net income row.
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy + 0.03f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy + 0.03f, 8);
                // With no registration and column 7 of its row equal to 1, a notice line is
                // printed on the closing rule's row.
                if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    formatPrintText text4;
                    text4 = new formatPrintText("Please enter activation number to register system and remove this message", 
                                                PageSettings.mTextFont, Colx[1].mColx, Rowy);
                    PrintText(e, text4);
                }
                // Marked done before any page break, so the chart page does not repeat the totals.
                p_grandtotal = 0;
                // The chart goes on a page of its own: this page ends here and the next call falls
                // through to the chart step.
                if (p_PLChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // On the chart page, the account loop and totals block are both skipped, so no header
            // is drawn.
            if (p_PLChart1 == 1)
            {
                DrawPLChart1();
                // The chart rectangle is worked out in device pixels scaled from a 600-dpi base:
                // at 600 dpi it is (300, 500, 6000, 4000), and at 96 dpi it becomes (48, 80, 960,
                // 640).
                g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
                Rectangle r = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                // PrintPaint draws the hidden form chart onto the page graphics; the flag is then
                // cleared so the chart is drawn once.
                PLchart1.Printing.PrintPaint(g, r);
                p_PLChart1 = 0;
            }

            // Reached only when nothing remains to print.
            e.HasMorePages = false;

        }
        /// <summary>
        /// Draws the page header from row 0: the company lines or fixed notice text, the report
        /// title, the column captions and a rule. It leaves currentRow one row below the rule for
        /// the first account row.
        /// </summary>
        private void PrintHead(PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Inch;
            formatPrintText ctext;
            string str = "";
            // Every header starts at the top of the page, which is what restarts the row count for
            // each new page.
            currentRow = 0;
            Rowy = currentRow * PageSettings.mRowySpace;
            string strPaper = "1234567890123456789012345678901234567890123456789012345678901234567890123456789E12345678901234567890123456789012345678901234567890";

            float xx = libp.CenterText(e, PageSettings, strPaper, PageSettings.mTextFont);
            ctext = new formatPrintText(strPaper, PageSettings.mTextFont, 0, Rowy);

           

            // The same registration check as in the totals block chooses three fixed notice lines
            // instead of company data.
            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                string strRuler1 = "Show Company Name";
                xx = libp.CenterText(e, PageSettings, strRuler1, PageSettings.mTextFont);
                ctext = new formatPrintText(strRuler1, PageSettings.mTextFont, xx, Rowy);
                PrintText(e, ctext);

                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                strRuler1 = "Address";
                xx = libp.CenterText(e, PageSettings, strRuler1, PageSettings.mTextFont);
                ctext = new formatPrintText(strRuler1, PageSettings.mTextFont, xx, Rowy);
                PrintText(e, ctext);

                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                strRuler1 = "for registered Version";
                xx = libp.CenterText(e, PageSettings, strRuler1, PageSettings.mTextFont);
                ctext = new formatPrintText(strRuler1, PageSettings.mTextFont, xx, Rowy);
                PrintText(e, ctext);

            }
            else
            {
                // Company columns 1, 3 and 4 always take a line; columns 2 and 5 take one only
                // when they hold non-blank text.
                currentRow = 1;
                Rowy = currentRow * PageSettings.mRowySpace;
                string strRuler1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                xx = libp.CenterText(e, PageSettings, strRuler1, PageSettings.mTextFont);
                ctext = new formatPrintText(strRuler1, PageSettings.mTextFont, xx, Rowy);
                PrintText(e, ctext);

                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    currentRow++;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    strRuler1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString();
                    xx = libp.CenterText(e, PageSettings, strRuler1, PageSettings.mTextFont);
                    ctext = new formatPrintText(strRuler1, PageSettings.mTextFont, xx, Rowy);
                    PrintText(e, ctext);
                }

                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                strRuler1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString();
                xx = libp.CenterText(e, PageSettings, strRuler1, PageSettings.mTextFont);
                ctext = new formatPrintText(strRuler1, PageSettings.mTextFont, xx, Rowy);
                PrintText(e, ctext);

                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                strRuler1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString();
                xx = libp.CenterText(e, PageSettings, strRuler1, PageSettings.mTextFont);
                ctext = new formatPrintText(strRuler1, PageSettings.mTextFont, xx, Rowy);
                PrintText(e, ctext);

                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    currentRow++;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    strRuler1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString();
                    xx = libp.CenterText(e, PageSettings, strRuler1, PageSettings.mTextFont);
                    ctext = new formatPrintText(strRuler1, PageSettings.mTextFont, xx, Rowy);
                    PrintText(e, ctext);
                }
            }
            // The report title is centred and printed in bold.
            currentRow++;
            Rowy = currentRow * PageSettings.mRowySpace;

            string strRuler = DacMsgTxt[15, lang];
            xx = libp.CenterText(e, PageSettings, strRuler, PageSettings.mTextFont);
            ctext = new formatPrintText(strRuler, PrintFontBold, xx, Rowy);
            PrintText(e, ctext);

            // A blank row separates the title from the column captions.
            currentRow += 2;
            Rowy = currentRow * PageSettings.mRowySpace;

            str = DacMsgTxt[16, lang];
            ctext = new formatPrintText(str, PageSettings.mTextFont, 0, Rowy);
            PrintText(e, ctext);
            str = DacMsgTxt[17, lang];
            ctext = new formatPrintText(str, PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
            PrintText(e, ctext);
            // Each quarter column gets a caption built from its last month key, as in the totals
            // block; the loop stops if the first period keys have not been filled.
            for (int k = 1; k <= noYear; k++)
            {
                int mm = k * 3;
                if (PeriodCol[k] == null)
                {
                    break;
                }

                str = PeriodCol[mm].Substring(0, 4);
                str += DacMsgTxt[29, lang];
                str += (Convert.ToInt32(PeriodCol[mm].Substring(4, 2)) / 3).ToString().Trim();
                str = Settings.PadLeftEx(str, Colx[k].mColWidth);
                ctext = new formatPrintText(str, PageSettings.mTextFont, Colx[k].mColx, Rowy);
                PrintText(e, ctext);

            }
            
            // The percentage caption is padded to the same width and position as the percentage
            // values.
            str = DacMsgTxt[21, lang];
            str = Settings.PadLeftEx(str, Colx[noYear].mColWidth);
            ctext = new formatPrintText(str, PageSettings.mTextFont, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy);
            PrintText(e, ctext);

            currentRow++;
            Rowy = currentRow * PageSettings.mRowySpace;

            // The caption rule runs from the left margin to 31 positions past the last quarter
            // column.
            libp.DrawLine(e, PageSettings, 0f, Rowy + 0.03f, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 31), Rowy + 0.03f, 12);
            
            currentRow++;

        }
        /// <summary>
        /// Every text on the page goes through the same helper with the current page settings.
        /// </summary>
        private void PrintText(PrintPageEventArgs e, formatPrintText text1)
        {
            libp.PrintText(e, PageSettings, text1);
        }
        /// <summary>
        /// Writes the same report as PrintPL into one CSV file: header lines, captions, one line
        /// per account with balances, the section income totals and the closing expense and net
        /// lines. When the system is unregistered, it may also update the registration row.
        /// </summary>
        private void printCSV()
        {
            
            // The path is relative, so the file is written into an export folder under the current
            // working directory and overwrites any earlier export.
            string exportPath = "export\\" + "PL_2Quarter.CSV";

            string ctext = "", accountCode = "";
            string str = "";
            string sectionCode = "";
            int rowmax2 = 0;
            double balance1 = 0;
            double balance2 = 0;
            // Totals start at zero here because BeginPrint does not run for a CSV export.
            for (int k = 1; k <= noYear; k++)
            {
                ColTotal1[k] = 0;
                ColTotal2[k] = 0;
            }
            double tpercent = 0;

            // The writer is closed by the using block before the completion message is shown.
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(exportPath))
            {
                // Write company name 
                if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    // Header lines are quoted so that commas in company data stay within one
                    // field.
                    ctext = "\"" + "Show Company Name" + "\"";
                    file.WriteLine(ctext);

                    ctext = "\"" + "Address" + "\"";
                    file.WriteLine(ctext);

                    ctext = "\"" +"for registered Version" + "\"";
                    file.WriteLine(ctext);
                }
                else
                {
                    // Company columns 1, 3 and 4 are always written; columns 2 and 5 only when
                    // non-blank, as in the printed header.
                    ctext = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString() + "\"";
                    file.WriteLine(ctext);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        ctext = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString() + "\"";
                        file.WriteLine(ctext);
                    }
                    ctext = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString() + "\"";
                    file.WriteLine(ctext);
                    ctext = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString() + "\"";
                    file.WriteLine(ctext);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                    {
                        ctext = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString() + "\"";
                        file.WriteLine(ctext);
                    }
                }

                // Write Caption
                ctext = DacMsgTxt[15, lang];
                // The title line and a blank line come before the caption row.
                file.WriteLine(ctext);
                file.WriteLine("");

                // The caption row holds the account code and name, each quarter label built as in
                // the printed header, and the percentage caption.
                str = DacMsgTxt[16, lang] + ",";
                str += DacMsgTxt[17, lang] + ",";
                for (int k = 1; k <= noYear; k++)
                {
                    int mm = k * 3;
                    if (PeriodCol[k] == null)
                    {
                        break;
                    }
                    str += PeriodCol[mm].Substring(0, 4);
                    str += DacMsgTxt[29, lang];
                    str += (Convert.ToInt32(PeriodCol[mm].Substring(4, 2)) / 3).ToString().Trim() + ",";
                }
                str += DacMsgTxt[21, lang];
                file.WriteLine(str);

                // Same walk as PrintPL but without page breaks, starting from row_i, which
                // ok_but_Click has just set to 0.
                while (row_i <= rowmax - 1)  // main loop
                {
                    accountCode = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();

                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "I" && myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "E")
                    {
                        row_i++;
                        continue;
                    }
                    //calc & Write Summary
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != sectionCode)
                    {
                        // At a change of section, and not before the first, one Total Income line
                        // and a blank line are written. Because this happens only on a change,
                        // after the last section only the expense and net lines follow the loop.
                        if (sectionCode.Length > 0)
                        {                          
                            // Summary lines leave the code field empty, so the label lines up with
                            // the name column.
                            ctext = "," + DacMsgTxt[18, lang] + ",";

                            for (int k = 1; k <= noYear; k++)
                            {
                                // Amounts are quoted because the thousands separators in "#,0.00"
                                // would otherwise split the number into separate fields.
                                ctext += "\"" + string.Format("{0:#,0.00}", ColTotal1[k]) + "\"" + ",";           
                            }

                            tpercent = 0;
                            if (ColTotal1[1] == ColTotal1[2])
                            {
                                tpercent = 0;
                            }
                            else if (ColTotal1[1] == 0)
                            {
                                tpercent = 100;
                                if (ColTotal1[2] < 0)
                                {
                                    tpercent = -100;
                                }
                            }
                            else
                            {
                                tpercent = (ColTotal1[2] - ColTotal1[1]) / Math.Abs(ColTotal1[1]) * 100;
                            }
                            ctext += "\"" + string.Format("{0:#,0.00}", tpercent) + "\"";

                            file.WriteLine(ctext);

                            file.WriteLine("");
                        }
                        // Section state is reset just as in PrintPL.
                        balance1 = 0;
                        balance2 = 0;
                        sectionCode = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString();

                    }

                    // Read Data  and caluclate
                    balance1 = 0;
                    balance2 = 0;

                    // Balances are gathered with the same per-quarter queries and key matching as
                    // in PrintPL, so both outputs hold the same figures.
                    if (Database.ReadDataPLBal3(accountCode, PeriodCol[1], PeriodCol[3], ref myDataSetPLBal) == 1)
                    {
                       rowmax2 = myDataSetPLBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= rowmax2 - 1; i++)
                        {
                            for (int j = 1; j <= 3; j++)
                            {
                                if (PeriodCol[j] == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    balance1 = balance1 + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                    }
                    if (Database.ReadDataPLBal3(accountCode, PeriodCol[4], PeriodCol[6], ref myDataSetPLBal) == 1)
                    {
                        rowmax2 = myDataSetPLBal.Tables[0].Rows.Count;
                        for (int i = 0; i <= rowmax2 - 1; i++)
                        {
                            for (int j = 4; j <= 6; j++)
                            {
                                if (PeriodCol[j] == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    balance2 = balance2 + Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                    }

                    // Accounts with both quarters at zero are left out of the file and the totals.
                    if (balance1 == 0 && balance2 == 0)
                    {
                        row_i++;
                        continue;
                    }

                    // Write line
                    ctext = accountCode + ",";
                    // The account name is replaced by a fixed notice under the same registration
                    // check; the code field is written unquoted.
                    if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                    {
                        ctext += "Show Account Name for registered Version" + ",";
                    }
                    else
                    {
                        ctext += "\"" + myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                    }

                    // balance 1
                    ctext += "\"" + string.Format("{0:#,0.00}", balance1) + "\"" + ",";
                    // Each account line holds the two quarter balances and then the percentage, in
                    // the same order as the caption row.
                    ctext += "\"" + string.Format("{0:#,0.00}", balance2) + "\"" + ",";

                    // percentage
                    tpercent = 0;
                    if (balance1 == balance2)
                    {
                        tpercent = 0;
                    }
                    else if (balance1 == 0)
                    {
                        tpercent = 100;
                        if (balance2 < 0)
                        {
                            tpercent = -100;
                        }
                    }
                    else
                    {
                        tpercent = (balance2 - balance1) / Math.Abs(balance1) * 100;
                    }
                    ctext += "\"" + string.Format("{0:#,0.00}", tpercent) + "\"";
                    file.WriteLine(ctext);
   
                    // Totals are added after the line is written, grouped by section code as in
                    // PrintPL.
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                    {
                        ColTotal1[1] = ColTotal1[1] + balance1;
                        ColTotal1[2] = ColTotal1[2] + balance2;
                    }
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                    {
                        ColTotal2[1] = ColTotal2[1] + balance1;
                        ColTotal2[2] = ColTotal2[2] + balance2;
                    }

                    row_i++;

                }

              
                // write Grand Total
                ctext =  "," + DacMsgTxt[19, lang] + ",";

                // The closing expense line is written after every account, followed by a blank
                // line.
                for (int k = 1; k <= noYear; k++)
                {
                    ctext += "\"" + string.Format("{0:#,0.00}", ColTotal2[k]) + "\"" + ",";
   
                }
                tpercent = 0;

                if (ColTotal2[1] == ColTotal2[2])
                {
                    tpercent = 0;
                }
                else if (ColTotal2[1] == 0)
                {
                    tpercent = 100;
                    if (ColTotal2[2] < 0)
                    {
                        tpercent = -100;
                    }
                }
                else
                {
                    tpercent = (ColTotal2[2] - ColTotal2[1]) / Math.Abs(ColTotal2[1]) * 100;
                }
                ctext += "\"" + string.Format("{0:#,0.00}", tpercent) + "\"";
                file.WriteLine(ctext);
                file.WriteLine("");

                // Net income is income total minus expense total per quarter, with the same
                // percentage rules as above.
                ctext = "," + DacMsgTxt[20, lang] + ",";

                for (int k = 1; k <= noYear; k++)
                {
                    ctext += "\"" + string.Format("{0:#,0.00}", ColTotal1[k] - ColTotal2[k]) + "\"" + ",";

                }


                tpercent = 0;
                if ((ColTotal1[1] - ColTotal2[1]) == (ColTotal1[2] - ColTotal2[2]))
                {
                    tpercent = 0;
                }
                else if ((ColTotal1[1] - ColTotal2[1]) == 0)
                {
                    tpercent = 100;
                    if ((ColTotal1[2] - ColTotal2[2]) < 0)
                    {
                        tpercent = -100;
                    }
                }
                else
                {
                    tpercent = ((ColTotal1[2] - ColTotal2[2]) - (ColTotal1[1] - ColTotal2[1])) / Math.Abs(ColTotal1[1] - ColTotal2[1]) * 100;
                }
                ctext += "\"" + string.Format("{0:#,0.00}", tpercent) + "\"";
                file.WriteLine(ctext);
                // Only when isRegSuccess is 0: a notice line is added when column 7 is 1, and the
                // registration row is then read again.
                if (isRegSuccess == 0)
                {
                    if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                    {
                        ctext = "Please enter activation number to register system , and remove this message";
                        file.WriteLine(ctext);
                    }
                    // When the fresh read has column 7 at 0, a new row is built with column 0 set
                    // to 1, column 1 set to 0, column 5 raised by one and the other columns
                    // copied. It is passed to UpdateDataRegistration, so each such export adds one
                    // to column 5.
                    if (Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
                    {
                       if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0)
                        {
                            DataRow newrow;
                            newrow = myDataSetRegistration.Tables[0].NewRow();
                            newrow[0] = 1;
                            newrow[1] = 0;
                            newrow[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                            newrow[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                            newrow[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                            newrow[5] =(int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5] +1;
                            newrow[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                            newrow[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                            newrow[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();
     
                             Database.UpdateDataRegistration(false, newrow);
                        }
                    }
                }
            }

            // Success is reported by the relative path the file was written to.
            MessageBox.Show(DacMsgTxt[22, lang] + exportPath + DacMsgTxt[23, lang]);

        }
        /// <summary>
        /// Rebuilds PLchart1 from the chart arrays filled in PrintPL's totals block: two titles,
        /// then the income, expense and net series as columns, one point per quarter label.
        /// </summary>
        public void DrawPLChart1()
        {
            // Clearing the titles and series first keeps a second render from stacking old series
            // onto the chart.
            PLchart1.Titles.Clear();
            PLchart1.Series.Clear();
            PLchart1.ResetAutoValues();

            string strCoName = "";
            // The chart title uses the same registration check as the header.
            if (isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                strCoName = "Show Company Name for registered Version";
            }
            else
            {
                strCoName = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }
            PLchart1.Titles.Add(strCoName);
            PLchart1.Titles.Add(DacMsgTxt[15, lang]);

            // Creat data series 1
            Series dataSeries1 = new Series(DacMsgTxt[18, lang]);

            // Points run from index 1 and stop at the first quarter without a label, so only
            // quarters reached in the totals block are plotted.
            for (int ii = 1; ii < seriesArray.Length; ii++)
            {
                if (seriesArray[ii] == null)
                {
                    break;
                }

                dataSeries1.Points.AddXY(seriesArray[ii] , pointsArray1[ii]);


            }

            dataSeries1.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(dataSeries1);

            // Creat data series 2
            Series dataSeries2 = new Series(DacMsgTxt[19, lang]);
            // Expense points use the same labels, so each quarter shows its columns side by side.
            for (int jj = 1; jj < seriesArray.Length; jj++)
            {
                if (seriesArray[jj] == null)
                {
                    break;
                }

                dataSeries2.Points.AddXY(seriesArray[jj] , pointsArray2[jj]);
            }

            dataSeries2.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(dataSeries2);

            // Creat data series 3
            Series dataSeries3 = new Series(DacMsgTxt[20, lang]);
            // Net income points complete the three columns for each quarter.
            for (int kk = 1; kk < seriesArray.Length; kk++)
            {
                if (seriesArray[kk] == null)
                {
                    break;
                }

                dataSeries3.Points.AddXY(seriesArray[kk], pointsArray3[kk]);
            }

            dataSeries3.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(dataSeries3);
        }
    }
}
