/*
 * Builds a balance sheet that compares two chosen quarters side by side and sends it to a print
 * preview, the printer or a CSV file. The OK handler turns each year and quarter choice into a
 * period key, then either writes the CSV in one pass through printCSV or starts the print
 * document. The document's BeginPrint handler resets the shared state, and its PrintPage handler
 * calls PrintBS once per page. PrintBS walks the chart of accounts twice, first for asset and
 * liability accounts and then for capital accounts, keeping row cursors, running totals and
 * pending-section flags in fields so each page resumes where the last one stopped. Each account
 * line shows both quarter balances and the percentage change, section totals follow each group,
 * and an optional chart page is drawn from totals gathered while printing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using System.Xml;
using WindowsFormsApplication5.Models;
using System.Data.OleDb;
using System.IO;

namespace WindowsFormsApplication5
{
    public partial class FormBS2Quarter : Form
    {
        /// <summary>
        /// The form passed to the constructor; FormClosing shows it again whenever this form
        /// closes.
        /// </summary>
        public Form0 Form0;

        /// <summary>
        /// Created in Load; every data read and the registration update in this form go through it.
        /// </summary>
        public DatabaseAccess Database;
        /// <summary>
        /// Reads lang and ChartChkSel from DDR.xml in Load and pads the column headings in
        /// PrintHead.
        /// </summary>
        public XmlSettingsHelper Settings;
        /// <summary>
        /// Layout helper for printing: column offsets, centring, rules and text output all go
        /// through it with the current PageSettings.
        /// </summary>
        public PrintHelper libp;

        /// <summary>
        /// Company details; row 0, columns 1 to 5, make up the report heading, and ok_but_Click
        /// refuses to run when the table has no row.
        /// </summary>
        public DataSet myDataSetCoInfo;
        /// <summary>
        /// Registration record; column 1 of row 0 gives isRegSuccess, and column 7 together with it
        /// decides whether placeholder texts replace the company details.
        /// </summary>
        public DataSet myDataSetRegistration;
        /// <summary>
        /// Chart of accounts read by ReadDataCOAcc3; column 0 is the account number, 1 the name,
        /// and a row is reported only when column 3 is B and column 8 is Asset, Liability or
        /// Capital.
        /// </summary>
        public DataSet myDataSetCOAcc;
        /// <summary>
        /// Reused for every balance lookup; each ReadDataBSBal3 call replaces its contents, so it
        /// only holds the last account and period read.
        /// </summary>
        public DataSet myDataSetBSBal;

        /// <summary>
        /// Column index into DacMsgTxt, read from DDR.xml; the constructor fills columns 1 to 3, so
        /// column 0 is never written.
        /// </summary>
        public int lang;
        /// <summary>
        /// Set from the registration record in Load only when that read returns 1; otherwise it
        /// keeps its default of 0.
        /// </summary>
        public int isRegSuccess;

        /// <summary>
        /// Message texts indexed by message number and language column; the constructor fills rows
        /// 1 to 32.
        /// </summary>
        public string[,] DacMsgTxt = new string[41, 4];
        public string CrLf = Environment.NewLine;

        /// <summary>
        /// Number of periods compared; arrays sized noYear + 1 are used from index 1, so with 2
        /// they hold entries at indexes 1 and 2.
        /// </summary>
        public static int noYear = 2;  //Added to compare 2 Quarter

        /// <summary>
        /// Read from DDR.xml in Load; a value of 1 pre-checks Include Chart.
        /// </summary>
        public int ChartChkSel;

        /// <summary>
        /// Body and bold fonts for printing; the constructor points them at SysFont10 and
        /// SysFont10Bold.
        /// </summary>
        public Font PrintFont;
        public Font PrintFontBold;
        /// <summary>
        /// Courier New fonts at several point sizes, created in the constructor and released in the
        /// designer's Dispose.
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
        /// X position and width of each period column, rebuilt at the start of every PrintBS page.
        /// </summary>
        public formatColX[] Colx = new formatColX[noYear + 1];
        /// <summary>
        /// Period keys built in ok_but_Click as YYYYMM followed by 01, such as 20230601 for quarter
        /// 2 of 2023; they are matched against column 2 of the balance rows.
        /// </summary>
        public string[] PeriodCol = new string[noYear + 1];

        /// <summary>
        /// Margins, paper size, font and row height for the current print run, created fresh in
        /// BeginPrint.
        /// </summary>
        public popPageSettings PageSettings ;
        public int currentPage;
        /// <summary>
        /// Row counter on the current page; PrintHead resets it to 0, each printed line advances
        /// it, and its product with the row height gives Rowy.
        /// </summary>
        public int currentRow;
        /// <summary>
        /// Rows that fit on one page, computed at the top of each PrintBS call from the paper size,
        /// margins and row height.
        /// </summary>
        public int PrintRowMax;
        /// <summary>
        /// Pending flags, set to 1 in BeginPrint (and printCSV for the first two) and cleared to 0
        /// once the liability total, equity block or chart has been output, so a later page does
        /// not output them again.
        /// </summary>
        public int p_LiabTotal;
        public int p_EquityTotal;
        public int p_BSChart1;
        /// <summary>
        /// Chart data: period labels and asset totals are stored at the asset total, liability
        /// totals at each liability total, and profit values in the equity block.
        /// </summary>
        string[] seriesArray = new string[noYear + 1];
        float[] pointsArray1 = new float[noYear + 1];
        float[] pointsArray2 = new float[noYear + 1];
        float[] pointsArray3 = new float[noYear + 1];

        /// <summary>
        /// Vertical position, in inches, of the line being printed.
        /// </summary>
        public float Rowy;
        /// <summary>
        /// When true the next line first prints the page heading; PrintBS sets it true at the start
        /// of each page.
        /// </summary>
        bool print_head = true;
        /// <summary>
        /// Cursors into the account table for the asset and liability pass and for the capital
        /// pass; as fields they survive between pages so printing resumes at the first row not yet
        /// printed.
        /// </summary>
        int row_i;
        int row_i3;
        /// <summary>
        /// Number of rows in the account table, set in ok_but_Click; both passes stop when their
        /// cursor reaches it.
        /// </summary>
        int rowmax;

        /// <summary>
        /// Running totals per period for assets, liabilities and equity; ColTotal3 also receives
        /// the profit line.
        /// </summary>
        public double[] ColTotal1 = new Double[noYear + 1];
        public double[] ColTotal2 = new Double[noYear + 1];
        public double[] ColTotal3 = new Double[noYear + 1];

        /// <summary>
        /// Print document whose PrintPage, BeginPrint and EndPrint events are wired in the
        /// constructor; the designer's Dispose releases it.
        /// </summary>
        System.Drawing.Printing.PrintDocument popDocument = new System.Drawing.Printing.PrintDocument();

        /// <summary>
        /// Preview dialog bound to popDocument, shown maximised when Print Preview is checked.
        /// </summary>
        PrintHelper.MyPrintPreviewDialog popPrintPreview = new PrintHelper.MyPrintPreviewDialog();

        /// <summary>
        /// Fills the message table, wires the print events and creates the fonts; the data
        /// connection is opened later, in Load.
        /// </summary>
        public FormBS2Quarter(Form0 Form0)
        {
            InitializeComponent();

            this.Form0 = Form0;

            // Column 1 holds English and columns 2 and 3 the two Chinese scripts, matching the
            // lang values read in Load.
            DacMsgTxt[1, 1] = "Balance Sheet Quarter 1";
            DacMsgTxt[1, 2] = "資產負債表 季度 1";
            DacMsgTxt[1, 3] = "資產負债表 季度 1";

            DacMsgTxt[2, 1] = "Balance Sheet Quarter 2";
            DacMsgTxt[2, 2] = "資產負債表 季度 2";
            DacMsgTxt[2, 3] = "資產負债表 季度 2";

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

            DacMsgTxt[8, 1] = "Warning: BS Quarter missing  !!!";
            DacMsgTxt[8, 2] = "警告：沒有資產負債表 季度  !!!";
            DacMsgTxt[8, 3] = "警告：没有資產負债表 季度  !!!";

            DacMsgTxt[9, 1] = "Warning: No Copmany Data  !!!";
            DacMsgTxt[9, 2] = "警告：沒有公司資料  !!!";
            DacMsgTxt[9, 3] = "警告：没有公司资料  !!!";

            DacMsgTxt[10, 1] = "Input YYYY format";
            DacMsgTxt[10, 2] = "輸入 YYYY 格式";
            DacMsgTxt[10, 3] = "输入 YYYY 格式";

            DacMsgTxt[11, 1] = "Warning: Pleae Input YYYY format  !!!";
            DacMsgTxt[11, 2] = "警告：請輸入 YYYY 格式  !!!";
            DacMsgTxt[11, 3] = "警告：请输入 YYYY 格式  !!!";

            DacMsgTxt[12, 1] = "Warning: BS Quarter 2  missing  !!!";
            DacMsgTxt[12, 2] = "警告：沒有資產負債表 季度 2  !!!";
            DacMsgTxt[12, 3] = "警告：没有資產負债表 季度 2  !!!";

            DacMsgTxt[13, 1] = "Warning: BS Quarter Invalid  !!!";
            DacMsgTxt[13, 2] = "警告：資產負債表 季度 不正確  !!!";
            DacMsgTxt[13, 3] = "警告：資產負债表 季度 不正确  !!!";

            DacMsgTxt[14, 1] = "";
            DacMsgTxt[14, 2] = "";
            DacMsgTxt[14, 3] = "";

            DacMsgTxt[15, 1] = "Balance Sheet As At Compare with 2 Quarter";
            DacMsgTxt[15, 2] = "資產負債表 截至 比較兩個季度狀況";
            DacMsgTxt[15, 3] = "资产负债表 截至 比较两个季度状况";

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

            // Joined between the year and the quarter number to label a period, as in 2023 Q2.
            DacMsgTxt[30, 1] = " Q";
            DacMsgTxt[30, 2] = " 季";
            DacMsgTxt[30, 3] = " 季";

            DacMsgTxt[31, 1] = "Warning: Paper Size Problem , Please check  !!!";
            DacMsgTxt[31, 2] = "警告：紙張大小問題, 請檢查 !!!";
            DacMsgTxt[31, 3] = "警告：纸张大小问题, 请检查  !!!";

            DacMsgTxt[32, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[32, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[32, 3] = "警告：请先注册 !!!";


            // Each page comes from OnPrintPage, which hands it to PrintBS; BeginPrint runs first
            // and resets the state PrintBS carries between pages.
            popDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
            popDocument.BeginPrint += new PrintEventHandler(this.popDocument_BeginPrint);
            popDocument.EndPrint += new PrintEventHandler(this.popDocument_EndPrint);
            // Name given to the print job.
            popDocument.DocumentName = "BS_2Quarter";

            // The preview renders by running popDocument, so BeginPrint and every PrintPage also
            // run for a preview.
            popPrintPreview.Document = popDocument;

            //set the size of the preview dialog to the maximize size
            popPrintPreview.WindowState = FormWindowState.Maximized;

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

            // Every body line and heading is printed in these two 10-point fonts.
            PrintFont = SysFont10;
            PrintFontBold = SysFont10Bold;

 }

        /// <summary>
        /// Opens the database, applies the language to every caption, sets default choices, and
        /// reads the company, account and registration data that both output paths rely on.
        /// </summary>
        private void FormBS2Quarter_Load(object sender, EventArgs e)
        {
            this.Database = new DatabaseAccess();
            this.Settings = new XmlSettingsHelper();
            this.libp = new PrintHelper();

            this.Database.ReadConfig();
            this.Database.connectdb();


            // The value indexes the language column of DacMsgTxt for every text on the form and in
            // the output.
            this.lang = Convert.ToInt32(this.Settings.ReadValueFromXML("DDR.xml", "lang"));

            this.ChartChkSel = Convert.ToInt32(this.Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));


            label1.Text = this.DacMsgTxt[1, lang];
            label2.Text = this.DacMsgTxt[2, lang];
            ok_but.Text = this.DacMsgTxt[3, lang];
            cancel_but.Text = this.DacMsgTxt[4, lang];
            PreviewChk.Text = this.DacMsgTxt[5, lang];
            CSVChk.Text = this.DacMsgTxt[6, lang];
            ChartChk.Text = this.DacMsgTxt[7, lang];

            // The four quarter texts are added in order, so SelectedIndex 0 to 3 maps to quarters
            // 1 to 4 in ok_but_Click.
            comboBox1.Items.Add(this.DacMsgTxt[26, lang]);
            comboBox1.Items.Add(this.DacMsgTxt[27, lang]);
            comboBox1.Items.Add(this.DacMsgTxt[28, lang]);
            comboBox1.Items.Add(this.DacMsgTxt[29, lang]);

            comboBox2.Items.Add(this.DacMsgTxt[26, lang]);
            comboBox2.Items.Add(this.DacMsgTxt[27, lang]);
            comboBox2.Items.Add(this.DacMsgTxt[28, lang]);
            comboBox2.Items.Add(this.DacMsgTxt[29, lang]);

            textBox1.Text = "";
            textBox2.Text = "";
            // Selecting by text works because the same strings were just added to both lists.
            comboBox1.SelectedItem = this.DacMsgTxt[26, lang];
            comboBox2.SelectedItem = this.DacMsgTxt[26, lang]; 

            // Print preview is the default output; CSV and chart start unchecked unless
            // ChartChkSel is 1.
            PreviewChk.Checked = true;
            CSVChk.Checked = false;
            ChartChk.Checked = false;


            if (ChartChkSel == 1)
            {
                ChartChk.Checked = true;
            }

            StatusBar.Text = "";

            // The chart is not shown on the form; PrintBS paints it straight onto a page through
            // Printing.PrintPaint.
            BSchart1.Visible = false;

            // Datasets are read once here and reused by every output this form produces until it
            // closes.
            this.Database.ReadDataCoInfo(ref myDataSetCoInfo);

            this.Database.ReadDataCOAcc3(ref myDataSetCOAcc);
               
            // Only a return of 1 leads to reading row 0; the (int) cast needs column 1 to hold an
            // Int32.
            if (this.Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
            {
                this.isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
            }

        }

        /// <summary>
        /// Shows the earlier form again on every close, whether through Cancel or the window's
        /// close button.
        /// </summary>
        private void FormBS2Quarter_FormClosing(object sender, FormClosingEventArgs e)
        {
     
                this.Form0.Show();
        
            
        }

        /// <summary>
        /// Checks the input, turns both year and quarter choices into period keys, resets the row
        /// cursors, then writes the CSV or starts printing, in preview or straight to the printer.
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
            int t;

            string ThisYear = textBox1.Text;
            string ThisYear2 = textBox2.Text;
            // Both years are required here, since the Validating handlers let empty boxes through.
            if (ThisYear.Length == 0 || ThisYear2.Length == 0)
            {
                MessageBox.Show(this.DacMsgTxt[8, lang]);
                return;
            }
            // The order and span of the periods are checked again, since textBox2 is not
            // validated again when textBox1 is changed after it.
            CancelEventArgs chk = new CancelEventArgs();
            // A fresh CancelEventArgs is passed and the click stops when the handler sets Cancel;
            // the handler shows its own warning.
            textBox2_Validating(textBox2, chk);
            if (chk.Cancel)
            {
                return;
            }
            // The month is the last month of the chosen quarter: index 0 gives 3, 1 gives 6, 2
            // gives 9 and 3 gives 12. For year 2023 and quarter 3, t becomes 202309.
            t = Convert.ToInt32(ThisYear);
            t = t * 100 + 3;

            if (comboBox1.SelectedIndex == 1)
            {
                t = Convert.ToInt32(ThisYear) * 100 + 6;
            }
            if (comboBox1.SelectedIndex == 2)
            {
                t = Convert.ToInt32(ThisYear) * 100 + 9;
            }
            if (comboBox1.SelectedIndex == 3)
            {
                t = Convert.ToInt32(ThisYear) * 100 + 12;
            }

            // Format 000000 keeps six digits and 01 is appended, so 202309 becomes 20230901, the
            // key compared with column 2 of the balance rows.
            PeriodCol[1] = t.ToString("000000") + "01";

            t = Convert.ToInt32(ThisYear2);
            t = t * 100 + 3;

            if (comboBox2.SelectedIndex == 1)
            {
                t = Convert.ToInt32(ThisYear2) * 100 + 6;
            }
            if (comboBox2.SelectedIndex == 2)
            {
                t = Convert.ToInt32(ThisYear2) * 100 + 9;
            }
            if (comboBox2.SelectedIndex == 3)
            {
                t = Convert.ToInt32(ThisYear2) * 100 + 12;
            }

            PeriodCol[2] = t.ToString("000000") + "01";

            // Company details head every output, so without a row nothing is produced.
            if (myDataSetCoInfo.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(this.DacMsgTxt[9, lang]);
                return;
            }

          
            // Both passes walk every account row from 0, so both cursors restart for each run;
            // printCSV depends on this reset, while BeginPrint also resets them for printing.
            rowmax = myDataSetCOAcc.Tables[0].Rows.Count;

            row_i = 0;
            row_i3 = 0;

            //set the wait cursor to hour glass
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //Check value to determine the output mode
            if (CSVChk.Checked)
            {
                // CSV and print output are exclusive: with CSV checked nothing is printed.
                printCSV();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                print_head = true;
                

                if (PreviewChk.Checked == true)
                {
                    // ShowDialog returns only when the preview closes; the pages are produced
                    // through popDocument's events while it is open.
                    this.popPrintPreview.ShowDialog();     
                }
                else
                {
                    // With neither box checked, output goes straight to the document's printer
                    // without a dialog.
                    this.popDocument.Print();
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }

        }

        /// <summary>
        /// Closing raises FormClosing, which brings the earlier form back.
        /// </summary>
        private void cancel_but_Click(object sender, EventArgs e)
        {
            this.Close();
            
        }

        /// <summary>
        /// Shows the YYYY hint and selects any existing text so typing replaces it.
        /// </summary>
        private void textBox1_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = this.DacMsgTxt[10, lang];

            int length = textBox1.Text.Length;
            if (length > 0)
            {
                textBox1.SelectionStart = 0;
                textBox1.SelectionLength = textBox1.Text.Length;
            }
        }

        /// <summary>
        /// Accepts an empty box or a four-character year that parses as January 1 of that year;
        /// anything else cancels the focus change and shows message 11.
        /// </summary>
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            string thisdate;


            thisdate = textBox1.Text;
            // Empty is allowed here; ok_but_Click rejects it when OK is pressed.
            if (thisdate.Length == 0)
            {
                return;
            }
            if (thisdate.Length != 4)
            {
                e.Cancel = true;
                MessageBox.Show(this.DacMsgTxt[11, lang]);
                return;
            }
            // A fixed month and day let ParseExact test the year alone: 2023 becomes 2023/01/01
            // and parses, while 20a3 throws FormatException.
            thisdate = thisdate.Substring(0, 4) + "/01/01";

            try
            {
                DateTime ThisDate = DateTime.ParseExact(thisdate, "yyyy/MM/dd", CultureInfo.InvariantCulture);

            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(this.DacMsgTxt[11, lang]);
                return;
            }

            // The hint is cleared only when the year is accepted.
            StatusBar.Text = "";
        }

        /// <summary>
        /// Enter moves focus as Tab does, which also runs the Validating handler of the box being
        /// left.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                SendKeys.Send("{TAB}");
            }

        }

        /// <summary>
        /// Same hint and select-all behaviour as textBox1_Enter.
        /// </summary>
        private void textBox2_Enter(object sender, EventArgs e)
        {
            StatusBar.Text = this.DacMsgTxt[10, lang];

            int length = textBox2.Text.Length;
            if (length > 0)
            {
                textBox2.SelectionStart = 0;
                textBox2.SelectionLength = textBox2.Text.Length;
            }
        }

        /// <summary>
        /// Checks the second year and that it is not earlier than the first one; it reads textBox1
        /// directly, so it also judges the first box's current text.
        /// </summary>
        private void textBox2_Validating(object sender, CancelEventArgs e)
        {
            string thisdate;
            string nextdate;
            // These starting values are only placeholders; ThisDate is compared only when textBox1
            // holds text.
            DateTime ThisDate = DateTime.Now;
            DateTime NextDate = DateTime.Now;


            thisdate = textBox1.Text;
            nextdate = textBox2.Text;
            // An empty second year is accepted only while the first is empty too; otherwise
            // message 12 asks for it.
            if (nextdate.Length == 0)
            {
                if (textBox1.Text.Length == 0)
                {
                    return;
                }
                else
                {
                    e.Cancel = true;
                    MessageBox.Show(this.DacMsgTxt[12, lang]);
                    return;
                }
            }
            if (nextdate.Length != 4)
            {
                e.Cancel = true;
                MessageBox.Show(this.DacMsgTxt[11, lang]);
                return;
            }
            if (thisdate.Length != 0) { thisdate = thisdate.Substring(0, 4) + "/01/01"; };
            nextdate = nextdate.Substring(0, 4) + "/01/01";


            try
            {
                if (thisdate.Length != 0) { ThisDate = DateTime.ParseExact(thisdate, "yyyy/MM/dd", CultureInfo.InvariantCulture); };
                NextDate = DateTime.ParseExact(nextdate, "yyyy/MM/dd", CultureInfo.InvariantCulture);

            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(this.DacMsgTxt[11, lang]);
                return;
            }

            // Only the years are compared, each taken as January 1, so 2023 Q3 against 2023 Q1
            // passes, while 2022 after 2023 fails with message 13.
            if (thisdate.Length != 0)
            {
                if (NextDate.CompareTo(ThisDate) < 0)
                {
                    e.Cancel = true;
                    MessageBox.Show(this.DacMsgTxt[13, lang]);
                    return;
                }
            }

            StatusBar.Text = "";
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                SendKeys.Send("{TAB}");
            }

        }


        /// <summary>
        /// Same Enter-as-Tab handling for the quarter lists.
        /// </summary>
        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                SendKeys.Send("{TAB}");
            }

        }

        private void comboBox2_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                SendKeys.Send("{TAB}");
            }

        }

        /// <summary>
        /// Checking Print Preview unchecks CSV; unchecking it leaves CSV as it is, so both may end
        /// up unchecked, which sends output straight to the printer.
        /// </summary>
        private void PreviewChk_CheckedChanged(object sender, EventArgs e)
        {
            if (PreviewChk.Checked)
            {
                CSVChk.Checked = false;
            }
              
        }

        /// <summary>
        /// Besides unchecking Print Preview, checking CSV disables the chart option, and unchecking
        /// CSV enables it again.
        /// </summary>
        private void CSVChk_CheckedChanged(object sender, EventArgs e)
        {
            if (CSVChk.Checked)
            {
                PreviewChk.Checked = false;
                // CSV output has no chart, so the chart option is disabled. BeginPrint prints
                // the chart only when CSV is not chosen and the chart option is checked.
                ChartChk.Enabled = false;
            }
            else
            {
                ChartChk.Enabled = true;
            }  
        }




        /// <summary>
        /// Called by the print document for each page; PrintBS draws the page and sets
        /// HasMorePages.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            this.PrintBS(e);
        }

        /// <summary>
        /// Runs before the first page of each print or preview: fixes A4 landscape, the margins and
        /// font, and resets every cursor, flag, total and chart array that PrintBS carries between
        /// pages.
        /// </summary>
        private void popDocument_BeginPrint(Object sender, PrintEventArgs e)
        {
            // Page settings are recreated per run so nothing from an earlier job carries over.
            this.PageSettings = new popPageSettings();

            this.PageSettings.mPaperSize = "A4";
            this.PageSettings.mTextFont = this.PrintFont;
            this.PageSettings.mLandscape = true;

            //print setting - paper size
            if (this.popDocument.DefaultPageSettings.PaperSize.PaperName != this.PageSettings.mPaperSize)
            {
                // If the current paper is not A4, the first printer paper size named A4 is chosen;
                // when none has that name the paper size stays as it was.
                for (int i = 0; i <= this.popDocument.PrinterSettings.PaperSizes.Count - 1; i++)
                {
                    if (this.popDocument.PrinterSettings.PaperSizes[i].PaperName == this.PageSettings.mPaperSize)
                    {
                        this.popDocument.DefaultPageSettings.PaperSize = this.popDocument.PrinterSettings.PaperSizes[i];
                        break;
                    }
                }
            }

            // System.Drawing keeps margins and paper sizes in hundredths of an inch, so dividing
            // by 100 gives inches; the A4 width of 827 becomes 8.27.
            this.PageSettings.mleftMargin = this.popDocument.DefaultPageSettings.Margins.Left / 100f;
            this.PageSettings.mrightMargin = this.popDocument.DefaultPageSettings.Margins.Right / 100f;
            this.PageSettings.mtopMargin = this.popDocument.DefaultPageSettings.Margins.Top / 100f;
            this.PageSettings.mbottomMargin = this.popDocument.DefaultPageSettings.Margins.Bottom / 100f;
            this.PageSettings.mPaperWidth = this.popDocument.DefaultPageSettings.PaperSize.Width / 100f;
            this.PageSettings.mPagerHeight = this.popDocument.DefaultPageSettings.PaperSize.Height / 100f;

            // Inch
            this.PageSettings.mleftMargin = 0.15f;
            // With the left margin above, these fixed inch values replace the margins just read
            // from the printer, so every job uses the same margins.
            this.PageSettings.mrightMargin = 0.1f;
            this.PageSettings.mtopMargin = 0.5f;
            this.PageSettings.mbottomMargin = 0.5f;

           
            // Each page is printed rotated, which is why PrintBS counts rows across the paper
            // width.
            this.popDocument.DefaultPageSettings.Landscape = this.PageSettings.mLandscape;

            // Page and row counters restart for a new run.
            this.currentPage = 0;
            this.currentRow = 0;

            // 1 marks the liability total and equity block as still to print; PrintBS sets each to
            // 0 once output, so neither prints twice even across pages.
            this.p_LiabTotal = 1;
            this.p_EquityTotal = 1;

            // The chart is printed only when the box is checked and CSV mode is not, so a
            // checked chart is ignored in CSV mode.
            if ((!this.CSVChk.Checked) && (this.ChartChk.Checked))
            {
                this.p_BSChart1 = 1;
            }
            else
            {
                this.p_BSChart1 = 0;
            }

            // Cursors restart at the first account so each run of the document, including a
            // reprint, covers all rows.
            this.row_i = 0;
            this.row_i3 = 0;

            // Totals are cleared so amounts from a previous run are not added again.
            for (int i = 1; i <= noYear; i++)
            {
                this.ColTotal1[i] = 0;
                this.ColTotal2[i] = 0;
                this.ColTotal3[i] = 0;
            }

            // New arrays drop chart data from an earlier run; DrawBSChart1 stops at the first null
            // label.
            seriesArray = new string[noYear + 1];
            pointsArray1 = new float[noYear + 1];
            pointsArray2 = new float[noYear + 1];
            pointsArray3 = new float[noYear + 1];

        }

        private void popDocument_EndPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Draws one page: works out the row height and rows per page, sets the period columns,
        /// then continues the asset and liability pass, the liability total, the capital pass, the
        /// equity block and the chart from where the fields say the last page stopped. When a line
        /// would pass PrintRowMax it sets HasMorePages and returns without moving the cursor, so
        /// that account is read and printed again at the top of the next page.
        /// </summary>
        private void PrintBS(System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Inch;

            // The row height is the measured height of one character in the current font,
            // measured in pixels and converted to inches.
            g.PageUnit = GraphicsUnit.Pixel;
            SizeF fontSize = g.MeasureString("A", this.PageSettings.mTextFont);
            g.PageUnit = GraphicsUnit.Inch;
            // Height per row in inches: for example, 50 pixels measured at 300 dpi gives 0.1667
            // inch.
            this.PageSettings.mRowySpace = fontSize.Height / g.DpiY;

            // In landscape the page's vertical extent is the paper width. For A4, 8.27 inches less
            // the 0.5 and 0.5 margins is 7.27; at 0.1667 inch per row that is 43.6, which
            // Convert.ToInt32 rounds to 44 rows.
            if (this.PageSettings.mLandscape == true)
            {
                this.PrintRowMax = Convert.ToInt32((this.PageSettings.mPaperWidth - this.PageSettings.mtopMargin - this.PageSettings.mbottomMargin) / this.PageSettings.mRowySpace);
            }
            else
            {
                // Portrait would use the paper height instead; BeginPrint sets landscape on every
                // run.
                this.PrintRowMax = Convert.ToInt32((this.PageSettings.mPagerHeight - this.PageSettings.mtopMargin - this.PageSettings.mbottomMargin) / this.PageSettings.mRowySpace);
            }

            // With fewer than 15 rows the page cannot hold the heading and totals, so printing
            // stops with the paper size warning.
            if (this.PrintRowMax < 15)
            {
                e.HasMorePages = false;
                MessageBox.Show(this.DacMsgTxt[31, lang]);// print lines smaller than 15

                return;
            }

            int n;
            formatPrintText text1;
            string s1;
            string s2;
            int i;
            double t1;
            double t2;
            double amt;

            // Column starts come from running values of 52 and 68, each column 15 wide: n starts
            // at 36 and grows by 16 for each period.
            n = 36;

            float tCol = 0;
            for (int i1 = 1; i1 <= noYear; i1++)      //Added to compare 2 Quarter
            {
                n = n + 15 + 1;
                tCol = this.libp.calc_colSpace(e, this.PageSettings, n);
                Colx[i1] = new formatColX(tCol, 15);
            }

            // Every page starts at the top with its heading pending; the account cursors are
            // fields and are not reset here.
            this.Rowy = 0;
            print_head = true;
            // s2 tracks the section of the last account read on this page; starting empty, the
            // first account on a page never triggers a section total.
            s1 = "";
            s2 = "";
            t1 = 0;
            t2 = 0;
            amt = 0;
 
            // First pass: asset and liability accounts in table order, with a total line whenever
            // the section changes.
            while (row_i <= rowmax - 1)
            {
                // Check for new page
                if (print_head == true)
                {
                    this.PrintHead(e);
                    print_head = false;
                }

                s1 = this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();

                // Only rows whose column 3 is B and whose column 8 is Asset or Liability take part
                // in this pass.
                if (this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "B")
                {
                    row_i += 1;
                    continue;
                }
                if ((this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Asset") && (this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Liability"))
                {
                    row_i += 1;
                    continue;
                }

                // A section change prints the total of the section just ended; for example, a
                // Liability account read after assets prints Total Assets first.
                if ((this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != s2) && (s2.Length > 0))
                {

                    // Print Status line

                    this.currentRow = this.currentRow + 2;

                    this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                    // Rule above the total, drawn from the first period column to past the
                    // percentage column.
                    this.libp.DrawLine(e, this.PageSettings, this.Colx[1].mColx, this.Rowy - 0.05f, this.Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 31), Rowy - 0.05f, 1);

                    if (s2 == "Asset")
                    {

                        // Total labels are bold and start at offset 19, to the right of the
                        // account number.
                        text1 = new formatPrintText(this.DacMsgTxt[18, lang], this.PrintFontBold, this.libp.calc_colSpace(e, this.PageSettings, 19), Rowy);
                        this.PrintText(e, text1);
                        for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                        {
                            text1 = new formatPrintText(String.Format("{0:#,0.00}", this.ColTotal1[i]).ToString().PadLeft(Colx[i].mColWidth), this.PageSettings.mTextFont, Colx[i].mColx, Rowy);
                            this.PrintText(e, text1);

                            //Array for chart
                            String series = PeriodCol[i].Substring(0, 4);
                            // The label is the year, the quarter marker and the month divided by
                            // 3, so 20230901 becomes 2023 Q3 in English.
                            series += DacMsgTxt[30, lang];
                            series += (Convert.ToInt32(PeriodCol[i].Substring(4, 2)) / 3).ToString().Trim();

                            // Labels and asset totals are stored only here, so the chart has
                            // points only if an asset total was printed on this run.
                            seriesArray[i] = series;
                            pointsArray1[i] = (float)this.ColTotal1[i];
                        }
                        
                        // Percentage change from the first quarter to the second: equal totals
                        // give 0, a zero first total gives 100 or -100 by the sign of the second,
                        // and otherwise the change is divided by the absolute first total, so -200
                        // to -100 gives 50.00.
                        amt = 0.00;
                        if (ColTotal1[1] == ColTotal1[2])
                        {
                            amt = 0.00;
                        }
                        else if (ColTotal1[1] == 0)
                        {
                            amt = 100;
                            if (ColTotal1[2] < 0)
                            {
                                amt = -100;
                            }
                        }
                        else
                        {
                            amt = ((ColTotal1[2] - ColTotal1[1]) / Math.Abs(ColTotal1[1])) * 100;
                        }

                        // The percentage is printed at offset 16 past the last period column,
                        // padded to the same width.
                        text1 = new formatPrintText(String.Format("{0:#,0.00}", amt).ToString().PadLeft(Colx[noYear].mColWidth), this.PageSettings.mTextFont, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), Rowy);
                        this.PrintText(e, text1);

                        this.currentRow = this.currentRow + 2;

                        this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                    }

                    // Reached through a section change, that is when an asset account follows the
                    // liabilities.
                    if (s2 == "Liability")
                    {
                        text1 = new formatPrintText(this.DacMsgTxt[19, lang], this.PrintFontBold, this.libp.calc_colSpace(e, this.PageSettings, 19), Rowy);
                        this.PrintText(e, text1);
                        for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                        {
                            text1 = new formatPrintText(String.Format("{0:#,0.00}", this.ColTotal2[i]).ToString().PadLeft(Colx[i].mColWidth), this.PageSettings.mTextFont, Colx[i].mColx, Rowy);
                            this.PrintText(e, text1);

                            pointsArray2[i] = (float)this.ColTotal2[i];
                        }

                        amt = 0.00;
                        if (ColTotal2[1] == ColTotal2[2])
                        {
                            amt = 0.00;
                        }
                        else if (ColTotal2[1] == 0)
                        {
                            amt = 100;
                            if (ColTotal2[2] < 0)
                            {
                                amt = -100;
                            }
                        }
                        else
                        {
                            amt = ((ColTotal2[2] - ColTotal2[1]) / Math.Abs(ColTotal2[1])) * 100;
                        }

                        text1 = new formatPrintText(String.Format("{0:#,0.00}", amt).ToString().PadLeft(Colx[noYear].mColWidth), this.PageSettings.mTextFont, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), Rowy);
                        this.PrintText(e, text1);

                        this.currentRow = this.currentRow + 2;

                        this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                        // Marks the liability total done, so the check after the loop does not
                        // print it again.
                        p_LiabTotal = 0;
                    }

                }

                // Amounts restart for each account because the lookups add into t1 and t2.
                t1 = 0;
                t2 = 0;
                // s2 is updated before the zero test, so accounts with no balance still count for
                // the section change check.
                s2 = this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString();

                // Reads the account's balances for the first period and uses the first row whose
                // column 2 equals the period key; the break keeps only that row's column 3 amount.
                // A read that does not return 1 leaves the amount at 0.
                if (this.Database.ReadDataBSBal3(s1, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                    {
                    int n1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i1 = 0; i1 <= n1 - 1; i1++)
                    {

                        if (PeriodCol[1] == this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[2].ToString())
                        {
                            t1 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[3]);
                            break;
                        }
                    }
                }

                // Same lookup for the second period.
                if (this.Database.ReadDataBSBal3(s1, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                    {
                    int n1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i1 = 0; i1 <= n1 - 1; i1++)
                    {
                        if (PeriodCol[2] == this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[2].ToString()) 
                        {
                            t2 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[3]);
                            break;
                        }
                    }
                }

                // Accounts with no balance in either quarter are skipped and add nothing to the
                // totals.
                if (t1 == 0 && t2 == 0)
                {
                    row_i += 1;
                    continue;
                }


                this.currentRow = this.currentRow + 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                // If the line would fall past the last row, the page ends before anything is drawn
                // or added; row_i is not advanced, so the next page repeats the lookup and prints
                // this account first.
                if (this.currentRow > this.PrintRowMax)
                {
                    e.HasMorePages = true;

                    return;
                }

                // Account number at the left margin and the name at the offset calc_colSpace gives
                // for 11, then each quarter's amount right aligned by PadLeft to the column width
                // of 15.
                text1 = new formatPrintText(s1, this.PageSettings.mTextFont, 0f, this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString(), this.PageSettings.mTextFont, this.libp.calc_colSpace(e, this.PageSettings, 11), this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(String.Format("{0:#,0.00}", t1).ToString().PadLeft(Colx[1].mColWidth), this.PageSettings.mTextFont, Colx[1].mColx, this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(String.Format("{0:#,0.00}", t2).ToString().PadLeft(Colx[2].mColWidth), this.PageSettings.mTextFont, Colx[2].mColx, this.Rowy);
                this.PrintText(e, text1);

                // Same percentage rule as for totals: 0 to 150 gives 100.00, and 200 to 150 gives
                // -25.00.
                amt = 0.00;
                if (t1 == t2)
                {
                    amt = 0.00;
                }
                else if (t1 == 0)
                {
                    amt = 100;
                    if (t2 < 0)
                    {
                        amt = -100;
                    }
                }
                else
                {
                    amt = ((t2 - t1) / Math.Abs(t1)) * 100;
                }

                text1 = new formatPrintText(String.Format("{0:#,0.00}", amt).ToString().PadLeft(Colx[noYear].mColWidth), this.PageSettings.mTextFont, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), Rowy);
                this.PrintText(e, text1);


                // Amounts join the totals only after the line is printed, so a page break above
                // never counts an account twice. ColTotal1 holds assets and ColTotal2 liabilities.
                if (this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Asset")
                {
                    this.ColTotal1[1] = this.ColTotal1[1] + t1;
                    this.ColTotal1[2] = this.ColTotal1[2] + t2;
                }

                if (this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Liability")
                {
                    this.ColTotal2[1] = this.ColTotal2[1] + t1;
                    this.ColTotal2[2] = this.ColTotal2[2] + t2;
                }

                row_i += 1;

            }


            // A section change prints the liability total only when an asset account follows; when
            // liabilities end the pass, it is printed here instead.
            if (p_LiabTotal == 1)
            {
                // On a page that starts at this point the heading has not been printed yet.
                if (print_head == true)
                {
                    this.PrintHead(e);
                    print_head = false;
                }

                // s2 is the section of the last account read on this page, so this total prints
                // only on the page where the first pass ends on a liability account.
                if (s2 == "Liability")
                {
                    this.currentRow = this.currentRow + 2;

                    this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                    this.libp.DrawLine(e, this.PageSettings, this.Colx[1].mColx, this.Rowy - 0.05f, this.Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 31), Rowy - 0.05f, 1);
                    text1 = new formatPrintText(this.DacMsgTxt[19, lang], this.PrintFontBold, this.libp.calc_colSpace(e, this.PageSettings, 19), Rowy);
                    this.PrintText(e, text1);
                    for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                    {
                        text1 = new formatPrintText(String.Format("{0:#,0.00}", this.ColTotal2[i]).ToString().PadLeft(Colx[i].mColWidth), this.PageSettings.mTextFont, Colx[i].mColx, Rowy);
                        this.PrintText(e, text1);

                        pointsArray2[i] = (float)this.ColTotal2[i];
                    }

                    amt = 0.00;
                    if (ColTotal2[1] == ColTotal2[2])
                    {
                        amt = 0.00;
                    }
                    else if (ColTotal2[1] == 0)
                    {
                        amt = 100;
                        if (ColTotal2[2] < 0)
                        {
                            amt = -100;
                        }
                    }
                    else
                    {
                        amt = ((ColTotal2[2] - ColTotal2[1]) / Math.Abs(ColTotal2[1])) * 100;
                    }

                    text1 = new formatPrintText(String.Format("{0:#,0.00}", amt).ToString().PadLeft(Colx[noYear].mColWidth), this.PageSettings.mTextFont, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), Rowy);
                    this.PrintText(e, text1);

                    s2 = "";
                    this.currentRow = this.currentRow + 2;

                    this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                    p_LiabTotal = 0;


                }
            }

 
            // Second pass: capital accounts in table order, printed after the liability total with
            // no section change check, since only one section qualifies.
            while (row_i3 <= rowmax - 1)
            {

                // Check for new page
                if (print_head == true)
                {
                    this.PrintHead(e);
                    print_head = false;
                }

                s1 = this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[0].ToString();

                if (this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[3].ToString() != "B")
                {
                    row_i3 += 1;
                    continue;
                }
                // Only rows with column 3 B and column 8 Capital are used.
                if (this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() != "Capital")
                {
                    row_i3 += 1;
                    continue;
                }

                t1 = 0;
                t2 = 0;
                s2 = this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString();

                // Same balance lookup as in the first pass, for each of the two periods.
                if (this.Database.ReadDataBSBal3(s1, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                {
                    int n1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i1 = 0; i1 <= n1 - 1; i1++)
                    {

                        if (PeriodCol[1] == this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[2].ToString())
                        {
                            t1 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[3]);
                            break;
                        }
                    }
                }

                if (this.Database.ReadDataBSBal3(s1, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                {
                    int n1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i1 = 0; i1 <= n1 - 1; i1++)
                    {
                        if (PeriodCol[2] == this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[2].ToString()) 
                        {
                            t2 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[3]);
                            break;
                        }
                    }
                }
  
                if (t1 == 0 && t2 == 0)
                {
                    row_i3 += 1;
                    continue;
                }

                this.currentRow = this.currentRow + 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                // As in the first pass, a row that does not fit ends the page without advancing
                // row_i3.
                if (this.currentRow > this.PrintRowMax)
                {
                    e.HasMorePages = true;

                    return;
                }

                text1 = new formatPrintText(s1, this.PageSettings.mTextFont, 0f, this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[1].ToString(), this.PageSettings.mTextFont, this.libp.calc_colSpace(e, this.PageSettings, 11), this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(String.Format("{0:#,0.00}", t1).ToString().PadLeft(Colx[1].mColWidth), this.PageSettings.mTextFont, Colx[1].mColx, this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(String.Format("{0:#,0.00}", t2).ToString().PadLeft(Colx[2].mColWidth), this.PageSettings.mTextFont, Colx[2].mColx, this.Rowy);
                this.PrintText(e, text1);

                amt = 0.00;
                if (t1 == t2)
                {
                    amt = 0.00;
                }
                else if (t1 == 0)
                {
                    amt = 100;
                    if (t2 < 0)
                    {
                        amt = -100;
                    }
                }
                else
                {
                    amt = ((t2 - t1) / Math.Abs(t1)) * 100;
                }

                text1 = new formatPrintText(String.Format("{0:#,0.00}", amt).ToString().PadLeft(Colx[noYear].mColWidth), this.PageSettings.mTextFont, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), Rowy);
                this.PrintText(e, text1);

                // This test holds for every row that gets here, since other sections were skipped
                // above.
                if (this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() == "Capital")
                {
                    this.ColTotal3[1] = this.ColTotal3[1] + t1;
                    this.ColTotal3[2] = this.ColTotal3[2] + t2;
                }

                row_i3 += 1;

            }

             // Equity block: profit line, Total Equity, Total Liabilities plus Equity and the
             // closing rule, printed once.
             if (p_EquityTotal == 1)
            {

                if (print_head == true)
                {
                    this.PrintHead(e);
                    print_head = false;
                }

                // Steps one row ahead to test whether this row plus eight more still fit; if not,
                // the whole block moves to the next page.
                this.currentRow = this.currentRow + 1;

                if (this.currentRow + 8 > this.PrintRowMax)   //Added for compare 2 Quarter
                {
                    e.HasMorePages = true;

                    return;
                }

                // Undoes the test step; the profit line advances the row itself below.
                this.currentRow = this.currentRow - 1;

                t1 = 0;
                t2 = 0;
                // POP_PL is read like an account, and its balances are printed on the profit
                // (loss) line.
                s1 = "POP_PL";
                if (this.Database.ReadDataBSBal3(s1, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                {
                    int n1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i1 = 0; i1 <= n1 - 1; i1++)
                    {

                        if (PeriodCol[1] == this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[2].ToString())
                        {
                            t1 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[3]);
                            break;
                        }
                    }
                }

                if (this.Database.ReadDataBSBal3(s1, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                {
                    int n1 = myDataSetBSBal.Tables[0].Rows.Count;
                    for (int i1 = 0; i1 <= n1 - 1; i1++)
                    {
                        if (PeriodCol[2] == this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[2].ToString()) 
                        {
                            t2 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i1].ItemArray[3]);
                            break;
                        }
                    }
                }
 
                // The profit line goes on the row after the last capital account.
                this.currentRow = this.currentRow + 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                if (this.currentRow > this.PrintRowMax)
                {
                    e.HasMorePages = true;

                    return;
                }

                // An empty text is printed in the account number column.
                text1 = new formatPrintText("", this.PageSettings.mTextFont, 0f, this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(this.DacMsgTxt[21, lang], this.PageSettings.mTextFont, this.libp.calc_colSpace(e, this.PageSettings, 11), this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(String.Format("{0:#,0.00}", t1).ToString().PadLeft(Colx[1].mColWidth), this.PageSettings.mTextFont, Colx[1].mColx, this.Rowy);
                this.PrintText(e, text1);
                text1 = new formatPrintText(String.Format("{0:#,0.00}", t2).ToString().PadLeft(Colx[2].mColWidth), this.PageSettings.mTextFont, Colx[2].mColx, this.Rowy);
                this.PrintText(e, text1);

                amt = 0.00;
                if (t1 == t2)
                {
                    amt = 0.00;
                }
                else if (t1 == 0)
                {
                    amt = 100;
                    if (t2 < 0)
                    {
                        amt = -100;
                    }
                }
                else
                {
                    amt = ((t2 - t1) / Math.Abs(t1)) * 100;
                }

                text1 = new formatPrintText(String.Format("{0:#,0.00}", amt).ToString().PadLeft(Colx[noYear].mColWidth), this.PageSettings.mTextFont, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), Rowy);
                this.PrintText(e, text1);



                // The profit is counted as equity, so it is added to ColTotal3 before Total Equity
                // is printed.
                this.ColTotal3[1] = this.ColTotal3[1] + t1;
                this.ColTotal3[2] = this.ColTotal3[2] + t2;

                // The chart's third series takes these profit values, not the equity totals.
                pointsArray3[1] = (float)t1;
                pointsArray3[2] = (float)t2;

                // Total Equity sits two rows down, under a rule.
                this.currentRow = this.currentRow + 2;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                this.libp.DrawLine(e, this.PageSettings, this.Colx[1].mColx, this.Rowy - 0.05f, this.Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 31), Rowy - 0.05f, 1);

                text1 = new formatPrintText(this.DacMsgTxt[20, lang], this.PrintFontBold, this.libp.calc_colSpace(e, this.PageSettings, 19), Rowy);
                this.PrintText(e, text1);
                for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                {
                    text1 = new formatPrintText(String.Format("{0:#,0.00}", this.ColTotal3[i]).ToString().PadLeft(Colx[i].mColWidth), this.PageSettings.mTextFont, Colx[i].mColx, Rowy);
                    this.PrintText(e, text1);
                }

                amt = 0.00;
                if (ColTotal3[1] == ColTotal3[2])
                {
                    amt = 0.00;
                }
                else if (ColTotal3[1] == 0)
                {
                    amt = 100;
                    if (ColTotal3[2] < 0)
                    {
                        amt = -100;
                    }
                }
                else
                {
                    amt = ((ColTotal3[2] - ColTotal3[1]) / Math.Abs(ColTotal3[1])) * 100;
                }

                text1 = new formatPrintText(String.Format("{0:#,0.00}", amt).ToString().PadLeft(Colx[noYear].mColWidth), this.PageSettings.mTextFont, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), Rowy);
                this.PrintText(e, text1);

                s2 = "";
                // Total Liabilities plus Equity follows two rows further down, also under a rule.
                this.currentRow = this.currentRow + 2;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                this.libp.DrawLine(e, this.PageSettings, this.Colx[1].mColx, this.Rowy - 0.05f, this.Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 31), Rowy - 0.05f, 1);

                text1 = new formatPrintText(this.DacMsgTxt[24, lang], this.PrintFontBold, this.libp.calc_colSpace(e, this.PageSettings, 19), Rowy);
                this.PrintText(e, text1);
                for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                {
                    // Each period's liabilities plus equity, for comparison with Total Assets.
                    text1 = new formatPrintText(String.Format("{0:#,0.00}", (this.ColTotal2[i] + this.ColTotal3[i])).ToString().PadLeft(Colx[i].mColWidth), this.PageSettings.mTextFont, Colx[i].mColx, Rowy);
                    this.PrintText(e, text1);
                }

                amt = 0.00;
                if ((ColTotal2[1] + ColTotal3[1]) == (ColTotal2[2] + ColTotal3[2]))
                {
                    amt = 0.00;
                }
                else if ((ColTotal2[1] + ColTotal3[1]) == 0)
                {
                    amt = 100;
                    if ((ColTotal2[2] + ColTotal3[2]) < 0)
                    {
                        amt = -100;
                    }
                }
                else
                {
                    // Same percentage rule on the combined sums: 1,000 to 1,200 gives 20.00.
                    amt = (((ColTotal2[2] + ColTotal3[2]) - (ColTotal2[1] + ColTotal3[1])) / Math.Abs(ColTotal2[1] + ColTotal3[1])) * 100;
                }

                text1 = new formatPrintText(String.Format("{0:#,0.00}", amt).ToString().PadLeft(Colx[noYear].mColWidth), this.PageSettings.mTextFont, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), Rowy);
                this.PrintText(e, text1);


                this.currentRow = this.currentRow + 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                // Closing rule just below the combined total.
                this.libp.DrawLine(e, this.PageSettings, Colx[1].mColx, Rowy + 0.03f, Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 31), Rowy + 0.03f, 8);


                // Check is registered
                if ((this.isRegSuccess == 0)
                    && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
                {
                    // When isRegSuccess is 0 and column 7 of the registration row is 1, a notice
                    // is printed on the same row as the closing rule.
                    text1 = new formatPrintText("Please enter activation number to register system and remove this message", this.PageSettings.mTextFont, Colx[1].mColx, this.Rowy);
                    this.PrintText(e, text1);
                }

                // Cleared before the chart check, so the page break for the chart does not print
                // the equity block again.
                this.p_EquityTotal = 0;

                if (this.p_BSChart1 == 1)
                {
                    // The chart gets its own page: this page ends, and the next call skips the
                    // finished passes and reaches the chart below.
                    e.HasMorePages = true;

                    return;
                }
            }


            // Reached with the flag still set only on a call where the equity block was already
            // done, so the chart follows the equity page.
            if (this.p_BSChart1 == 1)
            {
                // Rebuilds the chart series from the arrays gathered while printing.
                this.DrawBSChart1();

                g.PageUnit = GraphicsUnit.Pixel;

                // These are fixed bounds for the chart on the page, given in pixels at 600 dpi and
                // scaled to the page's resolution. They do not scale with the paper size.
                Rectangle rec1 = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                // The hidden form chart is painted into the page graphics within rec1; at 600 dpi
                // the rectangle starts 0.5 inch from the left and about 0.83 inch from the top,
                // and is 10 inches wide and about 6.67 inches high.
                BSchart1.Printing.PrintPaint(g, rec1);

                // Cleared so a later page does not draw the chart again.
                this.p_BSChart1 = 0;
            }


            // Reaching this point means every section has been output.
            e.HasMorePages = false;

        }

        /// <summary>
        /// Prints the page heading from row 0: company lines, the report title, the column headings
        /// and a rule, and leaves currentRow on the row after the rule.
        /// </summary>
        private void PrintHead(System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Inch;

            formatPrintText text1;
            string s1="";

            // Rows restart at the top of each page.
            this.currentRow = 0;
            this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

            //Company Info
            string title1 = "1234567890123456789012345678901234567890123456789012345678901234567890123456789E12345678901234567890123456789012345678901234567890";
            float x = this.libp.CenterText(e, this.PageSettings, title1, this.PageSettings.mTextFont);
            text1 = new formatPrintText(title1, this.PageSettings.mTextFont, 0f, this.Rowy);

            // Check is registered
            if ((this.isRegSuccess == 0)
                && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
            {
                // In the mode tested above, three placeholder lines replace the company details;
                // the same test guards the notice in PrintBS, the CSV heading and the chart title.
                this.currentRow = 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                string title3 = "Show Company Name";
                x = this.libp.CenterText(e, this.PageSettings, title3, this.PageSettings.mTextFont);
                text1 = new formatPrintText(title3, this.PageSettings.mTextFont, x, this.Rowy);
                this.PrintText(e, text1);



                this.currentRow = this.currentRow + 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                title3 = "Address";
                x = this.libp.CenterText(e, this.PageSettings, title3, this.PageSettings.mTextFont);
                text1 = new formatPrintText(title3, this.PageSettings.mTextFont, x, this.Rowy);
                this.PrintText(e, text1);

                this.currentRow = this.currentRow + 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                title3 = "for registered Version";
                x = this.libp.CenterText(e, this.PageSettings, title3, this.PageSettings.mTextFont);
                text1 = new formatPrintText(title3, this.PageSettings.mTextFont, x, this.Rowy);
                 this.PrintText(e, text1);

            }
            else
            {
                // Otherwise company row 0 is printed centred: column 1, column 2 only if not
                // blank, columns 3 and 4, and column 5 only if not blank, each on its own row.
                this.currentRow = 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                string title3 = this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                x = this.libp.CenterText(e, this.PageSettings, title3, this.PageSettings.mTextFont);
                text1 = new formatPrintText(title3, this.PageSettings.mTextFont, x, this.Rowy);
                this.PrintText(e, text1);

                if (this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    this.currentRow = this.currentRow + 1;

                    this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                    title3 = this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString();
                    x = this.libp.CenterText(e, this.PageSettings, title3, this.PageSettings.mTextFont);
                    text1 = new formatPrintText(title3, this.PageSettings.mTextFont, x, this.Rowy);
                    this.PrintText(e, text1);
                }

                this.currentRow = this.currentRow + 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                title3 = this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString();
                x = this.libp.CenterText(e, this.PageSettings, title3, this.PageSettings.mTextFont);
                text1 = new formatPrintText(title3, this.PageSettings.mTextFont, x, this.Rowy);
                this.PrintText(e, text1);

                this.currentRow = this.currentRow + 1;

                this.Rowy = this.currentRow * this.PageSettings.mRowySpace;

                title3 = this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString();
                x = this.libp.CenterText(e, this.PageSettings, title3, this.PageSettings.mTextFont);
                text1 = new formatPrintText(title3, this.PageSettings.mTextFont, x, this.Rowy);
                this.PrintText(e, text1);

                if (this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    this.currentRow = this.currentRow + 1;

                    this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
                    title3 = this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString();
                    x = this.libp.CenterText(e, this.PageSettings, title3, this.PageSettings.mTextFont);
                    text1 = new formatPrintText(title3, this.PageSettings.mTextFont, x, this.Rowy);
                    this.PrintText(e, text1);
                }

            }
            //Company Info

            //Title
            this.currentRow = this.currentRow + 1;

            // Report title in bold, centred, one row below the company lines.
            this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
            s1 = this.DacMsgTxt[15, lang];
            x = this.libp.CenterText(e, this.PageSettings, s1, this.PageSettings.mTextFont);
            text1 = new formatPrintText(s1, this.PrintFontBold, x, this.Rowy);
            this.PrintText(e, text1);


            //Column
            this.currentRow = this.currentRow + 2;

            // Column headings two rows below the title: account number at the left, name at the
            // same offset as the body lines.
            this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
            s1 = this.DacMsgTxt[16, lang];
            text1 = new formatPrintText(s1, this.PageSettings.mTextFont, 0f, this.Rowy);
            this.PrintText(e, text1);

            s1 = this.DacMsgTxt[17, lang];
            text1 = new formatPrintText(s1, this.PageSettings.mTextFont, this.libp.calc_colSpace(e, this.PageSettings, 11), this.Rowy);
            this.PrintText(e, text1);

            for (int i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
            {
                // Stops at the first period key not yet set.
                if (PeriodCol[i] == null) { break; }

                s1 = PeriodCol[i].Substring(0, 4);
                s1 += DacMsgTxt[30, lang];
                // Shows the period as year, marker and quarter, such as 2023 Q2 for 20230601.
                s1 += (Convert.ToInt32(PeriodCol[i].Substring(4, 2)) / 3).ToString().Trim();
                
                // Headings are padded to the column width so they line up with the right-aligned
                // amounts below.
                s1 = this.Settings.PadLeftEx(s1, this.Colx[i].mColWidth);
                text1 = new formatPrintText(s1, this.PageSettings.mTextFont, this.Colx[i].mColx, this.Rowy);
                this.PrintText(e, text1);
            }

            // Percentage heading at the same offset as the percentage values, 16 past the last
            // period column.
            s1 = this.DacMsgTxt[25, lang];
            s1 = this.Settings.PadLeftEx(s1, this.Colx[noYear].mColWidth);
            text1 = new formatPrintText(s1, this.PageSettings.mTextFont, this.Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 16), this.Rowy);
            this.PrintText(e, text1);


            this.currentRow = this.currentRow + 1;

            this.Rowy = this.currentRow * this.PageSettings.mRowySpace;
            // Rule under the headings from the left margin across to past the percentage column.
            this.libp.DrawLine(e, this.PageSettings, 0f, Rowy + 0.03f, this.Colx[noYear].mColx + this.libp.calc_colSpace(e, this.PageSettings, 31), Rowy + 0.03f, 12);


            // Leaves one empty row below the rule, since the first body line advances one more row
            // before printing.
            this.currentRow = this.currentRow + 1;

        }


        /// <summary>
        /// Every piece of text goes through the helper with the current page settings, so positions
        /// are in the same inch units as Rowy.
        /// </summary>
        private void PrintText(PrintPageEventArgs e, formatPrintText text1)
        {
            this.libp.PrintText(e, this.PageSettings, text1);
        }



        /// <summary>
        /// Writes the same report as PrintBS to a CSV file in one pass: heading, column headings,
        /// asset and liability lines with their totals, capital lines, the profit line and the
        /// equity totals. It shares the row cursors, totals and flags with printing, so
        /// ok_but_Click must reset row_i and row_i3 before calling it.
        /// </summary>
        private void printCSV()
        {
            // Fixed relative name, so each export replaces the previous file.
            string filename = "export\\BS_2Quarter.CSV";
            string s1 = "";
            string s2 = "";
            string s4 = "";

            int i;
            double t1 = 0;
            double t2 = 0;
            double amt = 0;

            // Flags and totals are reset here because BeginPrint, which resets them for printing,
            // does not run for CSV.
            this.p_LiabTotal = 1;
            this.p_EquityTotal = 1;

            for (int i1 = 1; i1 <= noYear; i1++)
            {
                this.ColTotal1[i1] = 0;
                this.ColTotal2[i1] = 0;
                this.ColTotal3[i1] = 0;
            }

            // The writer overwrites the file; it is created before the try, so a failure to open
            // it, such as a missing export folder, throws before the finally is entered.
            StreamWriter sw = new StreamWriter(filename);

            try
            {
                string s;

                // Company lines are wrapped in double quotes so commas inside them stay in one
                // field.
                if ((this.isRegSuccess == 0)
                && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
                {
                    string x = "\"Show Company Name\"";
                    sw.WriteLine(x);
                    x = "\"Address\"";
                    sw.WriteLine(x);
                    x = "\"for registered Version\"";
                    sw.WriteLine(x);
                }
                else
                {
                    string x = "\"" + this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString() + "\"";
                    sw.WriteLine(x);
                    if (this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        x = "\"" + this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString() + "\"";
                        sw.WriteLine(x);
                    }
                    x = "\"" + this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString() + "\"";
                    sw.WriteLine(x);
                    x = "\"" + this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString() + "\"";
                    sw.WriteLine(x);
                    if (this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                    {
                        x = "\"" + this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString() + "\"";
                        sw.WriteLine(x);
                    }
                }

                // Title line and a blank line follow the company lines.
                s = this.DacMsgTxt[15, lang];
                sw.WriteLine(s);

                sw.WriteLine("");

                //display headers
                s1 = this.DacMsgTxt[16, lang] + ",";
                s1 = s1 + this.DacMsgTxt[17, lang] + ",";

                for (int i1 = 1; i1 <= noYear; i1++)  //Added to compare 2 Quarter
                {
                    if (PeriodCol[i1] == null) { break; }
                    s1 += PeriodCol[i1].Substring(0, 4);
                    s1 += DacMsgTxt[30, lang];
                    s1 = s1 + (Convert.ToInt32(PeriodCol[i1].Substring(4, 2)) / 3).ToString().Trim() + ",";
                }

                // The last header sits above the percentage column.
                s1 += this.DacMsgTxt[25, lang];
                sw.WriteLine(s1);

                // Same first pass and section change logic as PrintBS, writing lines instead of
                // drawing; s4 plays the part of PrintBS's s2.
                while (row_i <= rowmax - 1)
                {
                    s2 = this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();

                    if (this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != "B")
                    {
                        row_i += 1;
                        continue;
                    }
                    if ((this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Asset") && (this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != "Liability"))
                    {
                        row_i += 1;
                        continue;
                    }

                    if ((this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() != s4) && (s4.Length > 0))
                    {

                        // Print Status line
                        s = "";
                        if (s4 == "Asset")
                        {
                            // Total lines leave the account number field empty with a leading
                            // comma.
                            s = "," + this.DacMsgTxt[18, lang] + ",";
                            for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                            {
                                // The #,0.00 format can contain commas, so each amount is quoted;
                                // 1234.5 becomes "1,234.50".
                                s = s + "\"" + String.Format("{0:#,0.00}", this.ColTotal1[i]) + "\",";
                            }
                            amt = 0.00;
                            if (ColTotal1[1] == ColTotal1[2])
                            {
                                amt = 0.00;
                            }
                            else if (ColTotal1[1] == 0)
                            {
                                amt = 100;
                                if (ColTotal1[2] < 0)
                                {
                                    amt = -100;
                                }
                            }
                            else
                            {
                                amt = ((ColTotal1[2] - ColTotal1[1]) / Math.Abs(ColTotal1[1])) * 100;
                            }
                            // The last field, the percentage, has no trailing comma.
                            s = s + "\"" + String.Format("{0:#,0.00}", amt) + "\"";
                            sw.WriteLine(s);
                            // A blank line separates each section total from what follows.
                            sw.WriteLine("");

                        }

                        if (s4 == "Liability")
                        {
                            s = "," + this.DacMsgTxt[19, lang] + ",";
                            for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                            {
                                s = s + "\"" + String.Format("{0:#,0.00}", this.ColTotal2[i]) + "\",";
                            }
                            amt = 0.00;
                            if (ColTotal2[1] == ColTotal2[2])
                            {
                                amt = 0.00;
                            }
                            else if (ColTotal2[1] == 0)
                            {
                                amt = 100;
                                if (ColTotal2[2] < 0)
                                {
                                    amt = -100;
                                }
                            }
                            else
                            {
                                amt = ((ColTotal2[2] - ColTotal2[1]) / Math.Abs(ColTotal2[1])) * 100;
                            }
                            s = s + "\"" + String.Format("{0:#,0.00}", amt) + "\"";
                            sw.WriteLine(s);
                            sw.WriteLine("");

                            // Marks the liability total written, so the check after the loop skips
                            // it.
                            p_LiabTotal = 0;
                        }
 
                    }

                    t1 = 0;
                    t2 = 0;
                    // s4 is set before the zero test, as in PrintBS, so empty accounts still count
                    // for the section change.
                    s4 = this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString();

                    // Same lookup as PrintBS: the first balance row whose column 2 equals the
                    // period key gives the amount, and a read that does not return 1 leaves it at
                    // 0.
                    if (this.Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                    {
                        int n = myDataSetBSBal.Tables[0].Rows.Count;

                        for (i = 0; i <= n - 1; i++)
                        {
                            if (PeriodCol[1] == this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString()) 
                            {
                                t1 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (this.Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                    {
                        int n = myDataSetBSBal.Tables[0].Rows.Count;
                        for (i = 0; i <= n - 1; i++)
                        {
                            
                            if (PeriodCol[2] == this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                t2 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
  
                    // Accounts with no balance in either quarter are left out of the file and the
                    // totals.
                    if (t1 == 0 && t2 == 0)
                    {
                        row_i += 1;
                        continue;
                    }

                    // Account lines start with the account number unquoted.
                    s = s2 + ",";
                    // Here only column 7 of the registration row is tested, so the placeholder
                    // replaces the name whenever it is 1.
                    if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                    {
                        s = s + "Show Account Name for registered Version,";
                    }
                    else
                    {
                        s = s + "\"" + this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                    }

                    s = s + "\"" + String.Format("{0:#,0.00}", t1) + "\",";
                    s = s + "\"" + String.Format("{0:#,0.00}", t2) + "\",";
                    amt = 0.00;
                    if (t1 == t2)
                    {
                        amt = 0.00;
                    }
                    else if (t1 == 0)
                    {
                        amt = 100;
                        if (t2 < 0)
                        {
                            amt = -100;
                        }
                    }
                    else
                    {
                        amt = ((t2 - t1) / Math.Abs(t1)) * 100;
                    }
                    s = s + "\"" + String.Format("{0:#,0.00}", amt) + "\"";

                    sw.WriteLine(s);

                    if (this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Asset")
                    {
                        this.ColTotal1[1] = this.ColTotal1[1] + t1;
                        this.ColTotal1[2] = this.ColTotal1[2] + t2;
                    }

                    if (this.myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[8].ToString() == "Liability")
                    {
                        this.ColTotal2[1] = this.ColTotal2[1] + t1;
                        this.ColTotal2[2] = this.ColTotal2[2] + t2;
                    }

                    row_i += 1;

                }

 
                // As in PrintBS, written here only when liabilities end the first pass.
                if (p_LiabTotal == 1)
                {
                    if (s4 == "Liability")
                    {
                        s = "," + this.DacMsgTxt[19, lang] + ",";
                        for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                        {
                            s = s + "\"" + String.Format("{0:#,0.00}", this.ColTotal2[i]) + "\",";
                        }
                        amt = 0.00;
                        if (ColTotal2[1] == ColTotal2[2])
                        {
                            amt = 0.00;
                        }
                        else if (ColTotal2[1] == 0)
                        {
                            amt = 100;
                            if (ColTotal2[2] < 0)
                            {
                                amt = -100;
                            }
                        }
                        else
                        {
                            amt = ((ColTotal2[2] - ColTotal2[1]) / Math.Abs(ColTotal2[1])) * 100;
                        }
                        s = s + "\"" + String.Format("{0:#,0.00}", amt) + "\"";
                        sw.WriteLine(s);
                        sw.WriteLine("");
                        // Cleared with the flag so the total is written only once.
                        s4 = "";
                        p_LiabTotal = 0;

                    }
                }
                

                // Capital pass, as in PrintBS but with no page limit.
                while (row_i3 <= rowmax - 1)
                {

                    s2 = this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[0].ToString();

                    if (this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[3].ToString() != "B")
                    {
                        row_i3 += 1;
                        continue;
                    }
                    if (this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() != "Capital")
                    {
                        row_i3 += 1;
                        continue;
                    }

                    t1 = 0;
                    t2 = 0;
                    s4 = this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString();


                    if (this.Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                    {
                        int n = myDataSetBSBal.Tables[0].Rows.Count;
                        for (i = 0; i <= n - 1; i++)
                        {
                            if (PeriodCol[1] == this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString()) 
                            {
                                t1 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (this.Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                    {
                        int n = myDataSetBSBal.Tables[0].Rows.Count;
                        for (i = 0; i <= n - 1; i++)
                        {
                            
                            if (PeriodCol[2] == this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString()) 
                            {
                                t2 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
  

                    if (t1 == 0 && t2 == 0)
                    {
                        row_i3 += 1;
                        continue;
                    }


                    s = s2 + ",";
                    // The placeholder name is used when isRegSuccess is 0 and column 7 is 1.
                    if ((this.isRegSuccess == 0)
                        && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
                    {
                        s = s + "Show Account Name for registered Version,";
                    }
                    else
                    {
                        s = s + "\"" + this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[1].ToString() + "\",";
                    }

                    s = s + "\"" + String.Format("{0:#,0.00}", t1) + "\",";
                    s = s + "\"" + String.Format("{0:#,0.00}", t2) + "\",";
                    amt = 0.00;
                    if (t1 == t2)
                    {
                        amt = 0.00;
                    }
                    else if (t1 == 0)
                    {
                        amt = 100;
                        if (t2 < 0)
                        {
                            amt = -100;
                        }
                    }
                    else
                    {
                        amt = ((t2 - t1) / Math.Abs(t1)) * 100;
                    }
                    s = s + "\"" + String.Format("{0:#,0.00}", amt) + "\"";

                    sw.WriteLine(s);


                    if (this.myDataSetCOAcc.Tables[0].Rows[row_i3].ItemArray[8].ToString() == "Capital")
                    {
                        this.ColTotal3[1] = this.ColTotal3[1] + t1;
                        this.ColTotal3[2] = this.ColTotal3[2] + t2;
                    }

                    row_i3 += 1;

                }


                // Profit line, Total Equity with the profit added, then Total Liabilities plus
                // Equity, written once.
                if (p_EquityTotal == 1)
                {
                    t1 = 0;
                    t2 = 0;
                    s2 = "POP_PL";
                    if (this.Database.ReadDataBSBal3(s2, PeriodCol[1], PeriodCol[1], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                    {
                        int n = myDataSetBSBal.Tables[0].Rows.Count;
                        for (i = 0; i <= n - 1; i++)
                        {
                            if (PeriodCol[1] == this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString()) 
                            {
                                t1 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }

                    if (this.Database.ReadDataBSBal3(s2, PeriodCol[2], PeriodCol[2], ref myDataSetBSBal) == 1)  //Added to compare 2 Quarter
                    {
                        int n = myDataSetBSBal.Tables[0].Rows.Count;
                        for (i = 0; i <= n - 1; i++)
                        {
                            
                            if (PeriodCol[2] == this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[2].ToString())  
                            {
                                t2 += Convert.ToDouble(this.myDataSetBSBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
 
                    // The profit line leaves the account field empty.
                    s = ",";
                    s = s + this.DacMsgTxt[21, lang] + ",";
                    s = s + "\"" + String.Format("{0:#,0.00}", t1) + "\",";
                    s = s + "\"" + String.Format("{0:#,0.00}", t2) + "\",";
                    amt = 0.00;
                    if (t1 == t2)
                    {
                        amt = 0.00;
                    }
                    else if (t1 == 0)
                    {
                        amt = 100;
                        if (t2 < 0)
                        {
                            amt = -100;
                        }
                    }
                    else
                    {
                        amt = ((t2 - t1) / Math.Abs(t1)) * 100;
                    }
                    s = s + "\"" + String.Format("{0:#,0.00}", amt) + "\"";

                    sw.WriteLine(s);

                    // Profit joins the capital accounts in the equity total, as in PrintBS.
                    this.ColTotal3[1] = this.ColTotal3[1] + t1;
                    this.ColTotal3[2] = this.ColTotal3[2] + t2;

                    s = "," + this.DacMsgTxt[20, lang] + ",";
                    for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                    {
                        s = s + "\"" + String.Format("{0:#,0.00}", this.ColTotal3[i]) + "\",";
                    }
                    amt = 0.00;
                    if (this.ColTotal3[1] == this.ColTotal3[2])
                    {
                        amt = 0.00;
                    }
                    else if (this.ColTotal3[1] == 0)
                    {
                        amt = 100;
                        if (this.ColTotal3[2] < 0)
                        {
                            amt = -100;
                        }
                    }
                    else
                    {
                        amt = ((this.ColTotal3[2] - this.ColTotal3[1]) / Math.Abs(this.ColTotal3[1])) * 100;
                    }
                    s = s + "\"" + String.Format("{0:#,0.00}", amt) + "\"";
                    sw.WriteLine(s);
                    sw.WriteLine("");

                    s4 = "";

                    // Combined liabilities and equity per period, for comparison with Total
                    // Assets.
                    s = "," + this.DacMsgTxt[24, lang] + ",";
                    for (i = 1; i <= noYear; i++)  //Added to compare 2 Quarter
                    {
                        s = s + "\"" + String.Format("{0:#,0.00}", (this.ColTotal2[i] + this.ColTotal3[i])) + "\",";
                    }
                    amt = 0.00;
                    if ((this.ColTotal2[1] + this.ColTotal3[1]) == (this.ColTotal2[2] + this.ColTotal3[2]))
                    {
                        amt = 0.00;
                    }
                    else if ((this.ColTotal2[1] + this.ColTotal3[1]) == 0)
                    {
                        amt = 100;
                        if ((this.ColTotal2[2] + this.ColTotal3[2]) < 0)
                        {
                            amt = -100;
                        }
                    }
                    else
                    {
                        amt = (((this.ColTotal2[2] + this.ColTotal3[2]) - (ColTotal2[1] + ColTotal3[1])) / Math.Abs(ColTotal2[1] + ColTotal3[1])) * 100;
                    }
                    s = s + "\"" + String.Format("{0:#,0.00}", amt) + "\"";
                    sw.WriteLine(s);

                    // With isRegSuccess 0, column 7 of the registration row held since Load
                    // decides whether the notice is written.
                    if (this.isRegSuccess == 0)
                    {
                        if ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                        {
                            String x = "Please enter activation number to register system , and remove this message";
                            sw.WriteLine(x);
                        }

                        // The registration record is read again; if that read returns 1 and its
                        // column 7 is 0, a new row copies row 0 with column 0 set to 1, column 1
                        // set to 0 and column 5 increased by one (4 becomes 5), and is passed to
                        // UpdateDataRegistration. The re-read replaces myDataSetRegistration for
                        // later outputs.
                        if ((this.Database.ReadDataRegistration(ref myDataSetRegistration) == 1)
                        && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0))
                        {
                            DataRow Row1 = this.myDataSetRegistration.Tables[0].NewRow();

                            Row1[0] = 1;
                            Row1[1] = 0;
                            Row1[2] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                            Row1[3] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                            Row1[4] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                            Row1[5] = (int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[5] + 1;
                            Row1[6] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                            Row1[7] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                            Row1[8] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();
                            this.Database.UpdateDataRegistration(false, Row1);

                        }


                    }


                    // Cleared so the equity block is written once.
                    this.p_EquityTotal = 0;
                }
            }
            finally
            {
                // The writer is disposed even when writing throws, which closes the file; the
                // saved message is shown only after a complete write.
                if (sw != null)
                {
                    ((IDisposable)sw).Dispose();
                }
            }

           
            // Message 22, the file name and message 23 form the confirmation.
            System.Windows.Forms.MessageBox.Show(this.DacMsgTxt[22, lang] + filename + this.DacMsgTxt[23, lang]);

        }

        /// <summary>
        /// Rebuilds the chart with two titles and three column series, for assets, liabilities and
        /// profit, one point per period label. Points come from the arrays filled during PrintBS,
        /// so it must run after the equity block of the same print run.
        /// </summary>
        public void DrawBSChart1()
        {
            // Clearing titles and series first keeps a second run from stacking old data;
            // ResetAutoValues lets automatic values be recalculated for the new points.
            this.BSchart1.Titles.Clear();
            BSchart1.Series.Clear();
            BSchart1.ResetAutoValues();

            string title1 = "";

            // Placeholder title in the same mode that hides the company name elsewhere.
            if ((this.isRegSuccess == 0)
                && ((int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
            {
                title1 = "Show Company Name for registered Version";
            }
            else
            {
                title1 = this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }

            BSchart1.Titles.Add(title1);
            // The second title is the report name in the current language.
            BSchart1.Titles.Add(this.DacMsgTxt[15, this.lang]);

            Series series1 = new Series(DacMsgTxt[18, lang]);

            // Loops from index 1 and stops at the first missing label, so with no asset total
            // printed the series stays empty.
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                series1.Points.AddXY(seriesArray[i], pointsArray1[i]);

            }

            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            BSchart1.Series.Add(series1);



            // Liability points use the same labels; a period whose liability total was never
            // printed keeps the 0 of BeginPrint's fresh array.
            Series series2 = new Series(DacMsgTxt[19, lang]);
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                series2.Points.AddXY(seriesArray[i], pointsArray2[i]);

            }

            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            BSchart1.Series.Add(series2);

            // The third series is named with the profit (loss) text and uses the POP_PL values.
            Series series3 = new Series(DacMsgTxt[21, lang]);
            for (int i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                series3.Points.AddXY(seriesArray[i], pointsArray3[i]);

            }

            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            BSchart1.Series.Add(series3);
        }
    }
}
