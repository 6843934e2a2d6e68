/*
 * Main window of a WinForms accounting tool. On load it makes sure its XML and config files exist,
 * opens the database through DatabaseAccess, runs sysUpgrade when the stored version differs, and
 * translates the menu from the DacMsgTxt table. It then checks the single registration row and may
 * stop the program. Menu items and clickable picture tiles open the import, report, setting and
 * registration forms and hide this one, passing it to them; the tile handlers just call the
 * matching menu handlers. Backup and restore copy the database and two support files to and from
 * the bkup folder. The fields lang and PageNo hold the state the other methods share: lang picks
 * the text column, and PageNo picks the tile layout.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WindowsFormsApplication5.Models;

namespace WindowsFormsApplication5
{
    public partial class Form0 : Form
    {
        /// <summary>
        /// Created in Form0_Load and used by sysUpgrade, the registration check and Clear All Data.
        /// It is public, so every form opened from here with this instance can reach it.
        /// </summary>
        public DatabaseAccess Database;
        public XmlSettingsHelper Settings;
        public string netVersion;
        public string DBName;
        public DataSet myDataSetCoInfo;
        public DataSet myDataSetRegistration;
        public int isRegSuccess;

        /// <summary>
        /// Rows are message ids 1 to 31 and columns are language codes 1 to 3, picked by lang. Row
        /// 0, column 0 and rows 32 to 40 are never filled and stay null. For example, DacMsgTxt[2,
        /// 3] is the third-language label of the Report menu.
        /// </summary>
        public string[,] DacMsgTxt = new string[41, 4];
        /// <summary>
        /// Compared as a number both with the contents of version.log, to decide on sysUpgrade, and
        /// with column 8 of the registration row, to decide whether an unregistered copy may start.
        /// </summary>
        public string version = "1.35";
        public string old_version = "0";
        /// <summary>
        /// The default is replaced in Form0_Load by the value in DDR.xml. Only 1 to 3 give text: 0
        /// sets every label to null, and 4 or more throws IndexOutOfRangeException on the first
        /// lookup.
        /// </summary>
        public int lang = 2;
        /// <summary>
        /// Only the arrow-label handlers change this, and they keep it at 1 or 2. Tile_show ignores
        /// any other value apart from showing Tile_M01.
        /// </summary>
        public int PageNo = 1;

        /// <summary>
        /// InitializeComponent sets the English designer captions first; the strings filled in here
        /// are applied only later, in Form0_Load. Entries written with "&amp;&amp;" show as a
        /// single ampersand in a menu item instead of marking a mnemonic key.
        /// </summary>
        public Form0()
        {
            InitializeComponent();
            DacMsgTxt[1, 1] = "A. Import";
            DacMsgTxt[1, 2] = "A. 匯入";
            DacMsgTxt[1, 3] = "A. 汇入";

            DacMsgTxt[2, 1] = "B. Report";
            DacMsgTxt[2, 2] = "B. 報表";
            DacMsgTxt[2, 3] = "B. 报表";

            DacMsgTxt[3, 1] = "1. Settings";
            DacMsgTxt[3, 2] = "1. 設定";
            DacMsgTxt[3, 3] = "1. 设定";

            DacMsgTxt[4, 1] = "5. Clear All Data";
            DacMsgTxt[4, 2] = "5. 清除所有資料";
            DacMsgTxt[4, 3] = "5. 清除所有资料";

            DacMsgTxt[5, 1] = "2. Backup";
            DacMsgTxt[5, 2] = "2. 備份";
            DacMsgTxt[5, 3] = "2. 备份";

            DacMsgTxt[6, 1] = "3. Restore";
            DacMsgTxt[6, 2] = "3. 恢復";
            DacMsgTxt[6, 3] = "3. 恢复";

            DacMsgTxt[7, 1] = "1. About";
            DacMsgTxt[7, 2] = "1. 關於";
            DacMsgTxt[7, 3] = "1. 关于";

            DacMsgTxt[8, 1] = "C. Utilities";
            DacMsgTxt[8, 2] = "C. 系統工具";
            DacMsgTxt[8, 3] = "C. 系统工具";

            DacMsgTxt[9, 1] = "5. Balance Sheet - Month";
            DacMsgTxt[9, 2] = "5. 資產負債表 - 月";
            DacMsgTxt[9, 3] = "5. 资产负债表 - 月";

            DacMsgTxt[10, 1] = "1. P && L - Month";
            DacMsgTxt[10, 2] = "1. 損益表 - 月";
            DacMsgTxt[10, 3] = "1. 损益表 - 月";

            DacMsgTxt[11, 1] = "2. Exit";
            DacMsgTxt[11, 2] = "2. 離開";
            DacMsgTxt[11, 3] = "2. 离开";

            DacMsgTxt[12, 1] = "Warning: Do you want to Clear all DATA ???";
            DacMsgTxt[12, 2] = "警告: 是否清除全部資料 ???";
            DacMsgTxt[12, 3] = "警告: 是否清除全部资料 ???";

            DacMsgTxt[13, 1] = "Backup Complete !!!";
            DacMsgTxt[13, 2] = "完成備份 !!!";
            DacMsgTxt[13, 3] = "完成备份 !!!";

            DacMsgTxt[14, 1] = "Restore Complete !!!";
            DacMsgTxt[14, 2] = "恢復完成 !!!";
            DacMsgTxt[14, 3] = "恢复完成 !!!";

            DacMsgTxt[15, 1] = "Do you want to Restore data ?!!";
            DacMsgTxt[15, 2] = "恢復資料 ?!!";
            DacMsgTxt[15, 3] = "恢复资料 ?!!";

            DacMsgTxt[16, 1] = "Warning: No Data to restore !!!";
            DacMsgTxt[16, 2] = "沒有資料 恢復 !!!";
            DacMsgTxt[16, 3] = "沒有资料 恢复 !!!";

            DacMsgTxt[17, 1] = "Version : ";
            DacMsgTxt[17, 2] = "版本 : ";
            DacMsgTxt[17, 3] = "版本 : ";

            DacMsgTxt[18, 1] = "1. Chart of Account";
            DacMsgTxt[18, 2] = "1. 會計科目 ";
            DacMsgTxt[18, 3] = "1. 会计科目";

            DacMsgTxt[19, 1] = "2. Balance Sheet";
            DacMsgTxt[19, 2] = "2. 資產負債表";
            DacMsgTxt[19, 3] = "2. 资产负债表";

            DacMsgTxt[20, 1] = "3. Income Statement";
            DacMsgTxt[20, 2] = "3. 損益表";
            DacMsgTxt[20, 3] = "3. 损益表";

            DacMsgTxt[21, 1] = "4. Registration";
            DacMsgTxt[21, 2] = "4. 註冊";
            DacMsgTxt[21, 3] = "4. 注册";

            DacMsgTxt[22, 1] = "6. Balance Sheet - Quarter";
            DacMsgTxt[22, 2] = "6. 資產負債表 - 季";
            DacMsgTxt[22, 3] = "6. 资产负债表 - 季";

            DacMsgTxt[23, 1] = "2. P && L - Quarter";
            DacMsgTxt[23, 2] = "2. 損益表 - 季";
            DacMsgTxt[23, 3] = "2. 损益表 - 季";

            DacMsgTxt[24, 1] = "8. Balance Sheet Compare with 2 Year End";
            DacMsgTxt[24, 2] = "8. 資產負債表 - 比較兩個年度狀況";
            DacMsgTxt[24, 3] = "8. 资产负债表 - 比较两个年度状况";

            DacMsgTxt[25, 1] = "4. P && L Compare with 2 Year End";
            DacMsgTxt[25, 2] = "4. 損益表 - 比較兩個年度狀況";
            DacMsgTxt[25, 3] = "4. 损益表 - 比较两个年度状况";

            DacMsgTxt[26, 1] = "7. Balance Sheet Compare with 2 Quarter";
            DacMsgTxt[26, 2] = "7. 資產負債表 - 比較兩個季度狀況";
            DacMsgTxt[26, 3] = "7. 资产负债表 - 比较两个季度状况";

            DacMsgTxt[27, 1] = "3. P && L Compare with 2 Quarter";
            DacMsgTxt[27, 2] = "3. 損益表 - 比較兩個季度狀況";
            DacMsgTxt[27, 3] = "3. 损益表 - 比较两个季度状况";

            DacMsgTxt[28, 1] = "D. Help";
            DacMsgTxt[28, 2] = "D. 提示";
            DacMsgTxt[28, 3] = "D. 提示";

            DacMsgTxt[29, 1] = "Warning: Please Registration First  !!!";
            DacMsgTxt[29, 2] = "警告：請先註冊 !!!";
            DacMsgTxt[29, 3] = "警告：请先注册 !!!";

            DacMsgTxt[30, 1] = "Do you want to Backup data ?!!";
            DacMsgTxt[30, 2] = "備份資料 ?!!";
            DacMsgTxt[30, 3] = "备份资料 ?!!";

            DacMsgTxt[31, 1] = "Warning: unregistered version cannot be upgrade system  !!!";
            DacMsgTxt[31, 2] = "警告：未註冊用戶, 不能更新系統 !!!";
            DacMsgTxt[31, 3] = "警告：未注册用户, 不能更新系统 ?!!";
        }

        /// <summary>
        /// The startup steps depend on their order: DDR.xml must exist before lang is read, both
        /// config files must exist before the database is created, and the database must be
        /// connected before sysUpgrade and the registration read.
        /// </summary>
        private void Form0_Load(object sender, EventArgs e)
        {
            int doInt = 0;
            Settings = new XmlSettingsHelper();
            // This runs before the existence check below, which copies DDR.bk to DDR.xml when
            // DDR.xml is missing.
            Settings.CreateXML("DDR.bk");

            string path;
            int i;

            if (!File.Exists("DDR.xml")) File.Copy("DDR.bk", "DDR.xml", true);
            // This is checked again after the copy. If DDR.xml still does not exist, the form
            // shows a message and the process ends.
            if (!File.Exists("DDR.xml"))
            {
                MessageBox.Show("no xml File !!!", "DDR");
                Close();
                Environment.Exit(Environment.ExitCode);
                return;
            }

            netVersion = Settings.Get45or451FromRegistry();
            // Convert.ToInt32 throws FormatException if the stored value is not an integer. Any
            // integer it returns is used directly as a column index of DacMsgTxt.
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            DBName = "DDRCo";

            // The missing-database flag is taken before DatabaseAccess is created or connected, so
            // it reflects the state of the files at startup.
            if (!File.Exists(DBName + ".db")) doInt = 1;
            // Config.bk is required even when Config.xml already exists; without it the program
            // exits here.
            if (!File.Exists("Config.bk"))
            {
                MessageBox.Show("Error: no Config file 2 !!!", "DDR");
                Close();
                Environment.Exit(Environment.ExitCode);
                return;
            }
            if (!File.Exists("Config.xml")) File.Copy("Config.bk", "Config.xml", true);
            if (!File.Exists("Config.xml"))
            {
                MessageBox.Show("Error: no Config file !!!", "DDR");
                Close();
                Environment.Exit(Environment.ExitCode);
                return;
            }

            // The database is only reached once both DDR.xml and Config.xml are in place.
            Database = new DatabaseAccess();
            Database.ReadConfig();
            Database.connectdb();

            // check version
            if (File.Exists("version.log")) old_version = File.ReadAllText("version.log");
            // A missing DDRCo.db forces old_version to "0", so sysUpgrade runs even when
            // version.log still holds "1.35".
            if (doInt == 1) old_version = "0";
            // The test is inequality, so a lower stored version also upgrades. For example, if
            // version.log holds "1.40", then 1.35 != 1.40, so sysUpgrade runs and version.log is
            // rewritten as "1.35".
            if (Convert.ToDouble(version) != Convert.ToDouble(old_version))
            {
                sysUpgrade();
                // version.log is written only after sysUpgrade returns. If the upgrade throws, the
                // old value remains and the upgrade is tried again on the next start.
                File.WriteAllText("version.log", version);
            }

            // The optional CoBg.gif file in the working folder replaces the designer's background
            // image.
            if (File.Exists("CoBg.gif")) pictureBox1.Image = Image.FromFile(@"CoBg.gif");

            // Create Directory for backup & import file
            path = "bkup"; if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            // These folders are created at every start, so the backup target and the three import
            // subfolders already exist before any menu action uses them.
            path = "import"; if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            path = "import\\CHART OF ACCOUNT"; if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            path = "import\\BALANCE SHEET"; if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            path = "import\\PROFIT & LOSS"; if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            path = "export"; if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            // Menu
            toolStripMenuItemA.Text = DacMsgTxt[1, lang];
            IChartofAccountToolStripMenuItem.Text = DacMsgTxt[18, lang];
            IBalanceSheettoolStripMenuItem.Text = DacMsgTxt[19, lang];
            IincomeStatementToolStripMenuItem.Text = DacMsgTxt[20, lang];
            toolStripMenuItemB.Text = DacMsgTxt[2, lang];
            RPLbyMonthToolStripMenuItem.Text = DacMsgTxt[10, lang];
            RPLbyQuarterToolStripMenuItem.Text = DacMsgTxt[23, lang];
            RCPLbyQuarterToolStripMenuItem.Text = DacMsgTxt[27, lang];
            RCPLbyYearToolStripMenuItem.Text = DacMsgTxt[25, lang];
            RBSbyMonthtoolStripMenuItem.Text = DacMsgTxt[9, lang];
            RBSbyQuarterToolStripMenuItem.Text = DacMsgTxt[22, lang];
            RCBSbyQuarterToolStripMenuItem.Text = DacMsgTxt[26, lang];
            RBSLbyYearToolStripMenuItem.Text = DacMsgTxt[24, lang];
            toolStripMenuItemC.Text = DacMsgTxt[8, lang];
            settingToolStripMenuItem.Text = DacMsgTxt[3, lang];
            clearAllDataToolStripMenuItem.Text = DacMsgTxt[4, lang];
            backupToolStripMenuItem.Text = DacMsgTxt[5, lang];
            restoreToolStripMenuItem.Text = DacMsgTxt[6, lang];
            registerToolStripMenuItem.Text = DacMsgTxt[21, lang];
            HelptoolStripMenuItem.Text = DacMsgTxt[28, lang];
            aboutToolStripMenuItem.Text = DacMsgTxt[7, lang];
            exitToolStripMenuItem.Text = DacMsgTxt[11, lang];

            // Tile
            Tile_show();

            // Check Register status
            i = Database.ReadDataRegistration(ref myDataSetRegistration);
            if (i == 1)
            {
                // Column 1 is cast directly to int; a nonzero value skips every check below,
                // including the final warning.
                isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
                if (isRegSuccess == 0)
                {
                    int curl = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                    int curc = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5];
                    // For example, curl 9 with curc 0 passes the test, and so does curl 0 with
                    // curc 11. Curl 8 with curc 10 does not.
                    if (curl > 8 || curc > 10) // TO REGISTER USER MODE
                    {
                        // The replacement row keeps columns 2 to 6 and 8 from the stored row, sets
                        // column 0 to 1, column 1 to 0 and column 7 to 1, and is saved with the
                        // first argument false.
                        DataRow r = myDataSetRegistration.Tables[0].NewRow();
                        r[0] = 1;
                        r[1] = 0;
                        r[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                        r[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                        r[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                        r[5] = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5];
                        r[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                        r[7] = 1;
                        r[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();

                        Database.UpdateDataRegistration(false, r);
                    }

                    // A blank column 8 goes to the else branch, which stamps the current version
                    // instead of comparing.
                    if (myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString().Trim().Length > 0)
                    {
                        // For example, a stored "1.30" gives 1.35 > 1.30: column 8 is reset to
                        // "1.0", message 31 is shown, and the process ends. A stored "1.35" or
                        // higher lets startup continue.
                        if (Convert.ToDouble(version) > Convert.ToDouble(myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString()))
                        {
                            DataRow r = myDataSetRegistration.Tables[0].NewRow();
                            r[0] = 1;
                            r[1] = 0;
                            r[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                            r[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                            r[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                            r[5] = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5];
                            r[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                            r[7] = 1;
                            r[8] = "1.0";
                            Database.UpdateDataRegistration(false, r);
                            MessageBox.Show(DacMsgTxt[31, lang]);
                            Close();
                            Environment.Exit(Environment.ExitCode);
                            return;
                        }
                    }
                    else
                    {
                        // This branch keeps the stored column 7 value, unlike the two rows built
                        // above, and only writes the current version into column 8.
                        DataRow r1 = myDataSetRegistration.Tables[0].NewRow();
                        r1[0] = 1;
                        r1[1] = 0;
                        r1[2] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2];
                        r1[3] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3];
                        r1[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
                        r1[5] = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[5];
                        r1[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
                        r1[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
                        r1[8] = version;
                        Database.UpdateDataRegistration(false, r1);
                    }
                }
            }
            else
            {
                // The fresh row starts with empty strings and zero counters and the current
                // version. Column 6 is left unset, and the first argument passed is true.
                DataRow r2 = myDataSetRegistration.Tables[0].NewRow();
                r2[0] = 1;
                r2[1] = 0;
                r2[2] = "";
                r2[3] = "";
                r2[4] = 0;
                r2[5] = 0;
                r2[7] = 0;
                r2[8] = version;
                Database.UpdateDataRegistration(true, r2);
            }

            // The i == 1 test comes first, so row 0 is never indexed after the fresh-row branch.
            // Column 7 is read from the row as it was loaded into myDataSetRegistration, not from
            // the rows built above.
            if (i == 1 && isRegSuccess == 0 && (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[7] == 1)
                MessageBox.Show(DacMsgTxt[29, lang]);
        }

        /// <summary>
        /// Every navigation handler follows the same pattern: it creates the target form with this
        /// instance, shows it, and hides Form0. The main form stays alive with all its fields set.
        /// </summary>
        private void IChartofAccountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form1 f = new Form1(this);
            f.Show();
            this.Hide();
        }

        private void IBalanceSheettoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form4 f = new Form4(this);
            f.Show();
            this.Hide();
        }

        private void IincomeStatementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form2 f = new Form2(this);
            f.Show();
            this.Hide();
        }

        private void RPLbyMonthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPLMonth f = new FormPLMonth(this);
            f.Show();
            this.Hide();
        }

        private void RPLbyQuarterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPLQuarter f = new FormPLQuarter(this);
            f.Show();
            this.Hide();
        }

        private void RCPLbyQuarterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPL2Quarter f = new FormPL2Quarter(this);
            f.Show();
            this.Hide();
        }

        private void RCPLbyYearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPL2Year f = new FormPL2Year(this);
            f.Show();
            this.Hide();
        }

        private void RBSbyMonthtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormBSMonth f = new FormBSMonth(this);
            f.Show();
            this.Hide();
        }

        private void RBSbyQuarterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormBSQuarter f = new FormBSQuarter(this);
            f.Show();
            this.Hide();
        }

        private void RCBSbyQuarterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormBS2Quarter f = new FormBS2Quarter(this);
            f.Show();
            this.Hide();
        }

        private void RBSLbyYearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormBS2Year f = new FormBS2Year(this);
            f.Show();
            this.Hide();
        }

        private void settingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form6 f = new Form6(this);
            f.Show();
            this.Hide();
        }

        /// <summary>
        /// The five Database calls run in this fixed order only when the user answers Yes; No does
        /// nothing.
        /// </summary>
        private void clearAllDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(DacMsgTxt[12, lang], "DDR - Clear All DATA", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Database.ZipCoInfo();
                Database.ZipRegistration();
                Database.ZipCOAcc();
                Database.ZipPLBal();
                Database.ZipBSBal();
            }
        }

        /// <summary>
        /// DDRCo.db, DDR.xml and version.log are copied flat into bkup, overwriting any earlier
        /// backup.
        /// </summary>
        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path, srcFile, destFile;

            path = "bkup";

            if (MessageBox.Show(DacMsgTxt[30, lang], "DDR - Backup", MessageBoxButtons.YesNo) == DialogResult.No) return;

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            srcFile = DBName + ".db";
            destFile = path + "\\";
            // File.Copy throws if a source file is missing, for example version.log. Copies made
            // before the failure stay in bkup, and the completion message is not shown.
            File.Copy(srcFile, destFile + Path.GetFileName(srcFile), true);

            srcFile = "DDR.xml";
            destFile = path + "\\";
            File.Copy(srcFile, destFile + Path.GetFileName(srcFile), true);

            srcFile = "version.log";
            destFile = path + "\\";
            File.Copy(srcFile, destFile + Path.GetFileName(srcFile), true);

            MessageBox.Show(DacMsgTxt[13, lang], "DDR");
        }

        /// <summary>
        /// Restore copies the three files back from bkup into the working folder, overwriting the
        /// current ones.
        /// </summary>
        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path, srcFile, destFile;

            path = "bkup";

            if (MessageBox.Show(DacMsgTxt[15, lang], "DDR - Restore", MessageBoxButtons.YesNo) == DialogResult.No) return;

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            srcFile = path + "\\" + DBName + ".db";
            destFile = DBName + ".db";
            // Only the database file is checked. If DDR.xml or version.log is missing from bkup,
            // File.Copy throws after DDRCo.db has already been replaced.
            if (!File.Exists(srcFile))
            {
                MessageBox.Show(DacMsgTxt[16, lang], "DDR");
                return;
            }
            File.Copy(srcFile, destFile, true);

            srcFile = path + "\\DDR.xml";
            destFile = "DDR.xml";
            File.Copy(srcFile, destFile, true);

            srcFile = path + "\\version.log";
            destFile = "version.log";
            File.Copy(srcFile, destFile, true);

            MessageBox.Show(DacMsgTxt[14, lang], "DDR");
        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form7 f = new Form7(this);
            f.Show();
            this.Hide();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the translated "Version" label followed by the version field, for example
            // "Version : 1.35".
            MessageBox.Show(DacMsgTxt[17, lang] + version, "DDR");
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the whole process, including forms that were only hidden.
            Close();
            Environment.Exit(Environment.ExitCode);
        }

        //=======================================================
        // for change existing table structure
        public void sysUpgrade()
        {
            Database.connectdb();
            Database.CreateTable3("CoInfo");
            Database.CreateTable3("Registration");
            Database.CreateTable3("COAcc");
            Database.CreateTable3("PLBal");
            Database.CreateTable3("BSBal");
            // AlterTable3 always runs once here, then a second time below when the previous
            // version is 1.35 or lower. Keep this in mind before adding changes that must not run
            // twice.
            Database.AlterTable3(version, old_version);

            // For example, with old_version "0" on a new database, 0 <= 1.35, so AlterTable3 runs
            // twice.
            if (Convert.ToDouble(old_version) <= 1.35) Database.AlterTable3(version, old_version);
        }

        // Start: menu tile
        public void Tile_show()
        {
            Tile_M01.Visible = true;
            switch (PageNo)
            {
                // Page 1 lays out the tiles in columns 110 pixels apart (x = 42, 132, 242, 352,
                // 462, 572, 682), with rows at y = 40 and y = 110.
                case 1://Import & Report Tiles
                    Tile_I01.Visible = true;
                    Tile_I01.Location = new System.Drawing.Point(42, 40); // item I
                    Tile_I02.Visible = true;
                    Tile_I02.Location = new System.Drawing.Point(132, 40); // item I
                    Tile_I03.Visible = true;
                    Tile_I03.Location = new System.Drawing.Point(132, 110); // item I
                    Tile_I04.Visible = true;
                    Tile_I04.Location = new System.Drawing.Point(242, 40); // item I
                    Tile_I05.Visible = true;
                    Tile_I05.Location = new System.Drawing.Point(242, 110); // item I

                    Tile_R01.Visible = true;
                    Tile_R01.Location = new System.Drawing.Point(352, 40); // item R
                    Tile_R02.Visible = true;
                    Tile_R02.Location = new System.Drawing.Point(352, 110); // item R
                    Tile_R03.Visible = true;
                    Tile_R03.Location = new System.Drawing.Point(462, 110); // item R
                    Tile_R04.Visible = true;
                    Tile_R04.Location = new System.Drawing.Point(572, 40); // item R
                    Tile_R05.Visible = true;
                    Tile_R05.Location = new System.Drawing.Point(572, 110); // item R
                    Tile_R06.Visible = true;
                    Tile_R06.Location = new System.Drawing.Point(682, 40); // item R
                    Tile_R07.Visible = true;
                    Tile_R07.Location = new System.Drawing.Point(682, 110); // item R
                    
                    // hide
                    Tile_R08.Visible = false;
                    Tile_R09.Visible = false;
                    Tile_O01.Visible = false;
                    Tile_O02.Visible = false;
                    break;
                case 2:// Report & Utility Tiles
                    // Page 2 drops the import tiles and moves the report tiles left so that R08,
                    // R09 and the two utility tiles fit on the right.
                    Tile_I01.Visible = false; Tile_I02.Visible = false; Tile_I03.Visible = false; 
                    Tile_I04.Visible = false; Tile_I05.Visible = false;
                    
                    Tile_R01.Visible = true;
                    Tile_R01.Location = new System.Drawing.Point(42, 40); // item R
                    Tile_R02.Visible = true;
                    Tile_R02.Location = new System.Drawing.Point(42, 110); // item R
                    Tile_R03.Visible = true;
                    Tile_R03.Location = new System.Drawing.Point(152, 110); // item R
                    Tile_R04.Visible = true;
                    Tile_R04.Location = new System.Drawing.Point(262, 40); // item R
                    Tile_R05.Visible = true;
                    Tile_R05.Location = new System.Drawing.Point(262, 110); // item R
                    Tile_R06.Visible = true;
                    Tile_R06.Location = new System.Drawing.Point(372, 40); // item R
                    Tile_R07.Visible = true;
                    Tile_R07.Location = new System.Drawing.Point(372, 110); // item R
                    Tile_R08.Visible = true;
                    Tile_R08.Location = new System.Drawing.Point(482, 40); // item R
                    Tile_R09.Visible = true;
                    Tile_R09.Location = new System.Drawing.Point(482, 110); // item R

                    Tile_O01.Visible = true;
                    Tile_O01.Location = new System.Drawing.Point(622, 40); // item O 
                    Tile_O02.Visible = true;
                    Tile_O02.Location = new System.Drawing.Point(622, 110); // item O
                    break;
            }
        }
        /// <summary>
        /// Goes back one page and wraps from 1 to 2. With two pages, both arrows switch between
        /// them: from page 1, the left arrow gives 0, which wraps to 2.
        /// </summary>
        private void TileLbl1_Click(object sender, EventArgs e)
        {
            PageNo--;
            if (PageNo == 0) PageNo = 2;
            Tile_show();
        }
        /// <summary>
        /// Goes forward one page and wraps from 3 back to 1. Raising the wrap limit also needs a
        /// matching case in Tile_show.
        /// </summary>
        private void TileLbl2_Click(object sender, EventArgs e)
        {
            PageNo++;
            if (PageNo > 2) PageNo = 1;
            Tile_show();
        }
        /// <summary>
        /// Each tile handler reuses a menu handler, so a tile and its menu item always open the
        /// same form.
        /// </summary>
        private void TileI02_Click(object sender, EventArgs e)
        {
            IChartofAccountToolStripMenuItem_Click(sender, e);
        }

        private void TileI03_Click(object sender, EventArgs e)
        {
            IBalanceSheettoolStripMenuItem_Click(sender, e);
        }

        private void TileI05_Click(object sender, EventArgs e)
        {
            IincomeStatementToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Tile R02 opens the monthly balance sheet and R03 the monthly profit and loss, following
        /// the menu handlers they call rather than their order in the menu.
        /// </summary>
        private void Tile_R02_Click(object sender, EventArgs e)
        {
            RBSbyMonthtoolStripMenuItem_Click(sender, e);
        }

        private void Tile_R03_Click(object sender, EventArgs e)
        {
            RPLbyMonthToolStripMenuItem_Click(sender, e);
        }

        private void Tile_R04_Click(object sender, EventArgs e)
        {
            RPLbyQuarterToolStripMenuItem_Click(sender, e);
        }

        private void Tile_R05_Click(object sender, EventArgs e)
        {
            RBSbyQuarterToolStripMenuItem_Click(sender, e);
        }

        private void Tile_R06_Click(object sender, EventArgs e)
        {
            RCPLbyYearToolStripMenuItem_Click(sender, e);
        }

        private void Tile_R07_Click(object sender, EventArgs e)
        {
            RBSLbyYearToolStripMenuItem_Click(sender, e);
        }

        private void Tile_R08_Click(object sender, EventArgs e)
        {
            RCPLbyQuarterToolStripMenuItem_Click(sender, e);
        }

        private void Tile_R09_Click(object sender, EventArgs e)
        {
            RCBSbyQuarterToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// The utility tiles run the same Yes/No backup and restore prompts as the menu items.
        /// </summary>
        private void TileO01_Click(object sender, EventArgs e)
        {
            backupToolStripMenuItem_Click(sender, e);
        }

        private void Tile_O02_Click(object sender, EventArgs e)
        {
            restoreToolStripMenuItem_Click(sender, e);
        }
        // End: menu tile

    }
}
