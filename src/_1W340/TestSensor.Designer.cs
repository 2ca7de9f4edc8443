namespace _1W340
{
    partial class TestSensor
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cboips = new System.Windows.Forms.ComboBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.gbCalib = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboprobe = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblcalib = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txttemcalib = new System.Windows.Forms.TextBox();
            this.lblunit1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txthumcalib = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.btnCalib = new System.Windows.Forms.Button();
            this.gbRelay = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cborelayprobe = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtpaojin = new System.Windows.Forms.TextBox();
            this.lblunit2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtchizhi = new System.Windows.Forms.TextBox();
            this.lblunit3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblrelay = new System.Windows.Forms.Label();
            this.btnRelay = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.gbLCD = new System.Windows.Forms.GroupBox();
            this.chkShow = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbounits = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbobacklight = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lbllcd = new System.Windows.Forms.Label();
            this.btnLCD = new System.Windows.Forms.Button();
            this.gbCalib.SuspendLayout();
            this.gbRelay.SuspendLayout();
            this.gbLCD.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Device IP:";
            // 
            // cboips
            // 
            this.cboips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboips.FormattingEnabled = true;
            this.cboips.Location = new System.Drawing.Point(100, 12);
            this.cboips.Name = "cboips";
            this.cboips.Size = new System.Drawing.Size(150, 21);
            this.cboips.SelectedIndexChanged += new System.EventHandler(this.cboips_SelectedIndexChanged);
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoSize = true;
            this.lblDeviceName.Location = new System.Drawing.Point(265, 15);
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // gbCalib
            // 
            this.gbCalib.Controls.Add(this.label2);
            this.gbCalib.Controls.Add(this.cboprobe);
            this.gbCalib.Controls.Add(this.label3);
            this.gbCalib.Controls.Add(this.lblcalib);
            this.gbCalib.Controls.Add(this.label4);
            this.gbCalib.Controls.Add(this.txttemcalib);
            this.gbCalib.Controls.Add(this.lblunit1);
            this.gbCalib.Controls.Add(this.label5);
            this.gbCalib.Controls.Add(this.txthumcalib);
            this.gbCalib.Controls.Add(this.label14);
            this.gbCalib.Controls.Add(this.btnCalib);
            this.gbCalib.Location = new System.Drawing.Point(12, 45);
            this.gbCalib.Name = "gbCalib";
            this.gbCalib.Size = new System.Drawing.Size(445, 130);
            this.gbCalib.TabStop = false;
            this.gbCalib.Text = "Calibration";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 25);
            this.label2.Name = "label2";
            this.label2.Text = "Probe:";
            // 
            // cboprobe
            // 
            this.cboprobe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboprobe.FormattingEnabled = true;
            this.cboprobe.Location = new System.Drawing.Point(130, 22);
            this.cboprobe.Name = "cboprobe";
            this.cboprobe.Size = new System.Drawing.Size(110, 21);
            this.cboprobe.SelectedIndexChanged += new System.EventHandler(this.cboprobe_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(255, 25);
            this.label3.Name = "label3";
            this.label3.Text = "Current:";
            // 
            // lblcalib
            // 
            this.lblcalib.AutoSize = true;
            this.lblcalib.Location = new System.Drawing.Point(320, 25);
            this.lblcalib.Name = "lblcalib";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 57);
            this.label4.Name = "label4";
            this.label4.Text = "Temperature:";
            // 
            // txttemcalib
            // 
            this.txttemcalib.Location = new System.Drawing.Point(130, 54);
            this.txttemcalib.Name = "txttemcalib";
            this.txttemcalib.Size = new System.Drawing.Size(80, 20);
            // 
            // lblunit1
            // 
            this.lblunit1.AutoSize = true;
            this.lblunit1.Location = new System.Drawing.Point(215, 57);
            this.lblunit1.Name = "lblunit1";
            this.lblunit1.Text = "C";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 89);
            this.label5.Name = "label5";
            this.label5.Text = "Humidity:";
            // 
            // txthumcalib
            // 
            this.txthumcalib.Location = new System.Drawing.Point(130, 86);
            this.txthumcalib.Name = "txthumcalib";
            this.txthumcalib.Size = new System.Drawing.Size(80, 20);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(215, 89);
            this.label14.Name = "label14";
            this.label14.Text = "%RH";
            // 
            // btnCalib
            // 
            this.btnCalib.Location = new System.Drawing.Point(355, 90);
            this.btnCalib.Name = "btnCalib";
            this.btnCalib.Size = new System.Drawing.Size(75, 25);
            this.btnCalib.Text = "Save";
            this.btnCalib.UseVisualStyleBackColor = true;
            this.btnCalib.Click += new System.EventHandler(this.btnCalib_Click);
            // 
            // gbRelay
            // 
            this.gbRelay.Controls.Add(this.label6);
            this.gbRelay.Controls.Add(this.cborelayprobe);
            this.gbRelay.Controls.Add(this.label7);
            this.gbRelay.Controls.Add(this.txtpaojin);
            this.gbRelay.Controls.Add(this.lblunit2);
            this.gbRelay.Controls.Add(this.label8);
            this.gbRelay.Controls.Add(this.txtchizhi);
            this.gbRelay.Controls.Add(this.lblunit3);
            this.gbRelay.Controls.Add(this.label9);
            this.gbRelay.Controls.Add(this.lblrelay);
            this.gbRelay.Controls.Add(this.btnRelay);
            this.gbRelay.Controls.Add(this.btnClear);
            this.gbRelay.Location = new System.Drawing.Point(12, 185);
            this.gbRelay.Name = "gbRelay";
            this.gbRelay.Size = new System.Drawing.Size(445, 150);
            this.gbRelay.TabStop = false;
            this.gbRelay.Text = "Relay linkage";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 25);
            this.label6.Name = "label6";
            this.label6.Text = "Control probe:";
            // 
            // cborelayprobe
            // 
            this.cborelayprobe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cborelayprobe.FormattingEnabled = true;
            this.cborelayprobe.Location = new System.Drawing.Point(160, 22);
            this.cborelayprobe.Name = "cborelayprobe";
            this.cborelayprobe.Size = new System.Drawing.Size(110, 21);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 57);
            this.label7.Name = "label7";
            this.label7.Text = "Alarm temperature:";
            // 
            // txtpaojin
            // 
            this.txtpaojin.Location = new System.Drawing.Point(160, 54);
            this.txtpaojin.Name = "txtpaojin";
            this.txtpaojin.Size = new System.Drawing.Size(80, 20);
            // 
            // lblunit2
            // 
            this.lblunit2.AutoSize = true;
            this.lblunit2.Location = new System.Drawing.Point(245, 57);
            this.lblunit2.Name = "lblunit2";
            this.lblunit2.Text = "C";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 89);
            this.label8.Name = "label8";
            this.label8.Text = "Hysteresis temperature:";
            // 
            // txtchizhi
            // 
            this.txtchizhi.Location = new System.Drawing.Point(160, 86);
            this.txtchizhi.Name = "txtchizhi";
            this.txtchizhi.Size = new System.Drawing.Size(80, 20);
            // 
            // lblunit3
            // 
            this.lblunit3.AutoSize = true;
            this.lblunit3.Location = new System.Drawing.Point(245, 89);
            this.lblunit3.Name = "lblunit3";
            this.lblunit3.Text = "C";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 121);
            this.label9.Name = "label9";
            this.label9.Text = "Current (alarm / hysteresis):";
            // 
            // lblrelay
            // 
            this.lblrelay.AutoSize = true;
            this.lblrelay.Location = new System.Drawing.Point(200, 121);
            this.lblrelay.Name = "lblrelay";
            // 
            // btnRelay
            // 
            this.btnRelay.Location = new System.Drawing.Point(355, 50);
            this.btnRelay.Name = "btnRelay";
            this.btnRelay.Size = new System.Drawing.Size(75, 25);
            this.btnRelay.Text = "Save";
            this.btnRelay.UseVisualStyleBackColor = true;
            this.btnRelay.Click += new System.EventHandler(this.btnRelay_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(355, 85);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 25);
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // gbLCD
            // 
            this.gbLCD.Controls.Add(this.chkShow);
            this.gbLCD.Controls.Add(this.label10);
            this.gbLCD.Controls.Add(this.cbounits);
            this.gbLCD.Controls.Add(this.label11);
            this.gbLCD.Controls.Add(this.cbobacklight);
            this.gbLCD.Controls.Add(this.label12);
            this.gbLCD.Controls.Add(this.lbllcd);
            this.gbLCD.Controls.Add(this.btnLCD);
            this.gbLCD.Location = new System.Drawing.Point(12, 345);
            this.gbLCD.Name = "gbLCD";
            this.gbLCD.Size = new System.Drawing.Size(445, 125);
            this.gbLCD.TabStop = false;
            this.gbLCD.Text = "LCD";
            // 
            // chkShow
            // 
            this.chkShow.AutoSize = true;
            this.chkShow.Location = new System.Drawing.Point(15, 24);
            this.chkShow.Name = "chkShow";
            this.chkShow.Text = "Show";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 57);
            this.label10.Name = "label10";
            this.label10.Text = "Units:";
            // 
            // cbounits
            // 
            this.cbounits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbounits.FormattingEnabled = true;
            this.cbounits.Items.AddRange(new object[] {
            "C",
            "F"});
            this.cbounits.Location = new System.Drawing.Point(130, 54);
            this.cbounits.Name = "cbounits";
            this.cbounits.Size = new System.Drawing.Size(80, 21);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 89);
            this.label11.Name = "label11";
            this.label11.Text = "Backlight:";
            // 
            // cbobacklight
            // 
            this.cbobacklight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbobacklight.FormattingEnabled = true;
            this.cbobacklight.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cbobacklight.Location = new System.Drawing.Point(130, 86);
            this.cbobacklight.Name = "cbobacklight";
            this.cbobacklight.Size = new System.Drawing.Size(80, 21);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(220, 25);
            this.label12.Name = "label12";
            this.label12.Text = "Current (show / units / backlight):";
            // 
            // lbllcd
            // 
            this.lbllcd.AutoSize = true;
            this.lbllcd.Location = new System.Drawing.Point(220, 50);
            this.lbllcd.Name = "lbllcd";
            // 
            // btnLCD
            // 
            this.btnLCD.Location = new System.Drawing.Point(355, 85);
            this.btnLCD.Name = "btnLCD";
            this.btnLCD.Size = new System.Drawing.Size(75, 25);
            this.btnLCD.Text = "Save";
            this.btnLCD.UseVisualStyleBackColor = true;
            this.btnLCD.Click += new System.EventHandler(this.btnLCD_Click);
            // 
            // TestSensor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 482);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboips);
            this.Controls.Add(this.lblDeviceName);
            this.Controls.Add(this.gbCalib);
            this.Controls.Add(this.gbRelay);
            this.Controls.Add(this.gbLCD);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestSensor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Device settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TestSensor_FormClosed);
            this.Load += new System.EventHandler(this.TestSensor_Load);
            this.gbCalib.ResumeLayout(false);
            this.gbCalib.PerformLayout();
            this.gbRelay.ResumeLayout(false);
            this.gbRelay.PerformLayout();
            this.gbLCD.ResumeLayout(false);
            this.gbLCD.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cboips;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.GroupBox gbCalib;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboprobe;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblcalib;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txttemcalib;
        private System.Windows.Forms.Label lblunit1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txthumcalib;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnCalib;
        private System.Windows.Forms.GroupBox gbRelay;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cborelayprobe;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtpaojin;
        private System.Windows.Forms.Label lblunit2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtchizhi;
        private System.Windows.Forms.Label lblunit3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblrelay;
        private System.Windows.Forms.Button btnRelay;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.GroupBox gbLCD;
        private System.Windows.Forms.CheckBox chkShow;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbounits;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbobacklight;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbllcd;
        private System.Windows.Forms.Button btnLCD;
    }
}
