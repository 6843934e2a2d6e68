namespace WindowsFormsApplication5
{
    partial class FormBS2Quarter
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The print fonts, document and preview dialog belong to this form alone.
                foreach (System.Drawing.Font font in new System.Drawing.Font[] { SysFont5, SysFont5Bold, SysFont6, SysFont6Bold, SysFont7, SysFont7Bold, SysFont8, SysFont8Bold, SysFont10, SysFont10Bold, SysFont11, SysFont15 })
                {
                    font.Dispose();
                }
                popDocument.Dispose();
                popPrintPreview.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cancel_but = new System.Windows.Forms.Button();
            this.ok_but = new System.Windows.Forms.Button();
            this.StatusBar = new System.Windows.Forms.Label();
            this.PreviewChk = new System.Windows.Forms.CheckBox();
            this.CSVChk = new System.Windows.Forms.CheckBox();
            this.BSchart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ChartChk = new System.Windows.Forms.CheckBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.BSchart1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Balance Sheet Quarter 1";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(149, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(62, 22);
            this.textBox1.TabIndex = 1;
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Balance Sheet Quarter 2";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(149, 58);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(62, 22);
            this.textBox2.TabIndex = 3;
            this.textBox2.Enter += new System.EventHandler(this.textBox2_Enter);
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            this.textBox2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox2_Validating);
            // 
            // cancel_but
            // 
            this.cancel_but.Location = new System.Drawing.Point(181, 174);
            this.cancel_but.Name = "cancel_but";
            this.cancel_but.Size = new System.Drawing.Size(75, 23);
            this.cancel_but.TabIndex = 6;
            this.cancel_but.Text = "Cancel";
            this.cancel_but.UseVisualStyleBackColor = true;
            this.cancel_but.Click += new System.EventHandler(this.cancel_but_Click);
            // 
            // ok_but
            // 
            this.ok_but.Location = new System.Drawing.Point(45, 174);
            this.ok_but.Name = "ok_but";
            this.ok_but.Size = new System.Drawing.Size(75, 23);
            this.ok_but.TabIndex = 5;
            this.ok_but.Text = "OK";
            this.ok_but.UseVisualStyleBackColor = true;
            this.ok_but.Click += new System.EventHandler(this.ok_but_Click);
            // 
            // StatusBar
            // 
            this.StatusBar.AutoSize = true;
            this.StatusBar.Location = new System.Drawing.Point(12, 233);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(32, 12);
            this.StatusBar.TabIndex = 7;
            this.StatusBar.Text = "Stauts";
            // 
            // PreviewChk
            // 
            this.PreviewChk.AutoSize = true;
            this.PreviewChk.Location = new System.Drawing.Point(12, 92);
            this.PreviewChk.Name = "PreviewChk";
            this.PreviewChk.Size = new System.Drawing.Size(86, 16);
            this.PreviewChk.TabIndex = 8;
            this.PreviewChk.Text = "Print Preview";
            this.PreviewChk.UseVisualStyleBackColor = true;
            this.PreviewChk.CheckedChanged += new System.EventHandler(this.PreviewChk_CheckedChanged);
            // 
            // CSVChk
            // 
            this.CSVChk.AutoSize = true;
            this.CSVChk.Location = new System.Drawing.Point(12, 114);
            this.CSVChk.Name = "CSVChk";
            this.CSVChk.Size = new System.Drawing.Size(81, 16);
            this.CSVChk.TabIndex = 9;
            this.CSVChk.Text = "Export CSV";
            this.CSVChk.UseVisualStyleBackColor = true;
            this.CSVChk.CheckedChanged += new System.EventHandler(this.CSVChk_CheckedChanged);
            // 
            // BSchart1
            // 
            chartArea2.Name = "ChartArea1";
            this.BSchart1.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.BSchart1.Legends.Add(legend2);
            this.BSchart1.Location = new System.Drawing.Point(99, 225);
            this.BSchart1.Name = "BSchart1";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.BSchart1.Series.Add(series2);
            this.BSchart1.Size = new System.Drawing.Size(75, 24);
            this.BSchart1.TabIndex = 10;
            this.BSchart1.Text = "BS";
            // 
            // ChartChk
            // 
            this.ChartChk.AutoSize = true;
            this.ChartChk.Location = new System.Drawing.Point(12, 136);
            this.ChartChk.Name = "ChartChk";
            this.ChartChk.Size = new System.Drawing.Size(88, 16);
            this.ChartChk.TabIndex = 11;
            this.ChartChk.Text = "Include Chart";
            this.ChartChk.UseVisualStyleBackColor = true;
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(231, 58);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(74, 20);
            this.comboBox2.TabIndex = 4;
            this.comboBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox2_KeyPress);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(231, 27);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(74, 20);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox1_KeyPress);
            // 
            // FormBS2Quarter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.ClientSize = new System.Drawing.Size(407, 254);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.ChartChk);
            this.Controls.Add(this.BSchart1);
            this.Controls.Add(this.CSVChk);
            this.Controls.Add(this.PreviewChk);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.cancel_but);
            this.Controls.Add(this.ok_but);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "FormBS2Quarter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Balance Sheet Compare with 2 Quarter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBS2Quarter_FormClosing);
            this.Load += new System.EventHandler(this.FormBS2Quarter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BSchart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button cancel_but;
        private System.Windows.Forms.Button ok_but;
        private System.Windows.Forms.Label StatusBar;
        private System.Windows.Forms.CheckBox PreviewChk;
        private System.Windows.Forms.CheckBox CSVChk;
        private System.Windows.Forms.DataVisualization.Charting.Chart BSchart1;
        private System.Windows.Forms.CheckBox ChartChk;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
 
    }
}
