/*
 * Runs the three report importers end to end: chart of accounts, balance sheet and income
 * statement. Each test makes a new working folder, starts the main window and opens an import form
 * through its menu handler. It then calls the import method directly and reads the rows it wrote
 * with Helper.Query. An import returns 1 when it succeeds and 0 when it refuses the file, and the
 * reason for a refusal is checked in the message box text Helper collects. Most tests import
 * coa.txt first through WithChart, because the other two imports reject accounts the chart lacks.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication5.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Joins columns with "," and rows with "|" and trims each value, so one string compares a
        /// whole result. A DBNull or empty value becomes an empty field, as in "4100,I,C," where
        /// BSType is empty.
        /// </summary>
        static string Rows(string sql)
        {
            return string.Join("|", Helper.Query(sql).Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(v => v.ToString().Trim()))));
        }

        /// <summary>
        /// Makes a new folder, starts Form0 and imports coa.txt through Form1, which must succeed.
        /// Only Form1 is closed, so the returned Form0 stays open for further menu calls.
        /// </summary>
        static Form0 WithChart()
        {
            Helper.NewFolder();
            Form0 f0 = Helper.Start();
            Form1 f1 = Helper.Open<Form1>(f0, "IChartofAccountToolStripMenuItem_Click");
            Assert.Equal(1, f1.import_coa(Helper.Data("coa.txt")));
            f1.Close();
            return f0;
        }

        [Fact]
        public void ChartOfAccountsImportStoresCompanyAndAccounts()
        {
            Form0 f0 = WithChart();
            Assert.Equal("Sunrise Trading Co.", Rows("SELECT CoName1 FROM CoInfo WHERE CoId = 1"));
            Assert.Equal("1100,B,D,Asset|1200,B,D,Asset|2100,B,C,Liability|3100,B,C,Capital|3200,B,C,Capital|4100,I,C,|4200,I,C,|5100,E,D,|5200,E,D,|5300,E,D,",
                Rows("SELECT AccNo, AccType, BalType, BSType FROM COAcc ORDER BY AccNo"));
            Assert.Equal("Cash at Bank", Rows("SELECT AccDesc1 FROM COAcc WHERE AccNo = '1100'"));
            // The one successful import counts once in TrialCnt1.
            Assert.Equal("1", Rows("SELECT TrialCnt1 FROM Registration"));
            Helper.CloseAll();
        }

        [Fact]
        public void BalanceSheetImportStoresTheMonthAndReplacesItOnReimport()
        {
            Form0 f0 = WithChart();
            Form4 f4 = Helper.Open<Form4>(f0, "IBalanceSheettoolStripMenuItem_Click");
            Assert.Equal(1, f4.import_bs(Helper.Data("bs_202403.txt")));
            // RecNo is 6, the five accounts plus the POP_PL profit line in the expected rows.
            Assert.Equal(6, f4.RecNo);
            // Importing the same file again must leave one set of rows for the month, not two.
            Assert.Equal(1, f4.import_bs(Helper.Data("bs_202403.txt")));
            string march = "1100,20240301,51300|1200,20240301,24000|2100,20240301,27000|3100,20240301,40000|3200,20240301,5000|POP_PL,20240301,3300";
            Assert.Equal(march, Rows("SELECT AccNo, PeriodMonth, AccBal FROM BSBal ORDER BY AccNo"));
            // An unknown account after known ones stops the import and leaves the month as it was.
            File.WriteAllText("unknown.txt", File.ReadAllText(Helper.Data("bs_202403.txt")).Replace(" 2100 ", " 2900 ").Replace("51,300.00", "52,300.00"));
            Assert.Equal(0, f4.import_bs("unknown.txt"));
            Assert.StartsWith("Warning: Account No. 2900       not found in Chart of Account ??!", Helper.Messages.Last());
            Assert.Equal(march, Rows("SELECT AccNo, PeriodMonth, AccBal FROM BSBal ORDER BY AccNo"));
            // More than the 200 lines estimated when no 4.5 runtime is reported, and an amount in
            // a line of 75 characters.
            List<string> lines = File.ReadAllLines(Helper.Data("bs_202403.txt")).ToList();
            // The amount ends a 75-character line: 64 kept characters plus 11 appended. Its value
            // equals the one already stored, so the month must read back unchanged.
            lines[8] = lines[8].Substring(0, 64) + "  24,000.00";
            lines.InsertRange(7, Enumerable.Repeat("", 200));
            File.WriteAllLines("long.txt", lines);
            f4.netVersion = "No 4.5 or later version detected";
            Assert.Equal(1, f4.import_bs("long.txt"));
            Assert.Equal(march, Rows("SELECT AccNo, PeriodMonth, AccBal FROM BSBal ORDER BY AccNo"));
            // Chinese headers, Big5: the current-year profit line is read from column 61.
            Assert.Equal(1, f4.import_bs(Helper.Data("bs_202402.txt")));
            Assert.Equal("2800", Rows("SELECT AccBal FROM BSBal WHERE AccNo = 'POP_PL' AND PeriodMonth = '20240201'"));
            // TrialCnt1 is 5 after five successful imports in this test: the chart, this file
            // twice, long.txt and bs_202402.txt. The refused unknown.txt is not counted.
            Assert.Equal("5,1.35", Rows("SELECT TrialCnt1, verLock FROM Registration"));
            Helper.CloseAll();
        }

        [Fact]
        public void IncomeStatementImportStoresTheMonth()
        {
            Form0 f0 = WithChart();
            Form2 f2 = Helper.Open<Form2>(f0, "IincomeStatementToolStripMenuItem_Click");
            Assert.Equal(1, f2.import_is(Helper.Data("is_202403.txt")));
            // RecNo is 5, one per row expected in march.
            Assert.Equal(5, f2.RecNo);
            string march = "4100,Sales,14000|4200,Interest Income,400|5100,Cost of Sales,8000|5200,Rent Expense,1500|5300,Salaries,1600";
            Assert.Equal(march, Rows("SELECT AccNo, AccDesc1, AccBal FROM PLBal WHERE PeriodMonth = '20240301' ORDER BY AccNo"));
            // An unknown account after known ones stops the import and leaves the month as it was.
            File.WriteAllText("unknown.txt", File.ReadAllText(Helper.Data("is_202403.txt")).Replace(" 4200 ", " 4900 ").Replace("14,000.00", "15,000.00"));
            Assert.Equal(0, f2.import_is("unknown.txt"));
            Assert.Equal(march, Rows("SELECT AccNo, AccDesc1, AccBal FROM PLBal WHERE PeriodMonth = '20240301' ORDER BY AccNo"));
            // An amount in a line shorter than 86 characters.
            string[] lines = File.ReadAllLines(Helper.Data("is_202403.txt"));
            // The line becomes 68 kept characters plus "400.00", 74 in all, with the same amount
            // as before.
            lines[8] = lines[8].Substring(0, 68) + "400.00";
            File.WriteAllLines("short.txt", lines);
            Assert.Equal(1, f2.import_is("short.txt"));
            Assert.Equal(march, Rows("SELECT AccNo, AccDesc1, AccBal FROM PLBal WHERE PeriodMonth = '20240301' ORDER BY AccNo"));
            Assert.Equal(1, f2.import_is(Helper.Data("is_202402.txt")));
            Assert.Equal("13000", Rows("SELECT AccBal FROM PLBal WHERE AccNo = '4100' AND PeriodMonth = '20240201'"));
            // TrialCnt1 is 4: the chart, is_202403 and short.txt, plus is_202402. The refused
            // unknown.txt is not counted.
            Assert.Equal("4,1.35", Rows("SELECT TrialCnt1, verLock FROM Registration"));
            Helper.CloseAll();
        }

        [Fact]
        public void ImportsRefuseWrongFiles()
        {
            Form0 f0 = WithChart();
            Form4 f4 = Helper.Open<Form4>(f0, "IBalanceSheettoolStripMenuItem_Click");
            // A blank file name makes the OK button do nothing and show no message.
            Helper.Get<TextBox>(f4, "textBox1").Text = " ";
            Helper.Call(f4, "ok_but_Click");
            Assert.Empty(Helper.Messages);
            Helper.Get<TextBox>(f4, "textBox1").Text = "nofile.txt";
            Helper.Call(f4, "ok_but_Click");
            Assert.Equal("Warning: File nofile.txt does not exist ???", Helper.Messages.Last());

            // Each importer is given another report type's file and must refuse it with its own
            // report name in the message.
            Assert.Equal(0, f4.import_bs(Helper.Data("is_202403.txt")));
            Assert.EndsWith(" is not a  BALANCE SHEET report ??!", Helper.Messages.Last());
            Form2 f2 = Helper.Open<Form2>(f0, "IincomeStatementToolStripMenuItem_Click");
            Assert.Equal(0, f2.import_is(Helper.Data("bs_202403.txt")));
            Assert.EndsWith(" is not a  INCOME STATEMENT report ??!", Helper.Messages.Last());
            Form1 f1 = Helper.Open<Form1>(f0, "IChartofAccountToolStripMenuItem_Click");
            Assert.Equal(0, f1.import_coa(Helper.Data("bs_202403.txt")));
            Assert.EndsWith(" is not a  CHART OF ACCOUNT report ??!", Helper.Messages.Last());

            // The company name in the file differs from the one stored by the first chart import,
            // so the chart and balance sheet imports both refuse it.
            File.WriteAllText("other.txt", File.ReadAllText(Helper.Data("coa.txt")).Replace("Sunrise", "Moonset"));
            Assert.Equal(0, f1.import_coa("other.txt"));
            Assert.EndsWith(" is difference Company Name  ??!", Helper.Messages.Last());
            File.WriteAllText("other.txt", File.ReadAllText(Helper.Data("bs_202403.txt")).Replace("Sunrise", "Moonset"));
            Assert.Equal(0, f4.import_bs("other.txt"));
            Assert.EndsWith(" is difference Company Name  ??!", Helper.Messages.Last());

            // An unknown account refuses the file even when no amount has changed.
            File.WriteAllText("unknown.txt", File.ReadAllText(Helper.Data("is_202403.txt")).Replace(" 4200 ", " 4900 "));
            Assert.Equal(0, f2.import_is("unknown.txt"));
            Assert.StartsWith("Warning: Account No. 4900       not found in Chart of Account ??!", Helper.Messages.Last());
            // Only the chart import in WithChart was counted; none of the refusals were.
            Assert.Equal("1", Rows("SELECT TrialCnt1 FROM Registration"));
            Helper.CloseAll();
        }
    }
}
