/*
 * Shows the stored serial and activation numbers with the registered state, and writes a new pair
 * back with the registered flag set once the activation service accepts it. The constructor fills
 * DacMsgTxt, which Load then uses for the labels after opening the database and reading the
 * language from DDR.xml. Saving rereads the registration row before rewriting it, so columns that
 * other forms change keep their current values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WindowsFormsApplication5.Models;
using WindowsFormsApplication5.Activation;


namespace WindowsFormsApplication5
{
    public partial class Form7 : Form
    {
        public Form0 Form0;
        /// <summary>
        /// Registration form: shows the stored serial and activation numbers and lets the user
        /// enter new ones; Form0 is shown again when it closes.
        /// </summary>
        public Form7(Form0 Form0)
        {
            InitializeComponent();
            this.Form0 = Form0;

            DacMsgTxt[1, 1] = "Serial No. :";
            DacMsgTxt[1, 2] = "序號 :";
            DacMsgTxt[1, 3] = "序号 :";
            DacMsgTxt[2, 1] = "Activation No. :";
            DacMsgTxt[2, 2] = "啟動碼 :";
            DacMsgTxt[2, 3] = "启动码 :";
            DacMsgTxt[3, 1] = "OK";
            DacMsgTxt[3, 2] = "確定";
            DacMsgTxt[3, 3] = "确定";
            DacMsgTxt[4, 1] = "Exit";
            DacMsgTxt[4, 2] = "離開";
            DacMsgTxt[4, 3] = "离开";
            DacMsgTxt[5, 1] = "Status : Registered";
            DacMsgTxt[5, 2] = "狀態 : 已註冊";
            DacMsgTxt[5, 3] = "状态 : 已注册";
            DacMsgTxt[6, 1] = "Status : Unregistered";
            DacMsgTxt[6, 2] = "狀態 : 未註冊";
            DacMsgTxt[6, 3] = "状态 : 未注册";
            DacMsgTxt[7, 1] = "Warning: Please enter Serial No. and Activation No. !!!";
            DacMsgTxt[7, 2] = "警告：請輸入序號及啟動碼 !!!";
            DacMsgTxt[7, 3] = "警告：请输入序号及启动码 !!!";
            DacMsgTxt[8, 1] = "Warning: Activation No. is not valid !!!";
            DacMsgTxt[8, 2] = "警告：啟動碼無效 !!!";
            DacMsgTxt[8, 3] = "警告：启动码无效 !!!";
            DacMsgTxt[9, 1] = "Registration Complete !!!";
            DacMsgTxt[9, 2] = "註冊完成 !!!";
            DacMsgTxt[9, 3] = "注册完成 !!!";

        }

        public Models.DatabaseAccess Database;
        public Models.XmlSettingsHelper Settings;
        public DataSet myDataSetRegistration;
        public int lang;
        /// <summary>
        /// Sized 11 by 4 for messages 1 to 9 in lang columns 1 to 3.
        /// </summary>
        public string[,] DacMsgTxt = new string[11, 4];
        public int isRegSuccess;

        private void Form7_Load(object sender, EventArgs e)
        {

            Database = new Models.DatabaseAccess();
            Settings = new Models.XmlSettingsHelper();

            Database.ReadConfig();
            Database.connectdb();

            // Only lang 1 to 3 pick a filled column; 0 gives null texts and 4 or more throws.
            lang = Convert.ToInt32(Settings.ReadValueFromXML("DDR.xml", "lang"));

            SerialLbl.Text = DacMsgTxt[1, lang];
            ActivationLbl.Text = DacMsgTxt[2, lang];
            save_butt.Text = DacMsgTxt[3, lang];
            cancel_butt.Text = DacMsgTxt[4, lang];

            // When the read does not return 1, the boxes stay empty and isRegSuccess stays 0, so
            // the status reads Unregistered.
            if (Database.ReadDataRegistration(ref this.myDataSetRegistration) == 1)
            {
                isRegSuccess = (int)myDataSetRegistration.Tables[0].Rows[0].ItemArray[1];
                SerialTxt.Text = myDataSetRegistration.Tables[0].Rows[0].ItemArray[2].ToString();
                ActivationTxt.Text = myDataSetRegistration.Tables[0].Rows[0].ItemArray[3].ToString();
            }

            if (isRegSuccess == 1)
            {
                StatusLbl.Text = DacMsgTxt[5, lang];
            }
            else
            {
                StatusLbl.Text = DacMsgTxt[6, lang];
            }

        }

        private void save_butt_Click(object sender, EventArgs e)
        {
            // Both numbers are required after trimming; the trimmed values are the ones verified
            // and stored.
            if (SerialTxt.Text.Trim().Length == 0 || ActivationTxt.Text.Trim().Length == 0)
            {
                MessageBox.Show(DacMsgTxt[7, lang], "DDR");
                return;
            }

            // The activation number is checked against the serial number by the activation
            // service; a refused number leaves the registration row as it was.
            if (!ActivationService.Verify(SerialTxt.Text.Trim(), ActivationTxt.Text.Trim()))
            {
                MessageBox.Show(DacMsgTxt[8, lang], "DDR");
                return;
            }

            // The row is rewritten as Form0 rewrites it, every other column copied.
            Database.ReadDataRegistration(ref this.myDataSetRegistration);
            // The row is read again here rather than reused from Load, so columns changed since
            // then, such as the count that Form1 increments in column 4, are kept.
            DataRow r = myDataSetRegistration.Tables[0].NewRow();
            r[0] = 1;
            // Column 1 is the registered flag that Load here and Form1 read.
            r[1] = 1;
            r[2] = SerialTxt.Text.Trim();
            r[3] = ActivationTxt.Text.Trim();
            r[4] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[4];
            r[5] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[5];
            r[6] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[6];
            r[7] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[7];
            r[8] = myDataSetRegistration.Tables[0].Rows[0].ItemArray[8].ToString();
            // false marks an existing row, as import_coa does with new_item for accounts already
            // stored.
            Database.UpdateDataRegistration(false, r);

            MessageBox.Show(DacMsgTxt[9, lang], "DDR");
            Close();
        }

        private void cancel_butt_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form7_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for both buttons and the window's close box alike.
            this.Form0.Show();
        }

    }
}
