/*
 * Builds a quarterly profit and loss report for one four-digit year, and sends it to the printer
 * (optionally through a preview, with an extra chart page) or writes it to a CSV file. The OK
 * handler turns the year into twelve yyyyMM01 month keys in PeriodCol. It then either calls
 * printCSV or starts the PrintDocument, whose BeginPrint handler resets the cursor row_i, the
 * running totals and the chart arrays before PrintPL runs once per page. PrintPL walks the income
 * ("I") and expense ("E") accounts and sums each account's balances per quarter through
 * ReadDataPLBal3. It keeps its place across pages in form fields, so pages must come in order from
 * a single BeginPrint. Every label is taken from DacMsgTxt by the lang value read in
 * FormPLQuarter_Load, which also loads the company, account and registration data that each report
 * step reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WindowsFormsApplication5.Models;

namespace WindowsFormsApplication5
{
    /// <summary>
    /// Report state lives in fields rather than locals because the print engine calls PrintPL once
    /// per page, and each call must continue where the previous one stopped.
    /// </summary>
    public class FormPLQuarter : Form
    {
        /// <summary>
        /// Number of report columns, one per quarter. The column loops, ColTotal1, ColTotal2, Colx
        /// and the chart arrays all use indexes 1 to noYear and leave index 0 unused.
        /// </summary>
        public static Int32 noYear = 4;
        /// <summary>
        /// Three months per column, so with noYear at 4 this is 12, and PeriodCol holds one key per
        /// month of the chosen year in slots 1 to 12.
        /// </summary>
        public static Int32 MonthMax = 3 * noYear;

        /// <summary>
        /// Shown again whenever this form closes.
        /// </summary>
        public Form0 Form0;
        public DatabaseAccess Data;
        public XmlSettingsHelper Settings;
        public PrintHelper libp;
        /// <summary>
        /// Row 0 of this set supplies the company lines for report headers, CSV headers and the
        /// chart title; ok_but_Click stops when the set has no rows.
        /// </summary>
        public DataSet myDataSetCoInfo;
        public DataSet myDataSetRegistration;
        /// <summary>
        /// Account list, read once in Load. Column 0 is printed as the account code, column 1 as
        /// the name, and column 3 must be "I" or "E" for the account to be reported.
        /// </summary>
        public DataSet myDataSetCOAcc;
        /// <summary>
        /// Passed by ref to ReadDataPLBal3 and read right after each call that returns 1, so only
        /// the latest query's rows are summed.
        /// </summary>
        public DataSet myDataSetPLBal;
        /// <summary>
        /// DacMsgTxt is indexed as [message number, lang], with lang from 1 to 3. Column 0 is never
        /// filled.
        /// </summary>
        public String[,] DacMsgTxt = new String[41, 4];
        public String CrLf = "\r\n";
        public Int32 lang;
        /// <summary>
        /// Copied from column 1 of the registration row in Load, and 0 when no row is read. When it
        /// is 0, column 7 of that row decides whether fixed placeholder text replaces company and
        /// account names.
        /// </summary>
        public Int32 isRegSuccess;
        /// <summary>
        /// Read from DDR.xml; a value of 1 pre-checks ChartChk when the form loads.
        /// </summary>
        public Int32 ChartChkSel;
        /// <summary>
        /// Per-column x position and width. Set at the start of every PrintPL call and reused by
        /// PrintHead on the same page.
        /// </summary>
        public formatColX[] Colx = new formatColX[noYear + 1];
        /// <summary>
        /// Slot m holds the first day of month m as yyyyMM01, for example "20240401" for April
        /// 2024; quarter q spans slots 3q-2 to 3q.
        /// </summary>
        public String[] PeriodCol = new String[MonthMax + 1];
        /// <summary>
        /// Quarter labels for the chart's x axis, filled while the net income line prints.
        /// DrawPLChart1 stops at the first null slot.
        /// </summary>
        String[] seriesArray = new String[noYear + 1];
        /// <summary>
        /// Income per quarter for the chart, copied from ColTotal1 only where the income subtotal
        /// line is printed.
        /// </summary>
        float[] pointsArray1 = new float[noYear + 1];
        /// <summary>
        /// Expense per quarter for the chart, copied from ColTotal2 while the expense total line
        /// prints.
        /// </summary>
        float[] pointsArray2 = new float[noYear + 1];
        /// <summary>
        /// Net income per quarter for the chart: ColTotal1 minus ColTotal2.
        /// </summary>
        float[] pointsArray3 = new float[noYear + 1];
        public Font PrintFont, PrintFontBold;
        public Font SysFont5, SysFont5Bold;
        public Font SysFont6, SysFont6Bold;
        public Font SysFont7, SysFont7Bold;
        public Font SysFont8, SysFont8Bold;
        public Font SysFont10, SysFont10Bold;
        public Font SysFont11;
        public Font SysFont15;

        /// <summary>
        /// Created fresh in each BeginPrint. It carries the paper size, margins and row height in
        /// inches that PrintPL, PrintHead and PrintHelper share.
        /// </summary>
        public popPageSettings PageSettings;

        /// <summary>
        /// Set true at the top of every PrintPL call so that each page starts with PrintHead;
        /// ok_but_Click also sets it.
        /// </summary>
        Boolean print_head = true;

        /// <summary>
        /// currentRow counts text rows down the current page and is reset to 0 by PrintHead.
        /// PrintRowMax is the per-page row limit that PrintPL computes from the paper height and
        /// the font height.
        /// </summary>
        public Int32 currentPage, currentRow, PrintRowMax;
        /// <summary>
        /// Flags of 1 or 0 that survive between pages, both set in BeginPrint. p_grandtotal stays 1
        /// until the totals block has printed, and p_PLChart1 stays 1 until the chart page has
        /// printed.
        /// </summary>
        public Int32 p_grandtotal, p_PLChart1;
        /// <summary>
        /// Vertical position in inches of the current row, always currentRow times the row height.
        /// </summary>
        public Single Rowy;
        /// <summary>
        /// Running income totals per quarter at indexes 1 to 4, zeroed in BeginPrint and at the
        /// start of printCSV.
        /// </summary>
        public Double[] ColTotal1 = new Double[noYear + 1];
        /// <summary>
        /// Running expense totals per quarter, reset and filled the same way as ColTotal1.
        /// </summary>
        public Double[] ColTotal2 = new Double[noYear + 1];

        /// <summary>
        /// row_i is the next account row to handle and survives page breaks, so the next page
        /// resumes there. rowmax is the account count, set in ok_but_Click.
        /// </summary>
        Int32 row_i, rowmax;

        /// <summary>
        /// Its BeginPrint, PrintPage and EndPrint events are wired in the constructor, and the
        /// preview dialog drives this same document.
        /// </summary>
        private System.Drawing.Printing.PrintDocument popDocument = new System.Drawing.Printing.PrintDocument();
        private PrintHelper.MyPrintPreviewDialog popPrintPreview = new PrintHelper.MyPrintPreviewDialog();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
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
        /// Fills the message table for all three languages, hooks the print events and creates the
        /// Courier New fonts that Dispose later releases. Data and settings are loaded only in
        /// FormPLQuarter_Load.
        /// </summary>
        public FormPLQuarter(Form0 Form0)
        {
            InitializeComponent();
            this.Form0 = Form0;
            // The doubled ampersand shows as one "&" on a Label, where a single one would mark a
            // mnemonic key. The message-box texts below use a single one.
            DacMsgTxt[1, 1] = "P && L Year";
            DacMsgTxt[1, 2] = "損益表 年份";
            DacMsgTxt[1, 3] = "损益表 年份";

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
            DacMsgTxt[7, 1] = "Include Charts";
            DacMsgTxt[7, 2] = "印圖表";
            DacMsgTxt[7, 3] = "印图表";

            DacMsgTxt[8, 1] = "Warning: P & L Year missing  !!!";
            DacMsgTxt[8, 2] = "警告：沒有損益表 年份  !!!";
            DacMsgTxt[8, 3] = "警告：没有损益表 年份  !!!";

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
            DacMsgTxt[13, 1] = "Warning: P & L Year Invalid  !!!";
            DacMsgTxt[13, 2] = "警告：損益表 年份 不正確  !!!";
            DacMsgTxt[13, 3] = "警告：损益表 年份 不正确  !!!";
            DacMsgTxt[14, 1] = "";
            DacMsgTxt[14, 2] = "";
            DacMsgTxt[14, 3] = "";

            DacMsgTxt[15, 1] = "Profit & Loss Report - Quarter";
            DacMsgTxt[15, 2] = "損益表 - 季";
            DacMsgTxt[15, 3] = "损益表 - 季";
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
            DacMsgTxt[29, 1] = " Q";
            DacMsgTxt[29, 2] = " 季";
            DacMsgTxt[29, 3] = " 季";
            DacMsgTxt[30, 1] = "Warning: Paper Size Problem , Please check  !!!";
            DacMsgTxt[30, 2] = "警告：紙張大小問題, 請檢查 !!!";
            DacMsgTxt[30, 3] = "警告：纸张大小问题, 请检查  !!!";
            DacMsgTxt[31, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[31, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[31, 3] = "警告：请先注册 !!!";

            // PrintPage produces the whole report, one call per page. BeginPrint runs before the
            // first page and resets the state those calls share.
            this.popDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
            this.popDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.popDocument_BeginPrint);
            this.popDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.popDocument_EndPrint);
            this.popDocument.DocumentName = "PL_Quarter";
            this.popPrintPreview.Document = popDocument;
            this.popPrintPreview.WindowState = FormWindowState.Maximized;
            SysFont5 = new Font("Courier New", 5, FontStyle.Regular, GraphicsUnit.Point);
            SysFont5Bold = new Font("Courier New", 5, FontStyle.Bold, GraphicsUnit.Point);
            SysFont6 = new Font("Courier New", 6, FontStyle.Regular, GraphicsUnit.Point);
            SysFont6Bold = new Font("Courier New", 6, FontStyle.Bold, GraphicsUnit.Point);
            SysFont7 = new Font("Courier New", 7, FontStyle.Regular, GraphicsUnit.Point);
            SysFont7Bold = new Font("Courier New", 7, FontStyle.Bold, GraphicsUnit.Point);
            SysFont8 = new Font("Courier New", 8, FontStyle.Regular, GraphicsUnit.Point);
            SysFont8Bold = new Font("Courier New", 8, FontStyle.Bold, GraphicsUnit.Point);
            SysFont10 = new Font("Courier New", 10, FontStyle.Regular, GraphicsUnit.Point);
            SysFont10Bold = new Font("Courier New", 10, FontStyle.Bold, GraphicsUnit.Point);
            SysFont11 = new Font("Courier New", 11, FontStyle.Regular, GraphicsUnit.Point);
            SysFont15 = new Font("Courier New", 15, FontStyle.Regular, GraphicsUnit.Point);
            // PrintFont and PrintFontBold point at SysFont10 and SysFont10Bold instead of new
            // fonts, so disposing the SysFont list also covers them.
            PrintFont = SysFont10;
            PrintFontBold = SysFont10Bold;
        }

        /// <summary>
        /// Opens the database, reads the language and chart preference from DDR.xml, relabels the
        /// controls, and reads the company, account and registration data used by every later
        /// report step.
        /// </summary>
        private void FormPLQuarter_Load(object sender, EventArgs e)
        {
            Data = new DatabaseAccess();
            Settings = new XmlSettingsHelper();
            libp = new PrintHelper();
            Data.ReadConfig();
            Data.connectdb();
            // lang picks the DacMsgTxt column, so the value stored in DDR.xml must be 1, 2 or 3.
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            ChartChkSel = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));
            label1.Text = DacMsgTxt[1, lang];
            ok_but.Text = DacMsgTxt[3, lang];
            cancel_but.Text = DacMsgTxt[4, lang];
            PreviewChk.Text = DacMsgTxt[5, lang];
            CSVChk.Text = DacMsgTxt[6, lang];
            ChartChk.Text = DacMsgTxt[7, lang];
            textBox1.Text = "";
            PreviewChk.Checked = true;
            CSVChk.Checked = false;
            ChartChk.Checked = false;
            if (ChartChkSel == 1)
            {
                ChartChk.Checked = true;
            }

            StatusBar.Text = "";

            // These charts are never shown on the form; PLchart1 is only painted into the print
            // graphics.
            PLchart1.Visible = false;
            Incomechart1.Visible = false;
            Expensechart1.Visible = false;

            Data.ReadDataCoInfo(ref myDataSetCoInfo);
            Data.ReadDataCOAcc2(ref myDataSetCOAcc);
            // Check Registration
            if (Data.ReadDataRegistration(ref myDataSetRegistration) == 1)
            {
                // The cast unboxes, so column 1 must hold an Int32; any other boxed numeric type
                // throws InvalidCastException.
                isRegSuccess = (Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
            }
            else
            {
                isRegSuccess = 0;
            }
        }

        /// <summary>
        /// Shows Form0 again however the close was triggered.
        /// </summary>
        private void FormPLQuarter_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Form0.Show();
        }

        /// <summary>
        /// Builds the month keys, checks the company data, then writes the CSV or runs the print
        /// job, depending on the check boxes.
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
            String _date = textBox1.Text;
            if (_date.Length == 0)
            {
                MessageBox.Show(DacMsgTxt[8, lang]);
                return;
            }

            Int32 year = Convert.ToInt32(_date);
            // For the year 2024 this gives 202401, the yyyyMM value for January.
            year = year * 100 + 1;
            // Walks twelve months. For example, i=1 stores "20240101", and after i=12 the value
            // 202413 rolls over to 202501, which is never stored.
            for (Int32 i = 1; i <= MonthMax; i++)
            {
                PeriodCol[i] = year.ToString("000000") + "01";
                year++;

                // Month 13 means the year has run out; adding 100 and subtracting 12 moves the
                // value to January of the next year.
                if (year.ToString("000000").Substring(4, 2) == "13")
                {
                    year = year + 100 - 12;
                }
            }

            // PrintHead, printCSV and DrawPLChart1 all read row 0 of this table, so the report
            // stops here when the table is empty.
            if (myDataSetCoInfo.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(DacMsgTxt[9, lang]);
                return;
            }
            // rowmax comes from the accounts read once in Load. row_i restarts at 0 here for the
            // CSV path, and the print path resets it again in BeginPrint.
            rowmax = myDataSetCOAcc.Tables[0].Rows.Count;
            row_i = 0;
            Cursor.Current = Cursors.WaitCursor;
            // CSV export takes precedence over printing, and this path never produces a chart.
            if (CSVChk.Checked)
            {
                printCSV();
                Cursor.Current = Cursors.Default;
                return;
            }
            print_head = true;
            // Preview and direct printing both raise BeginPrint and then PrintPage repeatedly on
            // popDocument. With neither box checked, the job goes straight to the printer.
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

        private void cancel_but_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the format hint and selects any existing text so that typing replaces it.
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
        /// Accepts an empty box, which the OK handler reports, or exactly four characters that
        /// parse as a year. Setting e.Cancel keeps focus in the box.
        /// </summary>
        private void textBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String _date = textBox1.Text;
            if (_date.Length == 0)
            {
                return;
            }
            if (_date.Length != 4)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            // Completes the text to January 1 of that year so that ParseExact checks the four
            // characters. For example, "2024" becomes "2024/01/01" and passes, while "20a4" or
            // "0000" throws FormatException.
            _date = _date.Substring(0, 4) + "/" + "01" + "/" + "01";
            try
            {
                DateTime.ParseExact(_date, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                e.Cancel = true;
                MessageBox.Show(DacMsgTxt[11, lang]);
                return;
            }
            StatusBar.Text = "";
        }
        /// <summary>
        /// Enter sends a Tab, moving focus on so that Validating runs just as when the user tabs
        /// out.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Checking preview clears CSV, so at most one of the two stays checked.
        /// </summary>
        private void PreviewChk_CheckedChanged(object sender, EventArgs e)
        {
            if (PreviewChk.Checked)
            {
                CSVChk.Checked = false;
            }
        }

        /// <summary>
        /// Checking CSV clears preview and disables the chart box because the CSV path draws no
        /// chart; unchecking CSV enables the chart box again.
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
        /// Each page the print engine asks for is handed to PrintPL, which decides through
        /// HasMorePages whether another page follows.
        /// </summary>
        private void OnPrintPage(Object sender, PrintPageEventArgs e)
        {
            PrintPL(e);
        }

        /// <summary>
        /// Runs once before the first page of each print or preview pass and resets every field
        /// PrintPL carries between pages, so a preview can be regenerated or printed again from the
        /// start.
        /// </summary>
        private void popDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PageSettings = new popPageSettings();

            PageSettings.mPaperSize = "A4";
            PageSettings.mTextFont = PrintFont;
            PageSettings.mLandscape = true;
            // The printer's size list is searched only when the default paper is not named "A4".
            // If no size matches, the default size stays.
            if (popDocument.DefaultPageSettings.PaperSize.PaperName != PageSettings.mPaperSize)
            {
                for (Int32 i = 0; i <= popDocument.PrinterSettings.PaperSizes.Count - 1; i++)
                {
                    if (popDocument.PrinterSettings.PaperSizes[i].PaperName == PageSettings.mPaperSize)
                    {
                        popDocument.DefaultPageSettings.PaperSize = popDocument.PrinterSettings.PaperSizes[i];
                        break;
                    }
                }
            }
            //  by inch
            PageSettings.mleftMargin = popDocument.DefaultPageSettings.Margins.Left / 100F;
            // These are hundredths of an inch divided by 100; for example, a paper width of 827
            // becomes 8.27 inches.
            PageSettings.mrightMargin = popDocument.DefaultPageSettings.Margins.Right / 100F;
            PageSettings.mtopMargin = popDocument.DefaultPageSettings.Margins.Top / 100F;
            PageSettings.mbottomMargin = popDocument.DefaultPageSettings.Margins.Bottom / 100F;
            PageSettings.mPaperWidth = popDocument.DefaultPageSettings.PaperSize.Width / 100F;
            PageSettings.mPagerHeight = popDocument.DefaultPageSettings.PaperSize.Height / 100F;
            // Fixed margins in inches replace the printer margins read just above.
            PageSettings.mleftMargin = 0.15F;
            PageSettings.mrightMargin = 0.1F;
            PageSettings.mtopMargin = 0.5F;
            PageSettings.mbottomMargin = 0.5F;
            // Landscape is applied to the document, which is why PrintPL measures the usable
            // height along the paper width.
            popDocument.DefaultPageSettings.Landscape = PageSettings.mLandscape;
            currentPage = 0;
            currentRow = 0;
            p_grandtotal = 1;
            // A chart is printed only when its box is checked and CSV export is not chosen.
            if (!CSVChk.Checked && ChartChk.Checked)
            {
                p_PLChart1 = 1;
            }
            else
            {
                p_PLChart1 = 0;
            }
            row_i = 0;
            for (Int32 i = 1; i <= noYear; i++)
            {
                ColTotal1[i] = 0;
                ColTotal2[i] = 0;
            }
            // New chart arrays are made so that labels and values from an earlier pass cannot
            // reach DrawPLChart1.
            seriesArray = new String[noYear + 1];
            pointsArray1 = new float[noYear + 1];
            pointsArray2 = new float[noYear + 1];
            pointsArray3 = new float[noYear + 1];
        }

        private void popDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        /// <summary>
        /// Prints one page per call: a header, as many account rows as fit, then the totals block,
        /// and finally an optional chart page. It uses row_i, p_grandtotal and p_PLChart1 to know
        /// where the previous page stopped.
        /// </summary>
        private void PrintPL(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Inch;
            g.PageUnit = GraphicsUnit.Pixel;
            // The font height is measured in pixels and then divided by DpiY to give the row
            // height in inches; for example, 17 pixels at 100 DPI gives 0.17 inch.
            SizeF sizef_text = g.MeasureString("A", PageSettings.mTextFont);
            g.PageUnit = GraphicsUnit.Inch;
            // Row height in inches, used by every Rowy calculation on this page.
            PageSettings.mRowySpace = sizef_text.Height / g.DpiY;
            if (PageSettings.mLandscape)
            {
                // In landscape the paper width is the vertical extent. For example, (8.27 - 0.5 -
                // 0.5) / 0.17 is about 42.8, which Convert.ToInt32 rounds to 43 rows.
                PrintRowMax = Convert.ToInt32((PageSettings.mPaperWidth - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            else
            {
                PrintRowMax = Convert.ToInt32((PageSettings.mPagerHeight - PageSettings.mtopMargin - PageSettings.mbottomMargin) / PageSettings.mRowySpace);
            }
            // Below 15 rows the page counts as unusable, and the job ends after the paper size
            // warning without printing rows.
            if (PrintRowMax < 15)
            {
                e.HasMorePages = false;
                MessageBox.Show(DacMsgTxt[30, lang]);
                return;
            }

            Int32 col_chars = 0;
            Single x_pos_colspace = 0;
            // Column i is placed where calc_colSpace puts 36 + 16*i characters, which is 52, 68,
            // 84 and 100 for the four quarters, and each column is 15 characters wide.
            col_chars = 36;
            for (Int32 i = 1; i <= noYear; i++)
            {
                col_chars += (15 + 1);
                x_pos_colspace = libp.calc_colSpace(e, PageSettings, col_chars);
                Colx[i] = new formatColX(x_pos_colspace, 15);
            }
            Rowy = 0;
            // Every page begins with a header. pre_T_CodeType below also starts empty on each
            // page, so a type change is only seen between accounts on the same page.
            print_head = true;
            String T_Code, pre_T_CodeType;
            T_Code = "";
            pre_T_CodeType = "";
            formatPrintText text;
            String text1;
            Int32 i_rc;
            Double row_val1, row_val2, row_val3, row_val4;
            row_val1 = 0;
            row_val2 = 0;
            row_val3 = 0;
            row_val4 = 0;
            // Each pass handles account row_i. A row is moved past only once it has been printed
            // or skipped, so returning on a full page leaves row_i on the row that did not fit.
            while (row_i <= (rowmax - 1))
            {
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }
                T_Code = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();
                // Only income (I) and expense (E) accounts are reported; accounts of any other
                // type are skipped.
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I" || myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                {

                }
                else
                {
                    row_i++;
                    continue;
                }
                // When the type changes after an earlier account on this page, the income subtotal
                // prints with a rule above it and two rows of spacing on each side. Its figures
                // come from ColTotal1 whichever change triggered it.
                if ((myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != pre_T_CodeType) && (pre_T_CodeType.Length > 0))
                {
                    currentRow+=2;
                    Rowy = currentRow * PageSettings.mRowySpace;
                    libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05F, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy - 0.05F, 1);
                    text = new formatPrintText(DacMsgTxt[18,lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                    PrintText(e, text);
                    for (Int32 i = 1; i <= noYear; i++)
                    {
                        text1 = ColTotal1[i].ToString("#,0.00").PadLeft(Colx[i].mColWidth);
                        text = new formatPrintText(text1, PageSettings.mTextFont, Colx[i].mColx, Rowy);
                        PrintText(e, text);
                        pointsArray1[i] = (float)ColTotal1[i];
                    }
                    currentRow+=2;
                    Rowy = currentRow * PageSettings.mRowySpace;
                }
                row_val1 = 0;
                row_val2 = 0;
                row_val3 = 0;
                row_val4 = 0;
                // The type is recorded before the zero check below, so an all-zero account still
                // counts toward the next type change.
                pre_T_CodeType = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString();
                String _Period;
                // Each quarter gets its own query bounded by its first and third month keys. A
                // result row counts only when its column 2 equals one of that quarter's three
                // keys, and its column 3 is then added. A call that does not return 1 leaves the
                // quarter at 0.
                if (Data.ReadDataPLBal3(T_Code, PeriodCol[1], PeriodCol[3], ref myDataSetPLBal) == 1)
                {
                    i_rc = myDataSetPLBal.Tables[0].Rows.Count;
                    for (Int32 i = 0; i < i_rc; i++)
                    {
                        for (Int32 j = 1; j <= 3; j++)
                        {
                            _Period = PeriodCol[j];
                            if (_Period == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                row_val1 += Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                }
                // Second quarter, months 4 to 6, summed the same way. The third and fourth
                // quarters follow with slots 7 to 9 and 10 to 12.
                if (Data.ReadDataPLBal3(T_Code, PeriodCol[4], PeriodCol[6], ref myDataSetPLBal) == 1)
                {
                    i_rc = myDataSetPLBal.Tables[0].Rows.Count;
                    for (Int32 i = 0; i < i_rc; i++)
                    {
                        for (Int32 j = 4; j <= 6; j++)
                        {
                            _Period = PeriodCol[j];
                            if (_Period == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                row_val2 += Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                }
                if (Data.ReadDataPLBal3(T_Code, PeriodCol[7], PeriodCol[9], ref myDataSetPLBal) == 1)
                {
                    i_rc = myDataSetPLBal.Tables[0].Rows.Count;
                    for (Int32 i = 0; i < i_rc; i++)
                    {
                        for (Int32 j = 7; j <= 9; j++)
                        {
                            _Period = PeriodCol[j];
                            if (_Period == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                row_val3 += Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                }
                if (Data.ReadDataPLBal3(T_Code, PeriodCol[10], PeriodCol[12], ref myDataSetPLBal) == 1)
                {
                    i_rc = myDataSetPLBal.Tables[0].Rows.Count;
                    for (Int32 i = 0; i < i_rc; i++)
                    {
                        for (Int32 j = 10; j <= 12; j++)
                        {
                            _Period = PeriodCol[j];
                            if (_Period == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                            {
                                row_val4 += Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                break;
                            }
                        }
                    }
                }

                // Accounts with no amount in any quarter are left out of the report and add
                // nothing to the totals.
                if (row_val1 == 0 && row_val2 == 0 && row_val3 == 0 && row_val4 == 0)
                {
                    row_i++;
                    continue;
                }
                // The row number advances before the limit check. On overflow row_i does not
                // advance, so this account prints first on the next page.
                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                if (currentRow > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }
                // The code at the left margin and the name at the 11-character offset line up with
                // the headings in PrintHead.
                text = new formatPrintText(T_Code, PageSettings.mTextFont, 0, Rowy);
                PrintText(e, text);
                text = new formatPrintText(myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString(), PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
                PrintText(e, text);
                // "#,0.00" gives, in an en-US style culture, "1,234.50" for 1234.5, and padding on
                // the left aligns the amounts to the right of the column.
                text1 = row_val1.ToString("#,0.00").PadLeft(Colx[1].mColWidth);
                text = new formatPrintText(text1, PageSettings.mTextFont, Colx[1].mColx, Rowy);
                PrintText(e, text);
                text1 = row_val2.ToString("#,0.00").PadLeft(Colx[2].mColWidth);
                text = new formatPrintText(text1, PageSettings.mTextFont, Colx[2].mColx, Rowy);
                PrintText(e, text);
                text1 = row_val3.ToString("#,0.00").PadLeft(Colx[2].mColWidth);
                text = new formatPrintText(text1, PageSettings.mTextFont, Colx[3].mColx, Rowy);
                PrintText(e, text);
                text1 = row_val4.ToString("#,0.00").PadLeft(Colx[2].mColWidth);
                text = new formatPrintText(text1, PageSettings.mTextFont, Colx[4].mColx, Rowy); 
                PrintText(e, text);
               
                // Income rows add into ColTotal1 and expense rows into ColTotal2, quarter by
                // quarter.
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                {
                    ColTotal1[1] = ColTotal1[1] + row_val1;
                    ColTotal1[2] = ColTotal1[2] + row_val2;
                    ColTotal1[3] = ColTotal1[3] + row_val3; 
                    ColTotal1[4] = ColTotal1[4] + row_val4; 
                }
                if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                {
                    ColTotal2[1] = ColTotal2[1] + row_val1;
                    ColTotal2[2] = ColTotal2[2] + row_val2;
                    ColTotal2[3] = ColTotal2[3] + row_val3;
                    ColTotal2[4] = ColTotal2[4] + row_val4; 
                }
                row_i++;
            }

            // Reached only after every account is done. p_grandtotal stops the totals from
            // printing again on the chart page.
            if (p_grandtotal == 1)
            {
                // print_head is still true here only when the loop body never ran on this page, as
                // on a page started for the totals alone.
                if (print_head)
                {
                    PrintHead(e);
                    print_head = false;
                }
                currentRow+=2;
                // The expense total, net income and closing rule need four more rows. When they do
                // not fit, the totals move to a new page, where the loop has nothing left and only
                // the header and totals print.
                if ((currentRow + 4) > PrintRowMax)
                {
                    e.HasMorePages = true;
                    return;
                }
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy - 0.05F, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy - 0.05F, 1);
                text = new formatPrintText(DacMsgTxt[19, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text);
                for (Int32 i = 1; i <= noYear; i++)
                {
                    text1 = ColTotal2[i].ToString("#,0.00").PadLeft(Colx[i].mColWidth);
                    text = new formatPrintText(text1, PageSettings.mTextFont, Colx[i].mColx, Rowy);
                    PrintText(e, text);
                    pointsArray2[i] = (float)ColTotal2[i];
                }
                currentRow+=2;
                Rowy = currentRow * PageSettings.mRowySpace;
                text = new formatPrintText(DacMsgTxt[20, lang], PrintFontBold, libp.calc_colSpace(e, PageSettings, 19), Rowy);
                PrintText(e, text);
                for (Int32 i = 1; i <= noYear; i++)
                {
                    // Net income is income minus expense for each quarter; for example, 10,000.00
                    // and 7,500.00 print as 2,500.00.
                    text1 = (ColTotal1[i] - ColTotal2[i]).ToString("#,0.00").PadLeft(Colx[i].mColWidth);
                    text = new formatPrintText(text1, PageSettings.mTextFont, Colx[i].mColx, Rowy);
                    PrintText(e, text);

                    // The quarter label comes from the quarter's last month key. For i=2,
                    // PeriodCol[6] "20240601" gives "2024", the Q text and 6/3 = 2, which reads
                    // "2024 Q2" in English.
                    Int32 j = i * 3;                   
                    String month;
                    month = PeriodCol[j].Substring(0, 4);
                    month += DacMsgTxt[29, lang];
                    month += (Convert.ToInt32(PeriodCol[j].Substring(4, 2)) / 3).ToString().Trim();

                    seriesArray[i] = month;
                    pointsArray3[i] = (float)(ColTotal1[i] - ColTotal2[i]);
                }
                currentRow++;
                Rowy = currentRow * PageSettings.mRowySpace;
                libp.DrawLine(e, PageSettings, Colx[1].mColx, Rowy + 0.03F, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy + 0.03F, 8);
                // Unregistered copies whose registration column 7 is 1 get a notice on the row of
                // the closing rule.
                if (isRegSuccess == 0)
                {
                    if ((Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                    {
                        text = new formatPrintText("Please enter activation number to register system and remove this message", PageSettings.mTextFont, Colx[1].mColx, Rowy);
                        PrintText(e, text);
                    }
                }
                // The totals are marked done before the chart check, so the next call goes
                // straight to the chart.
                p_grandtotal = 0;
                // The chart gets a page of its own: this page ends here, and the next call draws
                // only the chart.
                if (p_PLChart1 == 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // Reached with nothing else left to print on the page. The chart page has no header,
            // because print_head is only used by the loop and the totals block.
            if (p_PLChart1 == 1)
            {
                DrawPLChart1();
                g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
                // Pixel sizes scaled by DPI/600 keep the same physical size on any printer: 0.5
                // inch from the left, about 0.83 inch down, 10 inches wide and about 6.67 inches
                // high. At 100 DPI that comes to 50, 83, 1000 and 666 pixels.
                Rectangle printRect = new Rectangle((int)(300 * g.DpiX / 600), (int)(500 * g.DpiY / 600), (int)(6000 * g.DpiX / 600), (int)(4000 * g.DpiY / 600));
                PLchart1.Printing.PrintPaint(g, printRect);
                p_PLChart1 = 0;
            }
            // Clearing HasMorePages ends the job.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Writes the header from the top of the page and leaves currentRow past the heading rule.
        /// Because it resets currentRow to 0, it must run before any row on the page.
        /// </summary>
        void PrintHead(PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Inch;

            formatPrintText text;
            String text1="";

            currentRow = 0;

            Rowy = (currentRow) * PageSettings.mRowySpace;
            String height_line = "1234567890123456789012345678901234567890123456789012345678901234567890123456789E12345678901234567890123456789012345678901234567890";
            Single xpos=libp.CenterText(e, PageSettings, height_line, PageSettings.mTextFont);
            text = new formatPrintText(height_line, PageSettings.mTextFont, 0, Rowy);
            // For an unregistered copy whose registration column 7 is 1, three fixed lines replace
            // the company details.
            if (isRegSuccess == 0 && (Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
            {
                currentRow = 1;
                Rowy = (currentRow) * PageSettings.mRowySpace;
                text1 = "Show Company Name";
                xpos = libp.CenterText(e, PageSettings, text1, PageSettings.mTextFont);
                text = new formatPrintText(text1, PageSettings.mTextFont, xpos, Rowy);
                PrintText(e, text);
                currentRow += 1;
                Rowy = (currentRow) * PageSettings.mRowySpace;
                text1 = "Address";
                xpos = libp.CenterText(e, PageSettings, text1, PageSettings.mTextFont);
                text = new formatPrintText(text1, PageSettings.mTextFont, xpos, Rowy);
                PrintText(e, text);
                currentRow += 1;
                Rowy = (currentRow) * PageSettings.mRowySpace;
                text1 = "for registered Version";
                xpos = libp.CenterText(e, PageSettings, text1, PageSettings.mTextFont);
                text = new formatPrintText(text1, PageSettings.mTextFont, xpos, Rowy);
                PrintText(e, text);
            }
            else
            {
                currentRow = 1;
                Rowy = (currentRow) * PageSettings.mRowySpace;
                // Company lines come from columns 1 to 5 of the first company row, each centred.
                // Columns 2 and 5 are skipped when blank, giving three to five lines before the
                // title.
                text1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                xpos = libp.CenterText(e, PageSettings, text1, PageSettings.mTextFont);
                text = new formatPrintText(text1, PageSettings.mTextFont, xpos, Rowy);
                PrintText(e, text);
                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    currentRow += 1;
                    Rowy = (currentRow) * PageSettings.mRowySpace;
                    text1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString();
                    xpos = libp.CenterText(e, PageSettings, text1, PageSettings.mTextFont);
                    text = new formatPrintText(text1, PageSettings.mTextFont, xpos, Rowy);
                    PrintText(e, text);
                }
                currentRow += 1;
                Rowy = (currentRow) * PageSettings.mRowySpace;
                text1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString();
                xpos = libp.CenterText(e, PageSettings, text1, PageSettings.mTextFont);
                text = new formatPrintText(text1, PageSettings.mTextFont, xpos, Rowy);
                PrintText(e, text);
                currentRow += 1;
                Rowy = (currentRow) * PageSettings.mRowySpace;
                text1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString();
                xpos = libp.CenterText(e, PageSettings, text1, PageSettings.mTextFont);
                text = new formatPrintText(text1, PageSettings.mTextFont, xpos, Rowy);
                PrintText(e, text);
                if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    currentRow += 1;
                    Rowy = (currentRow) * PageSettings.mRowySpace;
                    text1 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString();
                    xpos = libp.CenterText(e, PageSettings, text1, PageSettings.mTextFont);
                    text = new formatPrintText(text1, PageSettings.mTextFont, xpos, Rowy);
                    PrintText(e, text);
                }
            }
            currentRow += 1;
            Rowy = (currentRow) * PageSettings.mRowySpace;
            String t2 = DacMsgTxt[15, lang];
            xpos = libp.CenterText(e, PageSettings, t2, PageSettings.mTextFont);
            text = new formatPrintText(t2, PrintFontBold, xpos, Rowy);
            PrintText(e, text);
            // A blank row separates the title from the row of column headings.
            currentRow += 2;
            Rowy = (currentRow) * PageSettings.mRowySpace;
            text1 = DacMsgTxt[16, lang];
            text = new formatPrintText(text1, PageSettings.mTextFont, 0, Rowy);
            PrintText(e, text);
            text1 = DacMsgTxt[17, lang];
            text = new formatPrintText(text1, PageSettings.mTextFont, libp.calc_colSpace(e, PageSettings, 11), Rowy);
            PrintText(e, text);
            for (Int32 i = 1; i <= noYear; i++)
            {
                // Same quarter label as on the net income line, padded by PadLeftEx to the column
                // width.
                Int32 j = i * 3;
                if (PeriodCol[i] == null)
                {
                    break;
                }
                text1 = PeriodCol[j].Substring(0, 4);
                text1 += DacMsgTxt[29, lang];
                text1 += (Convert.ToInt32(PeriodCol[j].Substring(4, 2)) / 3).ToString().Trim();
                text1 = Settings.PadLeftEx(text1, Colx[i].mColWidth);
                text = new formatPrintText(text1, PageSettings.mTextFont, Colx[i].mColx, Rowy);
                PrintText(e, text);
            }
            currentRow += 1;
            Rowy = (currentRow) * PageSettings.mRowySpace;
            libp.DrawLine(e, PageSettings, 0, Rowy + 0.03F, Colx[noYear].mColx + libp.calc_colSpace(e, PageSettings, 16), Rowy + 0.03F, 12);

            // Moves past the rule's row. PrintPL adds one more row before each account, so the
            // first account lands two rows below the rule.
            currentRow+=1;
        }

        /// <summary>
        /// Single path for text output, so every call passes the same PageSettings to PrintHelper.
        /// </summary>
        private void PrintText(PrintPageEventArgs e, formatPrintText text1)
        {
            libp.PrintText(e, PageSettings, text1);
        }

        /// <summary>
        /// Writes the same report as PrintPL to export\PL_Quarter.CSV in one pass, with no paging
        /// and no chart, then names the file in a message box.
        /// </summary>
        private void printCSV()
        {
            // A relative path, resolved against the process's current directory. StreamWriter
            // overwrites an existing file and throws if the export folder does not exist.
            var export_path = "export\\PL_Quarter.CSV";
            String text, warningtext, pre_T_CodeType = "", T_Code;
            Int32 i_rc;
            Double row_val1, row_val2, row_val3, row_val4;
            row_val1 = 0;
            row_val2 = 0;
            row_val3 = 0;
            row_val4 = 0;
            // The totals are zeroed here because BeginPrint, which resets them for printing, does
            // not run on this path; row_i was already reset in ok_but_Click.
            for (Int32 i = 1; i <= noYear; i++)
            {
                ColTotal1[i] = 0;
                ColTotal2[i] = 0;
            }
            using (StreamWriter outputFile = new StreamWriter(export_path))
            {
                // Print Company Information
                if (isRegSuccess == 0 && (Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    text = "\"Show Company Name\"";
                    outputFile.WriteLine(text);
                    text = "\"Address\"";
                    outputFile.WriteLine(text);
                    text = "\"for registered Version\"";
                    outputFile.WriteLine(text);
                }
                else
                {
                    // Mirrors PrintHead's company lines, writing each one as a single quoted field
                    // on its own line.
                    text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString() + "\"";
                    outputFile.WriteLine(text);
                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[2].ToString() + "\"";
                        outputFile.WriteLine(text);
                    }
                    text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[3].ToString() + "\"";
                    outputFile.WriteLine(text);
                    text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[4].ToString() + "\"";
                    outputFile.WriteLine(text);

                    if (myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                    {
                        text = "\"" + myDataSetCoInfo.Tables[0].Rows[0].ItemArray[5].ToString() + "\"";
                        outputFile.WriteLine(text);
                    }
                }
                text = DacMsgTxt[15, lang];
                outputFile.WriteLine(text);
                outputFile.WriteLine("");
                // Column Heading
                text = DacMsgTxt[16, lang] + ",";
                text += DacMsgTxt[17, lang] + ",";
                for (Int32 i = 1; i <= noYear; i++)
                {
                    Int32 j = i * 3;
                    if (PeriodCol[i] == null)
                    {
                        break;
                    }
                    text += PeriodCol[j].Substring(0, 4);
                    text += DacMsgTxt[29, lang];
                    text += (Convert.ToInt32(PeriodCol[j].Substring(4, 2)) / 3).ToString().Trim() + ",";
                }
                outputFile.WriteLine(text);
                // Walks the same accounts with the same quarter sums and skip rules as PrintPL.
                while (row_i <= (rowmax - 1))
                {
                    T_Code = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[0].ToString();
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I" || myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                    {
                        
                    }
                    else
                    {
                        row_i++;
                        continue; 
                    }
                    // The income subtotal is written on a type change by the same rule as the
                    // printed report. Here pre_T_CodeType spans the whole file, not one page.
                    if ((myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() != pre_T_CodeType) && (pre_T_CodeType.Length > 0))
                    {
                        text = "," + DacMsgTxt[18, lang] + ",";
                        for (Int32 i = 1; i <= noYear; i++)
                        {
                            text = text + "\"" + ColTotal1[i].ToString("#,0.00") + "\",";
                        }
                        outputFile.WriteLine(text);
                        outputFile.WriteLine("");
                    }
                    row_val1 = 0;
                    row_val2 = 0;
                    row_val3 = 0;
                    row_val4 = 0;
                    pre_T_CodeType = myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString();
                    String _Period;
                    if (Data.ReadDataPLBal3(T_Code, PeriodCol[1], PeriodCol[3], ref myDataSetPLBal) == 1)
                    {
                        i_rc = myDataSetPLBal.Tables[0].Rows.Count;
                        for (Int32 i = 0; i < i_rc; i++)
                        {
                            for (Int32 j = 1; j <= 3; j++)
                            {
                                _Period = PeriodCol[j];
                                if (_Period == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    row_val1 += Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                    }
                    if (Data.ReadDataPLBal3(T_Code, PeriodCol[4], PeriodCol[6], ref myDataSetPLBal) == 1)
                    {
                        i_rc = myDataSetPLBal.Tables[0].Rows.Count;
                        for (Int32 i = 0; i < i_rc; i++)
                        {
                            for (Int32 j = 4; j <= 6; j++)
                            {
                                _Period = PeriodCol[j];
                                if (_Period == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    row_val2 += Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                    }
                    if (Data.ReadDataPLBal3(T_Code, PeriodCol[7], PeriodCol[9], ref myDataSetPLBal) == 1)
                    {
                        i_rc = myDataSetPLBal.Tables[0].Rows.Count;
                        for (Int32 i = 0; i < i_rc; i++)
                        {
                            for (Int32 j = 7; j <= 9; j++)
                            {
                                _Period = PeriodCol[j];
                                if (_Period == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    row_val3 += Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                    }
                    if (Data.ReadDataPLBal3(T_Code, PeriodCol[10], PeriodCol[12], ref myDataSetPLBal) == 1)
                    {
                        i_rc = myDataSetPLBal.Tables[0].Rows.Count;
                        for (Int32 i = 0; i < i_rc; i++)
                        {
                            for (Int32 j = 10; j <= 12; j++)
                            {
                                _Period = PeriodCol[j];
                                if (_Period == myDataSetPLBal.Tables[0].Rows[i].ItemArray[2].ToString())
                                {
                                    row_val4 += Convert.ToDouble(myDataSetPLBal.Tables[0].Rows[i].ItemArray[3]);
                                    break;
                                }
                            }
                        }
                    }
                    if (row_val1 == 0 && row_val2 == 0 && row_val3 == 0 && row_val4 == 0)
                    {
                        row_i++;
                        continue;
                    }
                    text = T_Code + ",";
                    // Account names are replaced by fixed text under the same registration
                    // condition as the header.
                    if (isRegSuccess == 0)
                    {
                        if ((Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                        {
                            text += "Show Account Name for registered Version,";
                        }
                        else
                        {
                            text = text + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                        }
                    }
                    else
                    {
                        text = text + "\"" + myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[1].ToString() + "\",";
                    }
                    // The amounts contain thousands separators, so each one is quoted to stay a
                    // single CSV field; for example, "1,234.50" stays in its own column.
                    text = text + "\"" + row_val1.ToString("#,0.00") + "\",";
                    text = text + "\"" + row_val2.ToString("#,0.00") + "\",";
                    text = text + "\"" + row_val3.ToString("#,0.00") + "\",";
                    text = text + "\"" + row_val4.ToString("#,0.00") + "\",";
                    outputFile.WriteLine(text);
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "I")
                    {
                        ColTotal1[1] = ColTotal1[1] + row_val1;
                        ColTotal1[2] = ColTotal1[2] + row_val2;
                        ColTotal1[3] = ColTotal1[3] + row_val3;
                        ColTotal1[4] = ColTotal1[4] + row_val4;  
                    }
                    if (myDataSetCOAcc.Tables[0].Rows[row_i].ItemArray[3].ToString() == "E")
                    {
                        ColTotal2[1] = ColTotal2[1] + row_val1;
                        ColTotal2[2] = ColTotal2[2] + row_val2;
                        ColTotal2[3] = ColTotal2[3] + row_val3;
                        ColTotal2[4] = ColTotal2[4] + row_val4;  
                    }
                    row_i++;
                }
                // The totals follow the last account with no fit check, since the file has no
                // pages.
                text = "," + DacMsgTxt[19, lang] + ",";
                for (Int32 i = 1; i <= noYear; i++)
                {
                    text = text + "\"" + ColTotal2[i].ToString("#,0.00") + "\",";
                }
                outputFile.WriteLine(text);
                outputFile.WriteLine("");
                text = "," + DacMsgTxt[20, lang] + ",";
                for (Int32 i = 1; i <= noYear; i++)
                {
                    text = text + "\"" + (ColTotal1[i] - ColTotal2[i]).ToString("#,0.00") + "\",";
                }
                outputFile.WriteLine(text);
                // For unregistered copies, the notice is added when column 7 is 1.
                if (isRegSuccess == 0)
                {
                    if ((Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                    {
                        warningtext = "Please enter activation number to register system , and remove this message";
                        outputFile.WriteLine(warningtext);
                    }

                    // Update Print Counter
                    if (Data.ReadDataRegistration(ref myDataSetRegistration) == 1)
                    {
                        if ((Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0)
                        {
                            DataRow newrow = myDataSetRegistration.Tables[0].NewRow();
                            newrow[0] = 1;
                            newrow[1] = 0;
                            newrow[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                            newrow[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                            newrow[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                            newrow[5] = (Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5] + 1;
                            newrow[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                            newrow[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                            newrow[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();
                            Data.UpdateDataRegistration(false, newrow);
                        }
                    }
                }

            } //outputFile closure
            // Shown after the using block has closed and flushed the file.
            MessageBox.Show(DacMsgTxt[22, lang] + export_path + DacMsgTxt[23, lang]);
        }

        /// <summary>
        /// Rebuilds PLchart1 from the arrays filled by PrintPL's totals block, so it must run after
        /// that block in the same print pass. The chart gets two titles and then income, expense
        /// and net income as three column series that share the quarter labels.
        /// </summary>
        public void DrawPLChart1()
        {
            PLchart1.Titles.Clear();
            PLchart1.Series.Clear();
            // ResetAutoValues drops automatically calculated chart values left over from the
            // previous data.
            PLchart1.ResetAutoValues();

            String t2 = "";
            // The first title is the company name, except on unregistered copies whose column 7 is
            // 1.
            if (isRegSuccess == 0)
            {
                if ((Int32)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                {
                    t2 = "Show Company Name for registered Version";
                }
                else
                {                    
                    t2 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
                }
            }
            else
            {
                t2 = myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString();
            }

            PLchart1.Titles.Add(t2);
            t2 = DacMsgTxt[15, lang];
            PLchart1.Titles.Add(t2);
            Series series1 = new Series(DacMsgTxt[18, lang]);
            // Slot 0 is unused, and a null label ends the series early.
            for (Int32 i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                series1.Points.AddXY(seriesArray[i], pointsArray1[i]);
            }
            series1.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(series1);

            Series series2 = new Series(DacMsgTxt[19, lang]);
            for (Int32 i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                series2.Points.AddXY(seriesArray[i], pointsArray2[i]);
            }
            series2.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(series2);

            Series series3 = new Series(DacMsgTxt[20, lang]);
            for (Int32 i = 1; i < seriesArray.Length; i++)
            {
                if (seriesArray[i] == null)
                {
                    break;
                }
                series3.Points.AddXY(seriesArray[i], pointsArray3[i]);
            }
            series3.ChartType = SeriesChartType.Column;
            PLchart1.Series.Add(series3);
        }

        /// <summary>
        /// Releases the designer container, then the fonts, print document and preview dialog made
        /// in the constructor. PrintFont and PrintFontBold refer to two of those fonts and are not
        /// disposed separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
        /// Designer layout. It wires the text box, button, check box, Load and FormClosing
        /// handlers, and FormPLQuarter_Load replaces its texts from the language table.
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
            this.label1.Location = new System.Drawing.Point(21, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "P && L Year";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.Location = new System.Drawing.Point(109, 35);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(62, 22);
            this.textBox1.TabIndex = 1;
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // cancel_but
            // 
            this.cancel_but.Location = new System.Drawing.Point(178, 177);
            this.cancel_but.Name = "cancel_but";
            this.cancel_but.Size = new System.Drawing.Size(75, 23);
            this.cancel_but.TabIndex = 6;
            this.cancel_but.Text = "Cancel";
            this.cancel_but.UseVisualStyleBackColor = true;
            this.cancel_but.Click += new System.EventHandler(this.cancel_but_Click);
            // 
            // ok_but
            // 
            this.ok_but.Location = new System.Drawing.Point(42, 177);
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
            this.StatusBar.Location = new System.Drawing.Point(21, 233);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(32, 12);
            this.StatusBar.TabIndex = 7;
            this.StatusBar.Text = "Stauts";
            // 
            // PreviewChk
            // 
            this.PreviewChk.AutoSize = true;
            this.PreviewChk.Location = new System.Drawing.Point(21, 91);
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
            this.CSVChk.Location = new System.Drawing.Point(21, 113);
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
            this.PLchart1.Location = new System.Drawing.Point(96, 233);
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
            this.ChartChk.Location = new System.Drawing.Point(21, 135);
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
            this.Incomechart1.Location = new System.Drawing.Point(178, 233);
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
            this.Expensechart1.Location = new System.Drawing.Point(225, 233);
            this.Expensechart1.Name = "Expensechart1";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.Expensechart1.Series.Add(series3);
            this.Expensechart1.Size = new System.Drawing.Size(36, 57);
            this.Expensechart1.TabIndex = 13;
            this.Expensechart1.Text = "Expense";
            // 
            // FormPLQuarter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.ClientSize = new System.Drawing.Size(407, 257);
            this.Controls.Add(this.Expensechart1);
            this.Controls.Add(this.Incomechart1);
            this.Controls.Add(this.ChartChk);
            this.Controls.Add(this.PLchart1);
            this.Controls.Add(this.CSVChk);
            this.Controls.Add(this.PreviewChk);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.cancel_but);
            this.Controls.Add(this.ok_but);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "FormPLQuarter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "P & L - Quarter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPLQuarter_FormClosing);
            this.Load += new System.EventHandler(this.FormPLQuarter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PLchart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Incomechart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Expensechart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
