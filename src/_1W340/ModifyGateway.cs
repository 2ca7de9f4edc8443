/*
 * Dialog that changes one network setting of a chosen device, the gateway by default. GetValue and
 * SetValue are virtual, and name, cname and ctitle drive every label and message, so a subclass
 * can reuse the same flow for another setting. Load pauses the main form's RealTempTimer if Stop
 * was enabled, saves the Start/Stop button states, disables both buttons, and lists the IPs from
 * ArryModel.devicelist. Choosing an IP shows the device's name and current value. Save validates
 * the input, writes only a changed value, then reconnects and rereads the device. FormClosed
 * restores the timer and buttons, so mainForm must be set before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TcpTest.Model;
using TcpTest.ADL;

namespace _1W340
{
    /// <summary>
    /// 修改设备网关
    /// </summary>
    public partial class ModifyGateway : Form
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
        /// <summary>
        /// 修改的项目名称 (英文, 中文) 和中文标题
        /// </summary>
        protected string name = "gateway", cname = "网关", ctitle = "修改设备网关";

        public ModifyGateway()
        {
            InitializeComponent();
            // This static setting turns off cross-thread checks for every control in the process,
            // not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void ModifyGateway_Load(object sender, EventArgs e)
        {
            this.Icon = new Icon(Application.StartupPath + "/evleno.ico");
            if (!Properties.Settings.Default.Language)
            {
                this.Text = ctitle;
                groupBox1.Text = cname;
                label1.Text = "设备IP:";
                label2.Text = "设备名称:";
                label3.Text = "当前" + cname + ":";
                label4.Text = "新" + cname + ":";
                btnSave.Text = "保存";
            }
            else
            {
                // Capitalises only the first letter, so "gateway" becomes "Gateway".
                groupBox1.Text = char.ToUpper(name[0]) + name.Substring(1);
                label3.Text = "Current " + name + ":";
                label4.Text = "New " + name + ":";
            }
            //暂停设备运行
            if (mainForm.btnStop.Enabled)
            {
                // Records that this form paused the timer, so FormClosed resumes only what it
                // stopped itself.
                isrun = true;
                mainForm.RealTempTimer.Enabled = false;
                mainForm.tbxmessage.AppendText("Stop operation equipment\n");
            }
            //备份设备运行状态
            blstart = mainForm.btnStart.Enabled;
            // Both states are copied before the buttons are disabled, because FormClosed restores
            // exactly these values.
            blend = mainForm.btnStop.Enabled;
            mainForm.btnStop.Enabled = false;
            mainForm.btnStart.Enabled = false;
            //加载设备到选项框
            foreach (DeviceModel item in ArryModel.devicelist)
            {
                // The list is a snapshot taken at load, so devices added later do not appear.
                cboips.Items.Add(item.Ip);
            }
        }

        private void cboips_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The lookup uses the combo text, and an unknown IP leaves the labels unchanged.
            DeviceModel device = IpDAL.GetDeviceModelByIp(cboips.Text);
            if (device != null)
            {
                if (device.DeviceName != null) lblDeviceName.Text = device.DeviceName;
                else lblDeviceName.Text = "";
                // Goes through the virtual GetValue, so a subclass shows its own field.
                lblvalue.Text = GetValue(device);
            }
        }

        /// <summary>
        /// 设备当前的网关
        /// </summary>
        protected virtual string GetValue(DeviceModel device)
        {
            // Overridden by subclasses to return the field they edit.
            return device.Wangguan;
        }

        /// <summary>
        /// 写入设备
        /// </summary>
        protected virtual bool SetValue(DeviceModel device, string value)
        {
            // Returns whether the write succeeded, and the Save handler reports on this result.
            return IpDAL.UpdateDeviceGateway(device, value);
        }

        /// <summary>
        /// 输入检测
        /// </summary>
        public bool IsInvalidIp()
        {
            // The result is true when the input is invalid: an empty box is checked first, then
            // the IPv4 format.
            bool result = false;
            if (this.txtvalue.Text.Trim() == "")
            {
                result = true;
                if (Properties.Settings.Default.Language) MessageBox.Show("Please enter the " + name);
                else MessageBox.Show("请输入" + cname);
            }
            else if (!IPClass.VaildIpv4(this.txtvalue.Text.Trim(), this.txtvalue.Text.Trim()))
            {
                result = true;
                if (Properties.Settings.Default.Language) MessageBox.Show("Please enter the correct " + name);
                else MessageBox.Show("请输入正确的" + cname);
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
            if (IsInvalidIp()) return;
            // The button stays disabled from the write until the final message has been shown.
            btnSave.Enabled = false;
            // Starts true, so entering the current value again reports success without writing to
            // the device.
            bool isok = true;
            //和旧值一样 不修改
            if (txtvalue.Text.Trim() != GetValue(device))
            {
                isok = SetValue(device, txtvalue.Text.Trim());
                if (isok)
                {
                    //设备重启后重新连接并读取配置
                    AddDevice.CkeckSocket(device.Ip);
                    // After reconnecting, the handler waits 100 ms on the UI thread before
                    // rereading all settings.
                    System.Threading.Thread.Sleep(100);
                    IpDAL.getAllVersion(device);
                    // The label is refreshed from the reread model, so it shows what the device
                    // now reports.
                    lblvalue.Text = GetValue(device);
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

        private void ModifyGateway_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resumes polling only if this form paused it in Load.
            if (isrun)
            {
                mainForm.RealTempTimer.Enabled = true;
                mainForm.tbxmessage.AppendText("run device...\n");
            }
            //赋值设备运行状态
            mainForm.btnStop.Enabled = blend;
            // Puts back the button states saved in Load, then clears the main form's isfouce flag.
            mainForm.btnStart.Enabled = blstart;
            mainForm.isfouce = false;
        }
    }
}
