/*
 * Imports a chart of accounts from a text report into the database, one row per account line,
 * after checking that the file is such a report and that it names the company already stored. Load
 * opens the database, reads the language from DDR.xml and the registration row, and labels the
 * controls from DacMsgTxt, which the constructor fills. Browse only fills the path box; OK checks
 * the path, resets RecNo and calls import_coa. import_coa uses the Database, lang, isRegSuccess
 * and netVersion that Load sets, so Load must have run before it.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using WindowsFormsApplication5.Models;


namespace WindowsFormsApplication5
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Form that imports a chart of accounts text report, with the company name of its header,
        /// into the database; Form0 is shown again when this form closes.
        /// </summary>
        public Form0 Form0;
        /// <summary>
        /// The message table is filled here, before Load copies rows 1 to 5 of it into the
        /// controls; row 0 and column 0 are never filled.
        /// </summary>
        public Form1(Form0 Form0)
        {
            InitializeComponent();
            this.Form0 = Form0;

            // Message table is indexed [message number, lang], as in Form4.
            DacMsgTxt[1, 1] = "Import Data From DacEasy";
            DacMsgTxt[1, 2] = "由 DacEasy 匯入資料";
            DacMsgTxt[1, 3] = "由 DacEasy 汇入资料";
            DacMsgTxt[2, 1] = "Chart of Account File Name";
            DacMsgTxt[2, 2] = "會計科目 檔案名稱";
            DacMsgTxt[2, 3] = "会计科目 档案名称";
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
            DacMsgTxt[11, 1] = " is not a  CHART OF ACCOUNT report ??!";
            DacMsgTxt[11, 2] = " 不是會計科目表報表 ??!";
            DacMsgTxt[11, 3] = " 不是会计科目表报表 ??!";
            DacMsgTxt[12, 1] = "Warning: File ";
            DacMsgTxt[12, 2] = "警告：檔案 ";
            DacMsgTxt[12, 3] = "警告：档案 ";
            DacMsgTxt[13, 1] = " is difference Company Name  ??!";
            DacMsgTxt[13, 2] = " 公司名稱不相同 ??!";
            DacMsgTxt[13, 3] = " 公司名称不相同 ??!";
            DacMsgTxt[17, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[17, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[17, 3] = "警告：请先注册 !!!";
        }

        public Models.DatabaseAccess Database;
        public Models.XmlSettingsHelper Settings;
        public string netVersion;
        public DataSet myDataSetCoInfo;
        public DataSet myDataSetRegistration;
        public DataSet myDataSetCOAcc;
        public int lang;
        /// <summary>
        /// Sized 21 by 4 so that message numbers up to 20 and lang values 1 to 3 index it directly;
        /// entries never set stay null.
        /// </summary>
        public string[,] DacMsgTxt = new string[21, 4];
        public string CrLf = "\r\n";
        /// <summary>
        /// Registered flag from column 1 of the registration row, read in Load; it stays 0 when
        /// that read does not return 1, and import_coa checks it to decide whether to update the
        /// registration row.
        /// </summary>
        public int isRegSuccess;
        /// <summary>
        /// Count of account rows written. import_coa only increments it, so ok_but_Click zeroes it
        /// before each import and reads it afterwards for the message.
        /// </summary>
        public int RecNo;

        private void Form1_Load(object sender, EventArgs e)
        {

            Database = new Models.DatabaseAccess();
            Settings = new Models.XmlSettingsHelper();

            // read config
            Database.ReadConfig();

            // connect dBase
            Database.connectdb();

            // import_coa compares the first six characters of this text with "No 4.5" to choose
            // its progress divisor.
            netVersion = Settings.Get45or451FromRegistry();

            // lang selects the column of DacMsgTxt: only 1 to 3 hold text, 0 gives null texts and
            // 4 or more throws.
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));

            label1.Text = DacMsgTxt[1, lang];
            label2.Text = DacMsgTxt[2, lang];
            button1.Text = DacMsgTxt[3, lang];
            ok_but.Text = DacMsgTxt[4, lang];
            cancel_but.Text = DacMsgTxt[5, lang];
            progressBar1.Visible = false;

            if (Database.ReadDataRegistration(ref this.myDataSetRegistration) == 1)
            {
                this.isRegSuccess = (int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];

            }

            // An unregistered user is warned only when column 7 of the registration row is 1;
            // import_coa updates the row only when that column is 0.
            if ((this.isRegSuccess == 0) && ((int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1))
            {
                MessageBox.Show(DacMsgTxt[17, lang]);
            }

        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for the Exit button and for closing the window alike, so the calling form
            // always reappears.
            this.Form0.Show();
        }



        private void button1_Click(object sender, EventArgs e)
        {


            OpenFileDialog opnfd = new OpenFileDialog();
            opnfd.InitialDirectory = "";

            opnfd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects "All files".
            opnfd.FilterIndex = 2;
            opnfd.RestoreDirectory = true;

            if (opnfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Only the path is taken here; the file is not opened until OK.
                    this.textBox1.Text = opnfd.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Validates the path, runs the import and reports how many accounts were stored; a blank
        /// path returns without any message.
        /// </summary>
        private void ok_but_Click(object sender, EventArgs e)
        {
            string Str = "";

            // check txtPath 
            if (textBox1.Text.Trim().Length == 0)
            {
                return;
            }

            Str = textBox1.Text.ToString();

            // The untrimmed text is used as the path; only the emptiness test above trims it.
            if (!System.IO.File.Exists(Str))
            {
                MessageBox.Show(DacMsgTxt[6, lang] + Str + DacMsgTxt[7, lang]);
                return;
            }

            this.RecNo = 0;

            // The import runs on the UI thread, so the form does not repaint input until it
            // returns.
            Cursor.Current = Cursors.WaitCursor;


            int ret;
            ret = this.import_coa(Str);

            Cursor.Current = Cursors.Default;

            // On 0 import_coa has already shown its own warning, so nothing more is shown here.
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
            // Enter becomes Tab, moving focus to the next control in tab order, the OK button
            // (TabIndex 3), instead of importing at once.
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Returns 1 on success and 0 when the file is not a chart of accounts or the company
        /// differs. Each account line is inserted, or updated when the account already exists; the
        /// first import also stores the company name as CoInfo row 1.
        /// </summary>
        public int import_coa(string import_file)
        {
            // Overwritten by each database call; only the final assignment of 1 decides the return
            // value.
            int Status = 0;					// db's status 
            int Cnt = 0;                    // line count 
            int RecCount = 0;               // record count 
            double W_Cent;					// progress bar
            string COAcc_No = "";			// Account Code  (string)
            string COAcc_Name = "";         // Account Name  (string)
            string COAcc_Type = "";         // A, L, C, I or E
            string COAcc_BalType = "";      // D or C

            string CoName = ""; //公司名稱
            DateTime CrtDate = DateTime.Now;

            int HeaderLayout = 0;
            int IsChartOfAccount = 0;


            // check filename header: the layout and the company name are found as in Form4.
            var lines = System.IO.File.ReadLines(import_file, Encoding.GetEncoding(950));
            // File.ReadLines is lazy, so this loop reads only the header lines, and each later
            // enumeration of lines (the Count and the second loop) opens the file again from its
            // start.
            foreach (var line in lines)
            {
                // Blank lines are counted before being skipped, so the header positions below are
                // physical line numbers.
                Cnt++;
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                if (Cnt == 1)
                {
                    // Example: a first line starting " Date :" gives layout 2, "      Date :"
                    // further in gives 1, and a first line without a date, or a blank one, leaves
                    // 0, which is handled like 1.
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
                        CoName = line.Substring(17).Trim();
                    }
                }
                else
                {
                    if (Cnt == 4)
                    {
                        CoName = line.Trim();
                    }
                }
                if (((line.IndexOf("CHART OF ACCOUNT") > 0) || (line.IndexOf("會計科目表") > 0)))
                {
                    IsChartOfAccount = 1;
                }

                if (Cnt > 10)
                {
                    break;
                }

            }

            // Nothing has been written to the database before this return.
            if (IsChartOfAccount == 0)
            {
                MessageBox.Show(DacMsgTxt[10, lang] + import_file + DacMsgTxt[11, lang]);
                return Status;
            }

            // The first chart of accounts names the company; later files must name the same one.
            if (Database.ReadDataCoInfo(ref this.myDataSetCoInfo) == 0)
            {
                DataRow CoInfoD = this.myDataSetCoInfo.Tables[0].NewRow();
                CoInfoD[0] = 1;
                CoInfoD[1] = CoName;
                CoInfoD[2] = "";
                CoInfoD[3] = "";
                CoInfoD[4] = "";
                CoInfoD[5] = "";
                CoInfoD[6] = CrtDate;
                // The first argument true makes this an insert of row 1; later imports compare
                // against that stored name.
                Database.UpdateDataCoInfo(true, CoInfoD);
            }
            else if (CoName != this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString().Trim())
            {
                // The comparison is ordinal and case-sensitive on trimmed values; no account has
                // been written yet.
                MessageBox.Show(DacMsgTxt[12, lang] + import_file + DacMsgTxt[13, lang]);
                return 0;
            }

            progressBar1.Visible = true;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            // The bar starts at 5, and later values are applied only above 5, so it never moves
            // back.
            progressBar1.Value = 5;

            // Read the file
            Cnt = 0;
            if (netVersion.Substring(0, 6) == "No 4.5")
            {
                // With a fixed divisor of 200 the percentage can pass 100 on longer files;
                // Math.Min below caps it.
                RecCount = 200;
            }
            else
            {
                // Count reads the whole file again and counts blank lines too, matching how Cnt
                // advances.
                RecCount = System.Linq.Enumerable.Count(lines);
            }

            foreach (var line in lines)
            {
                // Cnt counts every line, so progress follows position in the file, not the number
                // of accounts.
                Cnt++;

                // Detail lines: account number in columns 1-10, name in 12-45, type letter at 47 and
                // balance type letter at 49. Header, column title and ruler lines are skipped.
                if ((line.Length >= 48) && (line.IndexOf("日期") <= 0) && (line.IndexOf("時間") <= 0) && (line.Substring(1, 7) != "Account") && (line.Substring(1, 4) != "會計科目") && (line.Substring(1, 7) != "-------"))
                {
                    // Reaching here needs a length of 48 or more, which keeps Substring(1, 10),
                    // (12, 34) and (47, 1) in range; a line whose columns 1 to 10 are blank is
                    // skipped.
                    COAcc_No = line.Substring(1, 10).Trim();
                    if (COAcc_No.Length == 0)
                    {
                        continue;
                    }
                    COAcc_Name = line.Substring(12, 34).Trim();
                    COAcc_Type = line.Substring(47, 1);
                    // A line of length 48 or 49 gets an empty balance type.
                    COAcc_BalType = (line.Length > 49) ? line.Substring(49, 1) : "";

                    Database.ReadDataCOAcc4(COAcc_No, ref this.myDataSetCOAcc);
                    // new_item is true only when no row exists for this account number, so
                    // re-importing an account updates its row instead of adding another.
                    bool new_item = (this.myDataSetCOAcc.Tables[0].Rows.Count == 0);
                    DataRow COAccD = this.myDataSetCOAcc.Tables[0].NewRow();
                    COAccD[0] = COAcc_No;
                    COAccD[1] = COAcc_Name;
                    COAccD[2] = "";
                    COAccD[4] = COAcc_BalType;
                    COAccD[5] = "";
                    COAccD[6] = CrtDate;
                    COAccD[7] = "";
                    // The balance-sheet reports group by BSType, the profit-and-loss reports take
                    // AccType I and E.
                    switch (COAcc_Type)
                    {
                        case "A": COAccD[3] = "B"; COAccD[8] = "Asset"; break;
                        case "L": COAccD[3] = "B"; COAccD[8] = "Liability"; break;
                        case "C": COAccD[3] = "B"; COAccD[8] = "Capital"; break;
                        case "I":
                        case "E": COAccD[3] = COAcc_Type; COAccD[8] = ""; break;
                        // Any other letter, including lower case or a space, skips the line:
                        // nothing is written, RecNo is not counted and the bar does not move.
                        default: continue;
                    }
                    Status = Database.UpdateDataCOAcc(new_item, COAccD);

                    // RecNo is incremented whatever status UpdateDataCOAcc returned.
                    this.RecNo++;

                    // progress bar
                    W_Cent = (Convert.ToDouble(Cnt) / Convert.ToDouble(RecCount)) * 100;
                    if (W_Cent > 5)
                    {
                        this.progressBar1.Value = Convert.ToInt32(Math.Min(W_Cent, 100));
                    }
                }

            }


            progressBar1.Value = 100;
            progressBar1.Visible = false;

            // update free Registration
            if (this.isRegSuccess == 0)
            {
                // Only a form that found no registration at Load updates the row, and only when
                // the reread succeeds and column 7 is 0.
                Status = Database.ReadDataRegistration(ref this.myDataSetRegistration);
                if ((Status == 1) && ((int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0))
                {
                    DataRow ProdMonthD = this.myDataSetRegistration.Tables[0].NewRow();
                    ProdMonthD[0] = 1;
                    ProdMonthD[1] = 0;
                    ProdMonthD[2] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                    ProdMonthD[3] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                    // Column 4 is incremented, for example 3 becomes 4; column 6 takes the import
                    // time and the other columns are copied.
                    ProdMonthD[4] = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[4] + 1;
                    ProdMonthD[5] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[5];
                    ProdMonthD[6] = CrtDate;
                    ProdMonthD[7] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                    ProdMonthD[8] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[8];
                    Status = Database.UpdateDataRegistration(false, ProdMonthD);
                }
            }
            // Once the import loop has run the result is 1, whatever the individual database calls
            // returned.
            Status = 1;

            return Status;
        }


    }
 }
