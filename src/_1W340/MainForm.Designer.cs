namespace _1W340
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripMenuItem 设备ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 尝试搜索ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加设备ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 通讯设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 测试ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 通用设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设备状态描述设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设备配对ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Button btMove;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.TextBox tbxmessage;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Timer timerload;
        public System.Windows.Forms.TreeView treeView1;
        public System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.ToolStripMenuItem tsmshi;
        public System.Windows.Forms.ToolStripMenuItem tsmlogin;
        public System.Windows.Forms.ToolStripMenuItem tsmcurr;
        public System.Windows.Forms.Timer RealTempTimer;
        public System.Windows.Forms.Button btnStop;
        public System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ToolStripMenuItem 设备设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改设备网关ToolStripMenuItem;
        private System.Windows.Forms.Label lblintervalue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        public AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private System.Windows.Forms.ToolStripMenuItem 修改主机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDeviceToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem moduleSettingsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem tsmMSN;
        public System.Windows.Forms.ToolStripMenuItem tsmEmail;

        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重启ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 实时界面设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem1;
        public System.Windows.Forms.ContextMenuStrip cmsTreeView;
        public System.Windows.Forms.ContextMenuStrip cmsProbeedit;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem 修改设备IPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改子网页码ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.设备ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.尝试搜索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加设备ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.通讯设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.测试ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改设备网关ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改主机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改子网页码ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.通用设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设备状态描述设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设备配对ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.设备设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moduleSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.实时界面设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmshi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlogin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmcurr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmMSN = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重启ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.btMove = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.label3 = new System.Windows.Forms.Label();
            this.lblintervalue = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.tbxmessage = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.RealTempTimer = new System.Windows.Forms.Timer(this.components);
            this.timerload = new System.Windows.Forms.Timer(this.components);
            this.cmsTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改设备IPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsProbeedit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.编辑ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.cmsTreeView.SuspendLayout();
            this.cmsProbeedit.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.设备ToolStripMenuItem,
            this.设置ToolStripMenuItem,
            this.tsmshi,
            this.tsmlogin,
            this.tsmcurr,
            this.tsmMSN,
            this.tsmEmail,
            this.帮助ToolStripMenuItem,
            this.操作ToolStripMenuItem,
            this.帮助ToolStripMenuItem1});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // 设备ToolStripMenuItem
            // 
            resources.ApplyResources(this.设备ToolStripMenuItem, "设备ToolStripMenuItem");
            this.设备ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.尝试搜索ToolStripMenuItem,
            this.添加设备ToolStripMenuItem,
            this.通讯设置ToolStripMenuItem,
            this.测试ToolStripMenuItem,
            this.修改设备网关ToolStripMenuItem,
            this.修改主机ToolStripMenuItem,
            this.修改子网页码ToolStripMenuItem,
            this.deleteDeviceToolStripMenuItem});
            this.设备ToolStripMenuItem.Name = "设备ToolStripMenuItem";
            // 
            // 尝试搜索ToolStripMenuItem
            // 
            resources.ApplyResources(this.尝试搜索ToolStripMenuItem, "尝试搜索ToolStripMenuItem");
            this.尝试搜索ToolStripMenuItem.Name = "尝试搜索ToolStripMenuItem";
            this.尝试搜索ToolStripMenuItem.Click += new System.EventHandler(this.尝试搜索ToolStripMenuItem_Click);
            // 
            // 添加设备ToolStripMenuItem
            // 
            resources.ApplyResources(this.添加设备ToolStripMenuItem, "添加设备ToolStripMenuItem");
            this.添加设备ToolStripMenuItem.Name = "添加设备ToolStripMenuItem";
            this.添加设备ToolStripMenuItem.Click += new System.EventHandler(this.添加设备ToolStripMenuItem_Click);
            // 
            // 通讯设置ToolStripMenuItem
            // 
            resources.ApplyResources(this.通讯设置ToolStripMenuItem, "通讯设置ToolStripMenuItem");
            this.通讯设置ToolStripMenuItem.Name = "通讯设置ToolStripMenuItem";
            this.通讯设置ToolStripMenuItem.Click += new System.EventHandler(this.通讯设置ToolStripMenuItem_Click);
            // 
            // 测试ToolStripMenuItem
            // 
            resources.ApplyResources(this.测试ToolStripMenuItem, "测试ToolStripMenuItem");
            this.测试ToolStripMenuItem.Name = "测试ToolStripMenuItem";
            this.测试ToolStripMenuItem.Click += new System.EventHandler(this.测试ToolStripMenuItem_Click);
            // 
            // 修改设备网关ToolStripMenuItem
            // 
            resources.ApplyResources(this.修改设备网关ToolStripMenuItem, "修改设备网关ToolStripMenuItem");
            this.修改设备网关ToolStripMenuItem.Name = "修改设备网关ToolStripMenuItem";
            this.修改设备网关ToolStripMenuItem.Click += new System.EventHandler(this.修改设备网关ToolStripMenuItem_Click);
            // 
            // 修改主机ToolStripMenuItem
            // 
            resources.ApplyResources(this.修改主机ToolStripMenuItem, "修改主机ToolStripMenuItem");
            this.修改主机ToolStripMenuItem.Name = "修改主机ToolStripMenuItem";
            this.修改主机ToolStripMenuItem.Click += new System.EventHandler(this.修改主机ToolStripMenuItem_Click);
            // 
            // 修改子网页码ToolStripMenuItem
            // 
            resources.ApplyResources(this.修改子网页码ToolStripMenuItem, "修改子网页码ToolStripMenuItem");
            this.修改子网页码ToolStripMenuItem.Name = "修改子网页码ToolStripMenuItem";
            this.修改子网页码ToolStripMenuItem.Click += new System.EventHandler(this.修改子网掩码ToolStripMenuItem_Click);
            // 
            // deleteDeviceToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteDeviceToolStripMenuItem, "deleteDeviceToolStripMenuItem");
            this.deleteDeviceToolStripMenuItem.Name = "deleteDeviceToolStripMenuItem";
            this.deleteDeviceToolStripMenuItem.Click += new System.EventHandler(this.deleteDeviceToolStripMenuItem_Click);
            // 
            // 设置ToolStripMenuItem
            // 
            resources.ApplyResources(this.设置ToolStripMenuItem, "设置ToolStripMenuItem");
            this.设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.通用设置ToolStripMenuItem,
            this.设备状态描述设置ToolStripMenuItem,
            this.设备配对ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.设备设置ToolStripMenuItem,
            this.moduleSettingsToolStripMenuItem,
            this.实时界面设置ToolStripMenuItem});
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            // 
            // 通用设置ToolStripMenuItem
            // 
            resources.ApplyResources(this.通用设置ToolStripMenuItem, "通用设置ToolStripMenuItem");
            this.通用设置ToolStripMenuItem.Name = "通用设置ToolStripMenuItem";
            this.通用设置ToolStripMenuItem.Click += new System.EventHandler(this.通用设置ToolStripMenuItem_Click);
            // 
            // 设备状态描述设置ToolStripMenuItem
            // 
            resources.ApplyResources(this.设备状态描述设置ToolStripMenuItem, "设备状态描述设置ToolStripMenuItem");
            this.设备状态描述设置ToolStripMenuItem.Name = "设备状态描述设置ToolStripMenuItem";
            // 
            // 设备配对ToolStripMenuItem
            // 
            resources.ApplyResources(this.设备配对ToolStripMenuItem, "设备配对ToolStripMenuItem");
            this.设备配对ToolStripMenuItem.Name = "设备配对ToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // 设备设置ToolStripMenuItem
            // 
            resources.ApplyResources(this.设备设置ToolStripMenuItem, "设备设置ToolStripMenuItem");
            this.设备设置ToolStripMenuItem.Name = "设备设置ToolStripMenuItem";
            this.设备设置ToolStripMenuItem.Click += new System.EventHandler(this.设备设置ToolStripMenuItem_Click);
            // 
            // moduleSettingsToolStripMenuItem
            // 
            resources.ApplyResources(this.moduleSettingsToolStripMenuItem, "moduleSettingsToolStripMenuItem");
            this.moduleSettingsToolStripMenuItem.Name = "moduleSettingsToolStripMenuItem";
            this.moduleSettingsToolStripMenuItem.Click += new System.EventHandler(this.moduleSettingsToolStripMenuItem_Click);
            // 
            // 实时界面设置ToolStripMenuItem
            // 
            resources.ApplyResources(this.实时界面设置ToolStripMenuItem, "实时界面设置ToolStripMenuItem");
            this.实时界面设置ToolStripMenuItem.Name = "实时界面设置ToolStripMenuItem";
            this.实时界面设置ToolStripMenuItem.Click += new System.EventHandler(this.实时界面设置ToolStripMenuItem_Click);
            // 
            // tsmshi
            // 
            resources.ApplyResources(this.tsmshi, "tsmshi");
            this.tsmshi.Name = "tsmshi";
            this.tsmshi.Click += new System.EventHandler(this.tsmshi_Click);
            // 
            // tsmlogin
            // 
            resources.ApplyResources(this.tsmlogin, "tsmlogin");
            this.tsmlogin.Name = "tsmlogin";
            // 
            // tsmcurr
            // 
            resources.ApplyResources(this.tsmcurr, "tsmcurr");
            this.tsmcurr.Name = "tsmcurr";
            // 
            // tsmMSN
            // 
            resources.ApplyResources(this.tsmMSN, "tsmMSN");
            this.tsmMSN.Name = "tsmMSN";
            this.tsmMSN.Click += new System.EventHandler(this.mSNToolStripMenuItem_Click);
            // 
            // tsmEmail
            // 
            resources.ApplyResources(this.tsmEmail, "tsmEmail");
            this.tsmEmail.Name = "tsmEmail";
            this.tsmEmail.Click += new System.EventHandler(this.emailToolStripMenuItem_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            resources.ApplyResources(this.帮助ToolStripMenuItem, "帮助ToolStripMenuItem");
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Click += new System.EventHandler(this.帮助ToolStripMenuItem_Click);
            // 
            // 操作ToolStripMenuItem
            // 
            resources.ApplyResources(this.操作ToolStripMenuItem, "操作ToolStripMenuItem");
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.重启ToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            // 
            // 重启ToolStripMenuItem
            // 
            resources.ApplyResources(this.重启ToolStripMenuItem, "重启ToolStripMenuItem");
            this.重启ToolStripMenuItem.Name = "重启ToolStripMenuItem";
            this.重启ToolStripMenuItem.Click += new System.EventHandler(this.重启ToolStripMenuItem_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            resources.ApplyResources(this.退出ToolStripMenuItem, "退出ToolStripMenuItem");
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // 帮助ToolStripMenuItem1
            // 
            resources.ApplyResources(this.帮助ToolStripMenuItem1, "帮助ToolStripMenuItem1");
            this.帮助ToolStripMenuItem1.Name = "帮助ToolStripMenuItem1";
            this.帮助ToolStripMenuItem1.Click += new System.EventHandler(this.帮助ToolStripMenuItem1_Click);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // btMove
            // 
            resources.ApplyResources(this.btMove, "btMove");
            this.btMove.Name = "btMove";
            this.btMove.UseVisualStyleBackColor = true;
            this.btMove.Click += new System.EventHandler(this.btMove_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.axWindowsMediaPlayer1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblintervalue);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Controls.Add(this.tbxmessage);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Name = "panel1";
            // 
            // axWindowsMediaPlayer1
            // 
            resources.ApplyResources(this.axWindowsMediaPlayer1, "axWindowsMediaPlayer1");
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblintervalue
            // 
            resources.ApplyResources(this.lblintervalue, "lblintervalue");
            this.lblintervalue.Name = "lblintervalue";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbxmessage
            // 
            resources.ApplyResources(this.tbxmessage, "tbxmessage");
            this.tbxmessage.Name = "tbxmessage";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.LabelEdit = true;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes")))});
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseClick);
            // 
            // RealTempTimer
            // 
            this.RealTempTimer.Interval = 1000;
            this.RealTempTimer.Tick += new System.EventHandler(this.RealTempTimer_Tick);
            // 
            // timerload
            // 
            this.timerload.Tick += new System.EventHandler(this.timerload_Tick);
            // 
            // cmsTreeView
            // 
            resources.ApplyResources(this.cmsTreeView, "cmsTreeView");
            this.cmsTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem,
            this.编辑ToolStripMenuItem,
            this.修改设备IPToolStripMenuItem});
            this.cmsTreeView.Name = "cmsTreeView";
            // 
            // 删除ToolStripMenuItem
            // 
            resources.ApplyResources(this.删除ToolStripMenuItem, "删除ToolStripMenuItem");
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 编辑ToolStripMenuItem
            // 
            resources.ApplyResources(this.编辑ToolStripMenuItem, "编辑ToolStripMenuItem");
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Click += new System.EventHandler(this.编辑ToolStripMenuItem_Click);
            // 
            // 修改设备IPToolStripMenuItem
            // 
            resources.ApplyResources(this.修改设备IPToolStripMenuItem, "修改设备IPToolStripMenuItem");
            this.修改设备IPToolStripMenuItem.Name = "修改设备IPToolStripMenuItem";
            this.修改设备IPToolStripMenuItem.Click += new System.EventHandler(this.修改设备IPToolStripMenuItem_Click);
            // 
            // cmsProbeedit
            // 
            resources.ApplyResources(this.cmsProbeedit, "cmsProbeedit");
            this.cmsProbeedit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.编辑ToolStripMenuItem1});
            this.cmsProbeedit.Name = "cmsProbeedit";
            // 
            // 编辑ToolStripMenuItem1
            // 
            resources.ApplyResources(this.编辑ToolStripMenuItem1, "编辑ToolStripMenuItem1");
            this.编辑ToolStripMenuItem1.Name = "编辑ToolStripMenuItem1";
            this.编辑ToolStripMenuItem1.Click += new System.EventHandler(this.编辑ToolStripMenuItem1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btMove);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.cmsTreeView.ResumeLayout(false);
            this.cmsProbeedit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
