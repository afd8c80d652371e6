namespace TORDERIA {
    partial class frmOptions {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }

            imgRenamePlayer.Dispose();
            imgAddCredits.Dispose();
            imgAddCreditsDisabled.Dispose();

            plrNameFont.Dispose();
            plrCreditsFont.Dispose();
            plrStatsFont.Dispose();

            plrForeColorBrush.Dispose();
            plrCreditsForeColorBrush.Dispose();
            plrRowHighlightBrush.Dispose();
            plrBorderPen.Dispose();
            plrForeColorPen.Dispose();

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlPlayers = new System.Windows.Forms.Panel();
            this.pnlRename = new System.Windows.Forms.Panel();
            this.txtRename = new System.Windows.Forms.TextBox();
            this.btnRenameOK = new TORDERIA.Button();
            this.btnRenameCancel = new TORDERIA.Button();
            this.pnlStats = new System.Windows.Forms.Panel();
            this.btnStatsNext = new TORDERIA.Button();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.optDealFast = new System.Windows.Forms.RadioButton();
            this.optDealNormal = new System.Windows.Forms.RadioButton();
            this.optDealSlow = new System.Windows.Forms.RadioButton();
            this.chkDealButtonLeft = new System.Windows.Forms.CheckBox();
            this.lblDealSpeed = new System.Windows.Forms.Label();
            this.chkCountUpPay = new System.Windows.Forms.CheckBox();
            this.chkSounds = new System.Windows.Forms.CheckBox();
            this.pnlAbout = new System.Windows.Forms.Panel();
            this.logoBox1 = new TORDERIA.LogoBox();
            this.lblAbout3 = new System.Windows.Forms.Label();
            this.lblAbout2 = new System.Windows.Forms.Label();
            this.lblAboutVersion = new System.Windows.Forms.Label();
            this.lblAbout1 = new System.Windows.Forms.Label();
            this.btnAbout = new TORDERIA.Button();
            this.btnOptions = new TORDERIA.Button();
            this.btnPlayers = new TORDERIA.Button();
            this.btnOK = new TORDERIA.Button();
            this.btnCancel = new TORDERIA.Button();
            this.pnlContainer.SuspendLayout();
            this.pnlPlayers.SuspendLayout();
            this.pnlRename.SuspendLayout();
            this.pnlStats.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.pnlAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.BackColor = System.Drawing.Color.Black;
            this.pnlContainer.Controls.Add(this.pnlOptions);
            this.pnlContainer.Controls.Add(this.pnlPlayers);
            this.pnlContainer.Controls.Add(this.pnlAbout);
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(480, 535);
            // 
            // pnlPlayers
            // 
            this.pnlPlayers.BackColor = System.Drawing.Color.Black;
            this.pnlPlayers.Controls.Add(this.pnlRename);
            this.pnlPlayers.Controls.Add(this.pnlStats);
            this.pnlPlayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPlayers.Location = new System.Drawing.Point(0, 0);
            this.pnlPlayers.Name = "pnlPlayers";
            this.pnlPlayers.Size = new System.Drawing.Size(480, 535);
            this.pnlPlayers.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPlayers_Paint);
            this.pnlPlayers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlPlayers_MouseDown);
            // 
            // pnlRename
            // 
            this.pnlRename.BackColor = System.Drawing.Color.Black;
            this.pnlRename.Controls.Add(this.txtRename);
            this.pnlRename.Controls.Add(this.btnRenameOK);
            this.pnlRename.Controls.Add(this.btnRenameCancel);
            this.pnlRename.Location = new System.Drawing.Point(4, 4);
            this.pnlRename.Name = "pnlRename";
            this.pnlRename.Size = new System.Drawing.Size(473, 263);
            this.pnlRename.Visible = false;
            // 
            // txtRename
            // 
            this.txtRename.BackColor = System.Drawing.Color.White;
            this.txtRename.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.txtRename.ForeColor = System.Drawing.Color.Black;
            this.txtRename.Location = new System.Drawing.Point(4, 5);
            this.txtRename.Name = "txtRename";
            this.txtRename.Size = new System.Drawing.Size(358, 45);
            this.txtRename.TabIndex = 3;
            this.txtRename.GotFocus += new System.EventHandler(this.txtRename_GotFocus);
            this.txtRename.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRename_KeyPress);
            // 
            // btnRenameOK
            // 
            this.btnRenameOK.BackColor = System.Drawing.Color.Black;
            this.btnRenameOK.BackColor1 = System.Drawing.Color.Black;
            this.btnRenameOK.BackColor2 = System.Drawing.Color.Black;
            this.btnRenameOK.Image = ((System.Drawing.Image)(resources.GetObject("btnRenameOK.Image")));
            this.btnRenameOK.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.btnRenameOK.Location = new System.Drawing.Point(368, 3);
            this.btnRenameOK.Name = "btnRenameOK";
            this.btnRenameOK.Size = new System.Drawing.Size(48, 48);
            this.btnRenameOK.TabIndex = 2;
            this.btnRenameOK.Click += new System.EventHandler(this.btnRenameOK_Click);
            // 
            // btnRenameCancel
            // 
            this.btnRenameCancel.BackColor = System.Drawing.Color.Black;
            this.btnRenameCancel.BackColor1 = System.Drawing.Color.Black;
            this.btnRenameCancel.BackColor2 = System.Drawing.Color.Black;
            this.btnRenameCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnRenameCancel.Image")));
            this.btnRenameCancel.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.btnRenameCancel.Location = new System.Drawing.Point(422, 3);
            this.btnRenameCancel.Name = "btnRenameCancel";
            this.btnRenameCancel.Size = new System.Drawing.Size(48, 48);
            this.btnRenameCancel.TabIndex = 0;
            this.btnRenameCancel.Click += new System.EventHandler(this.btnRenameCancel_Click);
            // 
            // pnlStats
            // 
            this.pnlStats.BackColor = System.Drawing.Color.Black;
            this.pnlStats.Controls.Add(this.btnStatsNext);
            this.pnlStats.Location = new System.Drawing.Point(4, 273);
            this.pnlStats.Name = "pnlStats";
            this.pnlStats.Size = new System.Drawing.Size(473, 256);
            this.pnlStats.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlStats_Paint);
            // 
            // btnStatsNext
            // 
            this.btnStatsNext.BackColor = System.Drawing.Color.Black;
            this.btnStatsNext.BackColor1 = System.Drawing.Color.Black;
            this.btnStatsNext.BackColor2 = System.Drawing.Color.Black;
            this.btnStatsNext.Image = ((System.Drawing.Image)(resources.GetObject("btnStatsNext.Image")));
            this.btnStatsNext.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.btnStatsNext.Location = new System.Drawing.Point(418, 99);
            this.btnStatsNext.Name = "btnStatsNext";
            this.btnStatsNext.Size = new System.Drawing.Size(50, 50);
            this.btnStatsNext.TabIndex = 0;
            this.btnStatsNext.Click += new System.EventHandler(this.btnStatsNext_Click);
            // 
            // pnlOptions
            // 
            this.pnlOptions.BackColor = System.Drawing.Color.Black;
            this.pnlOptions.Controls.Add(this.optDealFast);
            this.pnlOptions.Controls.Add(this.optDealNormal);
            this.pnlOptions.Controls.Add(this.optDealSlow);
            this.pnlOptions.Controls.Add(this.chkDealButtonLeft);
            this.pnlOptions.Controls.Add(this.lblDealSpeed);
            this.pnlOptions.Controls.Add(this.chkCountUpPay);
            this.pnlOptions.Controls.Add(this.chkSounds);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(480, 535);
            // 
            // optDealFast
            // 
            this.optDealFast.ForeColor = System.Drawing.Color.White;
            this.optDealFast.Location = new System.Drawing.Point(265, 203);
            this.optDealFast.Name = "optDealFast";
            this.optDealFast.Size = new System.Drawing.Size(110, 40);
            this.optDealFast.TabIndex = 15;
            this.optDealFast.TabStop = false;
            this.optDealFast.Tag = "0";
            this.optDealFast.Text = "Fast";
            this.optDealFast.CheckedChanged += new System.EventHandler(this.DealSpeed_Changed);
            // 
            // optDealNormal
            // 
            this.optDealNormal.ForeColor = System.Drawing.Color.White;
            this.optDealNormal.Location = new System.Drawing.Point(124, 203);
            this.optDealNormal.Name = "optDealNormal";
            this.optDealNormal.Size = new System.Drawing.Size(135, 40);
            this.optDealNormal.TabIndex = 14;
            this.optDealNormal.TabStop = false;
            this.optDealNormal.Tag = "50";
            this.optDealNormal.Text = "Normal";
            this.optDealNormal.CheckedChanged += new System.EventHandler(this.DealSpeed_Changed);
            // 
            // optDealSlow
            // 
            this.optDealSlow.ForeColor = System.Drawing.Color.White;
            this.optDealSlow.Location = new System.Drawing.Point(8, 203);
            this.optDealSlow.Name = "optDealSlow";
            this.optDealSlow.Size = new System.Drawing.Size(110, 40);
            this.optDealSlow.TabIndex = 13;
            this.optDealSlow.TabStop = false;
            this.optDealSlow.Tag = "250";
            this.optDealSlow.Text = "Slow";
            this.optDealSlow.CheckedChanged += new System.EventHandler(this.DealSpeed_Changed);
            // 
            // chkDealButtonLeft
            // 
            this.chkDealButtonLeft.ForeColor = System.Drawing.Color.White;
            this.chkDealButtonLeft.Location = new System.Drawing.Point(8, 100);
            this.chkDealButtonLeft.Name = "chkDealButtonLeft";
            this.chkDealButtonLeft.Size = new System.Drawing.Size(342, 40);
            this.chkDealButtonLeft.TabIndex = 11;
            this.chkDealButtonLeft.TabStop = false;
            this.chkDealButtonLeft.Text = "Deal Button on Left Side";
            this.chkDealButtonLeft.CheckStateChanged += new System.EventHandler(this.chkDealButtonLeft_Changed);
            // 
            // lblDealSpeed
            // 
            this.lblDealSpeed.ForeColor = System.Drawing.Color.White;
            this.lblDealSpeed.Location = new System.Drawing.Point(8, 166);
            this.lblDealSpeed.Name = "lblDealSpeed";
            this.lblDealSpeed.Size = new System.Drawing.Size(147, 34);
            this.lblDealSpeed.Text = "Deal Speed:";
            // 
            // chkCountUpPay
            // 
            this.chkCountUpPay.ForeColor = System.Drawing.Color.White;
            this.chkCountUpPay.Location = new System.Drawing.Point(8, 54);
            this.chkCountUpPay.Name = "chkCountUpPay";
            this.chkCountUpPay.Size = new System.Drawing.Size(259, 40);
            this.chkCountUpPay.TabIndex = 4;
            this.chkCountUpPay.TabStop = false;
            this.chkCountUpPay.Text = "Count Up Payouts";
            this.chkCountUpPay.CheckStateChanged += new System.EventHandler(this.chkCountUpPay_Changed);
            // 
            // chkSounds
            // 
            this.chkSounds.ForeColor = System.Drawing.Color.White;
            this.chkSounds.Location = new System.Drawing.Point(8, 8);
            this.chkSounds.Name = "chkSounds";
            this.chkSounds.Size = new System.Drawing.Size(200, 40);
            this.chkSounds.TabIndex = 0;
            this.chkSounds.TabStop = false;
            this.chkSounds.Text = "Play Sounds";
            this.chkSounds.CheckStateChanged += new System.EventHandler(this.chkSounds_Changed);
            // 
            // pnlAbout
            // 
            this.pnlAbout.BackColor = System.Drawing.Color.Black;
            this.pnlAbout.Controls.Add(this.logoBox1);
            this.pnlAbout.Controls.Add(this.lblAbout3);
            this.pnlAbout.Controls.Add(this.lblAbout2);
            this.pnlAbout.Controls.Add(this.lblAboutVersion);
            this.pnlAbout.Controls.Add(this.lblAbout1);
            this.pnlAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAbout.Location = new System.Drawing.Point(0, 0);
            this.pnlAbout.Name = "pnlAbout";
            this.pnlAbout.Size = new System.Drawing.Size(480, 535);
            // 
            // logoBox1
            // 
            this.logoBox1.Location = new System.Drawing.Point(175, 103);
            this.logoBox1.Name = "logoBox1";
            this.logoBox1.Size = new System.Drawing.Size(130, 130);
            this.logoBox1.TabIndex = 0;
            // 
            // lblAbout3
            // 
            this.lblAbout3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblAbout3.ForeColor = System.Drawing.Color.White;
            this.lblAbout3.Location = new System.Drawing.Point(3, 479);
            this.lblAbout3.Name = "lblAbout3";
            this.lblAbout3.Size = new System.Drawing.Size(474, 34);
            this.lblAbout3.Text = "All Rights Reserved";
            this.lblAbout3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAbout2
            // 
            this.lblAbout2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblAbout2.ForeColor = System.Drawing.Color.White;
            this.lblAbout2.Location = new System.Drawing.Point(3, 445);
            this.lblAbout2.Name = "lblAbout2";
            this.lblAbout2.Size = new System.Drawing.Size(474, 34);
            this.lblAbout2.Text = "Copyright © 2008 Contoso Games";
            this.lblAbout2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAboutVersion
            // 
            this.lblAboutVersion.ForeColor = System.Drawing.Color.White;
            this.lblAboutVersion.Location = new System.Drawing.Point(3, 66);
            this.lblAboutVersion.Name = "lblAboutVersion";
            this.lblAboutVersion.Size = new System.Drawing.Size(474, 34);
            this.lblAboutVersion.Text = "Version";
            this.lblAboutVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAbout1
            // 
            this.lblAbout1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblAbout1.ForeColor = System.Drawing.Color.White;
            this.lblAbout1.Location = new System.Drawing.Point(3, 26);
            this.lblAbout1.Name = "lblAbout1";
            this.lblAbout1.Size = new System.Drawing.Size(474, 40);
            this.lblAbout1.Text = "Pocket Video Poker";
            this.lblAbout1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnAbout
            // 
            this.btnAbout.BackColor = System.Drawing.Color.Black;
            this.btnAbout.BackColor1 = System.Drawing.Color.Black;
            this.btnAbout.BackColor2 = System.Drawing.Color.Black;
            this.btnAbout.BorderColor = System.Drawing.Color.DarkGray;
            this.btnAbout.Borders = System.Windows.Forms.AnchorStyles.Top;
            this.btnAbout.BorderThickness = 1;
            this.btnAbout.DisabledBackColor1 = System.Drawing.Color.Black;
            this.btnAbout.DisabledBackColor2 = System.Drawing.Color.Black;
            this.btnAbout.DisabledForeColor = System.Drawing.Color.LightGray;
            this.btnAbout.ForeColor = System.Drawing.Color.White;
            this.btnAbout.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.Image")));
            this.btnAbout.ImageTransparentColor = System.Drawing.Color.Empty;
            this.btnAbout.Location = new System.Drawing.Point(320, 535);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(160, 60);
            this.btnAbout.TabIndex = 4;
            this.btnAbout.Text = "About";
            this.btnAbout.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.BackColor = System.Drawing.Color.Black;
            this.btnOptions.BackColor1 = System.Drawing.Color.Black;
            this.btnOptions.BackColor2 = System.Drawing.Color.Black;
            this.btnOptions.BorderColor = System.Drawing.Color.DarkGray;
            this.btnOptions.Borders = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptions.BorderThickness = 1;
            this.btnOptions.DisabledBackColor1 = System.Drawing.Color.Black;
            this.btnOptions.DisabledBackColor2 = System.Drawing.Color.Black;
            this.btnOptions.DisabledForeColor = System.Drawing.Color.LightGray;
            this.btnOptions.ForeColor = System.Drawing.Color.White;
            this.btnOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOptions.Image")));
            this.btnOptions.ImageTransparentColor = System.Drawing.Color.Empty;
            this.btnOptions.Location = new System.Drawing.Point(160, 535);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(160, 60);
            this.btnOptions.TabIndex = 3;
            this.btnOptions.Text = "Options";
            this.btnOptions.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnPlayers
            // 
            this.btnPlayers.BackColor = System.Drawing.Color.Black;
            this.btnPlayers.BackColor1 = System.Drawing.Color.Black;
            this.btnPlayers.BackColor2 = System.Drawing.Color.Black;
            this.btnPlayers.BorderColor = System.Drawing.Color.DarkGray;
            this.btnPlayers.Borders = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlayers.BorderThickness = 1;
            this.btnPlayers.DisabledBackColor1 = System.Drawing.Color.Black;
            this.btnPlayers.DisabledBackColor2 = System.Drawing.Color.Black;
            this.btnPlayers.DisabledForeColor = System.Drawing.Color.LightGray;
            this.btnPlayers.ForeColor = System.Drawing.Color.White;
            this.btnPlayers.Image = ((System.Drawing.Image)(resources.GetObject("btnPlayers.Image")));
            this.btnPlayers.ImageTransparentColor = System.Drawing.Color.Empty;
            this.btnPlayers.Location = new System.Drawing.Point(0, 535);
            this.btnPlayers.Name = "btnPlayers";
            this.btnPlayers.Size = new System.Drawing.Size(160, 60);
            this.btnPlayers.TabIndex = 2;
            this.btnPlayers.Text = "Players";
            this.btnPlayers.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.btnPlayers.Click += new System.EventHandler(this.btnPlayers_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.BackColor = System.Drawing.Color.DimGray;
            this.btnOK.BackColor1 = System.Drawing.Color.Black;
            this.btnOK.BackColor2 = System.Drawing.Color.Black;
            this.btnOK.BorderColor = System.Drawing.Color.DarkGray;
            this.btnOK.Borders = System.Windows.Forms.AnchorStyles.Top;
            this.btnOK.BorderThickness = 2;
            this.btnOK.DisabledBackColor1 = System.Drawing.Color.Black;
            this.btnOK.DisabledBackColor2 = System.Drawing.Color.Black;
            this.btnOK.DisabledForeColor = System.Drawing.Color.LightGray;
            this.btnOK.FillDirection = TORDERIA.Button.GradientFillDirection.BottomToTop;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(240, 595);
            this.btnOK.Name = "btnOK";
            this.btnOK.PressedAllowed = true;
            this.btnOK.PressedBackColor1 = System.Drawing.Color.Black;
            this.btnOK.PressedBackColor2 = System.Drawing.Color.White;
            this.btnOK.PressedForeColor = System.Drawing.Color.White;
            this.btnOK.Size = new System.Drawing.Size(240, 45);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.Color.DimGray;
            this.btnCancel.BackColor1 = System.Drawing.Color.Black;
            this.btnCancel.BackColor2 = System.Drawing.Color.Black;
            this.btnCancel.BorderColor = System.Drawing.Color.DarkGray;
            this.btnCancel.Borders = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.BorderThickness = 2;
            this.btnCancel.DisabledBackColor1 = System.Drawing.Color.Black;
            this.btnCancel.DisabledBackColor2 = System.Drawing.Color.Black;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.LightGray;
            this.btnCancel.FillDirection = TORDERIA.Button.GradientFillDirection.BottomToTop;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(0, 595);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedAllowed = true;
            this.btnCancel.PressedBackColor1 = System.Drawing.Color.White;
            this.btnCancel.PressedBackColor2 = System.Drawing.Color.Black;
            this.btnCancel.PressedForeColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(240, 45);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 640);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnOptions);
            this.Controls.Add(this.btnPlayers);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.ForeColor = System.Drawing.Color.White;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmOptions";
            this.Text = "Options";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.frmOptions_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOptions_Closing);
            this.pnlContainer.ResumeLayout(false);
            this.pnlPlayers.ResumeLayout(false);
            this.pnlRename.ResumeLayout(false);
            this.pnlStats.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORDERIA.Button btnCancel;
        private TORDERIA.Button btnOK;
        private TORDERIA.Button btnPlayers;
        private TORDERIA.Button btnOptions;
        private TORDERIA.Button btnAbout;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Panel pnlPlayers;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Panel pnlAbout;
        private System.Windows.Forms.Label lblAbout1;
        private System.Windows.Forms.Label lblAboutVersion;
        private System.Windows.Forms.Label lblAbout2;
        private System.Windows.Forms.Label lblAbout3;
        private System.Windows.Forms.CheckBox chkSounds;
        private System.Windows.Forms.CheckBox chkCountUpPay;
        private System.Windows.Forms.Label lblDealSpeed;
        private LogoBox logoBox1;
        private System.Windows.Forms.Panel pnlStats;
        private System.Windows.Forms.CheckBox chkDealButtonLeft;
        private System.Windows.Forms.RadioButton optDealSlow;
        private System.Windows.Forms.RadioButton optDealFast;
        private System.Windows.Forms.RadioButton optDealNormal;
        private System.Windows.Forms.Panel pnlRename;
        private TORDERIA.Button btnRenameCancel;
        private TORDERIA.Button btnRenameOK;
        private System.Windows.Forms.TextBox txtRename;
        private TORDERIA.Button btnStatsNext;
    }
}
