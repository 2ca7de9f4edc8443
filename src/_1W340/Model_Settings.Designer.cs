namespace _1W340
{
    partial class Model_Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Model_Settings));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.ckbemail = new System.Windows.Forms.CheckBox();
            this.ckbmsn = new System.Windows.Forms.CheckBox();
            this.ckbrealtimecurve = new System.Windows.Forms.CheckBox();
            this.ckblog = new System.Windows.Forms.CheckBox();
            this.ckbRealtimedata = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.ckbemail);
            this.groupBox1.Controls.Add(this.ckbmsn);
            this.groupBox1.Controls.Add(this.ckbrealtimecurve);
            this.groupBox1.Controls.Add(this.ckblog);
            this.groupBox1.Controls.Add(this.ckbRealtimedata);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ckbemail
            // 
            resources.ApplyResources(this.ckbemail, "ckbemail");
            this.ckbemail.Name = "ckbemail";
            this.ckbemail.Tag = "4";
            this.ckbemail.UseVisualStyleBackColor = true;
            // 
            // ckbmsn
            // 
            resources.ApplyResources(this.ckbmsn, "ckbmsn");
            this.ckbmsn.Name = "ckbmsn";
            this.ckbmsn.Tag = "3";
            this.ckbmsn.UseVisualStyleBackColor = true;
            // 
            // ckbrealtimecurve
            // 
            resources.ApplyResources(this.ckbrealtimecurve, "ckbrealtimecurve");
            this.ckbrealtimecurve.Name = "ckbrealtimecurve";
            this.ckbrealtimecurve.Tag = "2";
            this.ckbrealtimecurve.UseVisualStyleBackColor = true;
            // 
            // ckblog
            // 
            resources.ApplyResources(this.ckblog, "ckblog");
            this.ckblog.Name = "ckblog";
            this.ckblog.Tag = "1";
            this.ckblog.UseVisualStyleBackColor = true;
            // 
            // ckbRealtimedata
            // 
            resources.ApplyResources(this.ckbRealtimedata, "ckbRealtimedata");
            this.ckbRealtimedata.Name = "ckbRealtimedata";
            this.ckbRealtimedata.Tag = "0";
            this.ckbRealtimedata.UseVisualStyleBackColor = true;
            // 
            // Model_Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Model_Settings";
            this.Load += new System.EventHandler(this.Model_Settings_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckbemail;
        private System.Windows.Forms.CheckBox ckbmsn;
        private System.Windows.Forms.CheckBox ckbrealtimecurve;
        private System.Windows.Forms.CheckBox ckblog;
        private System.Windows.Forms.CheckBox ckbRealtimedata;
        private System.Windows.Forms.Button button1;
    }
}
