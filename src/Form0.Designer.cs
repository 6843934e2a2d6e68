namespace WindowsFormsApplication5
{
    partial class Form0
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form0));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemA = new System.Windows.Forms.ToolStripMenuItem();
            this.IChartofAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.IBalanceSheettoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IincomeStatementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemB = new System.Windows.Forms.ToolStripMenuItem();
            this.RPLbyMonthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RPLbyQuarterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RCPLbyQuarterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RCPLbyYearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.RBSbyMonthtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RBSbyQuarterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RCBSbyQuarterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RBSLbyYearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemC = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.clearAllDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelptoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Tile_M01 = new System.Windows.Forms.PictureBox();
            this.Tile_I01 = new System.Windows.Forms.PictureBox();
            this.Tile_I02 = new System.Windows.Forms.PictureBox();
            this.Tile_I03 = new System.Windows.Forms.PictureBox();
            this.Tile_I04 = new System.Windows.Forms.PictureBox();
            this.Tile_I05 = new System.Windows.Forms.PictureBox();
            this.Tile_R01 = new System.Windows.Forms.PictureBox();
            this.Tile_R02 = new System.Windows.Forms.PictureBox();
            this.Tile_R03 = new System.Windows.Forms.PictureBox();
            this.Tile_O01 = new System.Windows.Forms.PictureBox();
            this.Tile_O02 = new System.Windows.Forms.PictureBox();
            this.Tile_R06 = new System.Windows.Forms.PictureBox();
            this.Tile_R04 = new System.Windows.Forms.PictureBox();
            this.Tile_R07 = new System.Windows.Forms.PictureBox();
            this.Tile_R05 = new System.Windows.Forms.PictureBox();
            this.Tile_R09 = new System.Windows.Forms.PictureBox();
            this.Tile_R08 = new System.Windows.Forms.PictureBox();
            this.TileLbl1 = new System.Windows.Forms.Label();
            this.TileLbl2 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_M01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_O01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_O02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R08)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemA,
            this.toolStripMenuItemB,
            this.toolStripMenuItemC,
            this.HelptoolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(837, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItemA
            // 
            this.toolStripMenuItemA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IChartofAccountToolStripMenuItem,
            this.toolStripSeparator3,
            this.IBalanceSheettoolStripMenuItem,
            this.IincomeStatementToolStripMenuItem});
            this.toolStripMenuItemA.Name = "toolStripMenuItemA";
            this.toolStripMenuItemA.Size = new System.Drawing.Size(72, 20);
            this.toolStripMenuItemA.Text = "A. Import";
            // 
            // IChartofAccountToolStripMenuItem
            // 
            this.IChartofAccountToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.IChartofAccountToolStripMenuItem.Name = "IChartofAccountToolStripMenuItem";
            this.IChartofAccountToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.IChartofAccountToolStripMenuItem.Text = "1. Chart of Account";
            this.IChartofAccountToolStripMenuItem.Click += new System.EventHandler(this.IChartofAccountToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(195, 6);
            // 
            // IBalanceSheettoolStripMenuItem
            // 
            this.IBalanceSheettoolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.IBalanceSheettoolStripMenuItem.Name = "IBalanceSheettoolStripMenuItem";
            this.IBalanceSheettoolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.IBalanceSheettoolStripMenuItem.Text = "2. Balance Sheet";
            this.IBalanceSheettoolStripMenuItem.Click += new System.EventHandler(this.IBalanceSheettoolStripMenuItem_Click);
            // 
            // IincomeStatementToolStripMenuItem
            // 
            this.IincomeStatementToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.IincomeStatementToolStripMenuItem.Name = "IincomeStatementToolStripMenuItem";
            this.IincomeStatementToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.IincomeStatementToolStripMenuItem.Text = "3. Income Statement";
            this.IincomeStatementToolStripMenuItem.Click += new System.EventHandler(this.IincomeStatementToolStripMenuItem_Click);
            // 
            // toolStripMenuItemB
            // 
            this.toolStripMenuItemB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RPLbyMonthToolStripMenuItem,
            this.RPLbyQuarterToolStripMenuItem,
            this.RCPLbyQuarterToolStripMenuItem,
            this.RCPLbyYearToolStripMenuItem,
            this.toolStripSeparator1,
            this.RBSbyMonthtoolStripMenuItem,
            this.RBSbyQuarterToolStripMenuItem,
            this.RCBSbyQuarterToolStripMenuItem,
            this.RBSLbyYearToolStripMenuItem});
            this.toolStripMenuItemB.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripMenuItemB.Name = "toolStripMenuItemB";
            this.toolStripMenuItemB.Size = new System.Drawing.Size(72, 20);
            this.toolStripMenuItemB.Text = "B. Report";
            // 
            // RPLbyMonthToolStripMenuItem
            // 
            this.RPLbyMonthToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RPLbyMonthToolStripMenuItem.Name = "RPLbyMonthToolStripMenuItem";
            this.RPLbyMonthToolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.RPLbyMonthToolStripMenuItem.Text = "1. P && L  - Month";
            this.RPLbyMonthToolStripMenuItem.Click += new System.EventHandler(this.RPLbyMonthToolStripMenuItem_Click);
            // 
            // RPLbyQuarterToolStripMenuItem
            // 
            this.RPLbyQuarterToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RPLbyQuarterToolStripMenuItem.Name = "RPLbyQuarterToolStripMenuItem";
            this.RPLbyQuarterToolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.RPLbyQuarterToolStripMenuItem.Text = "2. P && L  - Quarter";
            this.RPLbyQuarterToolStripMenuItem.Click += new System.EventHandler(this.RPLbyQuarterToolStripMenuItem_Click);
            // 
            // RCPLbyQuarterToolStripMenuItem
            // 
            this.RCPLbyQuarterToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RCPLbyQuarterToolStripMenuItem.Name = "RCPLbyQuarterToolStripMenuItem";
            this.RCPLbyQuarterToolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.RCPLbyQuarterToolStripMenuItem.Text = "3. P && L Compare with 2 Quarter";
            this.RCPLbyQuarterToolStripMenuItem.Click += new System.EventHandler(this.RCPLbyQuarterToolStripMenuItem_Click);
            // 
            // RCPLbyYearToolStripMenuItem
            // 
            this.RCPLbyYearToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RCPLbyYearToolStripMenuItem.Name = "RCPLbyYearToolStripMenuItem";
            this.RCPLbyYearToolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.RCPLbyYearToolStripMenuItem.Text = "4. P && L Compare with 2 Year End";
            this.RCPLbyYearToolStripMenuItem.Click += new System.EventHandler(this.RCPLbyYearToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(320, 6);
            // 
            // RBSbyMonthtoolStripMenuItem
            // 
            this.RBSbyMonthtoolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RBSbyMonthtoolStripMenuItem.Name = "RBSbyMonthtoolStripMenuItem";
            this.RBSbyMonthtoolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.RBSbyMonthtoolStripMenuItem.Text = "5. Balance Sheet - Month";
            this.RBSbyMonthtoolStripMenuItem.Click += new System.EventHandler(this.RBSbyMonthtoolStripMenuItem_Click);
            // 
            // RBSbyQuarterToolStripMenuItem
            // 
            this.RBSbyQuarterToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RBSbyQuarterToolStripMenuItem.Name = "RBSbyQuarterToolStripMenuItem";
            this.RBSbyQuarterToolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.RBSbyQuarterToolStripMenuItem.Text = "6. Balance Sheet - Quarter";
            this.RBSbyQuarterToolStripMenuItem.Click += new System.EventHandler(this.RBSbyQuarterToolStripMenuItem_Click);
            // 
            // RCBSbyQuarterToolStripMenuItem
            // 
            this.RCBSbyQuarterToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RCBSbyQuarterToolStripMenuItem.Name = "RCBSbyQuarterToolStripMenuItem";
            this.RCBSbyQuarterToolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.RCBSbyQuarterToolStripMenuItem.Text = "7. Balance Sheet Compare with 2 Quarter";
            this.RCBSbyQuarterToolStripMenuItem.Click += new System.EventHandler(this.RCBSbyQuarterToolStripMenuItem_Click);
            // 
            // RBSLbyYearToolStripMenuItem
            // 
            this.RBSLbyYearToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RBSLbyYearToolStripMenuItem.Name = "RBSLbyYearToolStripMenuItem";
            this.RBSLbyYearToolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.RBSLbyYearToolStripMenuItem.Text = "8. Balance Sheet Compare with 2 Year End";
            this.RBSLbyYearToolStripMenuItem.Click += new System.EventHandler(this.RBSLbyYearToolStripMenuItem_Click);
            // 
            // toolStripMenuItemC
            // 
            this.toolStripMenuItemC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolStripMenuItem,
            this.backupToolStripMenuItem,
            this.restoreToolStripMenuItem,
            this.registerToolStripMenuItem,
            this.toolStripSeparator2,
            this.clearAllDataToolStripMenuItem});
            this.toolStripMenuItemC.Name = "toolStripMenuItemC";
            this.toolStripMenuItemC.Size = new System.Drawing.Size(75, 20);
            this.toolStripMenuItemC.Text = "C. Utilities";
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.settingToolStripMenuItem.Text = "1. Setting";
            this.settingToolStripMenuItem.Click += new System.EventHandler(this.settingToolStripMenuItem_Click);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.backupToolStripMenuItem.Text = "2. Backup";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.restoreToolStripMenuItem.Text = "3. Restore";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.registerToolStripMenuItem.Text = "4. Reegister";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(165, 6);
            // 
            // clearAllDataToolStripMenuItem
            // 
            this.clearAllDataToolStripMenuItem.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.clearAllDataToolStripMenuItem.Name = "clearAllDataToolStripMenuItem";
            this.clearAllDataToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.clearAllDataToolStripMenuItem.Text = "5. Clear All Data";
            this.clearAllDataToolStripMenuItem.Click += new System.EventHandler(this.clearAllDataToolStripMenuItem_Click);
            // 
            // HelptoolStripMenuItem
            // 
            this.HelptoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.HelptoolStripMenuItem.Name = "HelptoolStripMenuItem";
            this.HelptoolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.HelptoolStripMenuItem.Text = "D. Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.aboutToolStripMenuItem.Text = "1. About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.exitToolStripMenuItem.Text = "2. Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(12, 184);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(813, 426);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // Tile_M01
            // 
            this.Tile_M01.BackColor = System.Drawing.Color.Black;
            this.Tile_M01.Location = new System.Drawing.Point(11, 30);
            this.Tile_M01.Name = "Tile_M01";
            this.Tile_M01.Size = new System.Drawing.Size(813, 154);
            this.Tile_M01.TabIndex = 2;
            this.Tile_M01.TabStop = false;
            // 
            // Tile_I01
            // 
            this.Tile_I01.BackColor = System.Drawing.Color.DodgerBlue;
            this.Tile_I01.Image = ((System.Drawing.Image)(resources.GetObject("Tile_I01.Image")));
            this.Tile_I01.InitialImage = null;
            this.Tile_I01.Location = new System.Drawing.Point(42, 40);
            this.Tile_I01.Name = "Tile_I01";
            this.Tile_I01.Size = new System.Drawing.Size(84, 134);
            this.Tile_I01.TabIndex = 3;
            this.Tile_I01.TabStop = false;
            // 
            // Tile_I02
            // 
            this.Tile_I02.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Tile_I02.Image = ((System.Drawing.Image)(resources.GetObject("Tile_I02.Image")));
            this.Tile_I02.Location = new System.Drawing.Point(132, 40);
            this.Tile_I02.Name = "Tile_I02";
            this.Tile_I02.Size = new System.Drawing.Size(104, 64);
            this.Tile_I02.TabIndex = 4;
            this.Tile_I02.TabStop = false;
            this.Tile_I02.Click += new System.EventHandler(this.TileI02_Click);
            // 
            // Tile_I03
            // 
            this.Tile_I03.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Tile_I03.Image = ((System.Drawing.Image)(resources.GetObject("Tile_I03.Image")));
            this.Tile_I03.Location = new System.Drawing.Point(132, 110);
            this.Tile_I03.Name = "Tile_I03";
            this.Tile_I03.Size = new System.Drawing.Size(104, 64);
            this.Tile_I03.TabIndex = 5;
            this.Tile_I03.TabStop = false;
            this.Tile_I03.Click += new System.EventHandler(this.TileI03_Click);
            // 
            // Tile_I04
            // 
            this.Tile_I04.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Tile_I04.Location = new System.Drawing.Point(242, 40);
            this.Tile_I04.Name = "Tile_I04";
            this.Tile_I04.Size = new System.Drawing.Size(104, 64);
            this.Tile_I04.TabIndex = 6;
            this.Tile_I04.TabStop = false;
            // 
            // Tile_I05
            // 
            this.Tile_I05.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Tile_I05.Image = ((System.Drawing.Image)(resources.GetObject("Tile_I05.Image")));
            this.Tile_I05.Location = new System.Drawing.Point(242, 110);
            this.Tile_I05.Name = "Tile_I05";
            this.Tile_I05.Size = new System.Drawing.Size(104, 64);
            this.Tile_I05.TabIndex = 7;
            this.Tile_I05.TabStop = false;
            this.Tile_I05.Click += new System.EventHandler(this.TileI05_Click);
            // 
            // Tile_R01
            // 
            this.Tile_R01.BackColor = System.Drawing.Color.Teal;
            this.Tile_R01.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R01.Image")));
            this.Tile_R01.Location = new System.Drawing.Point(352, 40);
            this.Tile_R01.Name = "Tile_R01";
            this.Tile_R01.Size = new System.Drawing.Size(214, 64);
            this.Tile_R01.TabIndex = 8;
            this.Tile_R01.TabStop = false;
            // 
            // Tile_R02
            // 
            this.Tile_R02.BackColor = System.Drawing.Color.DarkTurquoise;
            this.Tile_R02.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R02.Image")));
            this.Tile_R02.Location = new System.Drawing.Point(352, 110);
            this.Tile_R02.Name = "Tile_R02";
            this.Tile_R02.Size = new System.Drawing.Size(104, 64);
            this.Tile_R02.TabIndex = 9;
            this.Tile_R02.TabStop = false;
            this.Tile_R02.Click += new System.EventHandler(this.Tile_R02_Click);
            // 
            // Tile_R03
            // 
            this.Tile_R03.BackColor = System.Drawing.Color.DarkTurquoise;
            this.Tile_R03.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R03.Image")));
            this.Tile_R03.Location = new System.Drawing.Point(462, 110);
            this.Tile_R03.Name = "Tile_R03";
            this.Tile_R03.Size = new System.Drawing.Size(104, 64);
            this.Tile_R03.TabIndex = 10;
            this.Tile_R03.TabStop = false;
            this.Tile_R03.Click += new System.EventHandler(this.Tile_R03_Click);
            // 
            // Tile_O01
            // 
            this.Tile_O01.BackColor = System.Drawing.Color.Olive;
            this.Tile_O01.Image = ((System.Drawing.Image)(resources.GetObject("Tile_O01.Image")));
            this.Tile_O01.Location = new System.Drawing.Point(703, 40);
            this.Tile_O01.Name = "Tile_O01";
            this.Tile_O01.Size = new System.Drawing.Size(104, 64);
            this.Tile_O01.TabIndex = 11;
            this.Tile_O01.TabStop = false;
            this.Tile_O01.Click += new System.EventHandler(this.TileO01_Click);
            // 
            // Tile_O02
            // 
            this.Tile_O02.BackColor = System.Drawing.Color.DarkKhaki;
            this.Tile_O02.Image = ((System.Drawing.Image)(resources.GetObject("Tile_O02.Image")));
            this.Tile_O02.Location = new System.Drawing.Point(703, 110);
            this.Tile_O02.Name = "Tile_O02";
            this.Tile_O02.Size = new System.Drawing.Size(104, 64);
            this.Tile_O02.TabIndex = 12;
            this.Tile_O02.TabStop = false;
            this.Tile_O02.Click += new System.EventHandler(this.Tile_O02_Click);
            // 
            // Tile_R06
            // 
            this.Tile_R06.BackColor = System.Drawing.Color.DarkTurquoise;
            this.Tile_R06.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R06.Image")));
            this.Tile_R06.Location = new System.Drawing.Point(603, 40);
            this.Tile_R06.Name = "Tile_R06";
            this.Tile_R06.Size = new System.Drawing.Size(104, 64);
            this.Tile_R06.TabIndex = 14;
            this.Tile_R06.TabStop = false;
            this.Tile_R06.Click += new System.EventHandler(this.Tile_R06_Click);
            // 
            // Tile_R04
            // 
            this.Tile_R04.BackColor = System.Drawing.Color.DarkTurquoise;
            this.Tile_R04.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R04.Image")));
            this.Tile_R04.Location = new System.Drawing.Point(572, 40);
            this.Tile_R04.Name = "Tile_R04";
            this.Tile_R04.Size = new System.Drawing.Size(104, 64);
            this.Tile_R04.TabIndex = 13;
            this.Tile_R04.TabStop = false;
            this.Tile_R04.Click += new System.EventHandler(this.Tile_R04_Click);
            // 
            // Tile_R07
            // 
            this.Tile_R07.BackColor = System.Drawing.Color.DarkTurquoise;
            this.Tile_R07.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R07.Image")));
            this.Tile_R07.Location = new System.Drawing.Point(603, 110);
            this.Tile_R07.Name = "Tile_R07";
            this.Tile_R07.Size = new System.Drawing.Size(104, 64);
            this.Tile_R07.TabIndex = 16;
            this.Tile_R07.TabStop = false;
            this.Tile_R07.Click += new System.EventHandler(this.Tile_R07_Click);
            // 
            // Tile_R05
            // 
            this.Tile_R05.BackColor = System.Drawing.Color.DarkTurquoise;
            this.Tile_R05.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R05.Image")));
            this.Tile_R05.Location = new System.Drawing.Point(572, 110);
            this.Tile_R05.Name = "Tile_R05";
            this.Tile_R05.Size = new System.Drawing.Size(104, 64);
            this.Tile_R05.TabIndex = 15;
            this.Tile_R05.TabStop = false;
            this.Tile_R05.Click += new System.EventHandler(this.Tile_R05_Click);
            // 
            // Tile_R09
            // 
            this.Tile_R09.BackColor = System.Drawing.Color.DarkTurquoise;
            this.Tile_R09.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R09.Image")));
            this.Tile_R09.Location = new System.Drawing.Point(631, 110);
            this.Tile_R09.Name = "Tile_R09";
            this.Tile_R09.Size = new System.Drawing.Size(104, 64);
            this.Tile_R09.TabIndex = 18;
            this.Tile_R09.TabStop = false;
            this.Tile_R09.Click += new System.EventHandler(this.Tile_R09_Click);
            // 
            // Tile_R08
            // 
            this.Tile_R08.BackColor = System.Drawing.Color.DarkTurquoise;
            this.Tile_R08.Image = ((System.Drawing.Image)(resources.GetObject("Tile_R08.Image")));
            this.Tile_R08.Location = new System.Drawing.Point(631, 40);
            this.Tile_R08.Name = "Tile_R08";
            this.Tile_R08.Size = new System.Drawing.Size(104, 64);
            this.Tile_R08.TabIndex = 17;
            this.Tile_R08.TabStop = false;
            this.Tile_R08.Click += new System.EventHandler(this.Tile_R08_Click);
            // 
            // TileLbl1
            // 
            this.TileLbl1.AutoSize = true;
            this.TileLbl1.BackColor = System.Drawing.Color.Salmon;
            this.TileLbl1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.TileLbl1.Location = new System.Drawing.Point(25, 101);
            this.TileLbl1.Name = "TileLbl1";
            this.TileLbl1.Size = new System.Drawing.Size(14, 13);
            this.TileLbl1.TabIndex = 19;
            this.TileLbl1.Text = "<";
            this.TileLbl1.Click += new System.EventHandler(this.TileLbl1_Click);
            // 
            // TileLbl2
            // 
            this.TileLbl2.AutoSize = true;
            this.TileLbl2.BackColor = System.Drawing.Color.Salmon;
            this.TileLbl2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.TileLbl2.Location = new System.Drawing.Point(796, 101);
            this.TileLbl2.Name = "TileLbl2";
            this.TileLbl2.Size = new System.Drawing.Size(14, 13);
            this.TileLbl2.TabIndex = 20;
            this.TileLbl2.Text = ">";
            this.TileLbl2.Click += new System.EventHandler(this.TileLbl2_Click);
            // 
            // Form0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(837, 633);
            this.Controls.Add(this.TileLbl2);
            this.Controls.Add(this.TileLbl1);
            this.Controls.Add(this.Tile_R09);
            this.Controls.Add(this.Tile_R08);
            this.Controls.Add(this.Tile_R07);
            this.Controls.Add(this.Tile_R05);
            this.Controls.Add(this.Tile_R06);
            this.Controls.Add(this.Tile_R04);
            this.Controls.Add(this.Tile_O02);
            this.Controls.Add(this.Tile_O01);
            this.Controls.Add(this.Tile_R03);
            this.Controls.Add(this.Tile_R02);
            this.Controls.Add(this.Tile_R01);
            this.Controls.Add(this.Tile_I05);
            this.Controls.Add(this.Tile_I04);
            this.Controls.Add(this.Tile_I03);
            this.Controls.Add(this.Tile_I02);
            this.Controls.Add(this.Tile_I01);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.Tile_M01);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form0";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DDR";
            this.Load += new System.EventHandler(this.Form0_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_M01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_I05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_O01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_O02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tile_R08)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemA;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem IChartofAccountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemB;
        private System.Windows.Forms.ToolStripMenuItem HelptoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RPLbyMonthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RBSbyMonthtoolStripMenuItem;
        private System.Windows.Forms.PictureBox Tile_M01;
        private System.Windows.Forms.PictureBox Tile_I01;
        private System.Windows.Forms.PictureBox Tile_I02;
        private System.Windows.Forms.PictureBox Tile_I03;
        private System.Windows.Forms.PictureBox Tile_I04;
        private System.Windows.Forms.PictureBox Tile_I05;
        private System.Windows.Forms.PictureBox Tile_R01;
        private System.Windows.Forms.PictureBox Tile_R02;
        private System.Windows.Forms.PictureBox Tile_R03;
        private System.Windows.Forms.PictureBox Tile_O01;
        private System.Windows.Forms.PictureBox Tile_O02;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemC;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem IBalanceSheettoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem IincomeStatementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RBSLbyYearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RCPLbyQuarterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RBSbyQuarterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RPLbyQuarterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RCPLbyYearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RCBSbyQuarterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.PictureBox Tile_R06;
        private System.Windows.Forms.PictureBox Tile_R04;
        private System.Windows.Forms.PictureBox Tile_R07;
        private System.Windows.Forms.PictureBox Tile_R05;
        private System.Windows.Forms.PictureBox Tile_R09;
        private System.Windows.Forms.PictureBox Tile_R08;
        private System.Windows.Forms.Label TileLbl1;
        private System.Windows.Forms.Label TileLbl2;
    }
}
