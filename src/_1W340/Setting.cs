/*
 * A settings dialog for the main form. On Load it copies persisted values from Settings.Default
 * into the controls and pauses the main form's RealTempTimer if btnStop is enabled; FormClosed
 * restarts the timer under the same condition. btnSave_Click checks the record limits and writes
 * the general settings, the timer interval and the language. button1_Click saves the global alarm
 * values and button2_Click saves one probe's limits. Temperatures are stored in Celsius and shown
 * in Fahrenheit when Settings.Default.Units is false. Choosing an IP fills cboips, then BindTantou
 * fills cboportnames, then cboportnames_SelectedIndexChanged loads that probe's values.
 */
using System;
using TcpTest.Model;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using _1W340.Properties;
using TcpTest.ADL;
using _1W340.ADL;
using Garvoria.LanguageLibrary;

namespace _1W340
{
    /// <summary>
    /// Setting_Load and Setting_FormClosed both read mianform, so it must be assigned before the
    /// form is shown.
    /// </summary>
    public class Setting : Form
    {
        private System.Windows.Forms.RadioButton rbLanguage1;
        private System.Windows.Forms.RadioButton rbLanguage2;
        private System.Windows.Forms.GroupBox gbLan;
        private System.Windows.Forms.GroupBox gbUnit;
        private System.Windows.Forms.RadioButton rbUnits2;
        private System.Windows.Forms.RadioButton rbUnits1;
        private System.Windows.Forms.GroupBox gbIntever;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label lbInt;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbFliePath;
        private System.Windows.Forms.Button btnFilePath;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.GroupBox gbRecord;
        private System.Windows.Forms.Label lbMaxFile;
        private System.Windows.Forms.TextBox txtFileMax;
        private System.Windows.Forms.TextBox txtMaxCurve;
        private System.Windows.Forms.Label lbMaxCurve;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox tbxMaxLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbxDataWireText;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.MaskedTextBox maskedTextBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chball;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chbdingyi;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtprotvalue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboportnames;
        private System.Windows.Forms.Label lblProbeName;
        private System.Windows.Forms.ComboBox cboips;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox maskedTextBox1;
        private System.Windows.Forms.CheckBox chbclear;
        private System.Windows.Forms.CheckBox chbCurve;
        private System.Windows.Forms.Label lblprobeunit;
        private System.Windows.Forms.Label lblemailunit;
        private System.Windows.Forms.Label lbldunit;
        private System.Windows.Forms.TextBox txtdelay;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbldelayunit;
        private System.Windows.Forms.TextBox txtdelayAll;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox txtSound;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chbSound;
        private System.Windows.Forms.CheckBox chbemial;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtHumiLowerlimit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtHumiUpperlimit;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txthumimin;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txthumimax;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblUserProbeName;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// The owning main form. This form uses its btnStop, RealTempTimer and tbxmessage members.
        /// </summary>
        public MainForm mianform = null;
        /// <summary>
        /// Setting_Load sets this to false, and btnSave_Click sets it back to true only after a
        /// full save. Closing the form any other way leaves it false.
        /// </summary>
        public static bool SetSave = true;
        /// <summary>
        /// Holds the image of rbUnits2, the Celsius button, captured in Setting_Load.
        /// </summary>
        public Image c = null;
        /// <summary>
        /// Holds the image of rbUnits1, the Fahrenheit button, captured in Setting_Load.
        /// </summary>
        public Image f = null;
        private System.ComponentModel.IContainer components = null;

