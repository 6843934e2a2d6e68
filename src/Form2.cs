/*
 * Imports a DacEasy income statement text report into the profit-and-loss balance store for one
 * month. The dialog collects a file path, and OK hands it to import_is, which reads the file twice
 * with code page 950. The first pass checks the opening lines for an income statement title and
 * the company name on record; the second takes account, description and amount from fixed columns
 * into staged rows. Nothing is written until the second pass ends; then that month's existing
 * balances are deleted and the staged rows inserted. Form2_Load must run first, since it creates
 * Database and Settings and sets lang.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

using WindowsFormsApplication5.Models;

namespace WindowsFormsApplication5
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Message table indexed from 1 on both axes: the row is the message number used in calls
        /// below, and the column is the language (1 English, 2 Traditional Chinese, 3 Simplified
        /// Chinese), chosen by lang.
        /// </summary>
        public string[,] DacMsgTxt = new string[21, 4];
        public string CrLf = "\r\n";		

	/// <summary>
	/// The Form0 passed in is kept so that closing this dialog can show it again.
	/// </summary>
	public Form2(Form0 Form0)
        {
		InitializeComponent();
		
            this.Form0 = Form0;

            this.DacMsgTxt[1, 1] = "Import Data From DacEasy";
            this.DacMsgTxt[1, 2] = "由 DacEasy 匯入資料";
            this.DacMsgTxt[1, 3] = "由 DacEasy 汇入资料";

            this.DacMsgTxt[2, 1] = "Income Statement File Name";
            this.DacMsgTxt[2, 2] = "損益表 檔案名稱";
            this.DacMsgTxt[2, 3] = "损益表 档案名称";

            this.DacMsgTxt[3, 1] = "Browse";
            this.DacMsgTxt[3, 2] = "瀏覽";
            this.DacMsgTxt[3, 3] = "浏览";

            this.DacMsgTxt[4, 1] = "OK";
            this.DacMsgTxt[4, 2] = "確定";
            this.DacMsgTxt[4, 3] = "确定";

            this.DacMsgTxt[5, 1] = "Exit";
            this.DacMsgTxt[5, 2] = "離開";
            this.DacMsgTxt[5, 3] = "离开";

            this.DacMsgTxt[6, 1] = "Warning: File ";
            this.DacMsgTxt[6, 2] = "警告：沒有檔案 ";
            this.DacMsgTxt[6, 3] = "警告：没有档案 ";

            this.DacMsgTxt[7, 1] = " does not exist ???";
            this.DacMsgTxt[7, 2] = " ???";
            this.DacMsgTxt[7, 3] = " ???";

            this.DacMsgTxt[8, 1] = "File ";
            this.DacMsgTxt[8, 2] = "檔案 ";
            this.DacMsgTxt[8, 3] = "档案 ";

            this.DacMsgTxt[9, 1] = "  records was imported !!!";
            this.DacMsgTxt[9, 2] = " 項資料已經匯入 !!!";
            this.DacMsgTxt[9, 3] = " 项资料已经汇入 !!!";

            this.DacMsgTxt[10, 1] = "Warning: File ";
            this.DacMsgTxt[10, 2] = "警告：檔案 ";
            this.DacMsgTxt[10, 3] = "警告：档案 ";

            this.DacMsgTxt[11, 1] = " is not a  INCOME STATEMENT report ??!";
            this.DacMsgTxt[11, 2] = " 不是損益表報表 ??!";
            this.DacMsgTxt[11, 3] = " 不是损益表报表 ??!";

            this.DacMsgTxt[12, 1] = "Warning: File ";
            this.DacMsgTxt[12, 2] = "警告：檔案 ";
            this.DacMsgTxt[12, 3] = "警告：档案 ";

            this.DacMsgTxt[13, 1] = " is difference Company Name  ??!";
            this.DacMsgTxt[13, 2] = " 公司名稱不相同 ??!";
            this.DacMsgTxt[13, 3] = " 公司名称不相同 ??!";

            this.DacMsgTxt[14, 1] = "Warning: Account No. ";
            this.DacMsgTxt[14, 2] = "警告：帳戶編號 ";
            this.DacMsgTxt[14, 3] = "警告：帐户编号 ";

            this.DacMsgTxt[15, 1] = " not found in Chart of Account ??!";
            this.DacMsgTxt[15, 2] = " 不存在於會計科目 ??!";
            this.DacMsgTxt[15, 3] = " 不存在于会计科目 ??!";

            this.DacMsgTxt[16, 1] = "Please import Chart of Account first ";
            this.DacMsgTxt[16, 2] = "請先匯入會計科目 ";
            this.DacMsgTxt[16, 3] = "请先汇入会计科目 ";

	    this.DacMsgTxt[17, 1] = "Warning: Please Registration First  !!!";
            this.DacMsgTxt[17, 2] = "警告：請先註冊 !!!";
            this.DacMsgTxt[17, 3] = "警告：请先注册 !!!";
        } // End of Public Form2()

	public Form0 Form0;
	public Models.DatabaseAccess Database;
	public Models.XmlSettingsHelper Settings;
	public string netVersion;
        public DataSet myDataSetCoInfo;
	public DataSet myDataSetRegistration;
        public DataSet myDataSetCOAcc;
        public DataSet myDataSetPLBal;
	public int lang;
	public int isRegSuccess;
	public int RecNo;

	private void Form2_Load(object sender, EventArgs e)
        {
            Database = new WindowsFormsApplication5.Models.DatabaseAccess();
            Settings = new WindowsFormsApplication5.Models.XmlSettingsHelper();

            // The configuration is read and the connection opened before any query below,
            // including the registration read in this method and every call made by import_is.
            Database.ReadConfig();
            Database.connectdb();

            netVersion = Settings.Get45or451FromRegistry();
            // lang comes from the "lang" key in DDR.xml and is used directly as the DacMsgTxt
            // column, so only 1, 2 or 3 give a message.
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            label1.Text = DacMsgTxt[1, lang];
            label2.Text = DacMsgTxt[2, lang];
	    button1.Text = DacMsgTxt[3, lang];
            ok_but.Text = DacMsgTxt[4, lang];
            cancel_but.Text = DacMsgTxt[5, lang];
            progressBar1.Visible = false;
			// isRegSuccess is set only when the registration read returns 1; otherwise it keeps
			// its default of 0, which later makes import_is try to update the registration row.
			if (Database.ReadDataRegistration(ref this.myDataSetRegistration)==1)
        		{
				this.isRegSuccess = (int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
			} // end if

			if (this.isRegSuccess == 0 && (int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
			{
				System.Windows.Forms.MessageBox.Show(DacMsgTxt[17, lang]);
			} // end if
        } // End of private void Form2_Load()

	private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether from Cancel or the window's close box.
            this.Form0.Show();
        } // End of private void Form2_FormClosing

	
	private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = "";
            ofd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects "All files (*.*)".
            ofd.FilterIndex = 2;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Only the path is copied; the file is not opened until OK.
                    textBox1.Text = ofd.FileName;
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + exc.Message);
                } // end try
            } // end if
        } // end private void button1_Click

        private void ok_but_Click(object sender, EventArgs e)
        {
            string import_file = "";
            int rtnCode;

            // A blank or all-space path returns without any message.
            if (this.textBox1.Text.Trim().Length == 0)
            {
                return;
            } // end if

            import_file = this.textBox1.Text.ToString();

            if (!System.IO.File.Exists(import_file))
            {
	        MessageBox.Show(DacMsgTxt[6, lang] + import_file + DacMsgTxt[7, lang]);
                return;
            } // end if
	   
	    // Reset because import_is adds one to this.RecNo for each staged row; the success message
	    // shows that count.
	    this.RecNo = 0;
            Cursor.Current = Cursors.WaitCursor;
            rtnCode = import_is(import_file);
            Cursor.Current = Cursors.Default;

            if (rtnCode == 1)
            {
                MessageBox.Show(DacMsgTxt[8, lang] + import_file + " , " + this.RecNo.ToString() + DacMsgTxt[9, lang]);
            } // end if
        } // End of Private void ok_but_Click

        private void cancel_but_Click(object sender, EventArgs e)
        {
            this.Close();
        } // End of Private void cancel_but_Click

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus to the next control in tab order, as Tab would.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                SendKeys.Send("{TAB}");
            } // end if
        } // End of textBox1_KeyPress for enter button

	// import DacEasy "Income Statement.txt"

	public int import_is(string import_file)
	{
		// Returns 1 when the import finishes and 0 when it is refused for a wrong report type, a
		// different company or an unknown account.
		int rtnCode = 0;
		// This local counts physical file lines and is separate from the field this.RecNo, which
		// counts staged rows.
		int RecNo = 0;
		int i = 300;
	        double p = 0;

		string col_1 = "";
		string col_2 = "";
		string col_3 = "";
		string PL_dt = "";

		double col_68 = 0;
		DateTime ImportDateTime;
		string co_name = "";


		// This reader is never read from; the file is read through File.ReadLines and this handle
		// is closed where the import ends.
		System.IO.StreamReader InpFile = new System.IO.StreamReader(@import_file, 
		               System.Text.Encoding.GetEncoding(950), true);

		ImportDateTime  =  DateTime.Now;

		int header_layout = 0;
		int found_is = 0;
		int found_is_lnNo = 0;
		int old_month = 0;
		System.Collections.Generic.List<DataRow> new_rows = new System.Collections.Generic.List<DataRow>();

		RecNo = 0;
		foreach (string line in System.IO.File.ReadLines(import_file,System.Text.Encoding.GetEncoding(950)))
		{
			RecNo += 1;
			if (line.Trim().Length == 0) 
			{
				continue;
			} // end if

			if (RecNo == 1)
			{
				if ((line.IndexOf("日期:") > 0 || line.IndexOf("Date :") > 0))
				{
				   // A leading space sits before the label only in the two-line header layout;
				   // header_layout = 2 selects reading the company name from line 2, otherwise
				   // from line 4.
				   if (line.Substring(0,4) == " 日期:" || line.Substring(0,7) == " Date :")
				   {
					header_layout = 2;
				   }
                                   else
                                   {
                                        header_layout = 1;
                                   } // end if
				} // end if
			}
			else
			{
				if (header_layout == 2)
				{
					if (RecNo == 2)
					{
						co_name = line;
						co_name = co_name.Substring(17); 
							// remove col (1-16) blank space of text file
						co_name = co_name.TrimStart();
						co_name = co_name.Trim();
					} // end if
				} else
				{
					if (RecNo == 4)
					{
						co_name = line;
						co_name = co_name.TrimStart();
						co_name = co_name.Trim();
					} // end if
				} // end if

				// When the title occurs on more than one line, found_is_lnNo keeps the last one;
				// the line after it is read as the report period in the second pass.
				if (line.IndexOf("INCOME STATEMENT") > 0 || line.IndexOf("損益表") > 0)
				{
					found_is = 1;
					found_is_lnNo = RecNo;
				} // end if

				if (RecNo > 10)
				{
					break;
				} // end if 	
			} // end if
		} // end foreach	

		if (found_is == 0)
		{
			MessageBox.Show(DacMsgTxt[10, lang] + import_file + DacMsgTxt[11, lang]);	
			InpFile.Close();
			return rtnCode;
		} // end if

		this.Database.ReadDataCoInfo(ref this.myDataSetCoInfo);
		// The company name must equal the trimmed second column of the first company-info row
		// exactly, including case.
		if (co_name != this.myDataSetCoInfo.Tables[0].Rows[0].ItemArray[1].ToString().Trim())
		{
			MessageBox.Show(DacMsgTxt[12, lang] + import_file + DacMsgTxt[13, lang]);	
			InpFile.Close();
			return 0;
		} // end if



		this.progressBar1.Visible = true;
		this.progressBar1.Minimum = 0;
		this.progressBar1.Maximum = 100;
		progressBar1.Value = 5;


		RecNo = 0;

	// The line count i is the denominator for the progress percentage; when netVersion begins with
	// "No 4.5" a fixed 200 is used instead of counting lines.
	if (this.netVersion.Substring(0,6) == "No 4.5")
		{
			i=200;
		}
		else
		{
			RecNo = 0;
	   		i = System.IO.File.ReadLines(import_file,System.Text.Encoding.GetEncoding(950)).Count();
		}

		foreach (string line in System.IO.File.ReadLines(import_file,System.Text.Encoding.GetEncoding(950)))

		{
			// Incremented before the blank-line skip, so RecNo matches the physical line number
			// and found_is_lnNo+1 finds the period line.
			RecNo += 1;

			if (line.Trim().Length == 0) { continue; };

			if (RecNo == (found_is_lnNo+1))
			{
				PL_dt = line;
				if (PL_dt.IndexOf("To") > 0 || PL_dt.IndexOf("至") > 0)
				{
					if (PL_dt.IndexOf("To") > 0)
					{
					   // The offsets skip the marker and one following character. If both markers
					   // occur, the 至 cut is applied to what the To cut left.
					   PL_dt = PL_dt.Substring(PL_dt.IndexOf("To")+3);
					}
					if (PL_dt.IndexOf("至") > 0)
					{
					   PL_dt = PL_dt.Substring(PL_dt.IndexOf("至")+2);
					}
					PL_dt = PL_dt.TrimStart();
					PL_dt = PL_dt.Trim();
					// The period end must be in dd/MM/yy form, or ParseExact throws.
					PL_dt = DateTime.ParseExact(PL_dt,"dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
					// Reduces the date to the first of its month in yyyyMM01 form: yyyy-MM-dd
					// gives its four year digits, then the two month digits from position 5, then
					// "01".
					PL_dt = PL_dt.Substring(0,4) + PL_dt.Substring(5,2) + "01";

               				// Existing balances for that month are deleted once the whole file
               				// has been read, just before the new ones are written, so
               				// re-importing the same month replaces rather than duplicates it.
               				rtnCode = Database.ReadDataPLBal2(PL_dt, ref this.myDataSetPLBal);
				        if (rtnCode == 1)
				        {
						old_month = 1;
				        } // end if
				} // end if
			}; // end if

			// Lines shorter than 68 characters cannot hold an amount and are skipped, along with
			// column-header and dashed rule lines.
			if (line.Length < 68) { continue; };
			if (line.Substring(1,7) == "Account" || line.Substring(1,4) == "會計科目") { continue; };
			if (line.Substring(1,7) == "-------" ) { continue; } ;
	


			// The account number is columns 1 to 10 and the description columns 14 to 48; a blank
			// account field means no account row.
			col_1 = line.Substring(1,10);
			if (col_1.Trim().Length == 0) { continue; };

			col_2 = line.Substring(14,35);
			col_2 = col_2.TrimStart();

			// The amount is columns 68-85, or as much of them as a shorter line holds.
			col_3 = line.Substring(68, Math.Min(18, line.Length - 68));

			if (col_3.Trim().Length > 0)
			{
				col_3 = col_3.TrimStart();
				col_3 = col_3.Trim();

				// Non-numeric and zero amounts are skipped, so only accounts with a balance are
				// staged.
				if (this.Settings.IsNumeric(col_3))
				{
					col_68 = Convert.ToDouble(col_3);
					if (col_68 != 0)
					{
					Database.ReadDataCOAcc4(col_1, ref this.myDataSetCOAcc);
					// One unknown account stops the import before anything is written, so the
					// month keeps its old balances.
					if ( this.myDataSetCOAcc.Tables[0].Rows.Count == 0)
					{
						MessageBox.Show(DacMsgTxt[14, lang] + col_1 + 
							DacMsgTxt[15, lang] + this.CrLf +
							DacMsgTxt[16, lang]);
						this.progressBar1.Visible = false;
						InpFile.Close();
			                        return 0;
					} // end if

	                   		// Read again so NewRow takes its column layout from the balance table;
	                   		// the return code is not checked here.
	                   		rtnCode = Database.ReadDataPLBal2(PL_dt, ref this.myDataSetPLBal);

					DataRow PLBal = this.myDataSetPLBal.Tables[0].NewRow();
                        		// Staged columns in order: account number, description, month key,
                        		// amount, and the import time shared by every row of this run.
                        		PLBal[0] = col_1;
                        		PLBal[1] = col_2;
                        		PLBal[2] = PL_dt; 
                        		PLBal[3] = col_68;
                        		PLBal[4] = ImportDateTime; 
                        		new_rows.Add(PLBal);
	
					this.RecNo += 1;

				        p = Convert.ToDouble(RecNo) / Convert.ToDouble(i)  * 100;
				        if (p >= 10 && p <= 11) { progressBar1.Value = Convert.ToInt32(p); } ;
				        if (p >= 30 && p <= 31) { progressBar1.Value = Convert.ToInt32(p); } ;
				        if (p >= 50 && p <= 51) { progressBar1.Value = Convert.ToInt32(p); } ;
				        if (p >= 70 && p <= 71) { progressBar1.Value = Convert.ToInt32(p); } ;
				        if (p > 90 ) { progressBar1.Value = Convert.ToInt32(Math.Min(p, 100)); } ;

					} // end if
				} // end if
			}; // end if
		} // end foreach	

		InpFile.Close();
		// old_month is set only when a balance for the month was found at the period line, so a
		// month with no earlier balances has nothing to delete.
		if (old_month == 1)
		{
			rtnCode = Database.DeleteDataPLBal(PL_dt);
		} // end if
		foreach (DataRow PLBal in new_rows)
		{
			Database.UpdateDataPLBal(true, PLBal);
		} // end foreach
		progressBar1.Value = 100;
		progressBar1.Visible = false;

		if (this.isRegSuccess == 0)
        	{
			rtnCode = this.Database.ReadDataRegistration(ref this.myDataSetRegistration);
                       // Only rows whose column 7 is 0 are counted; Form2_Load warns when column 7
                       // is 1.
                       if (rtnCode == 1 && (int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 0)
                       {
                            // The new registration row copies the first row but sets columns 0 and
                            // 1 to 1 and 0, adds 1 to column 4 and stamps column 6 with this
                            // import's time.
                            DataRow myRegistration = this.myDataSetRegistration.Tables[0].NewRow();
                            myRegistration[0] = 1;
                            myRegistration[1] = 0;
                            myRegistration[2] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                            myRegistration[3] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                            myRegistration[4] = (int)this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[4] + 1;
                            myRegistration[5] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[5];
                            myRegistration[6] = ImportDateTime; 
                            myRegistration[7] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                            myRegistration[8] = this.myDataSetRegistration.Tables[0].Rows[0].ItemArray[8];
                            this.Database.UpdateDataRegistration(false, myRegistration);
                       } // end if
		} //end if
	
		rtnCode = 1;
		return rtnCode;
	} // end of import_is
    } // end of public partial class Form2 : Form
} // end of namespace WindowsFormsApplication5
