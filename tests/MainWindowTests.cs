using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication5.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void FirstStartCreatesFilesAndSecondStartReusesThem()
        {
            string dir = Helper.NewFolder();
            Form0 f0 = Helper.Start();
            foreach (string f in new[] { "DDR.xml", "Config.xml", "DDRCo.db" }) Assert.True(File.Exists(f), f);
            Assert.Equal("1.35", File.ReadAllText("version.log"));
            foreach (string d in new[] { "bkup", "import", "export" }) Assert.True(Directory.Exists(d), d);
            foreach (string t in new[] { "CoInfo", "Registration", "COAcc", "PLBal", "BSBal" }) Helper.Query("SELECT * FROM " + t);
            var reg = Helper.Query("SELECT * FROM Registration").Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(new object[] { 1, 0, "", "", 0, 0 }, reg.ItemArray.Take(6).ToArray());
            Assert.Equal(0, reg["TrialWarn"]);
            Assert.Equal("1.35", reg["verLock"]);
            Assert.Equal("A. Import", Helper.Get<ToolStripMenuItem>(f0, "toolStripMenuItemA").Text);
            Assert.Empty(Helper.Messages);
            Helper.CloseAll();

            Form0 again = Helper.Start();
            Assert.Empty(Helper.Messages);
            Assert.Single(Helper.Query("SELECT * FROM Registration").Rows.Cast<System.Data.DataRow>());
            Assert.Equal("C. Utilities", Helper.Get<ToolStripMenuItem>(again, "toolStripMenuItemC").Text);
            Helper.CloseAll();
        }
    }
}