        public Setting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Empties every series of the "Curve" chart on each form in LogForm.curlist. Both unit
        /// handlers call it after switching, so points drawn in the previous unit do not stay next
        /// to new ones.
        /// </summary>
        public void celartcurt()
        {
            foreach (Form frm in LogForm.curlist)
            {
                // The false argument limits the search to direct children of frm. Index 0 takes
                // the first control found with that name.
                AxTeeChart.AxTChart curve = (AxTeeChart.AxTChart)frm.Controls.Find("Curve", false)[0];
                for (int i = 0; i < curve.SeriesCount; i++)
                {
                    curve.Series(i).Clear();
                }
            }
        }
        /// <summary>
        /// The three limits are checked first, in order, and each can return early. In that case
        /// Save and the dialog close are not reached. When all three pass, the checkbox, language,
        /// path and interval values are written and saved in one call, the timer interval is
        /// updated, and the form closes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            
            // Rule for each limit: a non-zero integer is stored, an empty box stores 0, and 0
            // shows a message and stops. Any other text, such as "1.5" or "abc", selects the box
            // and stops without a message.
            if (IsNum(txtFileMax.Text.Trim()))
            {
                Settings.Default.MaxFileNum = Convert.ToInt32(txtFileMax.Text.Trim());
                if (Settings.Default.MaxFileNum == 0)
                {
                    txtFileMax.Focus();
                    if (Settings.Default.Language)
                        MessageBox.Show("Maximum number of records the file can not be 0");
                    else MessageBox.Show("文件最大记录数不能为0");
                    return;
                }
            }
            else
            {
                // Storing 0 for an empty box pairs with Setting_Load, which leaves the box blank
                // when the stored value is 0.
                if (txtFileMax.Text == "" || txtFileMax.Text == null)
                {
                    Settings.Default.MaxFileNum = 0;
                }
                else
                {
                    // Unparseable text is selected so it can be retyped, and nothing after this
                    // point is saved.
                    txtFileMax.Focus();
                    txtFileMax.SelectAll();
                    return;
                }
            }
            // The log limit follows the same empty, zero and non-numeric rules as the file limit.
            if (IsNum(tbxMaxLog.Text.Trim()))
            {
                Settings.Default.MaxLogNum = Convert.ToInt32(tbxMaxLog.Text.Trim());
                if (Settings.Default.MaxLogNum == 0)
                {
                    tbxMaxLog.Focus();
                    if (Settings.Default.Language)
                        MessageBox.Show("Maximum number of log records can not be 0");
                    else MessageBox.Show("日志最大记录数不能为0");
                    return;
                }
            }
            else
            {
                if (tbxMaxLog.Text == "" || tbxMaxLog.Text == null)
                {
                    Settings.Default.MaxLogNum = 0;
                }
                else
                {
                    tbxMaxLog.Focus();
                    tbxMaxLog.SelectAll();
                    return;
                }
            }
            // The curve limit follows the same empty, zero and non-numeric rules as the file
            // limit.
            if (IsNum(txtMaxCurve.Text.Trim()))
            {
                Settings.Default.MaxCurveNum = Convert.ToInt32(txtMaxCurve.Text.Trim());
                if (Settings.Default.MaxCurveNum == 0)
                {
                    txtMaxCurve.Focus();
                    if (Settings.Default.Language)
                        MessageBox.Show("Curve maximum number of records can not be 0");
                    else MessageBox.Show("曲线最大记录数不能为0");
                    return;
                }
            }
            else
            {
                if (txtMaxCurve.Text == "" || txtMaxCurve.Text == null)
                {
                    Settings.Default.MaxCurveNum = 0;
                }
                else
                {
                    txtMaxCurve.Focus();
                    txtMaxCurve.SelectAll();
                    return;
                }
            }
            // chball and chbdingyi also save on every change through their own handlers. chbclear
            // and chbCurve have no handler, so only this method persists them.
            Settings.Default.EmailAll = chball.Checked;
            Settings.Default.EmailDelimit = chbdingyi.Checked;
            Settings.Default.LogIsClear = chbclear.Checked;
            Settings.Default.CurveIsClear = chbCurve.Checked;
            // rbLanguage2 maps to Language true. That value selects English messages here and the
            // "en-US" culture below.
            if (rbLanguage2.Checked)
            {
                Settings.Default.Language = true; ;
            }
            else
            {
                Settings.Default.Language = false;
            }
            if (cbxDataWireText.Checked)
            {
                Settings.Default.WriteDataText = true;
            }
            else
            {
                Settings.Default.WriteDataText = false;
            }
            // SelectedPath is only non-empty after btnFilePath was used. If it was never used,
            // FilePath keeps its stored value.
            if (folderBrowserDialog1.SelectedPath != "")
            {

                txtFilePath.Text = folderBrowserDialog1.SelectedPath;
                Settings.Default.FilePath = folderBrowserDialog1.SelectedPath;
            }
            // TimeLag is whole seconds within the designer range of 2 to 10. The main timer gets
            // TimeLag*1000 ms, so the default of 3 gives 3000 ms.
            Settings.Default.TimeLag = Convert.ToInt32(numericUpDown1.Value);
            Settings.Default.Save();

            //更改全局计数器时间
            mianform.RealTempTimer.Interval = Settings.Default.TimeLag * 1000;
            // Marks that a full save has finished.
            SetSave = true;

