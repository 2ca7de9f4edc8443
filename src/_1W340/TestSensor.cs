/*
 * Lets the user edit one device's probe calibration, relay linkage and LCD settings. Load pauses
 * the main form's real-time timer if it is running, backs up and disables its start/stop buttons,
 * and lists every known device IP; FormClosed restores the timer and both buttons. Picking an IP
 * loads that device's probes into two lists and enables the relay and LCD groups according to the
 * device type. Each Save button checks its input, converts display units to Celsius, writes to the
 * device through IpDAL, then reads the settings back and redraws them, so the labels show what the
 * device reports rather than what was typed. mainForm must be assigned before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TcpTest.Model;
using TcpTest.ADL;
using _1W340.Properties;

namespace _1W340
{
    /// <summary>
    /// 设备设置: 探头校准, 继电器联动, LCD
    /// </summary>
    public partial class TestSensor : Form
    {
        /// <summary>
        /// Load and FormClosed use this without a null check, so the caller must set it before
        /// Show.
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
        /// 选中的设备
        /// </summary>
        DeviceModel device = null;

        public TestSensor()
        {
            InitializeComponent();
            // This turns off the WinForms cross-thread check for every control in the process, not
            // only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void TestSensor_Load(object sender, EventArgs e)
        {
            // The icon file must exist in the startup directory, because the Icon constructor
            // throws and Load stops if it is missing.
            this.Icon = new Icon(Application.StartupPath + "/evleno.ico");
            // Language false means Chinese. The designer text is English, so only the Chinese case
            // needs relabeling here.
            if (!Settings.Default.Language)
            {
                this.Text = "设备设置";
                label1.Text = "设备IP:";
                gbCalib.Text = "校准";
                label2.Text = "探头:";
                label3.Text = "当前值:";
                label4.Text = "温度:";
                label5.Text = "湿度:";
                btnCalib.Text = "保存";
                gbRelay.Text = "继电器联动";
                label6.Text = "控制探头:";
                label7.Text = "报警温度:";
                label8.Text = "迟滞温度:";
                label9.Text = "当前(报警 / 迟滞):";
                btnRelay.Text = "保存";
                btnClear.Text = "清除";
                chkShow.Text = "显示";
                label10.Text = "单位:";
                label11.Text = "背光:";
                label12.Text = "当前(显示 / 单位 / 背光):";
                btnLCD.Text = "保存";
            }
            // Units true means Celsius and false means Fahrenheit. ToUnit, FromUnit, ShowCalib and
            // btnCalib_Click use the same rule.
            string unit = "C";
            if (!Settings.Default.Units) unit = "F";
            lblunit1.Text = unit;
            lblunit2.Text = unit;
            lblunit3.Text = unit;
            //暂停设备运行
            if (mainForm.btnStop.Enabled)
            {
                // isrun tells FormClosed to restart the timer. Nothing in this class sets it back
                // to false.
                isrun = true;
                mainForm.RealTempTimer.Enabled = false;
                mainForm.tbxmessage.AppendText("Stop operation equipment\n");
            }
            //备份设备运行状态
            blstart = mainForm.btnStart.Enabled;
            // Both states are copied before either button is disabled, because copying after the
            // next two lines would record false for both.
            blend = mainForm.btnStop.Enabled;
            mainForm.btnStop.Enabled = false;
            mainForm.btnStart.Enabled = false;
            //加载设备到选项框
            foreach (DeviceModel item in ArryModel.devicelist)
            {
                // Only the IP text is listed, and cboips_SelectedIndexChanged looks the device up
                // again by that text.
                cboips.Items.Add(item.Ip);
            }
        }

        private void cboips_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If no device matches, device becomes null and the handler returns, so the probe
            // lists and groups keep their previous contents.
            device = IpDAL.GetDeviceModelByIp(cboips.Text);
            if (device == null) return;
            if (device.DeviceName != null) lblDeviceName.Text = device.DeviceName;
            else lblDeviceName.Text = "";
            //加载探头
            cboprobe.Items.Clear();
            cborelayprobe.Items.Clear();
            foreach (TantouModel t in device.Tantoulist)
            {
                // The calibration list also takes Max6675 probes. The relay list leaves them out,
                // and btnRelay_Click has no relay type code for Max6675.
                if (t.TantouType == "DS18B20" || t.TantouType == "FM75" || t.TantouType == "Max6675" || t.TantouType == "SH10")
                    cboprobe.Items.Add(t.Tantouname);
                if (t.TantouType == "DS18B20" || t.TantouType == "FM75" || t.TantouType == "SH10")
                    cborelayprobe.Items.Add(t.Tantouname);
            }
            // Setting SelectedIndex raises cboprobe_SelectedIndexChanged, which calls ShowCalib.
            // With no probes, ShowCalib is called directly so the calibration display is still
            // refreshed.
            if (cboprobe.Items.Count > 0) cboprobe.SelectedIndex = 0;
            else ShowCalib();
            //继电器只有B、D型设备有, LCD只有D型设备有
            gbRelay.Enabled = device.Type == "B" || device.Type == "D";
            // Both Enabled flags must be set before ShowRelay and ShowLCD run, because those
            // methods return early when their group is disabled.
            gbLCD.Enabled = device.Type == "D";
            ShowRelay();
            ShowLCD();
        }

        private void cboprobe_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowCalib();
        }

        /// <summary>
        /// 温度转换为显示单位
        /// </summary>
        public double ToUnit(double value)
        {
            // Converts a stored Celsius value to the display unit, for example 25 C gives 25 * 1.8
            // + 32 = 77 F.
            if (!Settings.Default.Units) return value * 1.8 + 32;
            return value;
        }

        /// <summary>
        /// 显示单位转换为摄氏度
        /// </summary>
        public double FromUnit(double value)
        {
            // Inverse of ToUnit: 77 F gives (77 - 32) / 1.8 = 25 C.
            if (!Settings.Default.Units) return (value - 32) / 1.8;
            return value;
        }

        /// <summary>
        /// 检查数值
        /// </summary>
        public bool checkvalue(TextBox txtbox, ref double value)
        {
            try
            {
                // Parsing follows the current culture. Empty or non-numeric text throws, and value
                // is then left as it was.
                value = Convert.ToDouble(txtbox.Text.Trim());
                return true;
            }
            catch (Exception)
            {
                txtbox.Focus();
                txtbox.SelectAll();
                if (!Settings.Default.Language) MessageBox.Show("请输入合法的数值");
                else MessageBox.Show("Please enter a valid value");
                return false;
            }
        }

        /// <summary>
        /// 校准值超出范围
        /// </summary>
        public void showrange(string range)
        {
            if (!Settings.Default.Language) MessageBox.Show("校准值超出范围 (" + range + ")");
            else MessageBox.Show("The calibration value is out of range (" + range + ")");
        }

        /// <summary>
        /// 操作结果提示
        /// </summary>
        public void showresult(bool isok)
        {
            if (isok)
            {
                if (Settings.Default.Language) MessageBox.Show("Successfully modified");
                else MessageBox.Show("修改成功!");
            }
            else
            {
                if (Settings.Default.Language) MessageBox.Show("Modification failed");
                else MessageBox.Show("修改失败!");
            }
        }

        /// <summary>
        /// FM75/Max6675探头校准值编码(与GetFMxiaozhun的解码对应), 超出范围返回-1
        /// </summary>
        public int GetFMCalib(double value)
        {
            // Codes by range, so the last digit of the code shows which range applies. For 0.1 to
            // 0.9: 0.5 gives 52 and -0.5 gives 53. For whole values: 3 gives 34 and -3 gives 35.
            // For 1.1 to 2.5: 1.5 gives 150 and -1.5 gives 151. A value of 2.0 takes the
            // whole-value branch and gives 24. A value of 3.5 or 26 returns -1. Zero gives 0
            // whatever its sign.
            int tenths = (int)Math.Round(Math.Abs(value) * 10);
            int sign = 0;
            if (value < 0) sign = 1;
            if (tenths == 0) return 0;
            //0.1 ~ 0.9
            if (tenths < 10) return tenths * 10 + 2 + sign;
            //整数 1 ~ 25
            if (tenths % 10 == 0 && tenths <= 250) return tenths + 4 + sign;
            //1.1 ~ 2.5
            if (tenths <= 25) return tenths * 10 + sign;
            return -1;
        }

        /// <summary>
        /// 显示校准值 (温度校准值为温差, 华氏度只换算比例)
        /// </summary>
        public void ShowCalib()
        {
            TantouModel t = null;
            if (device != null) t = IpDAL.GetProtByName(cboprobe.Text, device.Ip);
            if (t == null)
            {
                lblcalib.Text = "";
                return;
            }
            // The calibration value is a temperature offset, so Fahrenheit only scales it by 1.8
            // with no +32. For example, an offset of 2 C shows as 3.6.
            double scale = 1;
            if (!Settings.Default.Units) scale = 1.8;
            lblcalib.Text = (t.Temxiaoyan * scale).ToString();
            txttemcalib.Text = (t.Temxiaoyan * scale).ToString();
            // Only SH10 probes have a humidity calibration.
            txthumcalib.Enabled = t.TantouType == "SH10";
            if (t.TantouType == "SH10")
            {
                lblcalib.Text += "  " + t.HumCalib.ToString() + "%RH";
                txthumcalib.Text = t.HumCalib.ToString();
            }
            else
            {
                txthumcalib.Text = "";
            }
        }

        private void btnCalib_Click(object sender, EventArgs e)
        {
            TantouModel t = null;
            if (device != null) t = IpDAL.GetProtByName(cboprobe.Text, device.Ip);
            if (t == null)
            {
                if (Settings.Default.Language) MessageBox.Show("Please select a probe");
                else MessageBox.Show("请选择探头");
                return;
            }
            double tem = 0;
            double hum = 0;
            if (!checkvalue(txttemcalib, ref tem)) return;
            if (t.TantouType == "SH10" && !checkvalue(txthumcalib, ref hum)) return;
            // Mirrors ShowCalib by dividing an offset only, for example 3.6 F becomes 2 C.
            if (!Settings.Default.Units) tem = tem / 1.8;
            bool isok = false;
            if (t.TantouType == "DS18B20")
            {
                int calib = (int)Math.Round(tem);
                // DS18B20 calibration is whole degrees, and the range -8 to 7 is what a signed
                // 4-bit nibble can hold.
                if (calib < -8 || calib > 7)
                {
                    showrange("-8 ~ 7 C");
                    return;
                }
                //BB 81 00 数量 每个DS18B20探头一个字节(高四位为校准值) FF
                List<byte> command = new List<byte>();
                // The frame is BB 81 00, then a count, then one byte for each DS18B20 probe in
                // Tantoulist order, then FF. The count byte is a placeholder at this point.
                command.Add(0xBB);
                command.Add(0x81);
                command.Add(0x00);
                command.Add(0x00);
                foreach (TantouModel model in device.Tantoulist)
                {
                    if (model.TantouType == "DS18B20")
                    {
                        // Every DS18B20 probe is resent with its stored value, truncated to an
                        // integer, so the other probes keep their calibration.
                        int value = (int)model.Temxiaoyan;
                        // This compares references, so the new value is used only when
                        // GetProtByName returns the same object held in Tantoulist.
                        if (model == t) value = calib;
                        // The low nibble holds the two's complement value: -3 & 15 = 13 gives
                        // 0xD0, and 7 gives 0x70.
                        command.Add(Convert.ToByte((value & 15) << 4));
                    }
                }
                // The count is filled in after the loop. For example, three DS18B20 probes give a
                // count of 3 and a frame of 8 bytes.
                command[3] = Convert.ToByte(command.Count - 4);
                command.Add(0xFF);
                isok = IpDAL.Setxiaozhun(device, command.ToArray());
            }
            else if (t.TantouType == "FM75" || t.TantouType == "Max6675")
            {
                int calib = GetFMCalib(tem);
                if (calib < 0)
                {
                    showrange("-25 ~ 25 C");
                    return;
                }
                //NN: 组号(名称中的-1/-2), II: 通道位(TantouId)
                int group = 1;
                // The group is 2 when the probe name contains "-2", and 1 otherwise.
                if (t.Tantouname.Contains("-2")) group = 2;
                isok = IpDAL.SetFMxiaozhun(device, group, Convert.ToInt32(t.TantouId), calib);
            }
            else if (t.TantouType == "SH10")
            {
                //有符号, 单位1/16
                int temcalib = (int)Math.Round(tem / 0.0625);
                int humcalib = (int)Math.Round(hum / 0.0625);
                // Values are in units of 1/16: 1.5 gives 24, -8 gives -128 and 7.9375 gives 127.
                // The limits are those of a signed byte.
                if (temcalib < -128 || temcalib > 127 || humcalib < -128 || humcalib > 127)
                {
                    showrange("-8 ~ 7.9375");
                    return;
                }
                // Adding 256 maps a negative value to its unsigned byte, for example -24 becomes
                // 232.
                if (temcalib < 0) temcalib += 256;
                if (humcalib < 0) humcalib += 256;
                //II: 通道位(TantouId)
                isok = IpDAL.SetSH10Calib(device, 1, Convert.ToInt32(t.TantouId), temcalib, humcalib);
            }
            //从设备读回校准值
            IpDAL.Getxiaozhun(device);
            // The read-back runs even when the write failed. ShowCalib then fetches the probe
            // again through GetProtByName.
            ShowCalib();
            showresult(isok);
        }

        /// <summary>
        /// 显示继电器联动
        /// </summary>
        public void ShowRelay()
        {
            lblrelay.Text = "";
            txtpaojin.Text = "";
            txtchizhi.Text = "";
            if (device == null || !gbRelay.Enabled) return;
            // Kongzhitantou is an index into Tantoulist. When it is null or past the end of the
            // list, the label shows "Empty".
            if (device.Kongzhitantou == null || device.Kongzhitantou.Value >= device.Tantoulist.Count)
            {
                lblrelay.Text = "Empty";
                return;
            }
            TantouModel t = device.Tantoulist[device.Kongzhitantou.Value];
            cborelayprobe.SelectedItem = t.Tantouname;
            lblrelay.Text = t.Tantouname;
            if (device.Paojintem != null && device.Chizhitem != null)
            {
                // The device holds thresholds in Celsius, and ToUnit converts them for display.
                txtpaojin.Text = ToUnit(device.Paojintem.Value).ToString();
                txtchizhi.Text = ToUnit(device.Chizhitem.Value).ToString();
                lblrelay.Text += "  " + txtpaojin.Text + " / " + txtchizhi.Text;
            }
        }

        private void btnRelay_Click(object sender, EventArgs e)
        {
            TantouModel t = null;
            if (device != null) t = IpDAL.GetProtByName(cborelayprobe.Text, device.Ip);
            if (t == null)
            {
                if (Settings.Default.Language) MessageBox.Show("Please select a probe");
                else MessageBox.Show("请选择探头");
                return;
            }
            double paojin = 0;
            double chizhi = 0;
            // Because of short-circuit evaluation, the hysteresis box is not parsed when the alarm
            // box fails.
            if (!checkvalue(txtpaojin, ref paojin) || !checkvalue(txtchizhi, ref chizhi)) return;
            paojin = FromUnit(paojin);
            chizhi = FromUnit(chizhi);
            //探头类型: 0 DS18B20, 2 FM75, 3 SH10
            int type = 0;
            // Types other than FM75 and SH10 keep code 0.
            if (t.TantouType == "FM75") type = 2;
            else if (t.TantouType == "SH10") type = 3;
            bool isok = false;
            try
            {
                isok = IpDAL.SetRelayInfo(device, type, device.Tantoulist.IndexOf(t), paojin, chizhi);
            }
            catch (Exception)
            {
                isok = false;
            }
            if (isok)
            {
                //自动继电器控制使用的设置
                Settings.Default.kongzhitantou = t.Tantouname;
                // The thresholds are saved in Celsius as text in the current culture, and only
                // after the device accepted them.
                Settings.Default.paojintemp = paojin.ToString();
                Settings.Default.chizhitemp = chizhi.ToString();
                Settings.Default.Save();
            }
            //从设备读回继电器联动
            IpDAL.GetRelayInfo(device);
            ShowRelay();
            showresult(isok);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (device == null) return;
            bool isok = IpDAL.RelayClear(device);
            if (isok)
            {
                // The stored relay settings are cleared only when the device confirms the clear.
                // The read-back and redraw happen either way.
                Settings.Default.kongzhitantou = "";
                Settings.Default.paojintemp = "";
                Settings.Default.chizhitemp = "";
                Settings.Default.Save();
            }
            IpDAL.GetRelayInfo(device);
            ShowRelay();
            showresult(isok);
        }

        /// <summary>
        /// 显示LCD设置
        /// </summary>
        public void ShowLCD()
        {
            lbllcd.Text = "";
            chkShow.Checked = false;
            // The widgets are reset before the early return, so a disabled group shows no stale
            // values from a previously selected device.
            cbounits.SelectedIndex = -1;
            cbobacklight.SelectedIndex = -1;
            if (device == null || !gbLCD.Enabled) return;
            chkShow.Checked = device.Show == 1;
            // device.Units and device.BackLight are used directly as list indexes (0 is "C", 1 is
            // "F"; backlight 0 to 3). Setting SelectedIndex throws for any value outside those
            // ranges.
            cbounits.SelectedIndex = device.Units;
            cbobacklight.SelectedIndex = device.BackLight;
            // Show is printed as its raw number, 0 or 1.
            lbllcd.Text = device.Show + " / " + cbounits.Text + " / " + device.BackLight;
        }

        private void btnLCD_Click(object sender, EventArgs e)
        {
            if (device == null) return;
            int show = 0;
            if (chkShow.Checked) show = 1;
            // The indexes are sent exactly as selected, including -1 when nothing is chosen.
            bool isok = IpDAL.SetLCDConfigs(device, show, cbounits.SelectedIndex, cbobacklight.SelectedIndex);
            //从设备读回LCD设置
            IpDAL.GetLCDConfigs(device);
            ShowLCD();
            showresult(isok);
        }

        private void TestSensor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is restarted only if it was running when the form loaded.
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
