namespace WindowsFormsApplication5
{
    partial class FormPL2Quarter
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cancel_but = new System.Windows.Forms.Button();
            this.ok_but = new System.Windows.Forms.Button();
            this.StatusBar = new System.Windows.Forms.Label();
            this.PreviewChk = new System.Windows.Forms.CheckBox();
            this.CSVChk = new System.Windows.Forms.CheckBox();
            this.PLchart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ChartChk = new System.Windows.Forms.CheckBox();
            this.Incomechart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.Expensechart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.PLchart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Incomechart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Expensechart1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "P && L Quarter 1";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.Location = new System.Drawing.Point(110, 35);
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
            this.label2.Location = new System.Drawing.Point(12, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "P && L Quarter 2";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(110, 64);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(62, 22);
            this.textBox2.TabIndex = 3;
            this.textBox2.Enter += new System.EventHandler(this.textBox2_Enter);
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            this.textBox2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox2_Validating);
            // 
            // cancel_but
            // 
            this.cancel_but.Location = new System.Drawing.Point(179, 192);
            this.cancel_but.Name = "cancel_but";
            this.cancel_but.Size = new System.Drawing.Size(75, 23);
            this.cancel_but.TabIndex = 6;
            this.cancel_but.Text = "Cancel";
            this.cancel_but.UseVisualStyleBackColor = true;
            this.cancel_but.Click += new System.EventHandler(this.cancel_but_Click);
            // 
            // ok_but
            // 
            this.ok_but.Location = new System.Drawing.Point(43, 192);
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
            this.StatusBar.Location = new System.Drawing.Point(10, 248);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(32, 12);
            this.StatusBar.TabIndex = 7;
            this.StatusBar.Text = "Stauts";
            // 
            // PreviewChk
            // 
            this.PreviewChk.AutoSize = true;
            this.PreviewChk.Location = new System.Drawing.Point(12, 105);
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
            this.CSVChk.Location = new System.Drawing.Point(12, 127);
            this.CSVChk.Name = "CSVChk";
            this.CSVChk.Size = new System.Drawing.Size(81, 16);
            this.CSVChk.TabIndex = 9;
            this.CSVChk.Text = "Export CSV";
            this.CSVChk.UseVisualStyleBackColor = true;
            this.CSVChk.CheckedChanged += new System.EventHandler(this.CSVChk_CheckedChanged);
            // 
            // PLchart1
            // 
            chartArea1.Name = "ChartArea1";
            this.PLchart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.PLchart1.Legends.Add(legend1);
            this.PLchart1.Location = new System.Drawing.Point(97, 248);
            this.PLchart1.Name = "PLchart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.PLchart1.Series.Add(series1);
            this.PLchart1.Size = new System.Drawing.Size(75, 24);
            this.PLchart1.TabIndex = 10;
            this.PLchart1.Text = "PL";
            // 
            // ChartChk
            // 
            this.ChartChk.AutoSize = true;
            this.ChartChk.Location = new System.Drawing.Point(12, 149);
            this.ChartChk.Name = "ChartChk";
            this.ChartChk.Size = new System.Drawing.Size(92, 16);
            this.ChartChk.TabIndex = 11;
            this.ChartChk.Text = "Include Charts";
            this.ChartChk.UseVisualStyleBackColor = true;
            // 
            // Incomechart1
            // 
            chartArea2.Name = "ChartArea1";
            this.Incomechart1.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.Incomechart1.Legends.Add(legend2);
            this.Incomechart1.Location = new System.Drawing.Point(179, 248);
            this.Incomechart1.Name = "Incomechart1";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.Incomechart1.Series.Add(series2);
            this.Incomechart1.Size = new System.Drawing.Size(40, 75);
            this.Incomechart1.TabIndex = 12;
            this.Incomechart1.Text = "Income";
            // 
            // Expensechart1
            // 
            chartArea3.Name = "ChartArea1";
            this.Expensechart1.ChartAreas.Add(chartArea3);
            legend3.Name = "Legend1";
            this.Expensechart1.Legends.Add(legend3);
            this.Expensechart1.Location = new System.Drawing.Point(226, 248);
            this.Expensechart1.Name = "Expensechart1";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.Expensechart1.Series.Add(series3);
            this.Expensechart1.Size = new System.Drawing.Size(36, 57);
            this.Expensechart1.TabIndex = 13;
            this.Expensechart1.Text = "Expense";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(188, 35);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(74, 20);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox1_KeyPress);
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(188, 64);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(74, 20);
            this.comboBox2.TabIndex = 4;
            this.comboBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox2_KeyPress);
            // 
            // FormPL2Quarter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.ClientSize = new System.Drawing.Size(407, 272);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.Expensechart1);
            this.Controls.Add(this.Incomechart1);
            this.Controls.Add(this.ChartChk);
            this.Controls.Add(this.PLchart1);
            this.Controls.Add(this.CSVChk);
            this.Controls.Add(this.PreviewChk);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.cancel_but);
            this.Controls.Add(this.ok_but);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "FormPL2Quarter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "P & L Compare with 2 Quarter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPL2Quarter_FormClosing);
            this.Load += new System.EventHandler(this.FormPL2Quarter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PLchart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Incomechart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Expensechart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button cancel_but;
        private System.Windows.Forms.Button ok_but;
        private System.Windows.Forms.Label StatusBar;
        private System.Windows.Forms.CheckBox PreviewChk;
        private System.Windows.Forms.CheckBox CSVChk;
        private System.Windows.Forms.DataVisualization.Charting.Chart PLchart1;
        private System.Windows.Forms.CheckBox ChartChk;
        private System.Windows.Forms.DataVisualization.Charting.Chart Incomechart1;
        private System.Windows.Forms.DataVisualization.Charting.Chart Expensechart1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
    }
}
