namespace WindowsFormsApplication5
{
    partial class Form6
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.LangLbl = new System.Windows.Forms.Label();
            this.Lang0Radio = new System.Windows.Forms.RadioButton();
            this.Lang1Radio = new System.Windows.Forms.RadioButton();
            this.Lang2Radio = new System.Windows.Forms.RadioButton();
            this.cancel_butt = new System.Windows.Forms.Button();
            this.save_butt = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ChartChk = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LangLbl
            // 
            this.LangLbl.AutoSize = true;
            this.LangLbl.Location = new System.Drawing.Point(26, 42);
            this.LangLbl.Name = "LangLbl";
            this.LangLbl.Size = new System.Drawing.Size(57, 12);
            this.LangLbl.TabIndex = 0;
            this.LangLbl.Text = "Language :";
            // 
            // Lang0Radio
            // 
            this.Lang0Radio.AutoSize = true;
            this.Lang0Radio.Location = new System.Drawing.Point(7, 17);
            this.Lang0Radio.Name = "Lang0Radio";
            this.Lang0Radio.Size = new System.Drawing.Size(42, 16);
            this.Lang0Radio.TabIndex = 1;
            this.Lang0Radio.TabStop = true;
            this.Lang0Radio.Text = "Eng";
            this.Lang0Radio.UseVisualStyleBackColor = true;
            // 
            // Lang1Radio
            // 
            this.Lang1Radio.AutoSize = true;
            this.Lang1Radio.Location = new System.Drawing.Point(7, 39);
            this.Lang1Radio.Name = "Lang1Radio";
            this.Lang1Radio.Size = new System.Drawing.Size(60, 16);
            this.Lang1Radio.TabIndex = 2;
            this.Lang1Radio.TabStop = true;
            this.Lang1Radio.Text = "Chinese";
            this.Lang1Radio.UseVisualStyleBackColor = true;
            // 
            // Lang2Radio
            // 
            this.Lang2Radio.AutoSize = true;
            this.Lang2Radio.Location = new System.Drawing.Point(7, 61);
            this.Lang2Radio.Name = "Lang2Radio";
            this.Lang2Radio.Size = new System.Drawing.Size(103, 16);
            this.Lang2Radio.TabIndex = 3;
            this.Lang2Radio.TabStop = true;
            this.Lang2Radio.Text = "Simplify Chinese";
            this.Lang2Radio.UseVisualStyleBackColor = true;
            // 
            // cancel_butt
            // 
            this.cancel_butt.Location = new System.Drawing.Point(130, 210);
            this.cancel_butt.Name = "cancel_butt";
            this.cancel_butt.Size = new System.Drawing.Size(75, 26);
            this.cancel_butt.TabIndex = 23;
            this.cancel_butt.Text = "Cancel";
            this.cancel_butt.UseVisualStyleBackColor = true;
            this.cancel_butt.Click += new System.EventHandler(this.cancel_butt_Click);
            // 
            // save_butt
            // 
            this.save_butt.Location = new System.Drawing.Point(26, 210);
            this.save_butt.Name = "save_butt";
            this.save_butt.Size = new System.Drawing.Size(75, 26);
            this.save_butt.TabIndex = 22;
            this.save_butt.Text = "Save";
            this.save_butt.UseVisualStyleBackColor = true;
            this.save_butt.Click += new System.EventHandler(this.save_butt_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Lang2Radio);
            this.groupBox1.Controls.Add(this.Lang1Radio);
            this.groupBox1.Controls.Add(this.Lang0Radio);
            this.groupBox1.Location = new System.Drawing.Point(95, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(142, 97);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // ChartChk
            // 
            this.ChartChk.AutoSize = true;
            this.ChartChk.Location = new System.Drawing.Point(102, 133);
            this.ChartChk.Name = "ChartChk";
            this.ChartChk.Size = new System.Drawing.Size(88, 16);
            this.ChartChk.TabIndex = 25;
            this.ChartChk.Text = "Include Chart";
            this.ChartChk.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 134);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 12);
            this.label1.TabIndex = 26;
            this.label1.Text = "Report";
            // 
            // Form6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 267);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ChartChk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cancel_butt);
            this.Controls.Add(this.save_butt);
            this.Controls.Add(this.LangLbl);
            this.Name = "Form6";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form6_FormClosing);
            this.Load += new System.EventHandler(this.Form6_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LangLbl;
        private System.Windows.Forms.RadioButton Lang0Radio;
        private System.Windows.Forms.RadioButton Lang1Radio;
        private System.Windows.Forms.RadioButton Lang2Radio;
        private System.Windows.Forms.Button cancel_butt;
        private System.Windows.Forms.Button save_butt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ChartChk;
        private System.Windows.Forms.Label label1;
    }
}
