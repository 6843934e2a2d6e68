/*
 * Checks that the registration form turns away a serial number given without an activation number,
 * and then a pair whose activation number fails its check, without changing the Registration row.
 * The trial counters get known values first, and the whole row is joined into one string so the
 * row can be compared before and after the attempts.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication5.Tests
{
    public class RegistrationTests
    {
        [Fact]
        public void RefusedOrIncompleteRegistrationLeavesTheRowAsItWas()
        {
            Helper.NewFolder();
            Form0 f0 = Helper.Start();
            Helper.Exec("UPDATE Registration SET TrialCnt1 = @p0, TrialCnt2 = @p1", 3, 4);
            string before = string.Join(",", Helper.Query("SELECT * FROM Registration").Rows[0].ItemArray);
            Form7 f7 = Helper.Open<Form7>(f0, "registerToolStripMenuItem_Click");
            Assert.Equal("Status : Unregistered", Helper.Get<Label>(f7, "StatusLbl").Text);

            Helper.Get<TextBox>(f7, "SerialTxt").Text = "DDR-0001";
            Helper.Call(f7, "save_butt_Click");
            Assert.Equal("Warning: Please enter Serial No. and Activation No. !!!", Helper.Messages.Last());
            Helper.Get<TextBox>(f7, "ActivationTxt").Text = "1234-5678";
            Helper.Call(f7, "save_butt_Click");
            Assert.Equal("Warning: Activation No. is not valid !!!", Helper.Messages.Last());
            // The row must match its earlier snapshot column for column after both refusals, and
            // the form must still be open.
            Assert.Equal(before, string.Join(",", Helper.Query("SELECT * FROM Registration").Rows[0].ItemArray));
            Assert.True(f7.Visible);
            Helper.CloseAll();
        }
    }
}
