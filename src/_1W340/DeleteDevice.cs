/*
 * Lets the user pick a device by IP and remove it from the running program and from its XML
 * configuration. While open, the form pauses the main window's RealTempTimer and disables its
 * start and stop buttons, saving their states in isbtn, blend and blstart so
 * DeleteDevice_FormClosing can restore them. mainform must be set before the form loads, because
 * loading, deleting and closing all use it. Deletion takes the device out of ArryModel.devicelist,
 * then clears the places keyed by its IP: log lists, MDI windows, menus, tree node, grid row, XML
 * entry and socket table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using TcpTest.Model;
using TcpTest.ADL;
namespace _1W340
{
    public partial class DeleteDevice : Form
    {
        public MainForm mainform;
        /// <summary>
        /// 获取关闭该页面后是否应该启动或停止
        /// </summary>
        public bool blend=false;
        public bool blstart=false;
        public bool isbtn=false;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DeleteDevice()        {
            InitializeComponent();
        
        }
        /// <summary>
        /// 关闭和销毁该页面
        /// </summary>
        /// <param name="ip">ip标记</param>
        public void CloseForm(string ip)
        {
            // Closes and disposes every MDI child whose Name equals ip.
            foreach (Form form in mainform.MdiChildren) //删除修改窗体
            {
                if (form.Name == ip)
                {
                    form.Close();
                    form.Dispose();
                }
                if (form.Name == ip)
                {
                    form.Close();
                    form.Dispose();
                }
                if (form.Name == ip)
                {
                    form.Close();
                    form.Dispose();
                }
            }
        }
        /// <summary>
        /// 点击OK按钮触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            string ip = this.cboips.Text;//获取组合框上的IP地址
            DeviceModel device = IpDAL.GetDeviceModelByIp(ip);//根据IP地址找到指定对象
            DltDevice(device);//删除
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="device"></param>
        public void DltDevice(DeviceModel device)
        {
            // Remove returns false when the device is not in the list; all cleanup is then skipped
            // and failure is reported.
            if (ArryModel.devicelist.Remove(device))
            {
                // The device is already out of devicelist here, so an exception in any later step
                // stops the remaining cleanup and reports failure without putting the device back.
                try
                {
                    LogForm.DeleteFormByIp(device.Ip, LogForm.shilist);//删除该节点下所对应的线程
                    LogForm.DeleteFormByIp(device.Ip, LogForm.curlist);//删除该节点下所对应的线程
                    LogForm.DeleteFormByIp(device.Ip, LogForm.loglist);//删除该节点下所对应的线程
                    //删除窗体
                    CloseForm(device.Ip);
                    mainform.tsmcurr.DropDownItems.RemoveByKey(device.Ip);
                    mainform.tsmlogin.DropDownItems.RemoveByKey(device.Ip);

                    // tsmshi entries are removed only when IsOneForm is off; when it is on,
                    // RemoveGvRow removes the grid row further down instead.
                    if (!Properties.Settings.Default.IsOneForm) mainform.tsmshi.DropDownItems.RemoveByKey(device.Ip);
                    //删除相关的节点
                    TreeNode[] treenode = mainform.treeView1.Nodes[0].Nodes.Find(device.Ip, true);
                    // Find matches node keys (Name) at any depth under the first root; if nothing
                    // matches, treenode[0] throws and the catch reports failure.
                    treenode[0].Nodes.Clear();
                    treenode[0].Remove();  
    
                    //删除表格中是否存在相应的行,如果存在则要删除。
                    if (Properties.Settings.Default.IsOneForm ) mainform.RemoveGvRow(device);
                    // Rewrites the file at MainForm.xmlurl without the device's address entry.
                    RemoveXML(MainForm.xmlurl, device);//删除XML文档中相应的节点。

             
                    DBHerpal.sockets.Remove(device.Ip);//移除该设备的套接字连接。

                    this.cboips.Items.Clear();//将下拉列表清空。
                    //将还剩下的设备的IP地址重新添加到下拉列表中去。
                    foreach (DeviceModel d in ArryModel.devicelist)
                    {
                        cboips.Items.Add(d.Ip);
                    }
                    if (Properties.Settings.Default.Language)
                        MessageBox.Show("Deleted successfully!");
                    else
                        MessageBox.Show("删除成功!");
                }
                catch (Exception )
                {
                    if (Properties.Settings.Default.Language)
                        MessageBox.Show("Deleted failed!");
                    else
                        MessageBox.Show("删除失败!");
                }
             }
            else
            {
                if (Properties.Settings.Default.Language)
                    MessageBox.Show("Deleted failed!");
                else
                    MessageBox.Show("删除失败!");
            }
        }
        /// <summary>
        /// 删除XML中相应的数据信息。
        /// </summary>
        /// <param name="xml">xml文档的路径</param>
        /// <param name="device">要删除的设备的对象</param>
        public void RemoveXML(string xml,DeviceModel device)
        {
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops the parser from fetching external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            doc.Load(xml);
            XmlNodeList nodes_address = doc.GetElementsByTagName("address");
            foreach (XmlNode addrnode in nodes_address)
            {
                // An address element matches on either the device IP or its MAC; each address
                // element is expected to carry a value attribute.
                if (addrnode.Attributes["value"].Value == device.Ip || addrnode.Attributes["value"].Value == device.MAC)
                {
                    addrnode.ParentNode.RemoveChild(addrnode);
                    // Only the first match is removed, and the loop must stop after removing it
                    // because GetElementsByTagName returns a live list.
                    break;
                }
            }
            // The file is saved even when nothing matched.
            doc.Save(xml);
        }

        private void DeleteDevice_Load(object sender, EventArgs e)
        {
            //打开这个页面后禁用启动与停止按钮;
            if (mainform.btnStop.Enabled || mainform.btnStart.Enabled)
            {
                // isbtn records that the timer was stopped here, so closing restarts it only in
                // that case.
                isbtn = true;
                mainform.RealTempTimer .Enabled = false;//关闭主界面的定时器。
                mainform.tbxmessage.AppendText("Stop operation equipment\n");
            }
            // Both states are captured before the buttons are disabled, so closing restores
            // exactly what was there before.
            blend = mainform.btnStop.Enabled;
            blstart = mainform.btnStart.Enabled;
            mainform.btnStop.Enabled = false;
            mainform.btnStart.Enabled = false;

            //获取集合中的所以IP地址放到下拉列表中。
            foreach (DeviceModel d in ArryModel.devicelist)
            {
                cboips.Items.Add(d.Ip);
            }

            //如果没有设备存在，则删除按钮一直不可用。
            if (ArryModel.devicelist.Count==0)
            {
                // With no devices, the OK button stays disabled because there is nothing to pick.
                button1.Enabled = false;
            }
        }

        /// <summary>
        /// 选中下拉列表中的IP地址时敲门要触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboips_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ip = this.cboips.Text;//获取组合框上选中的IP地址
            DeviceModel devivice = IpDAL.GetDeviceModelByIp(ip);//通过IP地址获取指定的设备对象。
            // The lookup is expected to find the selected IP, since the list was filled from
            // devicelist.
            this.lblDeviceName.Text = devivice.DeviceName;//将该设备的名称显示到对应的标签上面去。

        }

        private void DeleteDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭该页面要启动和关闭先前按钮所对应的准状态
            if (isbtn)
            {
                mainform.RealTempTimer.Enabled = true;
                mainform.tbxmessage.AppendText("Run Device...\n");
            }
            mainform.btnStop.Enabled = blend;
            mainform.btnStart.Enabled = blstart;
            // Clears the main form's isfouce flag on close, as MSN_FormClosing also does.
            mainform.isfouce = false;

        }


    }
}
