/*
 * Drives the main window Form0 through its menus, tiles and settings, and checks the files,
 * folders and Registration values the program leaves in the working folder. A step that should end
 * the program runs in a child process through Helper.Child: a language change, Exit, or a start
 * under a version lock. There, "still running" in the output means Program.Main went on past that
 * step, and the exit code must be 0. After a child run, the test makes the folder current again
 * and starts Form0 in this process to read the result.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication5.Tests
{
    public class MainWindowTests
    {
        static string Reg(string columns)
        {
            // Values are joined without trimming, and a DBNull prints as an empty field. So
            // "1,0,,,0,0,0,1.35" means SerialNo and ActivationNo are unset.
            return string.Join(",", Helper.Query("SELECT " + columns + " FROM Registration").Rows[0].ItemArray);
        }

        [Fact]
        public void FirstStartCreatesFilesAndSecondStartReusesThem()
        {
            Helper.NewFolder();
            Form0 f0 = Helper.Start();
            foreach (string f in new[] { "DDR.xml", "Config.xml", "DDRCo.db" }) Assert.True(File.Exists(f), f);
            Assert.Equal("1.35", File.ReadAllText("version.log"));
            foreach (string d in new[] { "bkup", "import", "export" }) Assert.True(Directory.Exists(d), d);
            // Each query throws if its table is missing, so these lines check that all five tables
            // exist.
            foreach (string t in new[] { "CoInfo", "Registration", "COAcc", "PLBal", "BSBal" }) Helper.Query("SELECT * FROM " + t);
            Assert.Equal("1,0,,,0,0,0,1.35", Reg("RegId, RegSuccess, SerialNo, ActivationNo, TrialCnt1, TrialCnt2, TrialWarn, verLock"));
            Assert.Equal("A. Import", Helper.Get<ToolStripMenuItem>(f0, "toolStripMenuItemA").Text);
            Assert.Empty(Helper.Messages);
            Helper.CloseAll();

            // A second start in the same folder shows no message and keeps a single Registration
            // row rather than adding another.
            Form0 again = Helper.Start();
            Assert.Empty(Helper.Messages);
            Assert.Equal(1, Helper.Query("SELECT * FROM Registration").Rows.Count);
            Assert.Equal("C. Utilities", Helper.Get<ToolStripMenuItem>(again, "toolStripMenuItemC").Text);
            Helper.CloseAll();
        }

        [Fact]
        public void SettingsSaveIncludeChartAndALanguageChangeEndsTheProgram()
        {
            string dir = Helper.NewFolder();
            Form0 f0 = Helper.Start();
            Form6 f6 = Helper.Open<Form6>(f0, "settingToolStripMenuItem_Click");
            Helper.Get<CheckBox>(f6, "ChartChk").Checked = true;
            Helper.Call(f6, "save_butt_Click");
            Assert.Empty(Helper.Messages);
            // The checkbox is saved as ChartChkSel in DDR.xml, and a report form opened afterwards
            // starts with it checked.
            Assert.Contains("<ChartChkSel>1</ChartChkSel>", File.ReadAllText("DDR.xml"));
            FormBSMonth report = Helper.Open<FormBSMonth>(f0, "RBSbyMonthtoolStripMenuItem_Click");
            Assert.True(Helper.Get<CheckBox>(report, "ChartChk").Checked);
            Helper.CloseAll();

            // Each child selects radio Lang(N-1) and saves, which must print the restart notice
            // and end the process. Language "1" comes last so the folder ends in the language it
            // started with.
            foreach (var c in new[] { new { Lang = "2", Said = "語言已更改, 請重新開始 !!!", Menu = "A. 匯入" },
                                      new { Lang = "3", Said = "语言已更改，请重新开始 !!!", Menu = "A. 汇入" },
                                      new { Lang = "1", Said = "Language changed, Please Restart again !!!", Menu = "A. Import" } })
            {
                int exitCode;
                string output = Helper.Child(dir, out exitCode, "lang", c.Lang);
                Assert.Contains(c.Said, output);
                Assert.DoesNotContain("still running", output);
                Assert.Equal(0, exitCode);
                Directory.SetCurrentDirectory(dir);
                // The menu caption shows the language the child saved.
                Assert.Equal(c.Menu, Helper.Get<ToolStripMenuItem>(Helper.Start(), "toolStripMenuItemA").Text);
                Helper.CloseAll();
            }
        }

        [Fact]
        public void SettingsFilesAndDataAccessSurviveAMissingSettingOrAFailedRead()
        {
            Helper.NewFolder();
            Form0 f0 = Helper.Start();
            Models.XmlSettingsHelper settings = new Models.XmlSettingsHelper();
            // A setting missing from a file other than DDR.xml: nothing to restore, no restart.
            File.WriteAllText("alert.xml", "<settings><lang>1</lang></settings>");
            // A setting missing from a file other than DDR.xml reads back as an empty string.
            Assert.Equal("", settings.ReadValueFromXML("alert.xml", "ChartChkSel"));
            Assert.Empty(Helper.Messages);
            // Writing a setting the file lacks adds it.
            File.WriteAllText("DDR.xml", "<settings><lang>1</lang></settings>");
            Assert.True(settings.WriteValueTOXML("DDR.xml", "ChartChkSel", "1"));
            Assert.Equal("1", settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));
            // A heading wider than its column is returned as it is.
            Assert.Equal("資產負債表", settings.PadLeftEx("資產負債表", 2));
            Assert.Equal("資產負債表", settings.PadRightEx("資產負債表", 2));

            // A read that fails (a schema without verLock) leaves the connection closed for the next one.
            Helper.Exec("ALTER TABLE Registration DROP COLUMN verLock");
            System.Data.DataSet ds = null;
            // With verLock dropped, ReadDataRegistration must throw. The following ReadDataCoInfo
            // must still run on the same Database object and return 0.
            Assert.ThrowsAny<System.Exception>(() => f0.Database.ReadDataRegistration(ref ds));
            Assert.Equal(0, f0.Database.ReadDataCoInfo(ref ds));
            Helper.CloseAll();
        }

        [Fact]
        public void BackupAndRestoreBringTheDataBack()
        {
            Helper.NewFolder();
            Form0 f0 = Helper.Start();
            Helper.Call(f0, "restoreToolStripMenuItem_Click");
            // Restoring before any backup only warns.
            Assert.Equal("Warning: No Data to restore !!!", Helper.Messages.Last());

            Helper.Open<Form1>(f0, "IChartofAccountToolStripMenuItem_Click").import_coa(Helper.Data("coa.txt"));
            Helper.Call(f0, "backupToolStripMenuItem_Click");
            Assert.Equal("Backup Complete !!!", Helper.Messages.Last());
            // A backup copies the database, the settings file and version.log into bkup.
            foreach (string f in new[] { "DDRCo.db", "DDR.xml", "version.log" }) Assert.True(File.Exists("bkup\\" + f), f);

            Helper.Call(f0, "clearAllDataToolStripMenuItem_Click");
            Assert.Equal(0, Helper.Query("SELECT * FROM COAcc").Rows.Count);
            Helper.Answer = DialogResult.No;
            // With No, the restore tile leaves the cleared tables empty; only Yes restores.
            Helper.Call(f0, "Tile_O02_Click");
            Assert.Equal(0, Helper.Query("SELECT * FROM COAcc").Rows.Count);
            Helper.Answer = DialogResult.Yes;
            Helper.Call(f0, "Tile_O02_Click");
            Assert.Equal("Restore Complete !!!", Helper.Messages.Last());
            // 10 rows, the count the chart import wrote before the backup.
            Assert.Equal(10, Helper.Query("SELECT * FROM COAcc").Rows.Count);
            Assert.Equal("Sunrise Trading Co.", Helper.Query("SELECT CoName1 FROM CoInfo").Rows[0][0]);
            Helper.CloseAll();
        }

        [Fact]
        public void ClearAllDataEmptiesTheTablesAfterYesOnly()
        {
            Helper.NewFolder();
            Form0 f0 = Helper.Start();
            Helper.Open<Form1>(f0, "IChartofAccountToolStripMenuItem_Click").import_coa(Helper.Data("coa.txt"));
            Helper.Answer = DialogResult.No;
            Helper.Call(f0, "clearAllDataToolStripMenuItem_Click");
            // With No, the question is shown and all 10 accounts stay.
            Assert.Equal("Warning: Do you want to Clear all DATA ???", Helper.Messages.Last());
            Assert.Equal(10, Helper.Query("SELECT * FROM COAcc").Rows.Count);
            Helper.Answer = DialogResult.Yes;
            Helper.Call(f0, "clearAllDataToolStripMenuItem_Click");
            // With Yes, all five tables are emptied, Registration included.
            foreach (string t in new[] { "CoInfo", "Registration", "COAcc", "PLBal", "BSBal" })
                Assert.Equal(0, Helper.Query("SELECT * FROM " + t).Rows.Count);
            Helper.CloseAll();
        }

        [Fact]
        public void AboutShowsTheVersionAndExitEndsTheProgram()
        {
            string dir = Helper.NewFolder();
            Helper.Call(Helper.Start(), "aboutToolStripMenuItem_Click");
            Assert.Equal("Version : 1.35", Helper.Messages.Last());
            Helper.CloseAll();
            int exitCode;
            // Exit must end the child before it can print "still running", with exit code 0.
            Assert.DoesNotContain("still running", Helper.Child(dir, out exitCode, "exit"));
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void TilesSwitchPagesAndOpenTheirForms()
        {
            Helper.NewFolder();
            Form0 f0 = Helper.Start();
            Helper.Call(f0, "TileLbl2_Click");
            Assert.True(Helper.Get<PictureBox>(f0, "Tile_R08").Visible);
            Assert.False(Helper.Get<PictureBox>(f0, "Tile_I02").Visible);
            Helper.Call(f0, "TileLbl2_Click");
            Assert.True(Helper.Get<PictureBox>(f0, "Tile_I02").Visible);
            Assert.False(Helper.Get<PictureBox>(f0, "Tile_O01").Visible);
            Helper.Call(f0, "TileLbl1_Click");
            Assert.True(Helper.Get<PictureBox>(f0, "Tile_O01").Visible);

            var tiles = new[] {
                new { Tile = "TileI02_Click", Form = typeof(Form1) }, new { Tile = "TileI03_Click", Form = typeof(Form4) },
                new { Tile = "TileI05_Click", Form = typeof(Form2) }, new { Tile = "Tile_R02_Click", Form = typeof(FormBSMonth) },
                new { Tile = "Tile_R03_Click", Form = typeof(FormPLMonth) }, new { Tile = "Tile_R04_Click", Form = typeof(FormPLQuarter) },
                new { Tile = "Tile_R05_Click", Form = typeof(FormBSQuarter) }, new { Tile = "Tile_R06_Click", Form = typeof(FormPL2Year) },
                new { Tile = "Tile_R07_Click", Form = typeof(FormBS2Year) }, new { Tile = "Tile_R08_Click", Form = typeof(FormPL2Quarter) },
                new { Tile = "Tile_R09_Click", Form = typeof(FormBS2Quarter) } };
            // Each tile must open its own form and hide Form0 while that form is open; closing the
            // form shows Form0 again.
            foreach (var t in tiles)
            {
                Helper.Call(f0, t.Tile);
                Form opened = Application.OpenForms.Cast<Form>().Last();
                Assert.Equal(t.Form, opened.GetType());
                Assert.False(f0.Visible);
                opened.Close();
                Assert.True(f0.Visible);
            }
            Helper.Answer = DialogResult.No;
            // With No, the backup tile asks and then writes no backup file.
            Helper.Call(f0, "TileO01_Click");
            Assert.Equal("Do you want to Backup data ?!!", Helper.Messages.Last());
            Assert.False(File.Exists("bkup\\DDRCo.db"));
            Helper.CloseAll();
        }

        [Fact]
        public void TrialRulesStayInForce()
        {
            string dir = Helper.NewFolder();
            Form0 f0 = Helper.Start();
            Form1 f1 = Helper.Open<Form1>(f0, "IChartofAccountToolStripMenuItem_Click");
            f1.import_coa(Helper.Data("coa.txt"));
            Helper.Open<Form2>(f0, "IincomeStatementToolStripMenuItem_Click").import_is(Helper.Data("is_202403.txt"));
            FormPLMonth report = Helper.Open<FormPLMonth>(f0, "RPLbyMonthToolStripMenuItem_Click");
            Helper.Get<TextBox>(report, "textBox1").Text = "202403";
            Helper.Get<TextBox>(report, "textBox2").Text = "202403";
            Helper.Get<CheckBox>(report, "CSVChk").Checked = true;
            Helper.Call(report, "ok_but_Click");
            // The values are 2,1,0: two imports in TrialCnt1 (chart and income statement), the CSV
            // export in TrialCnt2, and no warning yet.
            Assert.Equal("2,1,0", Reg("TrialCnt1, TrialCnt2, TrialWarn"));
            // A description containing a comma is quoted in the CSV.
            Assert.Contains("4100,\"Sales, Local\",", File.ReadAllText("export\\PL_Month.CSV"));
            Helper.CloseAll();

            // Past 8 imports the next start sets the warning, the start after shows it.
            Helper.Exec("UPDATE Registration SET TrialCnt1 = @p0", 9);
            Helper.Start();
            Assert.Empty(Helper.Messages);
            // This start sets TrialWarn to 1 without showing any message.
            Assert.Equal("9,1,1", Reg("TrialCnt1, TrialCnt2, TrialWarn"));
            Helper.CloseAll();
            f0 = Helper.Start();
            // The next start shows the registration warning exactly once.
            Assert.Equal("Warning: Please Registration First  !!!", Helper.Messages.Single());
            report = Helper.Open<FormPLMonth>(f0, "RPLbyMonthToolStripMenuItem_Click");
            Helper.Get<TextBox>(report, "textBox1").Text = "202403";
            Helper.Get<TextBox>(report, "textBox2").Text = "202403";
            Helper.Get<CheckBox>(report, "CSVChk").Checked = true;
            // An export made while warned replaces account names with a notice, leaves out the
            // company name and adds an activation line.
            Helper.Call(report, "ok_but_Click");
            string csv = File.ReadAllText("export\\PL_Month.CSV");
            Assert.Contains("4100,Show Account Name for registered Version,", csv);
            Assert.DoesNotContain("Sunrise", csv);
            Assert.Contains("Please enter activation number to register system , and remove this message", csv);
            // Once warned, imports and exports are no longer counted.
            Helper.Open<Form1>(f0, "IChartofAccountToolStripMenuItem_Click").import_coa(Helper.Data("coa.txt"));
            Assert.Equal("9,1,1", Reg("TrialCnt1, TrialCnt2, TrialWarn"));
            Helper.CloseAll();

            // An unregistered copy whose stored version is older stops at start.
            Helper.Exec("UPDATE Registration SET verLock = @p0", "1.30");
            int exitCode;
            // The child must print the upgrade warning and stop before reaching "still running".
            string output = Helper.Child(dir, out exitCode, "start");
            Assert.Contains("Warning: unregistered version cannot be upgrade system  !!!", output);
            Assert.DoesNotContain("still running", output);
            Directory.SetCurrentDirectory(dir);
            // Afterwards RegSuccess is still 0, and the stored lock value reads back as 1.0 rather
            // than the 1.30 written above.
            Assert.Equal("0,1.0", Reg("RegSuccess, verLock"));
        }
    }
}
