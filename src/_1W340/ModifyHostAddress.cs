using System;
using System.Drawing;
using System.Windows.Forms;
using TcpTest.Model;
using TcpTest.ADL;

namespace _1W340
{
    /// <summary>
    /// 修改主机
    /// </summary>
    public partial class ModifyHostAddress : Form
    {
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

        public ModifyHostAddress()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void ModifyHostAddress_Load(object sender, EventArgs e)
        {
            this.Icon = new Icon(Application.StartupPath + "/evleno.ico");
            if (!Properties.Settings.Default.Language)
            {
                this.Text = "修改主机";
                groupBox1.Text = "主机";
                label1.Text = "设备IP:";
                label2.Text = "设备名称:";
                label3.Text = "当前主机:";
                label4.Text = "新主机:";
                btnSave.Text = "保存";
            }
            //暂停设备运行
            if (mainForm.btnStop.Enabled)
            {
                isrun = true;
                mainForm.RealTempTimer.Enabled = false;
                mainForm.tbxmessage.AppendText("Stop operation equipment\n");
            }
            //备份设备运行状态
            blstart = mainForm.btnStart.Enabled;
            blend = mainForm.btnStop.Enabled;
            mainForm.btnStop.Enabled = false;
            mainForm.btnStart.Enabled = false;
            //加载设备到选项框
            foreach (DeviceModel item in ArryModel.devicelist)
            {
                cboips.Items.Add(item.Ip);
            }
        }

        private void cboips_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeviceModel device = IpDAL.GetDeviceModelByIp(cboips.Text);
            if (device != null)
            {
                if (device.DeviceName != null) lblDeviceName.Text = device.DeviceName;
                else lblDeviceName.Text = "";
                lblhost.Text = device.HostAddress;
            }
        }

        /// <summary>
        /// 主机地址检测
        /// </summary>
        public bool checkip()
        {
            bool result = false;
            if (this.txthost.Text.Trim() == "")
            {
                result = true;
                if (Properties.Settings.Default.Language) MessageBox.Show("Please enter the host address");
                else MessageBox.Show("请输入主机地址");
            }
            else if (!IPClass.VaildIpv4(this.txthost.Text.Trim(), this.txthost.Text.Trim()))
            {
                result = true;
                if (Properties.Settings.Default.Language) MessageBox.Show("Please enter the correct host address");
                else MessageBox.Show("请输入正确的主机地址");
            }
            return result;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DeviceModel device = IpDAL.GetDeviceModelByIp(cboips.Text);
            if (device == null)
            {
                if (Properties.Settings.Default.Language) MessageBox.Show("Please select a device");
                else MessageBox.Show("请选择设备");
                return;
            }
            if (checkip()) return;
            btnSave.Enabled = false;
            bool isok = true;
            //和旧主机地址一样 不修改
            if (txthost.Text.Trim() != device.HostAddress)
            {
                isok = IpDAL.UpdateHostAddress(device, txthost.Text.Trim());
                if (isok)
                {
                    //设备重启后重新连接并读取配置
                    AddDevice.CkeckSocket(device.Ip);
                    System.Threading.Thread.Sleep(100);
                    IpDAL.getAllVersion(device);
                    lblhost.Text = device.HostAddress;
                }
            }
            if (isok)
            {
                if (Properties.Settings.Default.Language) MessageBox.Show("Successfully modified");
                else MessageBox.Show("修改成功!");
            }
            else
            {
                if (Properties.Settings.Default.Language) MessageBox.Show("Modification failed");
                else MessageBox.Show("修改失败!");
            }
            btnSave.Enabled = true;
        }

        private void ModifyHostAddress_FormClosed(object sender, FormClosedEventArgs e)
        {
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
