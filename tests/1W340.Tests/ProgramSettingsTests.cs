/*
 * Checks the general, module and real-time view settings forms against Settings.Default and the
 * Address.xml that XMLOperating writes. Each test builds the main window with Main() and opens a
 * settings form without an MDI parent. It then drives the form's controls, found by name, by
 * clicking buttons or calling the form's public methods. Afterwards it checks the settings, the
 * form's fields or the XML file. Boxes started with StartBox and connected with Load supply the
 * devices and probes whose thresholds are shown, converted, written and read back. When a click
 * raises a message box, Answer closes it and returns its text.
 */
using System.Windows.Forms;
using System.Xml;
using _1W340;
using _1W340.ADL;
using _1W340.Properties;
using DeviceStandIn;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace Tests
{
    /// <summary>Issue 10: General settings, Module settings and Real-time view settings.</summary>
    public class ProgramSettingsTests : TestEnv
    {
        //打开设置窗口 (主窗口不显示, 以免它的加载提问; 所以不设 MdiParent)
        static T Open<T>(T form) where T : Form
        {
            // Show creates the handles and raises Load, so whatever the form fills in on load is
            // present before the test reads its controls.
            form.Show();
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true searches nested containers too; indexing [0] throws when no
            // control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void GeneralSettingsRefuseALetterInACountField()
        {
            Main();
            // Each pass puts the letter O rather than a zero into one count field while the other
            // two hold 100.
            foreach (string field in new[] { "txtFileMax", "tbxMaxLog", "txtMaxCurve" })
            {
                Setting setting = new Setting();
                setting.mianform = main;
                Open(setting);
                Find<TextBox>(setting, "txtFileMax").Text = "100";
                Find<TextBox>(setting, "tbxMaxLog").Text = "100";
                Find<TextBox>(setting, "txtMaxCurve").Text = "100";
                Find<TextBox>(setting, field).Text = "1O0";
                // A language choice is made so that the Language check after the click shows
                // whether the save went through.
                Find<RadioButton>(setting, "rbLanguage1").Checked = true;
                //没有主窗口: 规则失效时保存在提示框之前出错, 不会卡住
                setting.mianform = null;
                // PerformClick runs the save handler synchronously, so the checks below see its
                // outcome.
                Find<Button>(setting, "btnSave").PerformClick();
                //没有保存, 窗口还在
                Assert.True(Settings.Default.Language);
                Assert.False(setting.IsDisposed);
                setting.mianform = main;
                setting.Close();
            }
        }

        [Fact]
        public void UnitSwitchConvertsTheShownThresholds()
        {
            Main();
            // Two DS18B20 probes: probe 0 gets an alarm value of 30, while probe 1 gets only a
            // delay value of 20.
            StartBox("127.0.0.41,B,00-1E-C0-00-00-41,DS18B20=21,DS18B20=22");
            DeviceModel device = Load("127.0.0.41");
            device.Tantoulist[0].AlarmValue = 30;
            device.Tantoulist[1].DelayValue = 20;
            Settings.Default.TemAlerting = "30";
            Settings.Default.Emaildelaying = "20";
            Setting setting = new Setting();
            setting.mianform = main;
            Open(setting);
            // Selecting the first device fills the probe fields; txtprotvalue shows probe 0's
            // alarm in Celsius.
            Find<ComboBox>(setting, "cboips").SelectedIndex = 0;
            Assert.Equal("30", Find<TextBox>(setting, "txtprotvalue").Text);

            // Choosing rbUnits1 stores Units as false and shows Fahrenheit: 30 × 9/5 + 32 = 86 and
            // 20 × 9/5 + 32 = 68.
            Find<RadioButton>(setting, "rbUnits1").Checked = true;
            Assert.False(Settings.Default.Units);
            Assert.Equal("86", Find<TextBox>(setting, "maskedTextBox1").Text);
            Assert.Equal("68", Find<TextBox>(setting, "txtdelayAll").Text);
            Assert.Equal("86", Find<TextBox>(setting, "txtprotvalue").Text);
            Assert.Equal("F", Find<Label>(setting, "lblprobeunit").Text);
            //没有报警值, 有迟滞值的探头: 报警值框为空
            Find<ComboBox>(setting, "cboportnames").SelectedIndex = 1;
            // Probe 1's alarm value is null, so the field stays empty, while its delay of 20 C is
            // shown as 68.
            Assert.Equal("", Find<TextBox>(setting, "txtprotvalue").Text);
            Assert.Equal("68", Find<TextBox>(setting, "txtdelay").Text);
            Find<TextBox>(setting, "txtprotvalue").Text = "86";
            // The typed 86 is not kept, because changportvalue leaves the alarm field empty again
            // for this probe.
            setting.changportvalue();
            Assert.Equal("", Find<TextBox>(setting, "txtprotvalue").Text);
            Find<ComboBox>(setting, "cboportnames").SelectedIndex = 0;

            // Back in Celsius, (86 − 32) × 5/9 = 30 for both the general and the probe alarm.
            Find<RadioButton>(setting, "rbUnits2").Checked = true;
            Assert.True(Settings.Default.Units);
            Assert.Equal("30", Find<TextBox>(setting, "maskedTextBox1").Text);
            Assert.Equal("30", Find<TextBox>(setting, "txtprotvalue").Text);
            setting.Close();
        }

        [Fact]
        public void ProbeThresholdsReachAddressXml()
        {
            Main();
            Box box = StartBox("127.0.0.42,D,00-1E-C0-00-00-42,DS18B20=20,SH10=24/45");
            StartBox("127.0.0.43,E,00-1E-C0-00-00-43,Max6675=300");
            DeviceModel device = Load("127.0.0.42");
            DeviceModel max = Load("127.0.0.43");
            // Show binds the device into the tree and runs changnode, so Address.xml has its
            // address entry before any threshold changes.
            Show(device);
            Assert.Contains("value=\"M0\"", System.IO.File.ReadAllText(MainForm.xmlurl));

            //Setting.button2_Click 的步骤 (到提示框之前)
            TantouModel probe = IpDAL.GetProtByName("H0", "127.0.0.42");
            probe.AlarmValue = 30.5;
            probe.DelayValue = 25;
            probe.HumiLowerlimit = 20;
            probe.HumiUpperlimit = 80;
            // max was loaded but never shown, yet the second address node below carries its alarm
            // of 400.
            max.Tantoulist[0].AlarmValue = 400;
            Assert.True(XMLOperating.changnode(MainForm.xmlurl));

            XmlDocument doc = new XmlDocument();
            doc.Load(MainForm.xmlurl);
            DeviceModel loaded = Load("127.0.0.42");
            // LoadXMLDeviceInfo applies one address node onto a freshly loaded model; node 0
            // belongs to the first device.
            XMLOperating.LoadXMLDeviceInfo(loaded, doc.GetElementsByTagName("address")[0]);
            TantouModel back = loaded.Tantoulist.Find(t => t.Tantouname == "H0");
            Assert.Equal(30.5, back.AlarmValue);
            Assert.Equal(25, back.DelayValue);
            Assert.Equal(20, back.HumiLowerlimit);
            Assert.Equal(80, back.HumiUpperlimit);
            // B0 was given no alarm value and comes back null, so only the values that were set
            // reach the file.
            Assert.Null(loaded.Tantoulist.Find(t => t.Tantouname == "B0").AlarmValue);
            DeviceModel loadedMax = Load("127.0.0.43");
            XMLOperating.LoadXMLDeviceInfo(loadedMax, doc.GetElementsByTagName("address")[1]);
            Assert.Equal(400, loadedMax.Tantoulist[0].AlarmValue);

            //CreateNode 重写配置文件后, changnode 按 MAC 找到设备并修改
            ArryModel.devicelist.Remove(loaded);
            ArryModel.devicelist.Remove(loadedMax);
            probe.AlarmValue = 31;
            Assert.True(XMLOperating.CreateNode(MainForm.xmlurl));
            probe.DelayValue = 24;
            Assert.True(XMLOperating.changnode(MainForm.xmlurl));
            doc.Load(MainForm.xmlurl);
            Assert.Equal(2, doc.GetElementsByTagName("address").Count);
            XMLOperating.LoadXMLDeviceInfo(loaded, doc.GetElementsByTagName("address")[0]);
            // back is still the H0 entry inside loaded, so loading node 0 into loaded again
            // updates it in place.
            Assert.Equal(31, back.AlarmValue);
            Assert.Equal(24, back.DelayValue);

            //设置窗口选了H0后, 再次搜索时设备上已没有SH10探头
            Setting setting = new Setting();
            setting.mianform = main;
            Open(setting);
            Find<ComboBox>(setting, "cboips").SelectedIndex = 0;
            // The box restarts with the same MAC but without the SH10 probe; the list is cleared
            // and the device reloaded, so the form's selected H0 no longer exists.
            box.Stop();
            StartBox("127.0.0.42,D,00-1E-C0-00-00-42,DS18B20=20");
            ArryModel.devicelist.Clear();
            Load("127.0.0.42");
            // Answer closes the message box the click raises and returns its text.
            Assert.Equal("Setting failure!", Answer(Find<Button>(setting, "button2").PerformClick));
            Find<ComboBox>(setting, "cboportnames").SelectedIndex = 1;
            Find<ComboBox>(setting, "cboportnames").SelectedIndex = 0;
            // Selecting another probe and then going back leaves button2 disabled.
            Assert.False(Find<Button>(setting, "button2").Enabled);
            setting.changportvalue();
            setting.Close();
        }

        [Fact]
        public void ModuleSettingsHideAndShowMenus()
        {
            Main();
            string[] boxes = { "ckbemail", "ckblog", "ckbmsn", "ckbrealtimecurve", "ckbRealtimedata" };
            // Matched by position with the checkboxes above: the first box controls the first
            // menu, and so on.
            ToolStripMenuItem[] menus = { main.tsmEmail, main.tsmlogin, main.tsmMSN, main.tsmcurr, main.tsmshi };

            Model_Settings form = new Model_Settings();
            form.mainForm = main;
            Open(form);
            foreach (string name in boxes) Find<CheckBox>(form, name).Checked = false;
            // Applying with every box cleared hides each menu (Available false) and also stores
            // LogModel as false.
            Find<Button>(form, "button1").PerformClick();
            // The menu name is passed as the assertion message, so a failure names the menu.
            foreach (ToolStripMenuItem menu in menus) Assert.False(menu.Available, menu.Name);
            Assert.False(Settings.Default.LogModel);

            // Checking every box again and applying brings each menu back and sets LogModel again.
            foreach (string name in boxes) Find<CheckBox>(form, name).Checked = true;
            Find<Button>(form, "button1").PerformClick();
            foreach (ToolStripMenuItem menu in menus) Assert.True(menu.Available, menu.Name);
            Assert.True(Settings.Default.LogModel);
            form.Close();
        }

        [Fact]
        public void RealTimeViewSettingSavesIsOneForm()
        {
            Main();
            Form_Real_time_Setting form = new Form_Real_time_Setting();
            form.mainform = main;
            Open(form);
            // After the Reset done in TestEnv's constructor, the form starts with rbOneForm
            // selected.
            Assert.True(Find<RadioButton>(form, "rbOneForm").Checked);
            Find<RadioButton>(form, "rbMoreForm").Checked = true;
            //btnSave_Click: 保存, 然后提示框
            form.SetIsOneForm();
            form.Close();

            // Reload rereads the stored settings, so the check sees what was saved rather than an
            // in-memory value.
            Settings.Default.Reload();
            Assert.False(Settings.Default.IsOneForm);
            form = new Form_Real_time_Setting();
            form.mainform = main;
            Open(form);
            // A new form shows the saved choice.
            Assert.True(Find<RadioButton>(form, "rbMoreForm").Checked);
            form.Close();
        }
    }
}
