/*
 * Lets the user choose the display language and whether reports include a chart, both kept in
 * DDR.xml. Form6_Load reads the saved values, labels the controls in the current language and
 * checks the matching controls; save_butt_Click writes the new values back. A language change
 * shows a message in the newly chosen language and then ends the whole program, while any other
 * close shows Form0 again.
 */
using System;
using System.Windows.Forms;
using WindowsFormsApplication5.Models;


namespace WindowsFormsApplication5
{
    public partial class Form6 : Form
    {
        public Form0 Form0;
        public Form6(Form0 Form0)
        {
            InitializeComponent();
            this.Form0 = Form0;

            // Indexed as [message number, language code] with codes 1 to 3; row 0 and column 0
            // stay empty.
            DacMsgTxt[1, 1] = "Language :";
            DacMsgTxt[1, 2] = "語言 :";
            DacMsgTxt[1, 3] = "语言 :";
            DacMsgTxt[2, 1] = "Eng";
            DacMsgTxt[2, 2] = "英文";
            DacMsgTxt[2, 3] = "英文";
            DacMsgTxt[3, 1] = "Chinese";
            DacMsgTxt[3, 2] = "繁體中文";
            DacMsgTxt[3, 3] = "繁体中文";
            DacMsgTxt[4, 1] = "Simplify Chinese";
            DacMsgTxt[4, 2] = "簡體中文";
            DacMsgTxt[4, 3] = "简体中文";
            DacMsgTxt[5, 1] = "OK";
            DacMsgTxt[5, 2] = "確定";
            DacMsgTxt[5, 3] = "确定";
            DacMsgTxt[6, 1] = "Exit";
            DacMsgTxt[6, 2] = "離開";
            DacMsgTxt[6, 3] = "离开";
            DacMsgTxt[7, 1] = "Language changed, Please Restart again !!!";
            DacMsgTxt[7, 2] = "語言已更改, 請重新開始 !!!";
            DacMsgTxt[7, 3] = "语言已更改，请重新开始 !!!";
            DacMsgTxt[8, 1] = "Report";
            DacMsgTxt[8, 2] = "報表";
            DacMsgTxt[8, 3] = "报表";
            DacMsgTxt[9, 1] = "Include Chart";
            DacMsgTxt[9, 2] = "印圖表";
            DacMsgTxt[9, 3] = "印图表";

        }

        public Models.DatabaseAccess Database;
        public Models.XmlSettingsHelper Settings;
        public int lang;
        /// <summary>
        /// Kept from load so saving can tell whether the language changed.
        /// </summary>
        public int old_lang;
        public string[,] DacMsgTxt = new string[11, 4];
        public string CrLf = "\r\n";
        /// <summary>
        /// 1 when the chart box is checked, 0 otherwise; saved as that digit.
        /// </summary>
        public int ChartChkSel;

        private void Form6_Load(object sender, EventArgs e)
        {

            Database = new Models.DatabaseAccess();
            Settings = new Models.XmlSettingsHelper();

            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));
            old_lang = lang;
            ChartChkSel = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "ChartChkSel"));

            // Lang
            LangLbl.Text = DacMsgTxt[1, lang];
            Lang0Radio.Text = DacMsgTxt[2, lang];
            Lang1Radio.Text = DacMsgTxt[3, lang];
            Lang2Radio.Text = DacMsgTxt[4, lang];
            label1.Text = DacMsgTxt[8, lang];
            ChartChk.Text = DacMsgTxt[9, lang];
            save_butt.Text = DacMsgTxt[5, lang];
            cancel_butt.Text = DacMsgTxt[6, lang];

            // Codes 1, 2 and 3 map to the first, second and third radio button; any other code
            // leaves none of them checked.
            if (lang == 1)
            {
                Lang0Radio.Checked = true;
                Lang1Radio.Checked = false;
                Lang2Radio.Checked = false;
            }
            else if (lang == 2)
            {
                Lang0Radio.Checked = false;
                Lang1Radio.Checked = true;
                Lang2Radio.Checked = false;
            }
            else if (lang == 3)
            {
                Lang0Radio.Checked = false;
                Lang1Radio.Checked = false;
                Lang2Radio.Checked = true;
            }

            if (ChartChkSel == 1)
            {
                ChartChk.Checked = true;
            }
            else
            {
                ChartChk.Checked = false;
            }

        }

        private void save_butt_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // save Lang
            lang = 2;

            if (Lang0Radio.Checked == true)
            {
                lang = 1;
            }
            else if (Lang1Radio.Checked == true)
            {
                lang = 2;
            }
            else if (Lang2Radio.Checked == true)
            {
                lang = 3;
            }

            // chart
            ChartChkSel = 0;

            if (ChartChk.Checked == true)
            {
                ChartChkSel = 1;
            }

            Settings.WriteValueTOXML("DDR.xml", "lang", lang.ToString());
            Settings.WriteValueTOXML("DDR.xml", "ChartChkSel", ChartChkSel.ToString());

            Cursor.Current = Cursors.Default;

            // The message uses the new code, so it appears in the chosen language;
            // Environment.Exit then ends the program, so the new language takes effect only at the
            // next start.
            if (lang != old_lang)
            {
                MessageBox.Show(DacMsgTxt[7, lang], "DDR");
                Close();
                Environment.Exit(Environment.ExitCode);
            }
            else
            {
                Close();
            }


        }

        private void cancel_butt_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form6_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the one just before Environment.Exit.
            this.Form0.Show();
        }

    }
}
