namespace _1W340
{
    partial class Form_Real_time_Setting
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbOneForm = new System.Windows.Forms.RadioButton();
            this.rbMoreForm = new System.Windows.Forms.RadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbOneForm);
            this.groupBox1.Controls.Add(this.rbMoreForm);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Real-time view";
            // 
            // rbOneForm
            // 
            this.rbOneForm.AutoSize = true;
            this.rbOneForm.Location = new System.Drawing.Point(16, 22);
            this.rbOneForm.Name = "rbOneForm";
            this.rbOneForm.TabIndex = 0;
            this.rbOneForm.TabStop = true;
            this.rbOneForm.Text = "One table for all devices";
            this.rbOneForm.UseVisualStyleBackColor = true;
            // 
            // rbMoreForm
            // 
            this.rbMoreForm.AutoSize = true;
            this.rbMoreForm.Location = new System.Drawing.Point(16, 48);
            this.rbMoreForm.Name = "rbMoreForm";
            this.rbMoreForm.TabIndex = 1;
            this.rbMoreForm.TabStop = true;
            this.rbMoreForm.Text = "One window per device";
            this.rbMoreForm.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(197, 102);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Form_Real_time_Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 137);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Real_time_Setting";
            this.Text = "Real-time view settings";
            this.Load += new System.EventHandler(this.Form_Real_time_Setting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbOneForm;
        private System.Windows.Forms.RadioButton rbMoreForm;
        private System.Windows.Forms.Button btnSave;
    }
}
