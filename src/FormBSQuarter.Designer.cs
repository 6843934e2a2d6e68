namespace WindowsFormsApplication5
{
    partial class FormBSQuarter
    {
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cancel_but = new System.Windows.Forms.Button();
            this.ok_but = new System.Windows.Forms.Button();
            this.StatusBar = new System.Windows.Forms.Label();
            this.PreviewChk = new System.Windows.Forms.CheckBox();
            this.CSVChk = new System.Windows.Forms.CheckBox();
            this.BSchart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ChartChk = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.BSchart1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Balance Sheet Year";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(143, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(62, 22);
            this.textBox1.TabIndex = 1;
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // cancel_but
            // 
            this.cancel_but.Location = new System.Drawing.Point(181, 161);
            this.cancel_but.Name = "cancel_but";
            this.cancel_but.Size = new System.Drawing.Size(75, 23);
            this.cancel_but.TabIndex = 6;
            this.cancel_but.Text = "Cancel";
            this.cancel_but.UseVisualStyleBackColor = true;
            this.cancel_but.Click += new System.EventHandler(this.cancel_but_Click);
            // 
            // ok_but
            // 
            this.ok_but.Location = new System.Drawing.Point(45, 161);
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
            this.StatusBar.Location = new System.Drawing.Point(12, 220);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(32, 12);
            this.StatusBar.TabIndex = 7;
            this.StatusBar.Text = "Stauts";
            // 
            // PreviewChk
            // 
            this.PreviewChk.AutoSize = true;
            this.PreviewChk.Location = new System.Drawing.Point(12, 79);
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
            this.CSVChk.Location = new System.Drawing.Point(12, 101);
            this.CSVChk.Name = "CSVChk";
            this.CSVChk.Size = new System.Drawing.Size(81, 16);
            this.CSVChk.TabIndex = 9;
            this.CSVChk.Text = "Export CSV";
            this.CSVChk.UseVisualStyleBackColor = true;
            this.CSVChk.CheckedChanged += new System.EventHandler(this.CSVChk_CheckedChanged);
            // 
            // BSchart1
            // 
            chartArea1.Name = "ChartArea1";
            this.BSchart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.BSchart1.Legends.Add(legend1);
            this.BSchart1.Location = new System.Drawing.Point(99, 212);
            this.BSchart1.Name = "BSchart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.BSchart1.Series.Add(series1);
            this.BSchart1.Size = new System.Drawing.Size(75, 24);
            this.BSchart1.TabIndex = 10;
            this.BSchart1.Text = "BS";
            // 
            // ChartChk
            // 
            this.ChartChk.AutoSize = true;
            this.ChartChk.Location = new System.Drawing.Point(12, 123);
            this.ChartChk.Name = "ChartChk";
            this.ChartChk.Size = new System.Drawing.Size(88, 16);
            this.ChartChk.TabIndex = 11;
            this.ChartChk.Text = "Include Chart";
            this.ChartChk.UseVisualStyleBackColor = true;
            // 
            // FormBSQuarter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.ClientSize = new System.Drawing.Size(407, 240);
            this.Controls.Add(this.ChartChk);
            this.Controls.Add(this.BSchart1);
            this.Controls.Add(this.CSVChk);
            this.Controls.Add(this.PreviewChk);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.cancel_but);
            this.Controls.Add(this.ok_but);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "FormBSQuarter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Balance Sheet - Quarter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBSQuarter_FormClosing);
            this.Load += new System.EventHandler(this.FormBSQuarter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BSchart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button cancel_but;
        private System.Windows.Forms.Button ok_but;
        private System.Windows.Forms.Label StatusBar;
        private System.Windows.Forms.CheckBox PreviewChk;
        private System.Windows.Forms.CheckBox CSVChk;
        private System.Windows.Forms.DataVisualization.Charting.Chart BSchart1;
        private System.Windows.Forms.CheckBox ChartChk;
    }
}
