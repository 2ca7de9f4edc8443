namespace _1W340
{
    partial class Real_time_data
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
            this.rowUnitView1 = new System.Windows.Forms.DataGridView();
            this.device = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.probe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxtem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mintem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.avgtem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxhum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.minhum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.avghum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.rowUnitView1)).BeginInit();
            this.SuspendLayout();
            // 
            // rowUnitView1
            // 
            this.rowUnitView1.AllowUserToAddRows = false;
            this.rowUnitView1.AllowUserToDeleteRows = false;
            this.rowUnitView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.rowUnitView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.rowUnitView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rowUnitView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.device,
            this.ip,
            this.probe,
            this.tem,
            this.maxtem,
            this.mintem,
            this.avgtem,
            this.hum,
            this.maxhum,
            this.minhum,
            this.avghum});
            this.rowUnitView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rowUnitView1.Location = new System.Drawing.Point(0, 0);
            this.rowUnitView1.Name = "rowUnitView1";
            this.rowUnitView1.ReadOnly = true;
            this.rowUnitView1.RowHeadersVisible = false;
            this.rowUnitView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.rowUnitView1.Size = new System.Drawing.Size(630, 330);
            this.rowUnitView1.TabIndex = 0;
            // 
            // device
            // 
            this.device.HeaderText = "device";
            this.device.Name = "device";
            this.device.ReadOnly = true;
            // 
            // ip
            // 
            this.ip.HeaderText = "ip";
            this.ip.Name = "ip";
            this.ip.ReadOnly = true;
            // 
            // probe
            // 
            this.probe.HeaderText = "probe";
            this.probe.Name = "probe";
            this.probe.ReadOnly = true;
            // 
            // tem
            // 
            this.tem.HeaderText = "tem";
            this.tem.Name = "tem";
            this.tem.ReadOnly = true;
            // 
            // maxtem
            // 
            this.maxtem.HeaderText = "maxtem";
            this.maxtem.Name = "maxtem";
            this.maxtem.ReadOnly = true;
            // 
            // mintem
            // 
            this.mintem.HeaderText = "mintem";
            this.mintem.Name = "mintem";
            this.mintem.ReadOnly = true;
            // 
            // avgtem
            // 
            this.avgtem.HeaderText = "avgtem";
            this.avgtem.Name = "avgtem";
            this.avgtem.ReadOnly = true;
            // 
            // hum
            // 
            this.hum.HeaderText = "hum";
            this.hum.Name = "hum";
            this.hum.ReadOnly = true;
            // 
            // maxhum
            // 
            this.maxhum.HeaderText = "maxhum";
            this.maxhum.Name = "maxhum";
            this.maxhum.ReadOnly = true;
            // 
            // minhum
            // 
            this.minhum.HeaderText = "minhum";
            this.minhum.Name = "minhum";
            this.minhum.ReadOnly = true;
            // 
            // avghum
            // 
            this.avghum.HeaderText = "avghum";
            this.avghum.Name = "avghum";
            this.avghum.ReadOnly = true;
            // 
            // Real_time_data
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 330);
            this.Controls.Add(this.rowUnitView1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Real_time_data";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Real-time Data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Real_time_data_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.rowUnitView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView rowUnitView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn device;
        private System.Windows.Forms.DataGridViewTextBoxColumn ip;
        private System.Windows.Forms.DataGridViewTextBoxColumn probe;
        private System.Windows.Forms.DataGridViewTextBoxColumn tem;
        private System.Windows.Forms.DataGridViewTextBoxColumn maxtem;
        private System.Windows.Forms.DataGridViewTextBoxColumn mintem;
        private System.Windows.Forms.DataGridViewTextBoxColumn avgtem;
        private System.Windows.Forms.DataGridViewTextBoxColumn hum;
        private System.Windows.Forms.DataGridViewTextBoxColumn maxhum;
        private System.Windows.Forms.DataGridViewTextBoxColumn minhum;
        private System.Windows.Forms.DataGridViewTextBoxColumn avghum;
    }
}
