/*
 * Dialog that changes a device's IP address throughout the application. On load it pauses the main
 * form's real-time timer if Stop was enabled, saves and disables the Start and Stop buttons, and
 * lists every known device IP. Closing restores those buttons and restarts the timer only in that
 * paused case. Saving validates the typed address and updates the stored record through IpDAL. It
 * then replaces the cached socket and renames the menu items, tree node, open windows and XML
 * entry that carry the old address. Errors after the stored update are shown as a failure message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace _1W340
{
    public class CommunicationSet : Form
    {
        private System.Windows.Forms.TextBox txtip;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cboips;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Must be assigned before the form loads, because Load, Save and FormClosed use it without
        /// a null check.
        /// </summary>
        public MainForm mainForm = null;
        /// <summary>
        /// start 按钮状态
        /// </summary>
       public bool blstart;
        /// <summary>
        /// end 按钮状态
        /// </summary>
       public bool blend;
        /// <summary>
        /// 运行状态
        /// </summary>
       public bool isrun = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CommunicationSet()
        {
            InitializeComponent();
            // This static setting turns off cross-thread access checks for every control in the
            // process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, sizes and positions come from the form's resource file through ApplyResources.
        /// Only names, events and the drop-down style are set in code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationSet));
            this.txtip = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboips = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtip
            // 
            resources.ApplyResources(this.txtip, "txtip");
            this.txtip.Name = "txtip";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDeviceName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cboips);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtip);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblDeviceName
            // 
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cboips
            // 
            this.cboips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboips.FormattingEnabled = true;
            resources.ApplyResources(this.cboips, "cboips");
            this.cboips.Name = "cboips";
            this.cboips.SelectedIndexChanged += new System.EventHandler(this.cboips_SelectedIndexChanged);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CommunicationSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommunicationSet";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CommunicationSet_FormClosed);
            this.Load += new System.EventHandler(this.UpdateIp_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateIp_Load(object sender, EventArgs e)
        {
            this.Icon = new Icon(Application.StartupPath + "/evleno.ico");
            // An enabled Stop button means devices are running, so the timer is paused and isrun
            // records that it must restart on close.
            if (mainForm.btnStop.Enabled)
            {
                isrun = true;
                mainForm.RealTempTimer.Enabled = false;
                mainForm.tbxmessage.AppendText("Stop operation equipment\n");
            }
            //备份设备运行状态
            blstart = mainForm.btnStart.Enabled;
            blend = mainForm.btnStop.Enabled;
            // Both buttons stay disabled while the dialog is open; FormClosed puts back the saved
            // states.
            mainForm.btnStop.Enabled = false;
            mainForm.btnStart.Enabled = false;
            //加载设备到选项框

            foreach (TcpTest.Model.DeviceModel item in TcpTest.Model.ArryModel.devicelist)
            {
                // The selected entry's text is the old IP that every later lookup and rename
                // matches against.
                cboips.Items.Add(item.Ip);
            }
        }

        /// <summary>
        /// IP检测
        /// </summary>
        /// <returns></returns>
        public bool IsInvalidIp()
        {
            // Returns true when the address is rejected, so callers go on only on false. Messages
            // are in English when the Language setting is true and in Chinese otherwise.
            bool result = false;
            if (this.txtip.Text == "")
            {
                result = true;
               if(_1W340.Properties.Settings.Default.Language) MessageBox.Show("Please enter the IP address");
               else MessageBox.Show("请输入IP");
            }
            else if (!IPClass.VaildIpv4(this.txtip.Text, this.txtip.Text))
            {
                // VaildIpv4 receives the typed text as both of its arguments.
                result = true;
                if (_1W340.Properties.Settings.Default.Language)MessageBox.Show("Please enter the correct IP address");
                else MessageBox.Show("请输入正确的IP");
            }
            return result;
        }

        /// <summary>
        /// 更新XML
        /// </summary>
        /// <param name="xmlurl"></param>
        /// <param name="mac"></param>
        /// <param name="newip"></param>
        public void UpdateXML(string xmlurl,string mac,string newip)
        {
            //创建XML 操作对象
             XmlDocument xmlDoc = new XmlDocument();
             // A null resolver stops the load from fetching external resources such as DTDs.
             xmlDoc.XmlResolver = null;
             xmlDoc.Load(xmlurl);

             XmlNodeList xmlNodeList=xmlDoc.GetElementsByTagName("address");
             foreach (XmlNode xmlNode in xmlNodeList)
             {
                 // Only the first address element whose value attribute equals the MAC is changed.
                 // With no match the file is rewritten unchanged.
                 if (xmlNode.Attributes["value"].Value == mac)
                 {
                     xmlNode.Attributes["IP"].Value = newip;
                     break;
                 }
             }
             xmlDoc.Save(xmlurl);
        }
        private void button1_Click(object sender, EventArgs e)
        {
            //判断IP格式是否正确
            if (!IsInvalidIp())
            {
                // Save stays disabled during the work and is re-enabled at the end whatever the
                // outcome.
                btnSave.Enabled = false;
                //和旧IP地址一样 不修改
                if (cboips.Text == txtip.Text)
                {
                    // When the same address is chosen, nothing changes but success is still
                    // reported.
                    if (_1W340.Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Successfully modified");
                    }
                    else
                    {
                        MessageBox.Show("修改成功!");
                    }
                }
                else
                {

                    //通过设备IP地址查求设备对象
                    TcpTest.Model.DeviceModel device = TcpTest.ADL.IpDAL.GetDeviceModelByIp(cboips.Text);
                    //修改数据库
                    bool isok = TcpTest.ADL.IpDAL.UpdateIp(device,txtip.Text);
                    //修改DB.Herp中的Dictionary的key
                    if (isok)
                    {
                        #region 修改各个窗口的IP
                        // UpdateIp has already changed the stored record. If any step below
                        // throws, the failure message appears, and steps already done, that update
                        // included, are not undone here.
                        try
                        {
                            System.Net.Sockets.Socket old;
                            // The old socket is closed if cached, and then its key is removed;
                            // Remove on a missing key just returns false.
                            if (TcpTest.ADL.DBHerpal.sockets.TryGetValue(cboips.Text.Trim(), out old)) old.Close();
                            TcpTest.ADL.DBHerpal.sockets.Remove(cboips.Text.Trim());
                            //初始化socket
                            System.Net.Sockets.Socket so = TcpTest.ADL.DBHerpal.GetSocket(txtip.Text, 5200);
                            // Add throws if a socket is already cached under the new address, and
                            // that goes to the catch below.
                            TcpTest.ADL.DBHerpal.sockets.Add(txtip.Text.Trim(), so);
                            System.Threading.Thread.Sleep(100);
                            //修改History 跟Current菜单中的IP
                            TcpTest.ADL.IpDAL.getAllVersion(device);
                            ToolStripItemCollection tools=null;
                            tools = mainForm.tsmlogin.DropDownItems;
                            Updatetools(cboips.Text.Trim(), txtip.Text.Trim(), tools,device);
                            tools = mainForm.tsmcurr.DropDownItems;
                            Updatetools(cboips.Text.Trim(), txtip.Text.Trim(), tools,device);
                            // Menu items are matched by a Name equal to the old IP. The tsmshi
                            // menu is updated only when IsOneForm is false.
                            tools = mainForm.tsmshi.DropDownItems;
                            if(!_1W340.Properties.Settings.Default.IsOneForm)Updatetools(cboips.Text.Trim(), txtip.Text.Trim(), tools, device);

                            //更新左侧设备树
                            TreeNode[] treenodedevice = mainForm.treeView1.Nodes[0].Nodes.Find(cboips.Text.Trim(), false);
                            // Find searches only the direct children of the first root node. An
                            // empty result makes the [0] index throw into the catch.
                            treenodedevice[0].Remove();

                            //修改Form的名称 并修改CurrelnPictureBox中的对象数组（设备IP）
                            UpdateForm(cboips.Text.Trim(), txtip.Text.Trim(), device);
                            //修改单窗口中的名称
                            if (_1W340.Properties.Settings.Default.IsOneForm) mainForm.UpdateRealTemp(cboips.Text, txtip.Text); 

                            TreeNode node=null;
                            // The rebuilt node is keyed by device.Ip and labelled with the device
                            // name when set. Each probe becomes a child keyed by TantouId and
                            // labelled with ProbeUserName, or with Tantouname when that is null.
                            if (device.DeviceName == null) node=  mainForm.treeView1.Nodes[0].Nodes.Add(device.Ip, device.Ip);
                            else node = mainForm.treeView1.Nodes[0].Nodes.Add(device.Ip, device.DeviceName);
                            node.ContextMenuStrip = mainForm.cmsTreeView;
                            //加载探针
                            foreach (TcpTest.Model.TantouModel t in device.Tantoulist)
                            {
                                if (t.ProbeUserName == null)
                                    node.Nodes.Add(t.TantouId, t.Tantouname).ContextMenuStrip = mainForm.cmsProbeedit;
                                else
                                    node.Nodes.Add(t.TantouId, t.ProbeUserName).ContextMenuStrip = mainForm.cmsProbeedit;
                                 
                            }
                            // Sorting by label puts the re-added device back in order.
                            mainForm.treeView1.Sort();
                            mainForm.treeView1.ExpandAll();


                            //更改XML参数文件中的IP
                            UpdateXML(MainForm.xmlurl, device.MAC, txtip.Text.Trim());

                            //操作提示
                            if (_1W340.Properties.Settings.Default.Language)
                            {
                                MessageBox.Show("Successfully modified");
                            }
                            else
                            {
                                MessageBox.Show("修改成功!");
                            }

                        }
                        #endregion
                        catch (Exception ex)
                        {
                            if (_1W340.Properties.Settings.Default.Language)
                            {
                                MessageBox.Show("Modification failed");
                            }
                            else
                            {
                                MessageBox.Show("修改失败!");
                            }
                        }
                    }
                    else
                    {
                        // UpdateIp returned false, so nothing else was touched.
                        if (_1W340.Properties.Settings.Default.Language)
                        {
                            MessageBox.Show("Modification failed");
                        }
                        else
                        {
                            MessageBox.Show("修改失败!");
                        }
                    }
                }

            }
            btnSave.Enabled = true;
        }

        /// <summary>
        /// 修改各个窗口的IP
        /// </summary>
        /// <param name="oldip"></param>
        /// <param name="newip"></param>
        public void UpdateForm(string oldip, string newip,TcpTest.Model.DeviceModel device)
        {
            #region 日志窗口
            // In each of the three window lists, only the first form whose Name equals the old IP
            // is changed. It gets the new IP as its Name and a title of the new IP plus Log, Curve
            // or RealTime, wrapped as name(ip) when the device has a name.
            foreach (Form frm in TcpTest.Model.LogForm.loglist)
            {
                if (frm.Name == oldip)
                {
                    frm.Name = newip;
                    if (device.DeviceName == null) frm.Text = newip + " Log";
                    else frm.Text =  device.DeviceName+"(" + newip + ") Log" ;
                    break;
                }
            }
            #endregion

            #region 曲线窗口
            foreach (Form frm in TcpTest.Model.LogForm.curlist)
            {
                if (frm.Name == oldip)
                {
                    frm.Name = newip;
                    if (device.DeviceName == null) frm.Text = newip + " Curve";
                    else frm.Text = device.DeviceName +"("+ newip + ") Curve";
                    break;
                }
            }
            #endregion

            #region 实时温度窗口
            foreach (Form frm in TcpTest.Model.LogForm.shilist)
            {
                if (frm.Name == oldip)
                {
                    frm.Name = newip;
                    if (device.DeviceName == null) frm.Text = newip + " RealTime";
                    else frm.Text =device.DeviceName  +"("+ newip + ") RealTime";
                    break;
                }
            }
            #endregion

        }
        /// <summary>
        /// 更新 history current 菜单中的IP
        /// </summary>
        /// <param name="oldip"></param>
        /// <param name="newip"></param>
        /// <param name="tools"></param>
        public void Updatetools(string oldip, string newip, ToolStripItemCollection tools, TcpTest.Model.DeviceModel device)
        {
            // Only the first item named oldip changes and the method returns there; with no match
            // nothing happens. Its Name becomes the new IP so a later change can find it again.
            for (int i = 0; i < tools.Count; i++)
            {
                if (tools[i].Name == oldip)
                {
                    if (device.DeviceName == null) tools[i].Text = newip;
                    else  tools[i].Text = device.DeviceName+"(" + newip+")";
                    tools[i].Name = newip;
                    return;
                }
            }
        }


        private void cboips_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing an address re-enables Save. The label shows the device name, blank when it
            // has none, and stays unchanged when no device matches.
            btnSave.Enabled = true;
            TcpTest.Model.DeviceModel device=TcpTest.ADL.IpDAL.GetDeviceModelByIp(cboips.Text);
            
            if (device != null)
            {
                if (device.DeviceName != null)
                {
                    lblDeviceName.Text = device.DeviceName;
                }
                else
                {
                    lblDeviceName.Text = "";
                }
            }
        }

        private void CommunicationSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // isrun was set at load only when Stop was enabled, so the timer restarts only in that
            // case.
            if (isrun)
            {
                mainForm.RealTempTimer.Enabled = true;
                mainForm.tbxmessage.AppendText("run device...\n");
            }
            //赋值设备运行状态
            mainForm.btnStop.Enabled = blend;
            mainForm.btnStart.Enabled = blstart;
            mainForm.isfouce = false;
        }
    }
}
