/*
 * Drives each report form end to end against one shared data set. WithData imports a chart of
 * accounts and the February and March 2024 balance sheet and income files once, into a template
 * folder. On every call it copies that folder's files into a new folder and starts the
 * application. Open fills the period boxes. Run, Print and Preview set the form's tick boxes, call
 * its OK handler and check the CSV text, the printed pages and the chart pages. The last test
 * walks all eight report forms through their input checks.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication5.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Folder path of the imported data. It is null until the first WithData call builds it and
        /// is kept for later calls in the same process.
        /// </summary>
        static string template;

        /// <summary>Starts in a new folder holding the test company with February and March 2024 imported.</summary>
        static Form0 WithData()
        {
            // The import runs only here, so later calls just copy files and each test starts from
            // the same imported state.
            if (template == null)
            {
                template = Helper.NewFolder();
                Form0 f0 = Helper.Start();
                Helper.Open<Form1>(f0, "IChartofAccountToolStripMenuItem_Click").import_coa(Helper.Data("coa.txt"));
                Form4 f4 = Helper.Open<Form4>(f0, "IBalanceSheettoolStripMenuItem_Click");
                Form2 f2 = Helper.Open<Form2>(f0, "IincomeStatementToolStripMenuItem_Click");
                // Months go in date order, with each month's balance sheet imported before its
                // income statement, through the same two open forms.
                foreach (string m in new[] { "202402", "202403" })
                {
                    f4.import_bs(Helper.Data("bs_" + m + ".txt"));
                    f2.import_is(Helper.Data("is_" + m + ".txt"));
                }
                // The forms that built the template are closed before its files are copied.
                Helper.CloseAll();
            }
            string dir = Helper.NewFolder();
            // Copies with overwrite allowed, so a name that already exists in the new folder is
            // replaced.
            foreach (string f in Directory.GetFiles(template)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)), true);
            return Helper.Start();
        }

        /// <summary>
        /// Each call starts its own fresh copy of the data. With period2 null, textBox2 is left as
        /// the form set it, which is how the year-based reports are opened.
        /// </summary>
        static T Open<T>(string menuHandler, string period1, string period2 = null) where T : Form
        {
            T f = Helper.Open<T>(WithData(), menuHandler);
            Helper.Get<TextBox>(f, "textBox1").Text = period1;
            if (period2 != null) Helper.Get<TextBox>(f, "textBox2").Text = period2;
            return f;
        }

        /// <summary>Prints through the form's OK handler into a PreviewPrintController and returns the pages.</summary>
        static PreviewPageInfo[] Print(Form f, bool charts)
        {
            // With CSV and preview both unticked, OK prints into the controller set on the
            // document, and GetPreviewPageInfo gives one entry per page printed.
            Helper.Get<CheckBox>(f, "CSVChk").Checked = false;
            Helper.Get<CheckBox>(f, "PreviewChk").Checked = false;
            Helper.Get<CheckBox>(f, "ChartChk").Checked = charts;
            PreviewPrintController pc = new PreviewPrintController();
            Helper.Get<PrintDocument>(f, "popDocument").PrintController = pc;
            Helper.Call(f, "ok_but_Click");
            return pc.GetPreviewPageInfo();
        }

        /// <summary>
        /// Shows the preview through the form's OK handler with Include Charts ticked, closes it
        /// once its pages are drawn and returns how many pages went into it.
        /// </summary>
        static int Preview(Form f)
        {
            // The counter and closer are attached only around this OK call, so later prints on the
            // same document are not counted. The close is posted with BeginInvoke rather than run
            // inside EndPrint, so page generation finishes before the preview closes.
            Helper.Get<CheckBox>(f, "PreviewChk").Checked = true;
            Helper.Get<CheckBox>(f, "ChartChk").Checked = true;
            PrintDocument doc = Helper.Get<PrintDocument>(f, "popDocument");
            Form preview = Helper.Get<Form>(f, "popPrintPreview");
            int pages = 0;
            PrintPageEventHandler count = delegate { pages++; };
            PrintEventHandler close = delegate { preview.BeginInvoke((MethodInvoker)preview.Close); };
            doc.PrintPage += count;
            doc.EndPrint += close;
            Helper.Call(f, "ok_but_Click");
            doc.PrintPage -= count;
            doc.EndPrint -= close;
            return pages;
        }

        /// <summary>
        /// Exports the CSV, then prints without and with charts: the chart pages follow the report
        /// and hold a drawing. Returns the CSV.
        /// </summary>
        static string Run(Form f, string name, int chartPages)
        {
            // With CSV ticked, OK exports, names the saved file in its message and writes it under
            // the relative export folder.
            Helper.Get<CheckBox>(f, "CSVChk").Checked = true;
            Helper.Call(f, "ok_but_Click");
            Assert.Equal("CSV File export\\" + name + ".CSV was saved !!!", Helper.Messages.Last());
            string csv = File.ReadAllText("export\\" + name + ".CSV");
            // The count without charts is the baseline. Ticking charts must add exactly chartPages
            // pages after the report.
            int pages = Print(f, false).Length;
            Assert.True(pages >= 1);
            PreviewPageInfo[] withCharts = Print(f, true);
            Assert.Equal(pages + chartPages, withCharts.Length);
            Bitmap chart = (Bitmap)withCharts.Last().Image;
            // Samples every eighth pixel across and down and counts those with brightness below
            // 0.9. For an 850 by 1100 image that is 107 × 138 = 14,766 samples, so more than 100
            // dark ones means the last page has a drawing on it.
            int ink = 0;
            for (int x = 0; x < chart.Width; x += 8)
                for (int y = 0; y < chart.Height; y += 8)
                    if (chart.GetPixel(x, y).GetBrightness() < 0.9) ink++;
            Assert.True(ink > 100, "chart page is blank");
            Helper.CloseAll();
            return csv;
        }

        [Fact]
        public void ProfitAndLossByMonth()
        {
            // The month report adds three chart pages. The last column sums the months: 13,000 +
            // 14,000 = 27,000 in sales, and 2,800 + 3,300 = 6,100 in net income.
            string csv = Run(Open<FormPLMonth>("RPLbyMonthToolStripMenuItem_Click", "202402", "202403"), "PL_Month", 3);
            Assert.Contains("4100,\"Sales, Local\",\"13,000.00\",\"14,000.00\",\"27,000.00\"", csv);
            Assert.Contains(",NET INCOME,\"2,800.00\",\"3,300.00\",\"6,100.00\"", csv);
            Assert.Contains("\"Sunrise Trading Co.\"", csv);
        }

        [Fact]
        public void ProfitAndLossByQuarter()
        {
            // For year 2024, Q1 holds both imported months and Q2 to Q4 stay zero. Net income in
            // Q1 is total income 27,700 less expenses 21,600, which gives 6,100.
            string csv = Run(Open<FormPLQuarter>("RPLbyQuarterToolStripMenuItem_Click", "2024"), "PL_Quarter", 1);
            Assert.Contains("4100,\"Sales, Local\",\"27,000.00\",\"0.00\",\"0.00\",\"0.00\",", csv);
            Assert.Contains(",Total Expenses,\"21,600.00\",\"0.00\",\"0.00\",\"0.00\",", csv);
            Assert.Contains(",NET INCOME,\"6,100.00\",\"0.00\",\"0.00\",\"0.00\",", csv);
        }

        [Fact]
        public void ProfitAndLossTwoQuarters()
        {
            FormPL2Quarter f = Open<FormPL2Quarter>("RCPLbyQuarterToolStripMenuItem_Click", "2024", "2024");
            // Index 1 of comboBox2 makes the second column Q2. Q2 has no data, so the percentage
            // is (0 − 27,700) / 27,700 × 100 = −100.
            Helper.Get<ComboBox>(f, "comboBox2").SelectedIndex = 1;
            string csv = Run(f, "PL_2Quarter", 1);
            Assert.Contains("Account,Account Name,2024 Q1,2024 Q2,Percentage", csv);
            Assert.Contains(",Total Income,\"27,700.00\",\"0.00\",\"-100.00\"", csv);
        }

        [Fact]
        public void ProfitAndLossTwoYearEnds()
        {
            // Year-end columns are year to date, so March sales show 27,000. The percentage is
            // (27,000 − 13,000) / 13,000 × 100 = 107.69. Net income gives (6,100 − 2,800) / 2,800
            // × 100 = 117.86.
            string csv = Run(Open<FormPL2Year>("RCPLbyYearToolStripMenuItem_Click", "202402", "202403"), "PL_2Year", 1);
            Assert.Contains("4100,\"Sales, Local\",\"13,000.00\",\"27,000.00\",\"107.69\"", csv);
            Assert.Contains(",NET INCOME,\"2,800.00\",\"6,100.00\",\"117.86\"", csv);
        }

        [Fact]
        public void BalanceSheetByMonth()
        {
            string csv = Run(Open<FormBSMonth>("RBSbyMonthtoolStripMenuItem_Click", "202402", "202403"), "BS_Month", 1);
            // Current-year profit shows each month's own result, 2,800 and 3,300, and total
            // liabilities plus equity equals total assets for each month.
            Assert.Contains(",Profit (Loss) Current Yr.,\"2,800.00\",\"3,300.00\",", csv);
            Assert.Contains(",Total Liabilities plus Equity,\"71,800.00\",\"75,300.00\",", csv);
        }

        [Fact]
        public void BalanceSheetByQuarter()
        {
            string csv = Run(Open<FormBSQuarter>("RBSbyQuarterToolStripMenuItem_Click", "2024"), "BS_Quarter", 1);
            // A quarter column holds the balance of its latest month, March, not a sum of its
            // months. Total assets of 75,300 matches March in the month report.
            Assert.Contains("1100,\"Cash at Bank\",\"51,300.00\",\"0.00\",\"0.00\",\"0.00\",", csv);
            Assert.Contains(",Total Assets,\"75,300.00\",\"0.00\",\"0.00\",\"0.00\",", csv);
        }

        [Fact]
        public void BalanceSheetTwoQuarters()
        {
            FormBS2Quarter f = Open<FormBS2Quarter>("RCBSbyQuarterToolStripMenuItem_Click", "2024", "2024");
            Helper.Get<ComboBox>(f, "comboBox2").SelectedIndex = 1;
            string csv = Run(f, "BS_2Quarter", 1);
            Assert.Contains("Account,Account Name,2024 Q1,2024 Q2,Percentage", csv);
            Assert.Contains(",Total Assets,\"75,300.00\",\"0.00\",\"-100.00\"", csv);
        }

        [Fact]
        public void BalanceSheetTwoYearEnds()
        {
            // The extra row goes in after the form is open, so the report reads the database when
            // OK runs. Had February's two rows been added, cash would read 97,600 instead of
            // 48,800.
            FormBS2Year f = Open<FormBS2Year>("RBSLbyYearToolStripMenuItem_Click", "202402", "202403");
            // A second row for an account and month counts once, as in the printed report.
            Helper.Exec("INSERT INTO BSBal (AccNo, AccDesc1, PeriodMonth, AccBal) VALUES (@p0, @p1, @p2, 48800)", "1100", "Cash at Bank", "20240201");
            string csv = Run(f, "BS_2Year", 1);
            // (51,300 − 48,800) / 48,800 × 100 = 5.12. Total assets gives (75,300 − 71,800) /
            // 71,800 × 100 = 4.87, and profit gives (3,300 − 2,800) / 2,800 × 100 = 17.86.
            Assert.Contains("1100,\"Cash at Bank\",\"48,800.00\",\"51,300.00\",\"5.12\"", csv);
            Assert.Contains(",Total Assets,\"71,800.00\",\"75,300.00\",\"4.87\"", csv);
            Assert.Contains(",Profit (Loss) Current Yr.,\"2,800.00\",\"3,300.00\",\"17.86\"", csv);
        }

        [Fact]
        public void PreviewHoldsTheChartPages()
        {
            FormPLMonth f = Open<FormPLMonth>("RPLbyMonthToolStripMenuItem_Click", "202402", "202403");
            int reportPages = Print(f, false).Length;
            // The preview must hold the report pages plus the three chart pages of the month
            // report.
            Assert.Equal(reportPages + 3, Preview(f));
            Helper.CloseAll();
        }

        [Fact]
        public void PrintAfterPreviewGoesToThePrinter()
        {
            FormPLMonth f = Open<FormPLMonth>("RPLbyMonthToolStripMenuItem_Click", "202402", "202403");
            int previewPages = Preview(f);
            PrintDocument doc = Helper.Get<PrintDocument>(f, "popDocument");
            int printed = 0;
            // Only pages printed through a controller that is not a preview are counted, so after
            // a preview, OK must print the same number of pages to the printer.
            doc.PrintPage += delegate { if (!doc.PrintController.IsPreview) printed++; };
            Helper.Get<CheckBox>(f, "PreviewChk").Checked = false;
            Helper.Call(f, "ok_but_Click");
            Assert.Equal(previewPages, printed);
            Helper.CloseAll();
        }

        /// <summary>
        /// Calls the box's Validating handler directly with a null sender and returns whether it
        /// set Cancel. Setting Text alone does not run validation.
        /// </summary>
        static bool Refused(Form f, string box, string text)
        {
            Helper.Get<TextBox>(f, box).Text = text;
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            Helper.Call(f, box + "_Validating", null, e);
            return e.Cancel;
        }

        [Fact]
        public void ReportsCheckTheirInput()
        {
            // form, menu handler, the period's name in the messages, its format, a valid first
            // period, a second one that is not after it
            var cases = new[] {
                new { T = typeof(FormPLMonth), Menu = "RPLbyMonthToolStripMenuItem_Click", Name = "P & L Period", Format = "YYYYMM", First = "202403", Before = "202402" },
                new { T = typeof(FormPLQuarter), Menu = "RPLbyQuarterToolStripMenuItem_Click", Name = "P & L Year", Format = "YYYY", First = "2024", Before = (string)null },
                new { T = typeof(FormPL2Quarter), Menu = "RCPLbyQuarterToolStripMenuItem_Click", Name = "P & L Quarter", Format = "YYYY", First = "2024", Before = "2023" },
                new { T = typeof(FormPL2Year), Menu = "RCPLbyYearToolStripMenuItem_Click", Name = "P & L Year End", Format = "YYYYMM", First = "202403", Before = "202403" },
                new { T = typeof(FormBSMonth), Menu = "RBSbyMonthtoolStripMenuItem_Click", Name = "BS Period", Format = "YYYYMM", First = "202403", Before = "202402" },
                new { T = typeof(FormBSQuarter), Menu = "RBSbyQuarterToolStripMenuItem_Click", Name = "BS Year", Format = "YYYY", First = "2024", Before = (string)null },
                new { T = typeof(FormBS2Quarter), Menu = "RCBSbyQuarterToolStripMenuItem_Click", Name = "BS Quarter", Format = "YYYY", First = "2024", Before = "2023" },
                new { T = typeof(FormBS2Year), Menu = "RBSLbyYearToolStripMenuItem_Click", Name = "BS Year End", Format = "YYYYMM", First = "202403", Before = "202401" },
            };
            Form0 f0 = WithData();
            foreach (var c in cases)
            {
                Helper.Call(f0, c.Menu);
                // The menu handler returns nothing, so the form is taken as the last open form of
                // that type.
                Form f = Application.OpenForms.Cast<Form>().Last(o => o.GetType() == c.T);
                // Both boxes are still empty, so OK must report the period as missing.
                Helper.Call(f, "ok_but_Click");
                Assert.Equal("Warning: " + c.Name + " missing  !!!", Helper.Messages.Last());
                string format = "Warning: Pleae Input " + c.Format + " format  !!!";
                // "20241" has the wrong length for both formats. "20x4" is not a year, and
                // "202413" has month 13.
                Assert.True(Refused(f, "textBox1", "20241"), c.T.Name);
                Assert.Equal(format, Helper.Messages.Last());
                Assert.True(Refused(f, "textBox1", c.Format == "YYYY" ? "20x4" : "202413"), c.T.Name);
                Assert.Equal(format, Helper.Messages.Last());
                Assert.False(Refused(f, "textBox1", c.First), c.T.Name);
                // With CSV ticked, an OK that got past every check would export rather than print.
                Helper.Get<CheckBox>(f, "CSVChk").Checked = true;
                if (c.Before != null)
                {
                    // Before is earlier than First, or equal to it as for the year-end P&L. Null
                    // marks the one-box reports, which have no second period.
                    Assert.True(Refused(f, "textBox2", c.Before), c.T.Name);
                    Assert.Equal("Warning: " + c.Name + " Invalid  !!!", Helper.Messages.Last());
                    // The second box filled first, then the first one: OK checks the order.
                    Helper.Get<TextBox>(f, "textBox1").Text = c.First;
                    Helper.Call(f, "ok_but_Click");
                    Assert.Equal("Warning: " + c.Name + " Invalid  !!!", Helper.Messages.Last());
                }
                // 202301 to 202401 spans 13 months counting both ends, so it is refused when
                // textBox2 is validated. Setting 202212 to 202312 without validation shows that OK
                // checks the span as well.
                if (c.T == typeof(FormPLMonth) || c.T == typeof(FormBSMonth))
                {
                    Refused(f, "textBox1", "202301");
                    Assert.True(Refused(f, "textBox2", "202401"), c.T.Name);
                    Assert.Equal("Warning: " + c.Name + " cannot moer than 12 Months  !!!", Helper.Messages.Last());
                    Helper.Get<TextBox>(f, "textBox2").Text = "202312";
                    Helper.Get<TextBox>(f, "textBox1").Text = "202212";
                    Helper.Call(f, "ok_but_Click");
                    Assert.Equal("Warning: " + c.Name + " cannot moer than 12 Months  !!!", Helper.Messages.Last());
                }
                f.Close();
            }
            Helper.CloseAll();

            // No company: a report of an empty database is refused.
            Helper.NewFolder();
            FormPLMonth empty = Helper.Open<FormPLMonth>(Helper.Start(), "RPLbyMonthToolStripMenuItem_Click");
            Helper.Get<TextBox>(empty, "textBox1").Text = "202402";
            Helper.Get<TextBox>(empty, "textBox2").Text = "202403";
            Helper.Call(empty, "ok_but_Click");
            Assert.Equal("Warning: No Copmany Data  !!!", Helper.Messages.Last());
            Helper.CloseAll();
        }
    }
}
