/*
 * Imports a DacEasy balance sheet text report into the balance table for the report's month, with
 * every label and message in one of three languages. The constructor fills DacMsgTxt, Form4_Load
 * opens the database, reads the language code and checks registration, and the Browse and OK
 * handlers pass the chosen path to import_bs. import_bs first scans the top lines for the report
 * title and company name, then reads the month from the line under the title and parses
 * fixed-column account lines into rows that are written only at the very end. RecNo is reset by
 * ok_but_Click and counted up by import_bs, and Form0 is shown again whenever this form closes.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using WindowsFormsApplication5.Models;

using System.Data.SqlServerCe;


namespace WindowsFormsApplication5
{
    public partial class Form4 : Form
    {

        /// <summary>
        /// The form that opened this one; Form4_FormClosing shows it again.
        /// </summary>
        public Form0 Form0;
        public Form4(Form0 Form0)
        {
            InitializeComponent();
            this.Form0 = Form0;

            // Indexed as [message number, language code], where the code read into lang is 1, 2 or
            // 3; row 0 and column 0 are never filled, so lang must be 1 to 3 for these lookups to
            // give text.
            DacMsgTxt[1, 1] = "Import Data From DacEasy";
            DacMsgTxt[1, 2] = "由 DacEasy 匯入資料";
            DacMsgTxt[1, 3] = "由 DacEasy 汇入资料";
            DacMsgTxt[2, 1] = "Balance Sheet File Name";
            DacMsgTxt[2, 2] = "資產負債表 檔案名稱";
            DacMsgTxt[2, 3] = "资产负债表 档案名称";
            DacMsgTxt[3, 1] = "Browse";
            DacMsgTxt[3, 2] = "瀏覽";
            DacMsgTxt[3, 3] = "浏览";
            DacMsgTxt[4, 1] = "OK";
            DacMsgTxt[4, 2] = "確定";
            DacMsgTxt[4, 3] = "确定";
            DacMsgTxt[5, 1] = "Exit";
            DacMsgTxt[5, 2] = "離開";
            DacMsgTxt[5, 3] = "离开";
            DacMsgTxt[6, 1] = "Warning: File ";
            DacMsgTxt[6, 2] = "警告：沒有檔案 ";
            DacMsgTxt[6, 3] = "警告：没有档案 ";
            DacMsgTxt[7, 1] = " does not exist ???";
            DacMsgTxt[7, 2] = " ???";
            DacMsgTxt[7, 3] = " ???";
            DacMsgTxt[8, 1] = "File ";
            DacMsgTxt[8, 2] = "檔案 ";
            DacMsgTxt[8, 3] = "档案 ";
            DacMsgTxt[9, 1] = "  records was imported !!!";
            DacMsgTxt[9, 2] = " 項資料已經匯入 !!!";
            DacMsgTxt[9, 3] = " 项资料已经汇入 !!!";
            DacMsgTxt[10, 1] = "Warning: File ";
            DacMsgTxt[10, 2] = "警告：檔案 ";
            DacMsgTxt[10, 3] = "警告：档案 ";
            DacMsgTxt[11, 1] = " is not a  BALANCE SHEET report ??!";
            DacMsgTxt[11, 2] = " 不是資產負債表報表 ??!";
            DacMsgTxt[11, 3] = " 不是资产负债表报表 ??!";
            DacMsgTxt[12, 1] = "Warning: File ";
            DacMsgTxt[12, 2] = "警告：檔案 ";
            DacMsgTxt[12, 3] = "警告：档案 ";
            DacMsgTxt[13, 1] = " is difference Company Name  ??!";
            DacMsgTxt[13, 2] = " 公司名稱不相同 ??!";
            DacMsgTxt[13, 3] = " 公司名称不相同 ??!";
            DacMsgTxt[14, 1] = "Warning: Account No. ";
            DacMsgTxt[14, 2] = "警告：帳戶編號 ";
            DacMsgTxt[14, 3] = "警告：帐户编号 ";
            DacMsgTxt[15, 1] = " not found in Chart of Account ??!";
            DacMsgTxt[15, 2] = " 不存在於會計科目 ??!";
            DacMsgTxt[15, 3] = " 不存在于会计科目 ??!";
            DacMsgTxt[16, 1] = "Please import Chart of Account first ";
            DacMsgTxt[16, 2] = "請先匯入會計科目 ";
            DacMsgTxt[16, 3] = "请先汇入会计科目 ";
            DacMsgTxt[17, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[17, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[17, 3] = "警告：请先注册 !!!";
        }

        /// <summary>
        /// Created in Form4_Load, so import_bs depends on the form having loaded before it runs.
        /// </summary>
        public Models.DatabaseAccess Database;
        public Models.XmlSettingsHelper Settings;
        /// <summary>
        /// Set at load and tested in import_bs to choose how the report's lines are counted for the
        /// progress bar.
        /// </summary>
        public string netVersion;
        public DataSet myDataSetCoInfo;
        public DataSet myDataSetRegistration;
        public DataSet myDataSetCOAcc;
        public DataSet myDataSetBSBal;
        public int lang;
        /// <summary>
        /// Sized 21 by 4 so message numbers 1 to 17 and language codes 1 to 3 fit as direct
        /// indexes.
        /// </summary>
        public string[,] DacMsgTxt = new string[21, 4];
        public string CrLf = "\r\n";
        /// <summary>
        /// Copied from column 1 of the first registration row at load; it stays 0 when that read
        /// does not return 1.
        /// </summary>
        public int isRegSuccess;
        /// <summary>
        /// Number of rows queued by the last import; ok_but_Click resets it and shows it in the
        /// success message.
        /// </summary>
        public int RecNo;

        private void Form4_Load(object sender, EventArgs e)
        {

            Database = new Models.DatabaseAccess();
            Settings = new Models.XmlSettingsHelper();

            // read config
            Database.ReadConfig();

            // connect dBase
            Database.connectdb();

            // Kept for import_bs, which checks whether this text starts with "No 4.5".
            netVersion = Settings.Get45or451FromRegistry();

            // The code from DDR.xml becomes the column index into DacMsgTxt for every label and
            // message on this form.
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));

            label1.Text = DacMsgTxt[1, lang];
            label2.Text = DacMsgTxt[2, lang];
            button1.Text = DacMsgTxt[3, lang];
            ok_but.Text = DacMsgTxt[4, lang];
            cancel_but.Text = DacMsgTxt[5, lang];
            // The bar is shown only while import_bs is reading the report.
            progressBar1.Visible = false;

            if (Database.ReadDataRegistration(ref this.myDataSetRegistration) == 1)
            {
                // Column 1 of the first registration row is the flag tested here and again at the
                // end of import_bs.
                this.isRegSuccess = (int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];

            }

            // An unregistered copy whose registration column 7 is 1 gets a warning, but the form
            // stays open and usable.
            if ((this.isRegSuccess == 0) && ((int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
            {
                MessageBox.Show(DacMsgTxt[17, lang]);
            }

        }

        private void Form4_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for Cancel and for the window's close box alike, so the opener always comes
            // back.
            this.Form0.Show();
        }



        private void button1_Click(object sender, EventArgs e)
        {


            // Only the chosen path is stored in the text box; the file itself is opened later by
            // import_bs.
            OpenFileDialog opnfd = new OpenFileDialog();
            opnfd.InitialDirectory = "";

            opnfd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects the All files entry.
            opnfd.FilterIndex = 2;
            opnfd.RestoreDirectory = true;

            if (opnfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.textBox1.Text = opnfd.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Validates the path, runs import_bs under a wait cursor and reports the row count only
        /// when it returns 1; import_bs shows its own message for each failure.
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
            string Str = "";

            // check txtPath 
            if (textBox1.Text.Trim().Length == 0)
            {
                // A blank path is ignored without any message.
                return;
            }

            Str = textBox1.Text.ToString();

            if (!System.IO.File.Exists(Str))
            {
                MessageBox.Show(DacMsgTxt[6, lang] + Str + DacMsgTxt[7, lang]);
                return;
            }

            // import_bs only adds to RecNo, so it must start from zero for each run.
            this.RecNo = 0;

            Cursor.Current = Cursors.WaitCursor;


            int ret;
            ret = this.import_bs(Str);

            Cursor.Current = Cursors.Default;

            if (ret == 1)
            {
                MessageBox.Show(DacMsgTxt[8, lang] + Str + " , " + RecNo.ToString() + DacMsgTxt[9, lang]);
            }


        }

        private void cancel_but_Click(object sender, EventArgs e)
        {

            this.Close();

        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus to the next control as Tab would, instead of being typed into the
            // box.
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Returns 1 on success and 0 when the file is not a balance sheet, the company differs, or
        /// an account is unknown. The rows are kept until the whole report has been read; only
        /// then are the balances already stored for the report month replaced, so an early return
        /// leaves the month as it was.
        /// </summary>
        public int import_bs(string import_file)
        {
            int Status = 0;					// db's status 
            int Cnt = 300;                   // record count 
            int RecCount = 0;               //  record count 
            string WrkStr;
            string WrkStr2;                   // Work String
            string COAcc_No = "";					// Account Code  (string)
            string COAcc_Name = "";           // Account Name  (string)
            string WrkDate = "";                    // RecMonth  (string)
            double WrkMny;						// Money

            string CoName = ""; //公司名稱
            // Create StreamReader

            System.IO.StreamReader sr = new StreamReader(import_file, Encoding.GetEncoding(950),true);
            DateTime CrtDate = DateTime.Now;

            int HeaderLayout = 0;
            int TitleLineNo = 0;
            int IsBalanceSheet = 0;
            int IsOldMonth = 0;
            System.Collections.Generic.List<DataRow> NewRows = new System.Collections.Generic.List<DataRow>();


            // check filename header
            
            Cnt = 0;
            var lines = System.IO.File.ReadLines(import_file, Encoding.GetEncoding(950));
            foreach (var line in lines)
            {
                Cnt++;
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                if (Cnt == 1)
                {
                    // A first line with the date label at position 0 marks the layout where the
                    // company name is on line 2 (HeaderLayout = 2); any other first line gives
                    // the layout where it is on line 4.
                    if (((line.IndexOf("日期:") > 0)) || ((line.IndexOf("Date :") > 0)))
                    {
                        if ((line.Substring(0, 4) == " 日期:") || (line.Substring(0, 7) == " Date :"))
                        {
                            HeaderLayout = 2;
                        }
                        else
                        {
                            HeaderLayout = 1;
                        }
                    }
                    continue;
                }
                if (HeaderLayout == 2)
                {

                    if (Cnt == 2)
                    {
                        CoName = line;
                        // On the line-2 layout the name starts after the first 17 characters.
                        CoName = CoName.Substring(17);
                        CoName = CoName.TrimStart();
                        CoName = CoName.Trim();
                    }

                }
                else
                {
                    if (Cnt == 4)
                    {
                        CoName = line;
                        CoName = CoName.TrimStart();
                        CoName = CoName.Trim();
                    }
                }
                // The test is > 0, so a title starting at the very first character does not match;
                // the last matching line sets TitleLineNo, which the second pass uses to find the
                // as-of date.
                if (((line.IndexOf("BALANCE SHEET") > 0) || (line.IndexOf("資產負債表") > 0)))
                {
                    IsBalanceSheet = 1;
                    TitleLineNo = Cnt;
                }

                if (Cnt > 10)
                {
                    break;
                }
                
            }

            // Status is still 0 here, so this return gives 0.
            if (IsBalanceSheet == 0)
            {
                MessageBox.Show(DacMsgTxt[10, lang] + import_file + DacMsgTxt[11, lang]);
                sr.Close();
                return Status;
            }

            Database.ReadDataCoInfo(ref this.myDataSetCoInfo);
            // The header name must equal column 1 of the first company-info row after trimming, or
            // nothing is imported.
            if (CoName != this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString().Trim())
            {
                MessageBox.Show(DacMsgTxt[12, lang] + import_file + DacMsgTxt[13, lang]);
                sr.Close();
                return 0;
            }
            
            progressBar1.Visible = true;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            progressBar1.Value = 5;

            // Read the file



            Cnt = 0;
            // With a netVersion starting "No 4.5" the lines are read afresh and RecCount is a
            // fixed estimate of 200; otherwise Count() reads the file once more for the true line
            // total, which the percentage below divides by.
            if (netVersion.Substring(0, 6) == "No 4.5")
            {
                lines = System.IO.File.ReadLines(import_file, Encoding.GetEncoding(950));
                RecCount = 200;
            }
            else
            {
                RecCount = lines.Count();
            }

            // Second pass over the whole file; Cnt again matches physical line numbers, so
            // TitleLineNo + 1 is the line directly under the title, blank or not.
            foreach (var line in lines)
            {
                Cnt++;
                if (line.Trim().Length == 0)
                {
                    continue;
                }

                // get as of date
                if (Cnt == TitleLineNo + 1)
                {
                    WrkStr2 = line;

                    if (WrkStr2.IndexOf("As of") > 0)
                    {
                        if (WrkStr2.IndexOf("As of") > 0)
                        {
                            // Adding 6 skips "As of" and the one character after it.
                            WrkStr2 = WrkStr2.Substring(WrkStr2.IndexOf("As of") + 6);
                        }
                        WrkStr2 = WrkStr2.TrimStart();
                        WrkStr2 = WrkStr2.Trim();
                        // The text must be exactly day, month and year in two digits each,
                        // separated by slashes, or ParseExact throws; the result is cut to a
                        // yyyyMM01 key for the first day of that month, which tags every row and
                        // selects the rows to replace.
                        WrkDate = DateTime.ParseExact(WrkStr2, "dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                        WrkDate = WrkDate.Substring(0, 4) + WrkDate.Substring(5, 2) + "01";

                        Status = Database.ReadDataBSBal2(WrkDate, ref this.myDataSetBSBal);
                        if (Status == 1)
                        {
                            // Existing rows for that month are removed after the report has been
                            // read, so that reimporting the same month replaces its balances and
                            // does not add a second copy of them.
                            IsOldMonth = 1;
                        }
                    }

                }

                // Detail lines are at least 75 characters long; lines showing the date or time
                // label past their first character, and column-heading or dash-rule lines whose
                // text starts at the second character, are skipped.
                if ((line.Length >= 75) && (line.IndexOf("日期") <= 0) && (line.IndexOf("時間") <= 0) && (line.Substring(1, 7) != "Account") && (line.Substring(1, 4) != "會計科目") && (line.Substring(1, 7) != "-------"))
                {
                    // check Acc_No = ""
                    COAcc_No = line.Substring(1, 10);

                    // Fixed columns: account number in characters 1 to 10, name in 12 to 45,
                    // amount in up to 15 characters from 64. A blank account number keeps the line
                    // only when it is the current-year profit or loss total, which is stored under
                    // the code POP_PL.
                    if (COAcc_No.Trim().Length == 0)
                    {
                        COAcc_Name = line.Substring(12, 34);
                        COAcc_Name = COAcc_Name.TrimStart();
                        COAcc_Name = COAcc_Name.Trim();

                        if ((COAcc_Name != "Profit (Loss) Current Yr.") && (COAcc_Name != "當年 盈(虧)"))
                        {
                            continue;
                        }

                        if (COAcc_Name == "當年 盈(虧)")
                        {
                            COAcc_No = "POP_PL";
                        }
                        COAcc_No = "POP_PL";

                    }

                    COAcc_Name = line.Substring(12, 34);
                    COAcc_Name = COAcc_Name.TrimStart();

                    // The Chinese current-year line carries its amount three characters further
                    // left. Math.Min keeps Substring inside short lines: a 75-character line
                    // yields min(15, 75 - 64) = 11 characters.
                    if (COAcc_Name.Trim() == "當年 盈(虧)")
                    {
                        WrkStr = line.Substring(61, Math.Min(15, line.Length - 61));
                    }
                    else
                    {
                        WrkStr = line.Substring(64, Math.Min(15, line.Length - 64));
                    }


                    // get amount
                    if (WrkStr.Trim().Length > 0)
                    {

                        WrkStr = WrkStr.TrimStart();
                        WrkStr = WrkStr.Trim();

                        // Non-numeric amounts, and amounts equal to zero below, add no row.
                        if (Settings.IsNumeric(WrkStr))
                        {
                            WrkMny = Convert.ToDouble(WrkStr);

                            if (WrkMny != 0)
                            {
                                
                                // Every account other than POP_PL must exist in the chart of
                                // accounts; an unknown one ends the import with 0 before anything
                                // is written.
                                Database.ReadDataCOAcc4(COAcc_No, ref this.myDataSetCOAcc);

                                if((this.myDataSetCOAcc.Tables[0].Rows.Count == 0) && (COAcc_No != "POP_PL"))
                                {
                                    MessageBox.Show(DacMsgTxt[14, lang] + COAcc_No + DacMsgTxt[15, lang] + CrLf + DacMsgTxt[16, lang]);
                                    this.progressBar1.Visible = false;
                                    sr.Close();
                                    return 0;

                                }
                                // The month's balance table is read again so NewRow gets its
                                // column layout; the row is only queued here. Its columns are
                                // code, name, month key, amount and one timestamp shared by the
                                // whole import.
                                Status = Database.ReadDataBSBal2(WrkDate, ref this.myDataSetBSBal);
                                DataRow BSBalD = this.myDataSetBSBal.Tables[0].NewRow();
                                BSBalD[0] = COAcc_No;
                                BSBalD[1] = COAcc_Name;
                                BSBalD[2] = WrkDate;
                                BSBalD[3] = WrkMny;
                                BSBalD[4] = CrtDate;
                                NewRows.Add(BSBalD);
                    
                                this.RecNo++;

                                // progress bar
                                WrkMny = (Convert.ToDouble(Cnt) / Convert.ToDouble(RecCount)) * 100;

                                if ((WrkMny >= 10) && (WrkMny <= 11))
                                {
                                    this.progressBar1.Value = Convert.ToInt32(WrkMny);
                                }
                                if ((WrkMny >= 30) && (WrkMny <= 31))
                                {
                                    this.progressBar1.Value = Convert.ToInt32(WrkMny);
                                }
                                if ((WrkMny >= 50) && (WrkMny <= 51))
                                {
                                    this.progressBar1.Value = Convert.ToInt32(WrkMny);
                                }
                                if ((WrkMny >= 70) && (WrkMny <= 71))
                                {
                                    this.progressBar1.Value = Convert.ToInt32(WrkMny);
                                }
                                // Capped at 100, because the estimated total may be smaller than
                                // the file.
                                if (WrkMny > 90)
                                {
                                    this.progressBar1.Value = Convert.ToInt32(Math.Min(WrkMny, 100));
                                }

                            }

                        }
                    }
                }

            }


            sr.Close();

            // This runs even when no row was queued, so a report whose amounts are all zero still
            // clears the month.
            if (IsOldMonth == 1)
            {
                Status = Database.DeleteDataBSBal(WrkDate);
            }
            foreach (DataRow BSBalD in NewRows)
            {
                Status = Database.UpdateDataBSBal(true, BSBalD);
            }

            progressBar1.Value = 100;
            progressBar1.Visible = false;

            // update free Registration
            if (this.isRegSuccess == 0)
            {
                // Re-read so the copied values come from the stored row; the update runs only when
                // its column 7 is 0.
                Status = Database.ReadDataRegistration(ref this.myDataSetRegistration);
                if ((Status == 1) && ((int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0))
                {
                    DataRow ProdMonthD = this.myDataSetRegistration.Tables[0].NewRow();
                    // The new row is built from the first one: columns 0 and 1 become 1 and 0,
                    // column 4 grows by one, column 6 takes this import's time and the other
                    // columns are copied unchanged.
                    ProdMonthD[0] = 1;
                    ProdMonthD[1] = 0;
                    ProdMonthD[2] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                    ProdMonthD[3] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                    ProdMonthD[4] = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[4] + 1;
                    ProdMonthD[5] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[5];
                    ProdMonthD[6] = CrtDate;
                    ProdMonthD[7] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                    ProdMonthD[8] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[8];
                    Status = Database.UpdateDataRegistration(false, ProdMonthD);
                }
            }
            // Reaching this point gives 1 whatever the delete, insert and registration calls
            // returned.
            Status = 1;

            return Status;
        }


    }
 }
