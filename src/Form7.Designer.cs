namespace WindowsFormsApplication5
{
    partial class Form7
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
            this.SerialLbl = new System.Windows.Forms.Label();
            this.ActivationLbl = new System.Windows.Forms.Label();
            this.StatusLbl = new System.Windows.Forms.Label();
            this.SerialTxt = new System.Windows.Forms.TextBox();
            this.ActivationTxt = new System.Windows.Forms.TextBox();
            this.cancel_butt = new System.Windows.Forms.Button();
            this.save_butt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SerialLbl
            // 
            this.SerialLbl.AutoSize = true;
            this.SerialLbl.Location = new System.Drawing.Point(26, 42);
            this.SerialLbl.Name = "SerialLbl";
            this.SerialLbl.Size = new System.Drawing.Size(63, 12);
            this.SerialLbl.TabIndex = 0;
            this.SerialLbl.Text = "Serial No. :";
            // 
            // ActivationLbl
            // 
            this.ActivationLbl.AutoSize = true;
            this.ActivationLbl.Location = new System.Drawing.Point(26, 82);
            this.ActivationLbl.Name = "ActivationLbl";
            this.ActivationLbl.Size = new System.Drawing.Size(84, 12);
            this.ActivationLbl.TabIndex = 2;
            this.ActivationLbl.Text = "Activation No. :";
            // 
            // StatusLbl
            // 
            this.StatusLbl.AutoSize = true;
            this.StatusLbl.Location = new System.Drawing.Point(26, 130);
            this.StatusLbl.Name = "StatusLbl";
            this.StatusLbl.Size = new System.Drawing.Size(40, 12);
            this.StatusLbl.TabIndex = 4;
            this.StatusLbl.Text = "Status :";
            // 
            // SerialTxt
            // 
            this.SerialTxt.Location = new System.Drawing.Point(130, 39);
            this.SerialTxt.Name = "SerialTxt";
            this.SerialTxt.Size = new System.Drawing.Size(220, 22);
            this.SerialTxt.TabIndex = 1;
            // 
            // ActivationTxt
            // 
            this.ActivationTxt.Location = new System.Drawing.Point(130, 79);
            this.ActivationTxt.Name = "ActivationTxt";
            this.ActivationTxt.Size = new System.Drawing.Size(220, 22);
            this.ActivationTxt.TabIndex = 3;
            // 
            // cancel_butt
            // 
            this.cancel_butt.Location = new System.Drawing.Point(130, 210);
            this.cancel_butt.Name = "cancel_butt";
            this.cancel_butt.Size = new System.Drawing.Size(75, 26);
            this.cancel_butt.TabIndex = 23;
            this.cancel_butt.Text = "Exit";
            this.cancel_butt.UseVisualStyleBackColor = true;
            this.cancel_butt.Click += new System.EventHandler(this.cancel_butt_Click);
            // 
            // save_butt
            // 
            this.save_butt.Location = new System.Drawing.Point(26, 210);
            this.save_butt.Name = "save_butt";
            this.save_butt.Size = new System.Drawing.Size(75, 26);
            this.save_butt.TabIndex = 22;
            this.save_butt.Text = "OK";
            this.save_butt.UseVisualStyleBackColor = true;
            this.save_butt.Click += new System.EventHandler(this.save_butt_Click);
            // 
            // Form7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 267);
            this.Controls.Add(this.StatusLbl);
            this.Controls.Add(this.ActivationTxt);
            this.Controls.Add(this.ActivationLbl);
            this.Controls.Add(this.SerialTxt);
            this.Controls.Add(this.SerialLbl);
            this.Controls.Add(this.cancel_butt);
            this.Controls.Add(this.save_butt);
            this.Name = "Form7";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form7_FormClosing);
            this.Load += new System.EventHandler(this.Form7_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label SerialLbl;
        private System.Windows.Forms.Label ActivationLbl;
        private System.Windows.Forms.Label StatusLbl;
        private System.Windows.Forms.TextBox SerialTxt;
        private System.Windows.Forms.TextBox ActivationTxt;
        private System.Windows.Forms.Button cancel_butt;
        private System.Windows.Forms.Button save_butt;
    }
}