            //配置语言
            if (Settings.Default.Language)
            {
                // Only this form is re-localised now. As the message that follows says, the main
                // form needs a restart to pick up the change.
                SetLanguage.SetLang("en-US", this, typeof(MainForm));

            }
            else
            {
                SetLanguage.SetLang("zh-CHS", this, typeof(MainForm));

            }
            //显示消息
            if (Settings.Default.Language)
            {
                MessageBox.Show("Success! Please re-open the software,\n the main form language to take effect.");
            }
            else
            {
                MessageBox.Show("成功！请重新打开软件，\n主窗体语言即可生效。");
            }
            // Closing raises Setting_FormClosed, which restarts the main timer if it was paused.
            this.Close();
        }
        /// <summary>
        /// Lists only the probes whose TantouType is one of the four names checked below. Selecting
        /// index 0 moves the selection from -1, which raises cboportnames_SelectedIndexChanged and
        /// loads that probe's values. If no probe matches, nothing is selected and the probe fields
        /// keep their previous text.
        /// </summary>
        public void BindTantou(DeviceModel model)
        {
            cboportnames.Items.Clear();
            foreach (TantouModel mode in model.Tantoulist)
            {
                if (mode.TantouType == "DS18B20" || mode.TantouType == "FM75" || mode.TantouType == "SH10" || mode.TantouType == "Max6675")
                {
                    cboportnames.Items.Add(mode.Tantouname);
                }
            }
            if (cboportnames.Items.Count > 0)
            {
                cboportnames.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 绑定设置菜单
        /// </summary>
        public void BindDevices()
        {
            // Appends every device IP without clearing the list first, so it relies on running
            // once, from Setting_Load. Adding items selects none, so no probe is loaded until the
            // user picks an IP.
            foreach (DeviceModel de in ArryModel.devicelist)
            {
                cboips.Items.Add(de.Ip);
            }
        }

        /// <summary>
        /// If any statement in the first try block throws, the rest of that block is skipped and
        /// Load carries on. The timer pause and the remaining fields below are still applied.
        /// </summary>
        private void Setting_Load(object sender, EventArgs e)
        {
            try
            {
                c = rbUnits2.Image;
                f = rbUnits1.Image;
                // Loads the icon file from the application's startup folder.
                this.Icon = new System.Drawing.Icon(Application.StartupPath + "/evleno.ico");
                BindDevices();
                chball.Checked = Settings.Default.EmailAll;
                chbdingyi.Checked = Settings.Default.EmailDelimit;
                chbclear.Checked = Settings.Default.LogIsClear;
                chbCurve.Checked = Settings.Default.CurveIsClear;
                txtSound.Text = Settings.Default.SoundPath;
                chbemial.Checked = Settings.Default.EmailFunction;
                chbSound.Checked = Settings.Default.SoundFunction;
                txthumimax.Text = Settings.Default.HumiUpper;
                txthumimin.Text = Settings.Default.HumiLower;
            }
            catch (Exception ex)
            {
            }
            //使主程序暂停计数器
            if (mianform.btnStop.Enabled)
            {
                // The timer is paused only when btnStop is enabled. Setting_FormClosed checks the
                // same condition before re-enabling it.
                mianform.RealTempTimer.Enabled = false;
                mianform.tbxmessage.AppendText("Stop operation equipment\n");
            }
            // Stays false until btnSave_Click completes.
            SetSave = false;
            // StartPosition must be Manual for Location to take effect, which places the form 10
            // pixels in from the top-left.
            StartPosition = FormStartPosition.Manual;
            this.Location = new Point(10, 10);
            // A stored value of 0 counts as unset and leaves the designer text in maskedTextBox2.
            if (Settings.Default.TemDelaying != 0)
            {
                maskedTextBox2.Text = Settings.Default.TemDelaying.ToString();
            }
            if (Settings.Default.Language)
            {
                rbLanguage2.Checked = true;

            }
            else
            {
                rbLanguage1.Checked = true;

            }
            // Stored alarm values are in Celsius. rbUnits2 is checked in the designer, so setting
            // it again raises no event. Setting rbUnits1 does raise rbUnits1_CheckedChanged, which
            // writes Units = false, saves it, and clears every curve through celartcurt. At that
            // point Units is still true here only in the branch above, so that handler skips its
            // own text conversion.
            if (Settings.Default.Units)
            {
                rbUnits2.Checked = true;
                lblemailunit.Text = "C";
                lblprobeunit.Text = "C";
                lbldelayunit.Text = "C";
                lbldunit.Text = "C";
                maskedTextBox1.Text = Settings.Default.TemAlerting;
                txtdelayAll.Text = Settings.Default.Emaildelaying;
            }
            else
            {
                rbUnits1.Checked = true;
                lblemailunit.Text = "F";
                lblprobeunit.Text = "F";
                lbldelayunit.Text = "F";
                lbldunit.Text = "F";
                try
                {
                    // Converts Celsius to Fahrenheit for display, so a stored 25 shows as
                    // 25*1.8+32 = 77. Text that is not a number leaves the box unchanged.
                    double tem = Convert.ToDouble(Settings.Default.TemAlerting);
                    tem = tem * 1.8 + 32;
                    maskedTextBox1.Text = tem.ToString();
                }
                catch(Exception ex)
                {
                }
                try
                {
                    // Applies the same Celsius-to-Fahrenheit display conversion to the hysteresis
                    // value.
                    double tem2 = Convert.ToDouble(Settings.Default.Emaildelaying);
                    tem2 = tem2 * 1.8 + 32;
                    txtdelayAll.Text = tem2.ToString();
                }
                catch(Exception ex)
                {
                }
            }
            txtFilePath.Text = Settings.Default.FilePath;
            cbxDataWireText.Checked = Settings.Default.WriteDataText;
            // The parsed TimeLag must lie within the NumericUpDown range of 2 to 10 set in
            // InitializeComponent.
            numericUpDown1.Value = decimal.Parse(Settings.Default.TimeLag.ToString());
            // A stored value of 0 means no limit was entered, so the box is left blank to match
            // how btnSave_Click stores empty boxes.
            if (Settings.Default.MaxFileNum != 0)
            {
                txtFileMax.Text = Settings.Default.MaxFileNum.ToString();
            }
            if (Settings.Default.MaxCurveNum != 0)
            {
                txtMaxCurve.Text = Settings.Default.MaxCurveNum.ToString();
            }
            if (Settings.Default.MaxLogNum != 0)
            {
                tbxMaxLog.Text = Settings.Default.MaxLogNum.ToString();
            }
        }
         
        /// <summary>
        /// Can be called from any thread. Off the UI thread it reposts itself with BeginInvoke, and
        /// on the UI thread it invalidates the form so it repaints.
        /// </summary>
        private void OnFrameChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnFrameChanged), new object[] { sender, e });
            }
            else
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Saves the folder at once, separately from btnSave. The dialog result is not checked, and
        /// SelectedPath keeps its earlier value after a cancel, so cancelling re-saves the previous
        /// choice.
        /// </summary>
        private void btnFilePath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.ShowDialog();
            if (folderBrowserDialog1.SelectedPath != "")
            {
                txtFilePath.Text = folderBrowserDialog1.SelectedPath;
                Settings.Default.FilePath = folderBrowserDialog1.SelectedPath;
                Settings.Default.Save();
            }
        }
        /// <summary>
        /// Accepts only text that int.TryParse can read. For example, "42" is true and "4.2", ""
        /// and "99999999999" are false.
        /// </summary>
        private bool IsNum(string str)
        {
            int result;
            return int.TryParse(str, out result);
        }

        private void tbxLog_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mirrors the pause in Setting_Load: the timer restarts only if btnStop is enabled.
        /// </summary>
        private void Setting_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mianform.btnStop.Enabled)
            {
                mianform.RealTempTimer.Enabled = true;
                mianform.tbxmessage.AppendText("Run Device...\n");
            }
        }
        /// <summary>
        /// A blank or whitespace-only box counts as valid, meaning "no value". Otherwise the text
        /// must convert to a double under the current culture. On failure the box is focused and
        /// selected, a message is shown and false is returned. Callers chain these calls with
        /// &amp;&amp;, so the first bad box stops the chain and only one message appears.
        /// </summary>
        public bool checkemailvalu(TextBox txtbox)
        {
            bool success = true;
            try
            {
                if (txtbox.Text.Trim() == "")
                {
                    success = true;
                    return success;
                }
                double b = Convert.ToDouble(txtbox.Text.Trim());
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                txtbox.Focus();
                txtbox.SelectAll();
                if (!Settings.Default.Language)
                    MessageBox.Show("请输入合法的数值");
                else MessageBox.Show("Please enter a valid value");
            }
            return success;
        }
        /// <summary>
        /// Sets the unit letter on all four alarm unit labels, both the global ones and the
        /// per-probe ones.
        /// </summary>
        public void changunit(string unit)
        {
            lbldelayunit.Text = unit;
            lbldunit.Text = unit;
            lblemailunit.Text = unit;
            lblprobeunit.Text = unit;
        }

        /// <summary>
        /// At least one of the four global boxes must hold text. The check uses the untrimmed Text,
        /// so a box with only spaces counts as filled. Blank boxes leave their stored setting
        /// unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (maskedTextBox1.Text == "" && txtdelayAll.Text == "" && txthumimax.Text == "" && txthumimin.Text == "")
            {
                if (Settings.Default.Language)
                {
                    MessageBox.Show("Temperature and the hysteresis temperature alarm can not all be empty!");
                }
                else
                {
                    MessageBox.Show("报警温度和迟滞温度不能都为空!");
                }
                return;
            }
            // Evaluated left to right, so validation stops at the first invalid box.
            if (checkemailvalu(maskedTextBox1) && checkemailvalu(txtdelayAll) && checkemailvalu(txthumimax) && checkemailvalu(txthumimin))
            {
                double dn;
                if (maskedTextBox1.Text.Trim() != "")
                {
                    dn = Convert.ToDouble(maskedTextBox1.Text.Trim());
                    if (!Settings.Default.Units)
                    {
                        // Fahrenheit input is stored in Celsius, so 77 becomes (77-32)/1.8 = 25.
                        dn = (dn - 32) / 1.8;
                    }
                    Settings.Default.TemAlerting = dn.ToString();
                }
                if (txtdelayAll.Text.Trim() != "")
                {
                    dn = Convert.ToDouble(txtdelayAll.Text.Trim());
                    if (!Settings.Default.Units)
                    {
                        dn = (dn - 32) / 1.8;
                    }
                    Settings.Default.Emaildelaying = dn.ToString();
                }
                if (txthumimax.Text.Trim() != "")
                {
                    // Humidity has no unit conversion. Parsing and re-formatting normalises the
                    // text, so "50.0" is stored as "50".
                    Settings.Default.HumiUpper = Convert.ToDouble(txthumimax.Text.Trim()).ToString();
                }
                if (txthumimin.Text.Trim() != "")
                {
                    Settings.Default.HumiLower = Convert.ToDouble(txthumimin.Text.Trim()).ToString();

                }
                // A single Save persists whichever of the four values were written above.
                Settings.Default.Save();
                if (!Settings.Default.Language)
                {
                    MessageBox.Show("成功!");

                }
                else
                {
                    MessageBox.Show("Success");

                }
                
            }
        }

        /// <summary>
        /// After validation, the probe is looked up by its name and device IP. Each field that is
        /// blank or unreadable sets its limit to null, so emptying a box removes that limit. The
        /// changes are then written to the XML file at MainForm.xmlurl, and the result of that
        /// write chooses the message.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (checkemailvalu(txtprotvalue) && checkemailvalu(txtdelay) && checkemailvalu(txtHumiLowerlimit) && checkemailvalu(txtHumiUpperlimit))
            {
                TantouModel tm = IpDAL.GetProtByName(cboportnames.Text, cboips.Text);
                if (tm == null)
                {
                    if (!Settings.Default.Language)
                        MessageBox.Show("设置失败！");
                    else MessageBox.Show("Setting failure!");
                    return;
                }
                try
                {
                    double protvalue = Convert.ToDouble(txtprotvalue.Text.Trim());
                    if (!Settings.Default.Units)
                    {
                        // Fahrenheit input is converted to Celsius before it is stored.
                        protvalue = (protvalue - 32) / 1.8;
                    }
                    tm.AlarmValue = protvalue;
                }
                catch (Exception)
                {
                    tm.AlarmValue = null;
                }
                try
                {
                    double delayvalue = Convert.ToDouble(txtdelay.Text.Trim());
                    if (!Settings.Default.Units)
                    {
                        delayvalue = (delayvalue - 32) / 1.8;
                    }
                    tm.DelayValue = delayvalue;
                }
                catch (Exception)
                {
                    tm.DelayValue = null;

                }
                try
                {
                    // Humidity limits are stored as entered, with no unit conversion.
                    double humiLowerlimit = Convert.ToDouble(txtHumiLowerlimit.Text.Trim());
                    tm.HumiLowerlimit = humiLowerlimit;
                }
                catch (Exception)
                {
                    tm.HumiLowerlimit = null;
                }
                try
                {
                    double humiUpperlimit = Convert.ToDouble(txtHumiUpperlimit.Text.Trim());
                    tm.HumiUpperlimit = humiUpperlimit;
                }
                catch (Exception)
                {
                    tm.HumiUpperlimit = null;
                }

                // Success of the file write alone decides which message is shown.
                if (XMLOperating.changnode(MainForm.xmlurl))
                {
                    if (!Settings.Default.Language)
                        MessageBox.Show("设置成功！");
                    else MessageBox.Show("Setting success!");
                }
                else
                {
                    if (!Settings.Default.Language)
                        MessageBox.Show("设置失败！");
                    else
                        MessageBox.Show("Setting failure!");
                }
            }
        }

        /// <summary>
        /// Shows the selected device's name, using an empty label when the name is null, and then
        /// rebuilds the probe list for that device.
        /// </summary>
        private void cboips_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboips.Text != "")
            {
                DeviceModel dm = IpDAL.GetDeviceModelByIp(cboips.Text);
                if(dm.DeviceName!=null)
                lblDeviceName.Text = dm.DeviceName;
                else lblDeviceName.Text ="";
                     BindTantou(dm);
            }
        }
        /// <summary>
        /// Reloads only the temperature boxes for the current probe, in the current unit. Both unit
        /// handlers call it after switching. If the probe is not found, button2 is disabled and the
        /// boxes are left as they are.
        /// </summary>
        public void changportvalue()
        {
            if (cboips.Text != "" && cboportnames.Text != "")
            {
                TantouModel tm = IpDAL.GetProtByName(cboportnames.Text, cboips.Text);
                if (tm != null)
                {
                    button2.Enabled = true;
                }
                else
                {
                    button2.Enabled = false;
                    return;
                }
                // Both boxes are cleared only when both values are null. If only one is null, the
                // branches below produce an empty string for that one.
                if (tm.AlarmValue == null && tm.DelayValue == null)
                {
                    txtprotvalue.Text = "";
                    txtdelay.Text = "";
                }
                else
                {
                    // For a Nullable without a value, ToString returns an empty string.
                    if (Settings.Default.Units)
                    {
                        txtprotvalue.Text = tm.AlarmValue.ToString();
                        txtdelay.Text = tm.DelayValue.ToString();
                    }
                    else
                    {
                        // Reading .Value on a null limit throws InvalidOperationException, which
                        // is caught here and shown as an empty box. A stored 25 shows as 77.
                        try
                        {
                            double conval = tm.AlarmValue.Value * 1.8 + 32;
                            txtprotvalue.Text = conval.ToString();
                        }
                        catch (Exception ex)
                        {
                            txtprotvalue.Text = "";
                        }
                        try
                        {
                            double conde = tm.DelayValue.Value * 1.8 + 32;
                            txtdelay.Text = conde.ToString();
                        }
                        catch (Exception ex)
                        {
                            txtdelay.Text = "";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Repeats the temperature loading done in changportvalue, and also fills the probe's user
        /// name and its humidity limits. Humidity is shown without unit conversion.
        /// </summary>
        private void cboportnames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboips.Text != "" && cboportnames.Text != "")
            {
                TantouModel tm = IpDAL.GetProtByName(cboportnames.Text, cboips.Text);
                if (tm != null)
                {
                    button2.Enabled = true;
                    if(tm.ProbeUserName!=null)
                    lblUserProbeName.Text = tm.ProbeUserName;
                    else lblUserProbeName.Text ="";
                }
                else
                {
                    button2.Enabled = false;
                    return;
                }

                // A null limit shows as an empty box, which button2_Click saves back as null.
                if (tm.HumiUpperlimit == null)
                {
                    txtHumiUpperlimit.Text = "";

                }
                else
                {
                    txtHumiUpperlimit.Text = tm.HumiUpperlimit.Value.ToString();

                }
                if (tm.HumiLowerlimit == null)
                {
                    txtHumiLowerlimit.Text = "";

                }
                else
                {
                    txtHumiLowerlimit.Text = tm.HumiLowerlimit.Value.ToString();
                }
                if (tm.AlarmValue == null && tm.DelayValue == null)
                {
                    txtprotvalue.Text = "";
                    txtdelay.Text = "";
                }
                else
                {
                    if (Settings.Default.Units)
                    {
                        // Values are stored in Celsius, so they are shown as they are.
                        txtprotvalue.Text = tm.AlarmValue.ToString();
                        txtdelay.Text = tm.DelayValue.ToString();
                    }
                    else
                    {
                        // A null value throws on .Value and is shown as an empty box.
                        try
                        {
                            double conval = tm.AlarmValue.Value * 1.8 + 32;
                            txtprotvalue.Text = conval.ToString();
                        }
                        catch (Exception ex)
                        {
                            txtprotvalue.Text = "";
                        }
                        try
                        {
                            double conde = tm.DelayValue.Value * 1.8 + 32;
                            txtdelay.Text = conde.ToString();
                        }
                        catch (Exception ex)
                        {
                            txtdelay.Text = "";
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Converts Maxtem, Mintem and Avgtem in place for every probe of every device. Type 1
        /// converts Fahrenheit to Celsius, for example 212 to 100, and type 2 converts Celsius to
        /// Fahrenheit. Any other type changes nothing. Each call shifts the values again, so it
        /// must run once per real unit change.
        /// </summary>
        public void ChangValueUnit(int type)
        {
            foreach (DeviceModel model in ArryModel.devicelist )
            {
                foreach (TantouModel tow in model.Tantoulist)
                {
                    if (type == 1)
                    {
                            tow.Maxtem = (tow.Maxtem - 32) / 1.8;
                            tow.Mintem = (tow.Mintem - 32) / 1.8;
                            tow.Avgtem = (tow.Avgtem - 32) / 1.8;
                    }
                    else if (type == 2)
                    {
                            tow.Maxtem = tow.Maxtem * 1.8 + 32;
                            tow.Mintem = tow.Mintem * 1.8 + 32;
                            tow.Avgtem = tow.Avgtem * 1.8 + 32;
                    }
                }
            }
        }
        /// <summary>
        /// CheckedChanged fires on both check and uncheck, and only the checked case does anything.
        /// Switching from Fahrenheit reloads the stored Celsius text into each non-empty box and
        /// does not convert the box's current text, so unsaved edits there are replaced.
        /// </summary>
        private void rbUnits2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUnits2.Checked)
            {
                if (!Settings.Default.Units)
                {
                    // A blank box stays blank, which keeps "no value" meaning the same after the
                    // switch.
                    if (maskedTextBox1.Text != ""&&maskedTextBox1.Text!=null)
                    {
                        try
                        {
                            maskedTextBox1.Text = Settings.Default.TemAlerting;
                        }
                        catch (Exception ex)
                        {
                            maskedTextBox1.Text = "";
                        }
                    }
                    if (txtdelayAll.Text != "")
                    {
                        try
                        {
                            txtdelayAll.Text = Settings.Default.Emaildelaying;
                        }
                        catch (Exception ex)
                        {
                            txtdelayAll.Text = "";
                        }
                    }
                    changunit("C");
                }
                // Units must be saved before changportvalue runs, because that method reads it to
                // choose the display unit.
                Settings.Default.Units = true;
                Settings.Default.Save();
                //单位改变后再次执行
                changportvalue();
                celartcurt();
            }
        }

        /// <summary>
        /// Switching to Fahrenheit converts the stored Celsius values into the non-empty boxes, so
        /// 25 becomes 77. Unit labels, saving, probe reload and curve clearing happen whenever this
        /// button becomes checked.
        /// </summary>
        private void rbUnits1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUnits1.Checked)
            {
                if (Settings.Default.Units)
                {
                    if (maskedTextBox1.Text != "" && maskedTextBox1.Text != null)
                    {
                        try
                        {
                            double dn = Convert.ToDouble(Settings.Default.TemAlerting);
                            dn = dn * 1.8 + 32;
                            maskedTextBox1.Text = dn.ToString();
                        }
                        catch (Exception ex)
                        {
                            maskedTextBox1.Text = "";
                        }
                    }
                    if (txtdelayAll.Text != "")
                    {
                        try
                        {
                            double dn = Convert.ToDouble(Settings.Default.Emaildelaying);
                            dn = dn * 1.8 + 32;
                            txtdelayAll.Text = dn.ToString();
                        }
                        catch (Exception ex)
                        {
                            txtdelayAll.Text = "";
                        }
                    }
                }
                // Unlike the Celsius handler, the labels are set even when Units was already
                // false. This matters on the call raised from Setting_Load.
                changunit("F");
                Settings.Default.Units = false;
                Settings.Default.Save();
                //单位改变后再次执行

                changportvalue();
                celartcurt();
            }
        }

        /// <summary>
        /// Saves immediately. btnSave_Click writes the same value again.
        /// </summary>
        private void chball_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.EmailAll = chball.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Saves immediately. btnSave_Click writes the same value again.
        /// </summary>
        private void chbdingyi_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.EmailDelimit = chbdingyi.Checked;
            Settings.Default.Save();
        }

        private void rbUnits2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores and saves the chosen sound file only when the dialog returns OK and a file name
        /// was chosen.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // Filter entries come in description|pattern pairs, giving two entries: .wma and .mp3.
            openFileDialog1.Filter = "WMA文件(*.wma)|*.wma|*.mp3|*.mp3";
            DialogResult dr = openFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string url = openFileDialog1.FileName;
                if (url != "")
                {
                    txtSound.Text = url;
                    Settings.Default.SoundPath = url;
                    Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Saves the email switch as soon as it changes.
        /// </summary>
        private void chbemial_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.EmailFunction = chbemial.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Saves the sound switch as soon as it changes.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.SoundFunction = chbSound.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// components owns toolTip1, which was created with it. The base Form disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources supplies each control's text and layout from this form's culture
        /// resources. rbUnits2 and rbLanguage1 start checked, so Setting_Load raises CheckedChanged
        /// only when it selects the other radio button in each group. The NumericUpDown is limited
        /// to 2 to 10 with a default of 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting));
            this.rbLanguage1 = new System.Windows.Forms.RadioButton();
            this.rbLanguage2 = new System.Windows.Forms.RadioButton();
            this.gbLan = new System.Windows.Forms.GroupBox();
            this.gbUnit = new System.Windows.Forms.GroupBox();
            this.rbUnits2 = new System.Windows.Forms.RadioButton();
            this.rbUnits1 = new System.Windows.Forms.RadioButton();
            this.gbIntever = new System.Windows.Forms.GroupBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.lbInt = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbFliePath = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.txtSound = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnFilePath = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.gbRecord = new System.Windows.Forms.GroupBox();
            this.tbxMaxLog = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFileMax = new System.Windows.Forms.TextBox();
            this.txtMaxCurve = new System.Windows.Forms.TextBox();
            this.lbMaxCurve = new System.Windows.Forms.Label();
            this.lbMaxFile = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtprotvalue = new System.Windows.Forms.TextBox();
            this.txtdelay = new System.Windows.Forms.TextBox();
            this.maskedTextBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbCurve = new System.Windows.Forms.CheckBox();
            this.chbclear = new System.Windows.Forms.CheckBox();
            this.cbxDataWireText = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chbSound = new System.Windows.Forms.CheckBox();
            this.chbemial = new System.Windows.Forms.CheckBox();
            this.chbdingyi = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblUserProbeName = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtHumiLowerlimit = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHumiUpperlimit = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lbldunit = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblprobeunit = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cboportnames = new System.Windows.Forms.ComboBox();
            this.lblProbeName = new System.Windows.Forms.Label();
            this.cboips = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.maskedTextBox2 = new System.Windows.Forms.MaskedTextBox();
            this.chball = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txthumimin = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txthumimax = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lbldelayunit = new System.Windows.Forms.Label();
            this.txtdelayAll = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblemailunit = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gbLan.SuspendLayout();
            this.gbUnit.SuspendLayout();
            this.gbIntever.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.gbFliePath.SuspendLayout();
            this.gbRecord.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbLanguage1
            // 
            resources.ApplyResources(this.rbLanguage1, "rbLanguage1");
            this.rbLanguage1.Checked = true;
            this.rbLanguage1.Name = "rbLanguage1";
            this.rbLanguage1.TabStop = true;
            this.rbLanguage1.UseVisualStyleBackColor = true;
            // 
            // rbLanguage2
            // 
            resources.ApplyResources(this.rbLanguage2, "rbLanguage2");
            this.rbLanguage2.Name = "rbLanguage2";
            this.rbLanguage2.UseVisualStyleBackColor = true;
            // 
            // gbLan
            // 
            this.gbLan.Controls.Add(this.rbLanguage1);
            this.gbLan.Controls.Add(this.rbLanguage2);
            resources.ApplyResources(this.gbLan, "gbLan");
            this.gbLan.Name = "gbLan";
            this.gbLan.TabStop = false;
            // 
            // gbUnit
            // 
            this.gbUnit.Controls.Add(this.rbUnits2);
            this.gbUnit.Controls.Add(this.rbUnits1);
            resources.ApplyResources(this.gbUnit, "gbUnit");
            this.gbUnit.Name = "gbUnit";
            this.gbUnit.TabStop = false;
            // 
            // rbUnits2
            // 
            resources.ApplyResources(this.rbUnits2, "rbUnits2");
            this.rbUnits2.Checked = true;
            this.rbUnits2.Name = "rbUnits2";
            this.rbUnits2.TabStop = true;
            this.rbUnits2.UseVisualStyleBackColor = true;
            this.rbUnits2.CheckedChanged += new System.EventHandler(this.rbUnits2_CheckedChanged);
            this.rbUnits2.Click += new System.EventHandler(this.rbUnits2_Click);
            // 
            // rbUnits1
            // 
            resources.ApplyResources(this.rbUnits1, "rbUnits1");
            this.rbUnits1.Name = "rbUnits1";
            this.rbUnits1.UseVisualStyleBackColor = true;
            this.rbUnits1.CheckedChanged += new System.EventHandler(this.rbUnits1_CheckedChanged);
            // 
            // gbIntever
            // 
            this.gbIntever.Controls.Add(this.numericUpDown1);
            this.gbIntever.Controls.Add(this.lbInt);
            resources.ApplyResources(this.gbIntever, "gbIntever");
            this.gbIntever.Name = "gbIntever";
            this.gbIntever.TabStop = false;
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lbInt
            // 
            resources.ApplyResources(this.lbInt, "lbInt");
            this.lbInt.Name = "lbInt";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbFliePath
            // 
            this.gbFliePath.Controls.Add(this.button3);
            this.gbFliePath.Controls.Add(this.txtSound);
            this.gbFliePath.Controls.Add(this.label9);
            this.gbFliePath.Controls.Add(this.label8);
            this.gbFliePath.Controls.Add(this.btnFilePath);
            this.gbFliePath.Controls.Add(this.txtFilePath);
            resources.ApplyResources(this.gbFliePath, "gbFliePath");
            this.gbFliePath.Name = "gbFliePath";
            this.gbFliePath.TabStop = false;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // txtSound
            // 
            resources.ApplyResources(this.txtSound, "txtSound");
            this.txtSound.Name = "txtSound";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // btnFilePath
            // 
            resources.ApplyResources(this.btnFilePath, "btnFilePath");
            this.btnFilePath.Name = "btnFilePath";
            this.btnFilePath.UseVisualStyleBackColor = true;
            this.btnFilePath.Click += new System.EventHandler(this.btnFilePath_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            // 
            // gbRecord
            // 
            this.gbRecord.Controls.Add(this.tbxMaxLog);
            this.gbRecord.Controls.Add(this.label1);
            this.gbRecord.Controls.Add(this.txtFileMax);
            this.gbRecord.Controls.Add(this.txtMaxCurve);
            this.gbRecord.Controls.Add(this.lbMaxCurve);
            this.gbRecord.Controls.Add(this.lbMaxFile);
            resources.ApplyResources(this.gbRecord, "gbRecord");
            this.gbRecord.Name = "gbRecord";
            this.gbRecord.TabStop = false;
            // 
            // tbxMaxLog
            // 
            resources.ApplyResources(this.tbxMaxLog, "tbxMaxLog");
            this.tbxMaxLog.Name = "tbxMaxLog";
            this.toolTip1.SetToolTip(this.tbxMaxLog, resources.GetString("tbxMaxLog.ToolTip"));
            this.tbxMaxLog.TextChanged += new System.EventHandler(this.tbxLog_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFileMax
            // 
            resources.ApplyResources(this.txtFileMax, "txtFileMax");
            this.txtFileMax.Name = "txtFileMax";
            this.toolTip1.SetToolTip(this.txtFileMax, resources.GetString("txtFileMax.ToolTip"));
            // 
            // txtMaxCurve
            // 
            resources.ApplyResources(this.txtMaxCurve, "txtMaxCurve");
            this.txtMaxCurve.Name = "txtMaxCurve";
            this.toolTip1.SetToolTip(this.txtMaxCurve, resources.GetString("txtMaxCurve.ToolTip"));
            // 
            // lbMaxCurve
            // 
            resources.ApplyResources(this.lbMaxCurve, "lbMaxCurve");
            this.lbMaxCurve.Name = "lbMaxCurve";
            // 
            // lbMaxFile
            // 
            resources.ApplyResources(this.lbMaxFile, "lbMaxFile");
            this.lbMaxFile.Name = "lbMaxFile";
            // 
            // txtprotvalue
            // 
            resources.ApplyResources(this.txtprotvalue, "txtprotvalue");
            this.txtprotvalue.Name = "txtprotvalue";
            this.toolTip1.SetToolTip(this.txtprotvalue, resources.GetString("txtprotvalue.ToolTip"));
            // 
            // txtdelay
            // 
            resources.ApplyResources(this.txtdelay, "txtdelay");
            this.txtdelay.Name = "txtdelay";
            this.toolTip1.SetToolTip(this.txtdelay, resources.GetString("txtdelay.ToolTip"));
            // 
            // maskedTextBox1
            // 
            resources.ApplyResources(this.maskedTextBox1, "maskedTextBox1");
            this.maskedTextBox1.Name = "maskedTextBox1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbCurve);
            this.groupBox1.Controls.Add(this.chbclear);
            this.groupBox1.Controls.Add(this.cbxDataWireText);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chbCurve
            // 
            resources.ApplyResources(this.chbCurve, "chbCurve");
            this.chbCurve.Name = "chbCurve";
            this.chbCurve.UseVisualStyleBackColor = true;
            // 
            // chbclear
            // 
            resources.ApplyResources(this.chbclear, "chbclear");
            this.chbclear.Name = "chbclear";
            this.chbclear.UseVisualStyleBackColor = true;
            // 
            // cbxDataWireText
            // 
            resources.ApplyResources(this.cbxDataWireText, "cbxDataWireText");
            this.cbxDataWireText.Name = "cbxDataWireText";
            this.cbxDataWireText.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.chbdingyi);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.chball);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chbSound);
            this.groupBox5.Controls.Add(this.chbemial);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // chbSound
            // 
            resources.ApplyResources(this.chbSound, "chbSound");
            this.chbSound.Name = "chbSound";
            this.chbSound.UseVisualStyleBackColor = true;
            this.chbSound.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // chbemial
            // 
            resources.ApplyResources(this.chbemial, "chbemial");
            this.chbemial.Name = "chbemial";
            this.chbemial.UseVisualStyleBackColor = true;
            this.chbemial.CheckedChanged += new System.EventHandler(this.chbemial_CheckedChanged);
            // 
            // chbdingyi
            // 
            resources.ApplyResources(this.chbdingyi, "chbdingyi");
            this.chbdingyi.Name = "chbdingyi";
            this.chbdingyi.UseVisualStyleBackColor = true;
            this.chbdingyi.CheckedChanged += new System.EventHandler(this.chbdingyi_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblDeviceName);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.lblUserProbeName);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.txtHumiLowerlimit);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.txtHumiUpperlimit);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.lbldunit);
            this.groupBox4.Controls.Add(this.txtdelay);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.lblprobeunit);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Controls.Add(this.txtprotvalue);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.cboportnames);
            this.groupBox4.Controls.Add(this.lblProbeName);
            this.groupBox4.Controls.Add(this.cboips);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.maskedTextBox2);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // lblDeviceName
            // 
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lblUserProbeName
            // 
            resources.ApplyResources(this.lblUserProbeName, "lblUserProbeName");
            this.lblUserProbeName.Name = "lblUserProbeName";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtHumiLowerlimit
            // 
            resources.ApplyResources(this.txtHumiLowerlimit, "txtHumiLowerlimit");
            this.txtHumiLowerlimit.Name = "txtHumiLowerlimit";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtHumiUpperlimit
            // 
            resources.ApplyResources(this.txtHumiUpperlimit, "txtHumiUpperlimit");
            this.txtHumiUpperlimit.Name = "txtHumiUpperlimit";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lbldunit
            // 
            resources.ApplyResources(this.lbldunit, "lbldunit");
            this.lbldunit.Name = "lbldunit";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lblprobeunit
            // 
            resources.ApplyResources(this.lblprobeunit, "lblprobeunit");
            this.lblprobeunit.Name = "lblprobeunit";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cboportnames
            // 
            this.cboportnames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboportnames.FormattingEnabled = true;
            resources.ApplyResources(this.cboportnames, "cboportnames");
            this.cboportnames.Name = "cboportnames";
            this.cboportnames.SelectedIndexChanged += new System.EventHandler(this.cboportnames_SelectedIndexChanged);
            // 
            // lblProbeName
            // 
            resources.ApplyResources(this.lblProbeName, "lblProbeName");
            this.lblProbeName.Name = "lblProbeName";
            // 
            // cboips
            // 
            this.cboips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboips.FormattingEnabled = true;
            resources.ApplyResources(this.cboips, "cboips");
            this.cboips.Name = "cboips";
            this.cboips.SelectedIndexChanged += new System.EventHandler(this.cboips_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // maskedTextBox2
            // 
            resources.ApplyResources(this.maskedTextBox2, "maskedTextBox2");
            this.maskedTextBox2.Name = "maskedTextBox2";
            this.maskedTextBox2.ValidatingType = typeof(int);
            // 
            // chball
            // 
            resources.ApplyResources(this.chball, "chball");
            this.chball.Name = "chball";
            this.chball.UseVisualStyleBackColor = true;
            this.chball.CheckedChanged += new System.EventHandler(this.chball_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txthumimin);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txthumimax);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.lbldelayunit);
            this.groupBox3.Controls.Add(this.txtdelayAll);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.lblemailunit);
            this.groupBox3.Controls.Add(this.maskedTextBox1);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // txthumimin
            // 
            resources.ApplyResources(this.txthumimin, "txthumimin");
            this.txthumimin.Name = "txthumimin";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txthumimax
            // 
            resources.ApplyResources(this.txthumimax, "txthumimax");
            this.txthumimax.Name = "txthumimax";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // lbldelayunit
            // 
            resources.ApplyResources(this.lbldelayunit, "lbldelayunit");
            this.lbldelayunit.Name = "lbldelayunit";
            // 
            // txtdelayAll
            // 
            resources.ApplyResources(this.txtdelayAll, "txtdelayAll");
            this.txtdelayAll.Name = "txtdelayAll";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lblemailunit
            // 
            resources.ApplyResources(this.lblemailunit, "lblemailunit");
            this.lblemailunit.Name = "lblemailunit";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Setting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbRecord);
            this.Controls.Add(this.gbFliePath);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbIntever);
            this.Controls.Add(this.gbUnit);
            this.Controls.Add(this.gbLan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setting";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Setting_FormClosed);
            this.Load += new System.EventHandler(this.Setting_Load);
            this.gbLan.ResumeLayout(false);
            this.gbLan.PerformLayout();
            this.gbUnit.ResumeLayout(false);
            this.gbUnit.PerformLayout();
            this.gbIntever.ResumeLayout(false);
            this.gbIntever.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.gbFliePath.ResumeLayout(false);
            this.gbFliePath.PerformLayout();
            this.gbRecord.ResumeLayout(false);
            this.gbRecord.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
