using System;
using System.Drawing;
using System.Windows.Forms;
using TcpTest.Model;
using TcpTest.ADL;

namespace _1W340
{
    /// <summary>
    /// 修改子网掩码
    /// </summary>
    public partial class UpdateNetmask : Form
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

        public UpdateNetmask()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void UpdateNetmask_Load(object sender, EventArgs e)
        {
            this.Icon = new Icon(Application.StartupPath + "/evleno.ico");
            if (!Properties.Settings.Default.Language)
            {
                this.Text = "修改子网掩码";
                groupBox1.Text = "子网掩码";
                label1.Text = "设备IP:";
                label2.Text = "设备名称:";
                label3.Text = "当前子网掩码:";
                label4.Text = "新子网掩码:";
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
                lblnetmask.Text = (device.Netmask + "").Trim();
            }
        }

        /// <summary>
        /// 子网掩码检测
        /// </summary>
        public bool checkip()
        {
            bool result = false;
            if (this.txtnetmask.Text.Trim() == "")
            {
                result = true;
                if (Properties.Settings.Default.Language) MessageBox.Show("Please enter the subnet mask");
                else MessageBox.Show("请输入子网掩码");
            }
            else if (!IPClass.VaildIpv4(this.txtnetmask.Text.Trim(), this.txtnetmask.Text.Trim()))
            {
                result = true;
                if (Properties.Settings.Default.Language) MessageBox.Show("Please enter the correct subnet mask");
                else MessageBox.Show("请输入正确的子网掩码");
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
            //和旧子网掩码一样 不修改
            if (txtnetmask.Text.Trim() != (device.Netmask + "").Trim())
            {
                isok = IpDAL.UpdateDeviceNetmask(device, txtnetmask.Text.Trim());
                if (isok)
                {
                    //设备重启后重新连接并读取配置
                    AddDevice.CkeckSocket(device.Ip);
                    System.Threading.Thread.Sleep(100);
                    IpDAL.getAllVersion(device);
                    lblnetmask.Text = (device.Netmask + "").Trim();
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

        private void UpdateNetmask_FormClosed(object sender, FormClosedEventArgs e)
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
