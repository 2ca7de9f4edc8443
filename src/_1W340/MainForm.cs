/*
 * Runs the main MDI window of a networked temperature and humidity monitor. Each tick of
 * RealTempTimer starts one background thread, and that thread polls one device from
 * ArryModel.devicelist in round-robin order. The readings are then sent to per-device real-time,
 * log and curve child forms, or to one shared real-time grid, depending on Properties.Settings.
 * timerload_Tick builds those child forms once per device and keeps them in LogForm's shilist,
 * loglist and curlist. They are found again by a Name equal to the device IP and by fixed control
 * names, and closing them only hides them. Alarm compares the per-probe limits read from the XML
 * file at xmlurl and the global limits in settings, then sends e-mail or plays a sound; tree-view
 * edits rename devices and probes and write the names back to that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TcpTest.Model;
using System.Threading;
using TcpTest.ADL;
using _1W340.ADL;
using System.Xml;
using System.IO;
using AxTeeChart;
using System.Runtime.InteropServices;
using System.Reflection;

namespace _1W340
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region //声明
        /// <summary>
        /// Imports the wininet connection check used by IsConnectedInternet; only the boolean
        /// result is read, and the flags written to connectionDescription are ignored.
        /// </summary>
        [DllImport("wininet", EntryPoint = "InternetGetConnectedState")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        /// <summary>
        /// Looks up a top-level window by title; KillMessageBox passes null for the class name, so
        /// any window whose caption equals _caption matches.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// PostMessage queues the message and returns without waiting, so KillMessageBox does not
        /// block while the target window closes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Win32 WM_CLOSE message id, posted to the prompt window found by its caption.
        /// </summary>
        public const int WM_CLOSE = 0x0010;

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public static string xmlurl;

        /// <summary>
        /// Multiplier in every Celsius-to-Fahrenheit conversion, written as 32 + Tem * canshu; for
        /// 25 C this gives 32 + 45 = 77.00F.
        /// </summary>
        public double canshu = 1.8;
        /// <summary>
        /// Shared by all devices. Loadcur sets it to true the first time chart creation fails.
        /// After that, every later Loadcur call adds an error label instead of chart series, and
        /// bintem stops calling Bindcur for all devices.
        /// </summary>
        public bool loadbl = false; //判断曲线是否加载成功
        /// <summary>
        /// Copy of the Logid that chang wrote most recently; one field serves every device, so it
        /// holds the id of whichever device logged last.
        /// </summary>
        public int logId = 0;
        /// <summary>
        /// 主窗体图标
        /// </summary>
        public System.Drawing.Icon icon = null;

        /// <summary>
        /// Set to true when Alarm starts the alarm sound and to false when it stops the sound.
        /// </summary>
        public bool isplay = false;

        /// <summary>
        /// 发邮件
        /// </summary>
        public TEMPerV21.Email emial = null;
        /// <summary>
        /// Stops checkset from opening the missing-threshold message on every poll: it is set on
        /// the first warning and cleared once a global threshold has been filled in.
        /// </summary>
        public bool istishi = false;
        /// <summary>
        /// 每一行线程
        /// </summary>
        public int count = 0;


        /// <summary>
        /// Caption of the startup history prompt. KillMessageBox finds the prompt window by this
        /// exact title, so it must match the caption passed to MessageBox.Show.
        /// </summary>
        private string _caption;
        /// <summary>
        /// Polling thread that runs bintem. RealTempTimer_Tick starts a new one only when this
        /// field is null or the thread is no longer alive; the relay handlers and the closing code
        /// abort it.
        /// </summary>
        public Thread thread;
        /// <summary>
        /// Device search window. It is created hidden during load and shown when no history is
        /// loaded or when StartTick finds no devices.
        /// </summary>
        public SelectDevice selectDevice;

        private int ii = 0;
        private int jj = 0;
        /// <summary>
        /// 是否聚焦
        /// </summary>
        public bool isfouce = false;

        /// <summary>
        /// Round-robin position in ArryModel.devicelist. bintem polls the device at this index,
        /// wraps it to 0 when it passes the end, and advances it by one on every path, failures
        /// included.
        /// </summary>
        public int deviceindex = 0;


        /// <summary>
        /// Counter behind the default names in LoadRealTempForm; it grows only for devices without
        /// a name, so they appear as Unnamed0, Unnamed1 and so on.
        /// </summary>
        public Int32 namecout = 0;//未命名 

        /// <summary>
        /// Thread started in MainForm_Load to run XMLOperating.SearchXML when the user chooses to
        /// load the history.
        /// </summary>
        public Thread formthread = null;
        /// <summary>
        /// Modal loading dialog created by tishi and closed by formclose; both methods must act on
        /// the same instance held here.
        /// </summary>
        private Form form = null;
        /// <summary>
        /// Shared real-time grid form used when IsOneForm is set. LoadRealTempForm adds rows to its
        /// rowUnitView1, and ArryModel.gvrows indexes those rows by key.
        /// </summary>
        public Real_time_data gvtest = null;
        /// <summary>
        /// True while the side panel holding the device tree is visible; btMove_Click flips it.
        /// </summary>
        public bool isvaile = true;

        #endregion

        #region //构造函数

        public MainForm()
        {
            // Builds the designer controls and wires their events; MainForm_Load completes the
            // setup when the form loads.
            InitializeComponent();
        }
        #endregion

        #region //闪窗口

        /// <summary>
        /// Delegates that carry calls onto the UI thread: whileshowform uses Showform for
        /// setOpacity and tickevent for StartTick.
        /// </summary>
        public delegate void Showform(double db);
        public delegate void colseform();
        public delegate void tickevent();

        /// <summary>
        /// 检测设置是否正确
        /// </summary>
        /// <returns></returns>
        public bool checkset()
        {
            // The result starts as false, so alarms stay off unless one of the two e-mail modes is
            // enabled in settings.
            bool bl = false;
            // EmailAll relies on the four global thresholds and needs at least one of them set.
            // EmailDelimit on its own relies on the per-probe thresholds from the XML file, so it
            // passes without looking at settings.
            if (Properties.Settings.Default.EmailAll || Properties.Settings.Default.EmailDelimit)
            {
                if (Properties.Settings.Default.EmailAll)
                {
                    // The check fails only when all four global limits are empty; one filled
                    // value, such as HumiUpper alone, is enough to pass.
                    if (String.IsNullOrEmpty(Properties.Settings.Default.TemAlerting) && String.IsNullOrEmpty(Properties.Settings.Default.Emaildelaying)
                        && String.IsNullOrEmpty(Properties.Settings.Default.HumiUpper) && String.IsNullOrEmpty(Properties.Settings.Default.HumiLower))

                    {
                        bl = false;
                        // The warning is shown once. istishi stays true until a later call finds a
                        // threshold set, so the poll loop does not open a new box on every cycle.
                        if (!istishi)
                        {
                            istishi = true;
                            if (Properties.Settings.Default.Language)
                                MessageBox.Show("All probe alarm value is not set!");
                            else
                                MessageBox.Show("没有设置所有探头预警值!");
                        }
                    }
                    else
                    {
                        bl = true;
                        istishi = false;
                    }
                }
                else
                    bl = true;
            }
            else
                bl = false;
            return bl;
        }
        /// <summary>
        /// 发送报警消息
        /// </summary>
        /// <param name="deivce"></param>
        public string sendmsg(DeviceModel deivce)
        {
            // Builds the alarm text for one device by appending a tab-separated line for each
            // probe that breaks a threshold. When no probe does, the result is only the header
            // built below, and Alarm compares against that header to tell whether anything fired.
            string temp = "";
            string maxtemp = "";
            string mintemp = "";
            string avgtemp = "";
            // Alarm and its loop over the other devices rebuild this exact header to detect "no
            // alarm", so its format must stay in step with those comparisons.
            string shengmsg = "Send alarm\nDevice:" + deivce.Ip + "\n";
            //报警值
            foreach (TantouModel tantou in deivce.Tantoulist)
            {
                bool bl = false;
                bool iserror = false;
                // A reading outside -50 to 120 counts as a sensor error. All four strings become
                // error and iserror skips the per-probe temperature checks, but the global checks
                // below still compare the raw Tem.
                if (tantou.Tem >= -50 && tantou.Tem <= 120)
                {
                    // Units false selects Fahrenheit. Only the text changes, because the
                    // comparisons below still use the stored Tem values; for Tem 30 the line shows
                    // 86.00F.
                    if (!Properties.Settings.Default.Units)
                    {
                        //华氏
                        double shi = tantou.Tem * 1.8 + 32;
                        double shimax = tantou.Maxtem * 1.8 + 32;
                        double shimin = tantou.Mintem * 1.8 + 32;
                        double shiavg = tantou.Avgtem * 1.8 + 32;
                        temp = shi.ToString("F2") + "F";
                        mintemp = shimin.ToString("F2") + "F";
                        avgtemp = shiavg.ToString("F2") + "F";
                        maxtemp = shimax.ToString("F2") + "F";
                    }
                    else
                    {
                        //摄氏
                        temp = tantou.Tem.ToString("F2") + "C";
                        mintemp = tantou.Mintem.ToString("F2") + "C";
                        maxtemp = tantou.Maxtem.ToString("F2") + "C";
                        avgtemp = tantou.Avgtem.ToString("F2") + "C";
                    }
                }
                else
                {
                    temp = "error";
                    maxtemp = "error";
                    mintemp = "error";
                    avgtemp = "error";
                    iserror = true;
                }
                // EmailDelimit checks the per-probe limits loaded by LoadXML. AlarmValue acts as
                // an upper temperature bound, DelayValue as a lower one, and the two humidity
                // limits bound Hum.
                if (Properties.Settings.Default.EmailDelimit)
                {
                    if (tantou.AlarmValue != null)
                    {
                        if (!iserror)
                        {
                            // The comparison is strict: with AlarmValue 35, a Tem of 36.2 lists
                            // the probe and a Tem of exactly 35 does not.
                            if (tantou.Tem > (double)tantou.AlarmValue && tantou.AlarmValue != null)
                            {
                                shengmsg += "ID:" + tantou.TantouId + "\tProbeName:" + tantou.Tantouname + "\tTemp:" + temp + "\tMaxTemp:" + maxtemp
                                    + "\tMinTemp:" + mintemp + "\t" + avgtemp + "\t";
                                // Humidity fields are added to the line only for SH10 probes that
                                // reported Hum.
                                if (tantou.TantouType == "SH10" && tantou.Hum != null)
                                {
                                    shengmsg += "Hum:" + tantou.Hum.Value.ToString("F2")
                                        + "\tMaxHum:" + tantou.Maxhum.ToString("F2")
                                        + "\tMinHum:" + tantou.Minhum.ToString("F2")
                                        + "\tAvgHum:" + tantou.Avghum.ToString("F2") + "\t";
                                }
                                shengmsg += "\n";
                            }
                            // bl records that this probe has its own limit, whether or not the
                            // limit was crossed, so the global EmailAll checks below are skipped
                            // for the probe.
                            bl = true;
                        }
                    }
                    // DelayValue works as a lower bound: a Tem below it lists the probe with the
                    // same fields as the upper check.
                    if (tantou.DelayValue != null)
                    {
                        if (!iserror)
                        {
                            if (tantou.Tem < (double)tantou.DelayValue && tantou.DelayValue != null)
                            {
                                shengmsg += "ID:" + tantou.TantouId + "\tProbeName:" + tantou.Tantouname + "\tTemp:" + temp + "\tMaxTemp:" + maxtemp
                                    + "\tMinTemp:" + mintemp + "\t" + avgtemp + "\t";
                                if (tantou.TantouType == "SH10" && tantou.Hum != null)
                                {
                                    shengmsg += "Hum:" + tantou.Hum.Value.ToString("F2")
                                        + "\tMaxHum:" + tantou.Maxhum.ToString("F2")
                                        + "\tMinHum:" + tantou.Minhum.ToString("F2")
                                        + "\tAvgHum:" + tantou.Avghum.ToString("F2") + "\t";
                                }
                                shengmsg += "\n";
                            }
                            bl = true;
                        }
                    }
                    // Humidity limits are checked only when the probe reported Hum. Here bl is set
                    // even for probes whose temperature was out of range.
                    if(tantou.Hum!=null)
                    {
                        if (tantou.HumiUpperlimit != null)
                        {
                            if (tantou.Hum > tantou.HumiUpperlimit && tantou.Hum != null && tantou.HumiUpperlimit != null)
                            {
                                shengmsg += "ID:" + tantou.TantouId + "\tProbeName:" + tantou.Tantouname + "\tTemp:" + temp + "\tMaxTemp:" + maxtemp
                                    + "\tMinTemp:" + mintemp + "\t" + avgtemp + "\t";
                                shengmsg += "Hum:" + tantou.Hum.Value.ToString("F2") + "\tMaxHum:" + tantou.Maxhum.ToString("F2")
                                    + "\tMinHum:" + tantou.Minhum.ToString("F2") + "\tAvgHum:" + tantou.Avghum.ToString("F2") + "\t\n";
                            }
                            bl = true;
                        }
                        if (tantou.HumiLowerlimit != null)
                        {
                            if (tantou.Hum < tantou.HumiLowerlimit && tantou.Hum != null && tantou.HumiLowerlimit != null)
                            {
                                shengmsg += "ID:" + tantou.TantouId + "\tProbeName:" + tantou.Tantouname + "\tTemp:" + temp + "\tMaxTemp:" + maxtemp
                                    + "\tMinTemp:" + mintemp + "\t" + avgtemp + "\t";
                                shengmsg += "Hum:" + tantou.Hum.Value.ToString("F2") + "\tMaxHum:" + tantou.Maxhum.ToString("F2")
                                    + "\tMinHum:" + tantou.Minhum.ToString("F2") + "\tAvgHum:" + tantou.Avghum.ToString("F2") + "\t\n";
                            }
                            bl = true;
                        }
                    }
                }
                if (!bl && Properties.Settings.Default.EmailAll)
                {
                    if (Properties.Settings.Default.TemAlerting != "" && Properties.Settings.Default.TemAlerting != null)
                    {
                        double alert = Convert.ToDouble(Properties.Settings.Default.TemAlerting);
                        if (tantou.Tem > alert)
                        {
                            shengmsg += "ID:" + tantou.TantouId + "\tProbeName:" + tantou.Tantouname + "\tTemp:" + temp + "\tMaxTemp:" + maxtemp
                            + "\tMinTemp:" + mintemp + "\t" + avgtemp + "\t";
                            if (tantou.TantouType == "SH10" && tantou.Hum != null)
                            {
                                shengmsg += "Hum:" + tantou.Hum.Value.ToString("F2")
                                        + "\tMaxHum:" + tantou.Maxhum.ToString("F2")
                                        + "\tMinHum:" + tantou.Minhum.ToString("F2")
                                        + "\tAvgHum:" + tantou.Avghum.ToString("F2") + "\t";
                            }
                            shengmsg += "\n";
                        }

                    }
                    // Emaildelaying acts as the global lower temperature bound, the counterpart of
                    // TemAlerting as the upper bound.
                    if (Properties.Settings.Default.Emaildelaying != "" && Properties.Settings.Default.Emaildelaying != null)
                    {
                        double delay = Convert.ToDouble(Properties.Settings.Default.Emaildelaying);
                        if (tantou.Tem < delay)
                        {
                            shengmsg += "ID:" + tantou.TantouId + "\tProbeName:" + tantou.Tantouname + "\tTemp:" + temp + "\tMaxTemp:" + maxtemp
                            + "\tMinTemp:" + mintemp + "\t" + avgtemp + "\t";
                            if (tantou.TantouType == "SH10" && tantou.Hum != null)
                            {
                                shengmsg += "Hum:" + tantou.Hum.Value.ToString("F2")
                                        + "\tMaxHum:" + tantou.Maxhum.ToString("F2")
                                        + "\tMinHum:" + tantou.Minhum.ToString("F2")
                                        + "\tAvgHum:" + tantou.Avghum.ToString("F2") + "\t";
                            }
                            shengmsg += "\n";
                        }
                    }
                    // These humidity lines carry the humidity fields only for SH10 probes; other
                    // probes that report Hum are listed with their temperature fields only.
                    if (tantou.Hum != null)
                    {
                        if (Properties.Settings.Default.HumiLower != "" && Properties.Settings.Default.HumiLower != null)
                        {
                            double humlowlimit = Convert.ToDouble(Properties.Settings.Default.HumiLower);
                            if (tantou.Hum < humlowlimit && tantou.Hum != null)
                            {
                                shengmsg += "ID:" + tantou.TantouId + "\tProbeName:" + tantou.Tantouname + "\tTemp:" + temp + "\tMaxTemp:" + maxtemp
                                    + "\tMinTemp:" + mintemp + "\t" + avgtemp + "\t";
                                if (tantou.TantouType == "SH10")
                                {
                                    shengmsg += "Hum:" + tantou.Hum.Value.ToString("F2")
                                            + "\tMaxHum:" + tantou.Maxhum.ToString("F2")
                                            + "\tMinHum:" + tantou.Minhum.ToString("F2")
                                            + "\tAvgHum:" + tantou.Avghum.ToString("F2") + "\t";
                                }
                                shengmsg += "\n";
                            }
                        }
                        if (Properties.Settings.Default.HumiUpper != "" && Properties.Settings.Default.HumiUpper != null)
                        {
                            double humuplimit = Convert.ToDouble(Properties.Settings.Default.HumiUpper);
                            if (tantou.Hum > humuplimit && tantou.Hum != null)
                            {
                                shengmsg += "ID:" + tantou.TantouId + "\tProbeName:" + tantou.Tantouname + "\tTemp:" + temp + "\tMaxTemp:" + maxtemp
                                    + "\tMinTemp:" + mintemp + "\t" + avgtemp + "\t";
                                if (tantou.TantouType == "SH10")
                                {
                                    shengmsg += "Hum:" + tantou.Hum.Value.ToString("F2")
                                            + "\tMaxHum:" + tantou.Maxhum.ToString("F2")
                                            + "\tMinHum:" + tantou.Minhum.ToString("F2")
                                            + "\tAvgHum:" + tantou.Avghum.ToString("F2") + "\t";
                                }
                                shengmsg += "\n";
                            }
                        }
                    }
                }
            }
            return shengmsg;
        }
        /// <summary>
        /// 报警
        /// </summary>
        /// <param name="device"></param>
        public void Alarm(DeviceModel device)
        {
            // If checkset fails, the method returns at once and changes nothing, so a sound that
            // is already playing keeps playing.
            if (!checkset())
                return;
            // A msg equal to the bare header means no probe crossed a limit; the branches below
            // use this test.
            string msg = sendmsg(device);
            //判断是否发生报警
            if (Properties.Settings.Default.EmailFunction)
            {
                if (msg != "Send alarm\nDevice:" + device.Ip + "\n")
                {
                    // E-mail is sent only when emial.AlertCheckeEmail allows it; the rules for
                    // that check belong to the Email form.
                    if (emial.AlertCheckeEmail())
                    {
                        emial.SendbaojinMail(msg);
                        tbxmessage.AppendText(device.Ip + ": Equipment alarm has been sent e-mail!\n");
                    }
                }
            }
            if (Properties.Settings.Default.SoundFunction)
            {
                if (msg != "Send alarm\nDevice:" + device.Ip + "\n")
                {
                    // SoundPath falls back to a file in the application folder, which createFile
                    // saves when the setting is empty.
                    axWindowsMediaPlayer1.URL = Properties.Settings.Default.SoundPath;
                    axWindowsMediaPlayer1.Ctlcontrols.play();
                    isplay = true;
                    tbxmessage.AppendText(device.Ip + ": Device sounds an alarm\n");
                }
                else
                {
                    //其它设备还在报警时继续播放
                    foreach (DeviceModel other in ArryModel.devicelist)
                        if (sendmsg(other) != "Send alarm\nDevice:" + other.Ip + "\n")
                            return;
                    // Reached only when no device in ArryModel.devicelist produces alarm text, so
                    // a device without an alarm does not silence a sound raised by another device.
                    isplay = false;
                    axWindowsMediaPlayer1.Ctlcontrols.stop();
                }
            }
            else
            {
                // With sound alarms disabled, every call stops any sound that is playing.
                isplay = false;
                axWindowsMediaPlayer1.Ctlcontrols.stop();
            }
        }
        #endregion 

        #region //显示实时温度
        /// <summary>
        /// 显示实时温度
        /// </summary>
        /// <param name="str"></param>
        public void newRtext(RichTextBox richtextbox, string[] strs, int shcount)
        {
            // Renders a flat array as a text table. Without humidity each row has six fields
            // separated by tabs; when shcount is above zero each row has ten fields separated by
            // five spaces. For example, twelve items with shcount 0 give two lines of six fields,
            // with a newline between them and none after the last.
            string title = "NO\t\tProbe\tTemp\t\tMaxTemp\t\tAvgTemp\t\tMinTemp\n";
            if (shcount > 0)
            {
                title = "NO  Probe  Temp  MaxTemp  AvgTemp  MinTemp  Hum  MaxHum  AvgHum  MinHum\n";
            }
            int index = 0;
            int counts = 0;
            string str = null;
            int ii;
            if (shcount == 0)
            {
                for (ii = 0; ii < strs.Length / 6; ii++)
                {
                    // index is shared across rows. The inner loop stops at the first field of the
                    // next row without consuming it, because break comes before index++, so the
                    // next row starts at that field.
                    for (; index < strs.Length; index++)
                    {
                        if (counts > 5)
                        {
                            str += "\n";
                            counts = 0;
                            break;
                        }
                        // The last field of a row gets no trailing separator.
                        if (counts == 5)
                        {
                            str += strs[index];
                        }
                        else
                        {
                            str = str + strs[index] + "\t\t";
                        }
                        ++counts;
                    }
                }
            }
            else
            {
                for (ii = 0; ii < strs.Length / 10; ii++)
                {
                    for (; index < strs.Length; index++)
                    {
                        if (counts > 9)
                        {
                            str += "\n";
                            counts = 0;
                            break;
                        }
                        if (counts == 9)
                        {
                            str += strs[index];
                        }
                        else
                        {
                            str = str + strs[index] + "     ";
                        }
                        ++counts;
                    }
                }
            }

            // ForeColor flips between blue and red on every refresh, so the text blinks once per
            // update.
            if (richtextbox.ForeColor == Color.Blue)
                richtextbox.ForeColor = Color.Red;
            else
                richtextbox.ForeColor = Color.Blue;
            title += str;
            richtextbox.Text = title;
        }

        /// <summary>
        /// Appends to the message box; Bindcur reaches it through the settextmsg delegate from the
        /// polling thread.
        /// </summary>
        public void setmsg(string msg)
        {
            tbxmessage.AppendText(msg);
        }

        /// <summary>
        /// Replaces the whole message box with one timestamped line, unlike setmsg, which appends;
        /// each error report therefore hides the earlier messages.
        /// </summary>
        public void setvalue(string ip, string msg)
        {
            tbxmessage.Text = DateTime.Now.ToString() + ":" + ip + ":" + msg + "\n";
        }

        /// <summary>
        /// Same layout logic as newRtext, with three fields per row (number, name, reading);
        /// BindShi uses it.
        /// </summary>
        public void changrichtext(RichTextBox tichtextbox, Object[] o)
        {
            string title = "NO\t\tprobe\tTem\t\t\n";
            int index = 0;
            int counts = 0;
            string str = null;
            for (int ii = 0; ii < o.Length / 3; ii++)
            {
                for (; index < o.Length; index++)
                {
                    if (counts > 2)
                    {
                        str += "\n";
                        counts = 0;
                        break;
                    }
                    if (counts == 2)
                        str = str + o[index].ToString() + "\t";
                    else
                        str = str + o[index].ToString() + "\t\t";
                    counts++;
                }
            }
            if (tichtextbox.ForeColor == Color.Blue)
                tichtextbox.ForeColor = Color.Red;
            else
                tichtextbox.ForeColor = Color.Blue;
            title += str;
            tichtextbox.Text = title;
        }

        /// <summary>
        /// 更改实时界面
        /// </summary>
        public void changlbltext(RadioButton radio0, RadioButton radio1, Label lbl1, Label lblkongzhi, Label lblbaoji, Label lblchizhi, string lbltext1, string lbltext2, DeviceModel device)
        {
            // Each value label toggles between red and gray on every call, so the relay panel
            // blinks with each refresh.
            if (lblbaoji.ForeColor == Color.Red)
                lblbaoji.ForeColor = Color.Gray;
            else
                lblbaoji.ForeColor = Color.Red;
            if (lblchizhi.ForeColor == Color.Red)
                lblchizhi.ForeColor = Color.Gray;
            else
                lblchizhi.ForeColor = Color.Red;
            if (lblkongzhi.ForeColor == Color.Red)
                lblkongzhi.ForeColor = Color.Gray;
            else
                lblkongzhi.ForeColor = Color.Red;
            if (lbl1.ForeColor == Color.Red)
                lbl1.ForeColor = Color.Gray;
            else
                lbl1.ForeColor = Color.Red;
            if (lblbaoji != null)
            {
                if (device.Paojintem != null)
                    lblbaoji.Text = device.Paojintem.ToString();
                else
                    lblbaoji.Text = "Empty";
            }
            if (lblchizhi != null)
            {
                if (device.Chizhitem != null)
                    lblchizhi.Text = device.Chizhitem.ToString();
                else
                    lblchizhi.Text = "Empty";
            }
            if (lblkongzhi != null)
            {
                if (device.Kongzhitantou == null)
                {
                    lblkongzhi.Text = "Empty";
                }
                else
                {
                    // Kongzhitantou is used as a zero-based index into Tantoulist, and the label
                    // shows the Tantouname of that probe.
                    int tantou = Convert.ToInt32(device.Kongzhitantou);
                    lblkongzhi.Text = device.Tantoulist[tantou].Tantouname;
                }
            }
            if (lbl1 != null)
            {
                lbl1.Text = device.InPutStatus.ToString();
            }
            // Ismsg is set on the device every time this panel refreshes.
            device.Ismsg = true;
            //赋值
            if (device.InRelayStatus == 1)
            {
                // InRelayStatus 1 checks Open and 0 checks Close; any other value leaves both
                // radio buttons as they were.
                radio1.Checked = true;
                radio0.Checked = false;
            }
            if (device.InRelayStatus == 0)
            {
                radio0.Checked = true;
                radio1.Checked = false;
            }
            lbl1.Focus();
        }

        /// <summary>
        /// 更改记录窗体
        /// </summary>
        /// <param name="gv"></param>
        /// <param name="logrow"></param>
        public void chang(DeviceModel device, DataGridView gv, object[] logrow, object[] filerow)
        {
            // A log grid that has only the NO and time columns has no probe columns, because
            // LoadLog ran with no probes, so nothing is logged or written to file.
            if (gv.Columns[0].HeaderText == "NO" && gv.Columns[1].HeaderText == "time" && gv.Columns.Count == 2)
            {
                return;
            }
            try
            {
                // FileCount grows on every call, even when the grid row is suppressed below, so
                // file rows keep their own numbering, separate from Logid.
                device.FileCount += 1;
                filerow[0] = device.FileCount;
                bool isMsg = false;
                // MaxLogNum 0 means no limit, and rows are added without end.
                if (Properties.Settings.Default.MaxLogNum == 0)
                {
                    //一直记录
                    device.Logid += 1;
                    logId = device.Logid;
                    logrow[0] = logId;
                    int row = gv.Rows.Add(logrow);
                    gv.Rows[row].Selected = true;
                    gv.FirstDisplayedScrollingRowIndex = gv.Rows.Count - 1;
                }
                else if (Properties.Settings.Default.MaxLogNum < device.Logid + 1)
                {
                    //当设置的大小小于记录标识
                    if (!Properties.Settings.Default.LogIsClear)
                    {
                        //如果记录为false则不记录 并且提示
                        isMsg = true;
                        // The limit is reached when the next id would exceed MaxLogNum: with
                        // MaxLogNum 100 and Logid 100 this branch runs, so rows 1 to 100 are kept.
                        // Without LogIsClear no row is added and this notice repeats on every
                        // poll.
                        string str = "";
                        if (device.DeviceName == null)
                            str = device.Ip + "Reached the maximum number of log records log data will no longer\n";
                        else
                            str = device.DeviceName + "(" + device.Ip + ")" + "Reached the maximum number of log records log data will no longer\n";
                        tbxmessage.AppendText(str);
                    }
                    else
                    {
                        //记录为TRUE清空重记
                        device.Logid = 0;
                        // With LogIsClear set, the grid is emptied and numbering restarts at 1 for
                        // the new row.
                        gv.Rows.Clear();
                        device.Logid += 1;
                        logId = device.Logid;
                        logrow[0] = logId;
                        int row = gv.Rows.Add(logrow);
                        gv.Rows[row].Selected = true;
                        gv.FirstDisplayedScrollingRowIndex = gv.Rows.Count - 1;
                    }
                }
                else
                {
                    //当设置的大小大于记录标识
                    device.Logid += 1;
                    logId = device.Logid;
                    logrow[0] = logId;
                    int row = gv.Rows.Add(logrow);
                    gv.Rows[row].Selected = true;
                    gv.FirstDisplayedScrollingRowIndex = gv.Rows.Count - 1;
                }
                // File output does not depend on the grid limit: WriteTxt still runs after a row
                // was suppressed, and it receives the grid and this form as well as the file row.
                if (Properties.Settings.Default.WriteDataText)
                {
                    if (filerow == null)
                    {

                    }
                    CSVDemo.WriteTxt(device, filerow, gv, this);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a grid or file error, becomes a single line in the message
                // box instead of reaching the polling thread.
                setvalue(device.Ip, ex.Message);
            }
        }

        /// <summary>
        /// 更改统计表
        /// </summary>
        public void Changtongji(DataGridView gv, object[] o)
        {
            // The cell font toggles between Tahoma 14 and 18 on each call, so the statistics grid
            // pulses with every update.
            Font ff = new Font("Tahoma", 14);
            if (gv.DefaultCellStyle.Font.Equals(ff))
            {
                gv.DefaultCellStyle.Font = new Font("Tahoma", 18);
            }
            else
            {
                gv.DefaultCellStyle.Font = ff;
            }
            int index = 0;
            int counts = 0;
            object[] objarr = null;
            // Splits o into rows of four (name, max, average, min, as BindShi fills them);
            // leftover items that do not make a full row are dropped by the Length / 4 bound.
            for (int ii = 0; ii < o.Length / 4; ii++)
            {
                int cs = 0;
                objarr = new object[4];
                for (; index < o.Length; index++)
                {
                    if (counts >= 4)
                    {
                        counts = 0;
                        break;
                    }
                    objarr[cs] = o[index];
                    cs++;
                    counts++;
                }
                try
                {
                    // Errors while adding a row are swallowed, so one bad row does not stop the
                    // rest.
                    int row = gv.Rows.Add(objarr);
                    gv.Rows[row].Selected = true;
                    gv.FirstDisplayedScrollingRowIndex = gv.Rows.Count - 1;
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Same four-column row split as Changtongji, but it does not select or scroll to the new
        /// row, and it skips log grids that have only the NO and time columns.
        /// </summary>
        public void changshi(DataGridView gv, object[] o)
        {
            Font ff = new Font("Tahoma", 14);
            if (gv.DefaultCellStyle.Font.Equals(ff))
            {
                gv.DefaultCellStyle.Font = new Font("Tahoma", 18);
            }
            else
            {
                gv.DefaultCellStyle.Font = ff;
            }
            try
            {
                if (gv.Columns[0].HeaderText == "NO" && gv.Columns[1].HeaderText == "time" && gv.Columns.Count == 2)
                {
                    return;
                }
                int index = 0;
                int counts = 0;
                object[] objarr = null;
                for (int ii = 0; ii < o.Length / 4; ii++)
                {
                    int cs = 0;
                    objarr = new object[4];
                    for (; index < o.Length; index++)
                    {
                        if (counts >= 4)
                        {
                            counts = 0;
                            break;
                        }
                        objarr[cs] = o[index];
                        cs++;
                        counts++;
                    }
                    gv.Rows.Add(objarr);
                }
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Only gv2 is cleared; BindShi passes null as the first argument.
        /// </summary>
        public void clearchang(DataGridView gv1, DataGridView gv2)
        {
            gv2.Rows.Clear();
        }
        #endregion

        #region //事件
        private void 尝试搜索ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isfouce = true;
            bool bl = false;
            // Reuses an existing SelectDevice MDI child found by Name and brings a hidden one back
            // at the top-left corner, so only one search window exists.
            foreach (Form fs in MdiChildren)
            {
                if (fs.Name == "SelectDevice")
                {
                    if (!fs.Visible)
                    {
                        fs.Location = new Point(0, 0);
                        fs.Visible = true;
                    }
                    fs.Select();
                    bl = true;
                    break;
                }
            }
            if (!bl)
            {
                SelectDevice fs = new SelectDevice();
                fs.MdiParent = this;
                fs.mianForm = this;
                fs.Show();
            }
        }

        private void timerload_Tick(object sender, EventArgs e)
        {
            // The timer disables itself first, so this setup runs once even though it is a timer
            // tick.
            timerload.Enabled = false;
            foreach (DeviceModel device in ArryModel.devicelist)
            {
                try
                {
                    // A device without a MAC gets one looked up from its IP, which lets LoadXML
                    // match XML entries by either IP or MAC.
                    if (device.MAC == null || device.MAC == "")
                    {
                        device.MAC = DBHerpal.GetRemoteMac(device.Ip);
                    }
                    // Each device gets a log form, a real-time view and a curve form; IsOneForm
                    // chooses rows in the shared grid instead of a separate real-time form.
                    LoadLog(device);
                    if (Properties.Settings.Default.IsOneForm)
                        LoadRealTempForm(device);
                    else
                        NewLoadShi(device);
                    Loadcur(device);
                }
                catch (Exception esd)
                {
                    // A failure is reported for that device only, and the loop goes on to the next
                    // one.
                    if (!Properties.Settings.Default.Language)
                        MessageBox.Show("非常抱歉！系统加载窗体时出现意外的错误!");
                    else
                        MessageBox.Show("Sorry! System when loading the form unexpected error!");
                }
                
            }
            try
            {
                // LoadXML copies names, thresholds and probe names into the models; changnode then
                // writes the current values back to the XML file.
                LoadXML();
                XMLOperating.changnode(xmlurl);//修改节点属性
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Polling starts only after every device has its forms, because the bind methods find
            // those forms by IP.
            RealTempTimer.Enabled = true;
            btnStop.Enabled = true;
            tbxmessage.AppendText("run device...\n");
        }
        /// <summary>
        /// 实时界面填充数据
        /// </summary>
        public void NewBindShi(DeviceModel device)
        {
            // Runs on the polling thread for the per-device layout; a device without a probe list
            // is skipped entirely.
            if (device.Tantoulist == null)
            {
                return;
            }
            GroupBox shigb = null;
            RichTextBox shirtxt = null;
            Form shiform = null;
            // Finds this device's real-time form by a Name equal to its IP. The control names
            // searched for are the ones NewLoadShi assigns, so renaming them there breaks this
            // lookup.
            foreach (Form fm in LogForm.shilist)
            {
                if (fm.Name == device.Ip)
                {
                    shiform = fm;
                    shigb = (GroupBox)(fm.Controls.Find("gbshi", false)[0]);
                    shirtxt = (RichTextBox)(shigb.Controls[0]);
                    Panel pl = null;
                    Label lbl1 = null;
                    Label lblkongzhi = null;
                    Label lblbaoji = null;
                    Label lblchizhi = null;
                    if (device.Type != null)
                    {
                        if (device.Type == "B" || device.Type == "D")
                        {
                            pl = (Panel)(fm.Controls.Find("pl", false)[0]);
                            GroupBox gbstate = (GroupBox)(pl.Controls.Find("gbstate", false)[0]);
                            GroupBox gbkongzhi = (GroupBox)(pl.Controls.Find("gbkongzhi", false)[0]);
                            RadioButton colse = (RadioButton)(gbstate.Controls.Find("colse", false)[0]);
                            RadioButton open = (RadioButton)(gbstate.Controls.Find("open", false)[0]);
                            lbl1 = (Label)(gbstate.Controls.Find("RelayValues", false)[0]);
                            lblkongzhi = (Label)(gbkongzhi.Controls.Find("lblkongzhivalue", false)[0]);
                            lblbaoji = (Label)(gbkongzhi.Controls.Find("lblbaojinvalue", false)[0]);
                            lblchizhi = (Label)(gbkongzhi.Controls.Find("lblchizhivalue", false)[0]);

                            // Relay and input state are read from the device on the polling
                            // thread. changlbltext then applies them to the labels on the UI
                            // thread through Invoke, which waits until it finishes.
                            IpDAL.GetDeviceState(device);
                            changlbl changtext = new changlbl(changlbltext);
                            this.Invoke(changtext, new object[] { colse, open, lbl1, lblkongzhi, lblbaoji, lblchizhi, device.InPutStatus.ToString(), device.InRelayStatus.ToString(), device});
                        }
                    }
                    break;
                }
            }
            // Display numbers start at 1 and increase by one for each probe.
            int counts = 1;
            int i = 0;
            string[] shistrings = null;
            // Each probe takes six strings (number, name, current, max, average, min), or ten when
            // the device has SH10 probes, so that four humidity fields fit after them.
            if (device.Sht10Count == 0)
                shistrings = new string[device.Tantoulist.Count * 6];
            else
                shistrings = new string[device.Tantoulist.Count * 10];
            foreach (TantouModel ts in device.Tantoulist)
            {
                shistrings[i] = counts.ToString();
                i++;
                double mintem = 0;
                double maxtem = 0;
                // Valid reading range for each probe type. A type not listed keeps 0 to 0, so only
                // a reading of exactly 0 counts as valid for it.
                if (ts.TantouType == "Max6675")
                {
                    mintem = 0.4;
                    maxtem = 1023.4;
                }
                else if (ts.TantouType == "DS18B20")
                {
                    mintem = -49.4;
                    maxtem = 119.40;
                }
                else if (ts.TantouType == "FM75")
                {
                    mintem = -39.40;
                    maxtem = 119.40;
                }
                else if (ts.TantouType == "SH10")
                {
                    mintem = -39.40;
                    maxtem = 122.40;
                }
                // The first valid reading seeds max, min and average with the current value and
                // sets Avgcount to 1. Until that happens, every reading shows error and the
                // statistics stay unset.
                if (!ts.Isload)//如果没有加载过
                {
                    if (ts.Tem >= mintem && ts.Tem <= maxtem)
                    {
                        if (ts.ProbeUserName == null)
                            shistrings[i] = ts.Tantouname;
                        else
                            shistrings[i] = ts.ProbeUserName;
                        i++;
                        if (!Properties.Settings.Default.Units)
                        {
                            ts.Avgtem = ts.Maxtem = ts.Mintem = ts.Tem;
                            // Statistics are stored in Celsius; the Fahrenheit conversion happens
                            // only in the displayed text.
                            shistrings[i] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                            i++;
                            shistrings[i] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                            i++;
                            shistrings[i] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                            i++;
                            shistrings[i] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                            i++;
                        }
                        else
                        {
                            ts.Avgtem = ts.Maxtem = ts.Mintem = ts.Tem;
                            shistrings[i] = ts.Tem.ToString("F2") + "C";
                            i++;
                            shistrings[i] = ts.Tem.ToString("F2") + "C";
                            i++;
                            shistrings[i] = ts.Tem.ToString("F2") + "C";
                            i++;
                            shistrings[i] = ts.Tem.ToString("F2") + "C";
                            i++;
                        }
                        ts.Isload = true;
                        ts.Avgcount = 1;
                    }
                    else
                    {
                        if (ts.ProbeUserName == null)
                            shistrings[i] = ts.Tantouname;
                        else
                            shistrings[i] = ts.ProbeUserName;
                        i++;
                        shistrings[i] = "error  ";
                        i++;
                        shistrings[i] = "error  ";
                        i++;
                        shistrings[i] = "error  ";
                        i++;
                        shistrings[i] = "error  ";
                        i++;
                    }
                    if (ts.TantouType == "SH10")
                    {
                        // Humidity is valid from 1 up to, but not including, 100.
                        if (ts.Hum != null && ts.Hum >= 1 && ts.Hum < 100)
                        {
                            ts.Avghum = ts.Maxhum = ts.Minhum = ts.Hum.Value;
                            shistrings[i] = ts.Hum.Value.ToString("F2");
                            i++;
                            shistrings[i] = ts.Maxhum.ToString("F2");
                            i++;
                            shistrings[i] = ts.Avghum.ToString("F2");
                            i++;
                            shistrings[i] = ts.Minhum.ToString("F2");
                            i++;
                        }
                        else
                        {
                            shistrings[i] = "error";
                            i++;
                            shistrings[i] = "error";
                            i++;
                            shistrings[i] = "error";
                            i++;
                            shistrings[i] = "error";
                            i++;
                        }
                    }
                    counts++;
                }
                else
                {
                    if (ts.Tem >= mintem && ts.Tem <= maxtem)
                    {
                        try
                        {
                            // Avgcount is raised before the average update, so the running mean
                            // divides by the new sample count.
                            ts.Avgcount += 1;
                        }
                        catch (Exception ex)
                        {
                            ts.Avgcount = 2;
                            MessageBox.Show(ex.Message);
                        }
                        if (!Properties.Settings.Default.Units)
                        {
                            ts.Maxtem = ts.Maxtem < ts.Tem ? ts.Tem : ts.Maxtem;
                            ts.Mintem = ts.Mintem > ts.Tem ? ts.Tem : ts.Mintem;
                            // Running mean, computed as avg + (new - avg) / n: with avg 20, a new
                            // reading of 24 and n of 2, the average becomes 22.
                            ts.Avgtem = (ts.Tem - ts.Avgtem) / ts.Avgcount + ts.Avgtem;
                            // This Fahrenheit branch labels the row with Tantouname, while the
                            // Celsius branch below prefers ProbeUserName.
                            shistrings[i] = ts.Tantouname;
                            i++;
                            shistrings[i] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                            i++;
                            shistrings[i] = (32 + ts.Maxtem * canshu).ToString("F2") + "F";
                            i++;
                            shistrings[i] = (32 + ts.Avgtem * canshu).ToString("F2") + "F";
                            i++;
                            shistrings[i] = (32 + ts.Mintem * canshu).ToString("F2") + "F";
                            i++;
                        }
                        else
                        {
                            ts.Maxtem = ts.Maxtem < ts.Tem ? ts.Tem : ts.Maxtem;
                            ts.Mintem = ts.Mintem > ts.Tem ? ts.Tem : ts.Mintem;
                            ts.Avgtem = (ts.Tem - ts.Avgtem) / ts.Avgcount + ts.Avgtem;
                            if (ts.ProbeUserName == null)
                                shistrings[i] = ts.Tantouname;
                            else
                                shistrings[i] = ts.ProbeUserName;
                            i++;
                            shistrings[i] = ts.Tem.ToString("F2") + "C";
                            i++;
                            shistrings[i] = ts.Maxtem.ToString("F2") + "C";
                            i++;
                            shistrings[i] = ts.Avgtem.ToString("F2") + "C";
                            i++;
                            shistrings[i] = ts.Mintem.ToString("F2") + "C";
                            i++;
                        }
                    }
                    else
                    {
                        if (ts.ProbeUserName == null)
                            shistrings[i] = ts.Tantouname;
                        else
                            shistrings[i] = ts.ProbeUserName;
                        i++;
                        shistrings[i] = "error  ";
                        i++;
                        shistrings[i] = "error  ";
                        i++;
                        shistrings[i] = "error  ";
                        i++;
                        shistrings[i] = "error  ";
                        i++;
                    }
                    if (ts.TantouType == "SH10")
                    {
                        if (ts.Hum!=null && ts.Hum >= 1 && ts.Hum < 100)
                        {
                            ts.Maxhum = ts.Maxhum < ts.Hum.Value ? ts.Hum.Value : ts.Maxhum;
                            ts.Minhum = ts.Minhum > ts.Hum.Value ? ts.Hum.Value : ts.Minhum;
                            // The humidity average divides by Avgcount, the temperature sample
                            // count, which rises only on valid temperature readings.
                            ts.Avghum = (ts.Hum.Value - ts.Avghum) / ts.Avgcount + ts.Avghum;
                            shistrings[i] = ts.Hum.Value.ToString("F2");
                            i++;
                            shistrings[i] = ts.Maxhum.ToString("F2");
                            i++;
                            shistrings[i] = ts.Avghum.ToString("F2");
                            i++;
                            shistrings[i] = ts.Minhum.ToString("F2");
                            i++;
                        }
                        else
                        {
                            shistrings[i] = "error";
                            i++;
                            shistrings[i] = "error";
                            i++;
                            shistrings[i] = "error";
                            i++;
                            shistrings[i] = "error";
                            i++;
                        }
                    }
                    counts++;
                }
            }
            //求出最大值最小值
            foreach (TantouModel ts in device.Tantoulist)
            {
                // Device-wide extremes, with 0 treated as unset: the first probe's value is taken,
                // then widened by the others, so probe maxima of 30 and 25 leave Maxtem at 30.
                // Nothing here resets them, so they only widen over time; Bindcur uses them for
                // the axis range.
                if (device.Maxtem == 0)
                {
                    device.Maxtem = ts.Maxtem;
                }
                if (device.Mintem == 0)
                {
                    device.Mintem = ts.Mintem;
                }
                if (device.Maxtem < ts.Maxtem)
                {
                    device.Maxtem = ts.Maxtem;
                }
                if (device.Mintem > ts.Mintem)
                {
                    device.Mintem = ts.Mintem;
                }
            }
            // A form whose Tag is not 0 is not redrawn; NewLoadShi creates every form with Tag 0.
            if (Convert.ToInt32(shiform.Tag) != 0)
            {
                return;
            }
            if (shirtxt != null && device.Tantoulist.Count != 0)
            {
                newchangRtext characRtexts = new newchangRtext(newRtext);
                // BeginInvoke queues the text update on the UI thread and returns at once, so the
                // polling thread does not wait for the redraw.
                BeginInvoke(characRtexts, new object[] { shirtxt, shistrings, device.Sht10Count });
            }
        }

        /// <summary>
        /// 实时界面
        /// </summary>
        /// <param name="device"></param>
        public void NewLoadShi(DeviceModel device)
        {
            // Builds the per-device real-time form without showing it; the device's menu entry
            // created below shows it through shi_onclick. The Name is the device IP, and every
            // lookup in LogForm.shilist depends on that.
            Form form = new Form();
            form.Name = device.Ip;
            if (device.DeviceName == null)
                form.Text = device.Ip + " Real-time";
            else
                form.Text = device.DeviceName + "(" + device.Ip + ") Real-time";
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.FormBorderStyle = FormBorderStyle.Fixed3D;
            // Devices with SH10 probes get 10 extra pixels of width for the humidity columns.
            form.Width = 753;
            if (device.Sht10Count > 0)
                form.Width = 753+10;
            try
            {
                // A missing or unreadable icon file is ignored, and the default icon stays.
                form.Icon = new System.Drawing.Icon(Application.StartupPath + "/evleno.ico");
            }
            catch (Exception)
            {
            }
            GroupBox gb = new GroupBox();
            gb.Name = "gbshi";
            gb.Location = new System.Drawing.Point(2, 2);
            gb.Size = new Size(740, 350);
            if (device.Sht10Count > 0)
                gb.Size = new Size(740+10, 350);

            gb.Text = "Real-time Data";
            Panel panel = new Panel();
            // The names pl, gbstate, gbkongzhi, colse, open, RelayValues and the three value
            // labels are the keys NewBindShi passes to Controls.Find.
            panel.Name = "pl";
            panel.Size = new Size(740, 120);
            panel.Location = new Point(2, gb.Height + 2);
            panel.BorderStyle = BorderStyle.FixedSingle;

            Label Relay = new Label();
            Relay.Name = "Relay";
            Relay.Text = "INPUT_Status:";
            Relay.Font = new Font("Arial Black", 10);
            Relay.Location = new Point(140, 20);
            Relay.AutoSize = true;
            Label RelayValues = new Label();
            RelayValues.Name = "RelayValues";
            RelayValues.Text = "Data Load...";
            RelayValues.Font = new Font("Arial Black", 10);
            RelayValues.Location = new Point(170 + Relay.Width, 20);
            RelayValues.AutoSize = true;
            RelayValues.ForeColor = Color.Red;

            RadioButton btncolse = new RadioButton();
            btncolse.Text = "Colse";
            btncolse.Name = "colse";
            // Tag carries the IP so the click handler can look up the device model when the radio
            // button is clicked.
            btncolse.Tag = device.Ip;
            btncolse.Font = new Font("Arial Black", 10);
            btncolse.Location = new Point(20, 20);
            btncolse.Checked = true;
            btncolse.Click += new EventHandler(btncolse_onclick);

            RadioButton btnopen = new RadioButton();
            btnopen.Text = "Open";
            btnopen.Name = "open";
            btnopen.Tag = device.Ip;
            btnopen.Font = new Font("Arial Black", 10);
            btnopen.Location = new Point(20 + btncolse.Width, 20);
            btnopen.Click += new EventHandler(btnopen_onclick);

            Label lblkongzhi = new Label();
            lblkongzhi.Name = "konzhi";
            lblkongzhi.Text = "Control Relay Is:";
            lblkongzhi.Font = new Font("Arial Black", 10);
            lblkongzhi.AutoSize = true;
            lblkongzhi.Location = new Point(140, 100);
            Label lblkongzhivalue = new Label();
            lblkongzhivalue.Name = "lblkongzhivalue";
            lblkongzhivalue.Text = "Data Load...";
            lblkongzhivalue.AutoSize = true;
            lblkongzhivalue.ForeColor = Color.Red;
            lblkongzhivalue.Location = new Point(140 + lblkongzhi.Width + 33, 100);
            lblkongzhivalue.Font = new Font("Arial Black", 10);

            Label lblbaojin = new Label();
            lblbaojin.Name = "lblbaojin";
            lblbaojin.Text = "Temperature Alarm:";
            lblbaojin.AutoSize = true;
            lblbaojin.Font = new Font("Arial Black", 10);
            lblbaojin.Location = new Point(140, 100 + lblkongzhi.Height + 2);
            Label lblbaojinvalue = new Label();
            lblbaojinvalue.Name = "lblbaojinvalue";
            lblbaojinvalue.Text = "Data Load...";
            lblbaojinvalue.ForeColor = Color.Red;
            lblbaojinvalue.AutoSize = true;
            lblbaojinvalue.Font = new Font("Arial Black", 10);
            lblbaojinvalue.Location = new Point(140 + lblbaojin.Width + 100, 100 + lblkongzhi.Height + 2);

            Label lblchizhi = new Label();
            lblchizhi.Name = "lblchizhi";
            lblchizhi.AutoSize = true;
            lblchizhi.Text = "Hysteresis Temperature:";
            lblchizhi.Font = new Font("Arial Black", 10);
            lblchizhi.Location = new Point(140, 100 + lblkongzhi.Height + lblbaojin.Height + 2);
            Label lblchizhivalue = new Label();
            lblchizhivalue.Name = "lblchizhivalue";
            lblchizhivalue.Text = "Data Load...";
            lblchizhivalue.AutoSize = true;
            lblchizhivalue.ForeColor = Color.Red;
            lblchizhivalue.Font = new Font("Arial Black", 10);
            lblchizhivalue.Location = new Point(140 + lblchizhi.Width + 100, 100 + lblkongzhi.Height + lblbaojin.Height + 2);

            GroupBox gbstate = new GroupBox();
            gbstate.Name = "gbstate";
            gbstate.Text = "Relay/Input State";
            gbstate.Size = new Size(370, 100);
            gbstate.Location = new Point(2, 8);
            GroupBox gbkongzhi = new GroupBox();
            gbkongzhi.Name = "gbkongzhi";
            gbkongzhi.Text = "Relay Control";
            gbkongzhi.Size = new Size(350, 100);
            gbkongzhi.Location = new Point(gbstate.Width + 15, 8);

            RichTextBox shirtxt = new RichTextBox();
            shirtxt.Font = new Font("Tahoma", 14);
            shirtxt.Name = "tich";
            shirtxt.ForeColor = Color.Blue;
            shirtxt.Size = new Size(730, 333);
            if (device.Sht10Count > 0)
                shirtxt.Size = new Size(740, 333);
            shirtxt.Location = new Point(5, 15);
            shirtxt.Enabled = true;
            shirtxt.ReadOnly = true;
            shirtxt.Text = "Data Load....";

            // The menu item is named by IP; shi_onclick matches this name against form names to
            // choose the form to show.
            ToolStripItem jack = tsmshi.DropDownItems.Add(device.Ip, null, new EventHandler(shi_onclick));
            jack.Name = device.Ip;
            if (device.DeviceName == null)
            {
                jack.Text = device.Ip;
            }
            else
            {
                jack.Text = device.DeviceName + "(" + device.Ip + ")";
            }

            // Only B and D devices get the relay panel. The positions set above are replaced by a
            // layout inside the two group boxes, and the form is made taller.
            if (device.Type == "B" || device.Type == "D")
            {
                Relay.Location = new Point(15, btncolse.Height + 35);
                RelayValues.Location = new Point(40 + Relay.Width, btncolse.Height + 35);
                if (device.InRelayStatus == 0)
                {
                    btncolse.Checked = true;
                }
                if (device.InRelayStatus == 1)
                {
                    btnopen.Checked = true;
                }
                lblchizhi.Focus();
                gbstate.Controls.Add(btncolse);
                gbstate.Controls.Add(btnopen);
                gbstate.Controls.Add(Relay);
                gbstate.Controls.Add(RelayValues);
                lblkongzhi.Location = new Point(5, 20);
                lblkongzhivalue.Location = new Point(40 + lblkongzhi.Width, 20);
                lblbaojin.Location = new Point(5, 20 + lblkongzhi.Height);
                lblbaojinvalue.Location = new Point(60 + lblbaojin.Width, 20 + lblkongzhi.Height);
                lblchizhi.Location = new Point(5, 20 + lblkongzhi.Height + lblbaojin.Height);
                lblchizhivalue.Location = new Point(100 + lblchizhi.Width, 20 + lblkongzhi.Height + lblbaojin.Height);

                gbkongzhi.Controls.Add(lblkongzhi);
                gbkongzhi.Controls.Add(lblkongzhivalue);
                gbkongzhi.Controls.Add(lblbaojin);
                gbkongzhi.Controls.Add(lblbaojinvalue);
                gbkongzhi.Controls.Add(lblchizhi);
                gbkongzhi.Controls.Add(lblchizhivalue);
                panel.Controls.Add(gbstate);
                panel.Controls.Add(gbkongzhi);
                form.Controls.Add(panel);
                form.Height = 505;
            }
            else
            {
                form.Height = 400;
            }
            gb.Controls.Add(shirtxt);
            form.Controls.Add(gb);
            // realTemp_FormClosing turns closing into hiding, so the form and its controls remain
            // available to the bind methods.
            form.FormClosing += new FormClosingEventHandler(realTemp_FormClosing);
            form.MdiParent = this;
            // Tag 0 marks the form as active for updates; the bind methods skip forms with any
            // other Tag.
            form.Tag = 0;
            LogForm.shilist.Add(form);
        }
        /// <summary>
        /// 实时界面加载log界面
        /// </summary>
        /// <param name="device"></param>
        public void LoadLog(DeviceModel device)
        {
            //窗体有关内容
            Form form = new Form();
            // Builds the per-device log form. Its grid is named gv, and BindLog, WriteLogFile and
            // UpdateFormText look it up by that name.
            form.Name = device.Ip;
            if (device.DeviceName == null)
                form.Text = device.Ip + " Log";
            else
                form.Text = device.DeviceName + "(" + device.Ip + ") Log";
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.FormBorderStyle = FormBorderStyle.Fixed3D;
            try
            {
                form.Icon = new System.Drawing.Icon(Application.StartupPath + "/evleno.ico");
            }
            catch (Exception)
            {
            }
            DataGridView gv = new DataGridView();
            gv.Name = "gv";
            gv.Dock = DockStyle.Fill;
            // The first two columns hold the running number and the time; probe columns follow
            // from index 2, which is where BindLog starts writing.
            gv.Columns.Add("NO", "NO");
            gv.Columns.Add("time", "time");
            gv.Columns[0].Width = 49;
            gv.Columns[1].Width = 115;
            gv.BackgroundColor = Color.White;
            gv.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            gv.MultiSelect = false;
            if (device.Tantoulist != null)
            {
                foreach (TantouModel ts in device.Tantoulist)
                {
                    var column = 0;
                    // Without SH10 probes, each probe gets one column named by its TantouId. With
                    // them, every probe gets TantouId-Temp and TantouId-Hum columns, matching the
                    // two values per probe that BindLog writes, so two probes give six columns in
                    // all.
                    if (device.Sht10Count == 0)
                    {
                        if (ts.ProbeUserName == null)
                            column = gv.Columns.Add(ts.TantouId, ts.Tantouname);
                        else
                            column = gv.Columns.Add(ts.TantouId, ts.ProbeUserName);
                    }
                    else
                    {
                        if (ts.ProbeUserName == null)
                        {
                            column = gv.Columns.Add(ts.TantouId + "-Temp", ts.Tantouname + "-Temp");
                            column = gv.Columns.Add(ts.TantouId + "-Hum", ts.Tantouname + "-Hum");
                        }
                        else
                        {
                            column = gv.Columns.Add(ts.TantouId + "-Temp", ts.ProbeUserName + "-Temp");
                            column = gv.Columns.Add(ts.TantouId + "-Hum", ts.ProbeUserName + "-Hum");
                        }
                    }

                    // column holds the index of the last column added, so with humidity only the
                    // -Hum column gets the width of 74.
                    gv.Columns[column].Width = 74;
                }
            }
            form.Controls.Add(gv);

            //日志记录下拉框有关
            ToolStripItem jack = tsmlogin.DropDownItems.Add(device.Ip, null, new EventHandler(log_onclick));
            // Named by IP so log_onclick can find the matching form.
            jack.Name = device.Ip;
            if (device.DeviceName == null)
            {
                jack.Text = device.Ip;
            }
            else
            {
                jack.Text = device.DeviceName + "(" + device.Ip + ")";
            }

            //添加MDI

            form.MdiParent = this;
            form.Width = 800;
            form.Height = 400;
            form.FormClosing += new FormClosingEventHandler(realTemp_FormClosing); ;
            form.Tag = 0;
            LogForm.loglist.Add(form);
        }

        /// <summary>
        /// 加载实时曲线
        /// </summary>
        public void Loadcur(DeviceModel device)
        {
            // Builds the per-device curve form with a TeeChart ActiveX chart named Curve, plus a
            // second chart named CurveHum for devices with SH10 probes; Bindcur finds both by
            // these names.
            Form curform = new Form();
            if (device.DeviceName == null)
                curform.Text = device.Ip + " Curve";
            else
                curform.Text = device.DeviceName + "(" + device.Ip + ") Curve";
            curform.Name = device.Ip;
            curform.FormBorderStyle = FormBorderStyle.Fixed3D;
            curform.MinimizeBox = false;
            curform.MaximizeBox = false;
            curform.Size = new Size(800, 460);
            curform.StartPosition = FormStartPosition.Manual;
            curform.Location = new System.Drawing.Point(10, 10);
            try
            {
                curform.Icon = new System.Drawing.Icon(Application.StartupPath + "/evleno.ico");
            }
            catch (Exception)
            {
            }

            ToolStripItem jack = tsmcurr.DropDownItems.Add(device.Ip, null, new EventHandler(cur_onclick));
            jack.Name = device.Ip;
            if (device.DeviceName == null)
            {
                jack.Text = device.Ip;
            }
            else
            {
                jack.Text = device.DeviceName + "(" + device.Ip + ")";
            }

            AxTChart Curve = new AxTChart();
            Curve.Name = "Curve";
            Curve.Size = new Size(750, 400);
            Curve.Location = new Point(20, 10);
            AxTChart CurveHum = null;
            if (device.Sht10Count > 0)
            {
                Curve.Size = new Size(750, 295);
                CurveHum = new AxTChart();
                CurveHum.Name = "CurveHum";
                CurveHum.Size = new Size(750, 295);
                CurveHum.Location = new Point(20,Curve.Height+5);

                curform.Size = new Size(800, 620);
            }
            // BeginInit and EndInit bracket the ActiveX control's creation. If creation throws,
            // the charts are removed and loadbl is set, so the error message appears only once and
            // no device gets curves.
            try
            {
                ((System.ComponentModel.ISupportInitialize)(Curve)).BeginInit();
                curform.Controls.Add(Curve);
                ((System.ComponentModel.ISupportInitialize)(Curve)).EndInit();
                if (device.Sht10Count > 0)
                {
                    ((System.ComponentModel.ISupportInitialize)(CurveHum)).BeginInit();
                    curform.Controls.Add(CurveHum);
                    ((System.ComponentModel.ISupportInitialize)(CurveHum)).EndInit();
                }
            }
            catch (Exception)
            {
                curform.Controls.Clear();
                if (!loadbl)
                {
                    if (Properties.Settings.Default.Language)
                        MessageBox.Show("Load curve error, please re-install the software, or can not display the curve.");
                    else
                        MessageBox.Show("加载曲线出错,请重新装该软件,否则不能显示曲线。");
                    loadbl = true;
                }

            }
            if (!loadbl)
            {
                int temnum;
                if (device.Tantoulist != null)
                {
                    foreach (TantouModel ts in device.Tantoulist)
                    {
                        // One fast-line series per probe. LabelsSource stores the TantouId, so
                        // Bindcur and UpdateFormText match series to probes by that key rather
                        // than by series order.
                        temnum = Curve.AddSeries(TeeChart.ESeriesClass.scFastLine);
                        if (ts.ProbeUserName == null)
                            Curve.Series(temnum).Title = ts.Tantouname;
                        else
                            Curve.Series(temnum).Title = ts.ProbeUserName;

                        Curve.Series(temnum).LabelsSource = ts.TantouId;
                        if (device.Sht10Count > 0)
                        {
                            int humnum = CurveHum.AddSeries(TeeChart.ESeriesClass.scFastLine);
                            if (ts.ProbeUserName == null)
                            {
                                CurveHum.Series(humnum).Title = ts.Tantouname;
                            }
                            CurveHum.Series(temnum).LabelsSource = ts.TantouId;
                        }
                    }
                }
                else
                {
                    return;
                }
                // Both charts get a gray panel, a visible header, a legend with check boxes and a
                // 3D view.
                Curve.Panel.Color = 0xCCCCCC;
                Curve.Header.Visible = true;
                Curve.Legend.CheckBoxes = true;
                Curve.Legend.Visible = true;
                Curve.Aspect.View3D = true;
                Curve.Header.Text[0] = "Real-time Temp";
                if (device.Sht10Count > 0)
                {
                    CurveHum.Panel.Color = 0xCCCCCC;
                    CurveHum.Header.Visible = true;
                    CurveHum.Legend.CheckBoxes = true;
                    CurveHum.Legend.Visible = true;
                    CurveHum.Aspect.View3D = true;
                    CurveHum.Header.Text[0] = "Real-time Hum";
                }
            }
            else
            {
                // With loadbl set, the form shows an explanatory label instead of a chart, in the
                // interface language.
                Label lbl = new Label();
                string str = "";
                if (Properties.Settings.Default.Language)
                {
                    str = "Load curve error, please re-install the software, or can not display the curve.";
                    lbl.Location = new Point(50, 200);
                }
                else
                {
                    str = "加载曲线出错，请重新装该软件，否则不能显示曲线。";
                    lbl.Location = new Point(230, 200);
                }
                lbl.Font = new Font("宋体", 10.7f);
                lbl.Text = str;
                lbl.AutoSize = true;
                curform.Controls.Add(lbl);
            }
            curform.MdiParent = this;
            curform.FormClosing += new FormClosingEventHandler(realTemp_FormClosing);
            curform.Tag = 0;
            // Added to LogForm.curlist, which cur_onclick and Bindcur search by IP.
            LogForm.curlist.Add(curform);
        }

        /// <summary>
        /// 实时界面
        /// </summary>
        /// <param name="device"></param>
        public void LoadShi(DeviceModel device)
        {
            //窗体有关内容
            Form form = new Form();
            // Builds the older real-time layout that BindShi reads: gbshi holds a text box, plus a
            // panel for B devices, and gbtongji holds a four-column statistics grid.
            form.Name = device.Ip;
            form.Text = device.Ip + "RealTime";
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.FormBorderStyle = FormBorderStyle.Fixed3D;
            try
            {
                // Uses the icon field instead of loading the icon file.
                form.Icon = icon;
            }
            catch (Exception)
            {
            }
            bool jk = false;
            Panel panel = null;
            GroupBox shigb = new GroupBox();
            shigb.Name = "gbshi";
            shigb.Size = new Size(750, 340);
            GroupBox gbtongji = new GroupBox();
            gbtongji.Name = "gbtongji";
            gbtongji.Size = new Size(750, 270);

            DataGridView gvcount = new DataGridView();
            gvcount.BackgroundColor = Color.White;
            gvcount.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            gvcount.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gvcount.MultiSelect = false;

            RichTextBox shirtxt = new RichTextBox();
            shirtxt.Font = new Font("Tahoma", 14);
            shirtxt.Name = "tich";
            shirtxt.ForeColor = Color.Blue;
            shirtxt.Size = new Size(300, 320);
            shirtxt.Location = new Point(30, 15);
            shirtxt.Enabled = true;
            shirtxt.ReadOnly = true;
            shirtxt.Text = "Data Load....";



            gvcount.Name = "gvcount";
            gvcount.Columns.Add("probe", "probe");
            gvcount.Columns.Add("maxtem", "maxtem");
            gvcount.Columns.Add("avgtem", "avgtem");
            gvcount.Columns.Add("mintem", "mintem");
            gvcount.Columns[0].Width = 160;
            gvcount.Columns[1].Width = 160;
            gvcount.Columns[2].Width = 160;
            gvcount.Columns[3].Width = 160;
            gvcount.DefaultCellStyle.Font = new Font("Tahoma", 14);

            ToolStripItem jack = tsmshi.DropDownItems.Add(device.Ip, null, new EventHandler(shi_onclick));
            // Only B devices get the relay panel. Because the panel is added to gbshi before the
            // text box, BindShi reads the text box at Controls[1] for B devices and at Controls[0]
            // otherwise.
            if (device.Type == "B")
            {
                jk = true;
                panel = new Panel();
                panel.Size = new Size(410, 320);
                panel.Location = new Point(35 + shirtxt.Width, 10);
                panel.Name = "panel";
                Label Relay = new Label();
                Relay.Name = "Relay";
                Relay.Text = "INPUT_Status:";
                Relay.Font = new Font("Arial Black", 10);
                Relay.Location = new Point(20, 20);
                Relay.AutoSize = true;
                Label RelayValues = new Label();
                RelayValues.Name = "RelayValues";
                RelayValues.Text = "Data Load...";
                RelayValues.Font = new Font("Arial Black", 10);
                RelayValues.Location = new Point(42 + Relay.Width, 20);
                RelayValues.AutoSize = true;
                RelayValues.ForeColor = Color.Red;

                Label InputIO = new Label();
                InputIO.Name = "InputIO";
                InputIO.Text = "InRelay_Status:";
                InputIO.Font = new Font("Arial Black", 10);
                InputIO.Location = new Point(20, 60);
                InputIO.AutoSize = true;
                Label InputIOValues = new Label();
                InputIOValues.Name = "InputIOValues";
                InputIOValues.Text = "Data Load...";
                InputIOValues.Font = new Font("Arial Black", 10);
                InputIOValues.Location = new Point(43 + InputIO.Width, 60);
                InputIOValues.ForeColor = Color.Red;
                InputIOValues.AutoSize = true;

                Button btncolse = new Button();
                btncolse.Text = "关闭内部继电器";
                btncolse.AutoSize = true;
                btncolse.Height = 30;
                btncolse.Tag = device.Ip;
                btncolse.Location = new Point(250, 20);
                btncolse.Click += new EventHandler(btncolse_onclick);

                Button btnopen = new Button();
                btnopen.Text = "打开内容继电器";
                btnopen.Location = new Point(250, 55);
                btnopen.AutoSize = true;
                btnopen.Height = 30;
                btnopen.Tag = device.Ip;
                btnopen.Click += new EventHandler(btnopen_onclick);
                panel.Controls.Add(btncolse);
                panel.Controls.Add(btnopen);
                panel.Controls.Add(InputIO);
                panel.Controls.Add(InputIOValues);
                panel.Controls.Add(Relay);
                panel.Controls.Add(RelayValues);

            }
            if (jk)
            {
                shigb.Location = new Point(5, 5);
                gbtongji.Location = new Point(5, shigb.Height + 5);
                shigb.Controls.Add(panel);
            }
            else
            {
                shigb.Location = new Point(5, 5);
                gbtongji.Location = new Point(5, shigb.Height + 5);
            }
            gvcount.Size = new Size(700, 250);
            gvcount.Location = new Point(25, 16);

            shigb.Text = "实时温度";
            gbtongji.Text = "温度统计";
            shigb.Controls.Add(shirtxt);
            gbtongji.Controls.Add(gvcount);
            form.Controls.Add(shigb);
            form.Controls.Add(gbtongji);
            form.Width = 780;
            // The first grid row holds a placeholder until data arrives.
            gvcount.Rows[0].Cells[0].Value = "Data Load...";
            gvcount.Rows[0].Cells[1].Value = "Data Load...";
            gvcount.Rows[0].Cells[2].Value = "Data Load...";
            gvcount.Rows[0].Cells[3].Value = "Data Load...";
            if (jk)
            {
                form.Height = 660;
            }
            else
            {
                form.Height = 660;
            }
            form.FormClosing += new FormClosingEventHandler(realTemp_FormClosing);
            form.MdiParent = this;
            form.Tag = 0;
            LogForm.shilist.Add(form);
        }

        /// <summary>
        /// The clicked menu item's Name is the device IP. The matching curve form is moved to the
        /// top-left corner and shown, and TopMost is cleared on all the others.
        /// </summary>
        public void cur_onclick(object sender, EventArgs e)
        {
            ToolStripMenuItem tstm = (ToolStripMenuItem)sender;
            foreach (Form fs in LogForm.curlist)
            {
                if (tstm.Name == fs.Name)
                {
                    fs.Select();
                    fs.Location = new Point(0, 0);
                    fs.Show();
                }
                else
                {
                    fs.TopMost = false;
                }
            }
        }

        /// <summary>
        /// Same as cur_onclick, for the real-time forms in LogForm.shilist.
        /// </summary>
        public void shi_onclick(object sender, EventArgs e)
        {
            ToolStripMenuItem tstm = (ToolStripMenuItem)sender;
            foreach (Form fs in LogForm.shilist)
            {
                if (tstm.Name == fs.Name)
                {
                    fs.Location = new Point(0, 0);
                    fs.Select();
                    fs.Show();
                }
                else
                {
                    fs.TopMost = false;
                }
            }
        }

        /// <summary>
        /// Same as cur_onclick, for the log forms in LogForm.loglist.
        /// </summary>
        public void log_onclick(object sender, EventArgs e)
        {
            ToolStripMenuItem tstm = (ToolStripMenuItem)sender;
            foreach (Form fs in LogForm.loglist)
            {
                if (tstm.Name == fs.Name)
                {
                    fs.Select();
                    fs.Location = new Point(0, 0);
                    fs.Show();
                }
                else
                {
                    fs.TopMost = false;
                }
            }
        }
        /// <summary>
        /// 打开继电器
        /// </summary>
        public void btnopen_onclick(object sender, EventArgs e)
        {
            DialogResult res;
            // The sender is the Open radio button of a real-time form; its Tag holds the IP that
            // NewLoadShi set.
            RadioButton btn = (RadioButton)sender;
            // The radio button's Checked state before the prompt is kept so it can be restored on
            // cancel or failure.
            bool bl = btn.Checked;
            DeviceModel device = IpDAL.GetDeviceModelByIp(btn.Tag.ToString());
            bool timerRunning = false;
            // Polling is paused before the relay command, and timerRunning records whether to
            // resume it afterwards.
            if (RealTempTimer.Enabled)
            {
                timerRunning = true;
                RealTempTimer.Enabled = false;
            }
            // The current poll thread, which may be reading any device, is aborted before the
            // command is sent.
            if (thread != null)
            {
                thread.Abort();
            }
            Thread.Sleep(200);
            if (Properties.Settings.Default.Language)
            {
                res = MessageBox.Show("open the relay?", "Open tips", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
            else
                res = MessageBox.Show("要打开继电器吗？", "打开提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (res == DialogResult.OK)
            {
                // Channljidianstate with 1 sends the open command; its boolean result decides
                // between the success and failure messages.
                if (IpDAL.Channljidianstate(device, 1))
                {
                    btn.Checked = true;
                    if (Properties.Settings.Default.Language)
                        MessageBox.Show("open succeed");
                    else
                        MessageBox.Show("打开成功");
                }
                else
                {
                    btn.Checked = bl;
                    if (Properties.Settings.Default.Language)
                        MessageBox.Show("open fail");
                    else
                        MessageBox.Show("打开失败");
                }
            }
            else
            {
                btn.Checked = bl;
            }
            // Polling resumes only if it was running when the button was clicked.
            if (timerRunning) RealTempTimer.Enabled = true;
        }
        /// <summary>
        /// 关闭继电器
        /// </summary>
        private void btncolse_onclick(object sender, EventArgs e)
        {
            // Mirror of btnopen_onclick for the Close radio button; it sends state 0 with the same
            // pause, prompt and restore steps.
            DialogResult res;
            RadioButton btn = (RadioButton)sender;
            bool bl = btn.Checked;
            DeviceModel device = IpDAL.GetDeviceModelByIp(btn.Tag.ToString());
            bool timerRunning = false;
            if (RealTempTimer.Enabled)
            {
                timerRunning = true;
                RealTempTimer.Enabled = false;
            }
            if (thread != null)
            {
                thread.Abort();
            }
            Thread.Sleep(200);
            if (Properties.Settings.Default.Language)
            {
                res = MessageBox.Show("Close the relay?", "close tips", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
            else
            {
                res = MessageBox.Show("要关闭继电器吗？", "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
            if (res == DialogResult.OK)
            {
                if (IpDAL.Channljidianstate(device, 0))
                {
                    btn.Checked = true;
                    if (Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("colse succeed");
                    }
                    else
                        MessageBox.Show("关闭成功");
                }
                else
                {
                    btn.Checked = bl;
                    if (Properties.Settings.Default.Language)
                        MessageBox.Show("colse fail");
                    else
                        MessageBox.Show("关闭失败");
                }
            }
            else
            {
                btn.Checked = bl;
            }
            if (timerRunning) RealTempTimer.Enabled = true;
        }
        /// <summary>
        /// Tree node currently highlighted; SelectNode resets it to white before highlighting the
        /// next one.
        /// </summary>
        public static TreeNode node = null;
        /// <summary>
        /// 改变TreeView
        /// </summary>
        public void SelectNode(int index)
        {
            // Runs on the UI thread through Invoke from bintem. Highlights the tree node of the
            // device at index, found by its IP as the node Name under the root node.
            DeviceModel device = null;
            try
            {
                if (node != null)
                    node.BackColor = Color.White;
                device = ArryModel.devicelist[index];
                TreeNode [] Node = treeView1.Nodes[0].Nodes.Find(device.Ip,false);
                Node[0].BackColor = Color.SkyBlue;
                node = Node[0];
                
                
                // In the shared grid, the previous device's rows return to white, undoing the pink
                // set by ReadTempChangColor. For index 0 the previous device is the last one,
                // matching the wrap in bintem: with three devices, polling index 0 clears the rows
                // of index 2.
                if (Properties.Settings.Default.IsOneForm)
                {
                    int Previous = index - 1;//上一个IP索引;
                    if (index != 0)
                    {
                        DeviceModel Predevice = ArryModel.devicelist[Previous];//上一个设备对象
                        if (Predevice.Tantoulist.Count == 0)
                        {
                            // A device without probes has a single row keyed by its IP; otherwise
                            // each row is keyed IP:Tantouname.
                            ArryModel.gvrows[Predevice.Ip].DefaultCellStyle.BackColor = Color.White;
                        }
                        else
                        {
                            foreach (TantouModel ss in Predevice.Tantoulist)
                            {
                                string Previouskey = Predevice.Ip + ":" + ss.Tantouname;
                                ArryModel.gvrows[Previouskey].DefaultCellStyle.BackColor = Color.White;
                            }
                        }
                    }
                    else {
                        int mindex = ArryModel.devicelist.Count - 1;//上一个IP索引;
                        DeviceModel Predevice = ArryModel.devicelist[mindex];//上一个设备对象
                        if (Predevice.Tantoulist.Count == 0)
                        {
                            ArryModel.gvrows[Predevice.Ip].DefaultCellStyle.BackColor = Color.White;
                        }
                        else
                        {
                            foreach (TantouModel ss in Predevice.Tantoulist)
                            {
                                string Previouskey = Predevice.Ip + ":" + ss.Tantouname;
                                ArryModel.gvrows[Previouskey].DefaultCellStyle.BackColor = Color.White;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A lookup failure, such as a missing tree node for the IP, is shown in the
                // message box, and the poll continues.
                setvalue(" ", ex.Message);
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void realTemp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing a per-device form only hides it. The close is cancelled, so the form, its
            // controls and its list entry remain for later updates.
            Form fs = (Form)sender;
            fs.Hide();
            e.Cancel = true;
        }

        public void SetConntionCount(int conncount, int truecount)
        {
            // Success rate in percent from the IpDAL counters: 45 successes out of 50 attempts
            // shows 90.00. The division is done in double, so zero attempts gives NaN instead of
            // an exception.
            double total = conncount;
            double succeed = truecount;
            double shen = succeed / total;
            shen *= 100;
           lblintervalue.Text= shen.ToString("F2");
        }

        private void RealTempTimer_Tick(object sender, EventArgs e)
        {
            // With no devices, polling stops, both buttons are disabled, and the user is told to
            // search again.
            if (ArryModel.devicelist.Count == 0)
            {
                RealTempTimer.Enabled = false;
                btnStart.Enabled = false;
                btnStop.Enabled = false;
                if (Properties.Settings.Default.Language)
                {
                    MessageBox.Show("No device found!\nPlease check device IP,Search IP range,network connection,or search again");
                }
                else
                    MessageBox.Show("无设备请检查设备和网络，或者重新搜索.");
            }
            else
            {
                // A new poll thread starts only after the previous one has finished, so polls
                // never overlap and a tick that arrives during a poll is skipped. Each thread
                // handles one device, so with a 5 s interval and three devices each device is read
                // about every 15 s.
                if (thread != null)
                {
                    if (!thread.IsAlive)
                    {
                        //启动线程
                        thread = new Thread(bintem);
                        // The thread is a background thread, so it does not keep the process
                        // alive.
                        thread.Priority = ThreadPriority.Highest;
                        thread.IsBackground = true;
                        thread.Start();
                    }
                }
                else
                {
                    //启动线程
                    thread = new Thread(bintem);
                    thread.Priority = ThreadPriority.Highest;
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        public void getRelayInfo(DeviceModel device)
        {
            // Automatic relay control for B and D devices, driven by settings. Only the probe
            // whose Tantouname equals kongzhitantou counts, and nothing happens unless both limits
            // are set.
            if (string.IsNullOrEmpty(Properties.Settings.Default.kongzhitantou))
                return;
            foreach (TantouModel ts in device.Tantoulist)
            {
                //判断是否为控制探头
                if (ts.Tantouname == Properties.Settings.Default.kongzhitantou)
                {
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.chizhitemp) && !string.IsNullOrEmpty(Properties.Settings.Default.paojintemp))
                    {
                        // The limits are parsed on every poll; a non-numeric value throws into
                        // bintem's handler.
                        double pao = Convert.ToDouble(Properties.Settings.Default.paojintemp);
                        double chi = Convert.ToDouble(Properties.Settings.Default.chizhitemp);
                        // Hysteresis: with paojintemp 30 and chizhitemp 25, a reading of 31
                        // switches the relay on when it is off, 27 changes nothing, and 24
                        // switches it off when it is on. The new state is recorded in InPutStatus.
                        if (ts.Tem >= pao)
                        {
                            if (device.InRelayStatus == 0)
                            {
                                IpDAL.Channljidianstate(device, 1);
                                device.InPutStatus = 1;
                            }
                        }
                        else if (ts.Tem < chi)
                        {
                            if (device.InRelayStatus == 1)
                            {
                                IpDAL.Channljidianstate(device, 0);
                                device.InPutStatus = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Body of the poll thread. It reads one device, routes the readings to the views enabled
        /// in settings, and advances deviceindex for the next tick.
        /// </summary>
        public void bintem()
        {
            // The wrap check runs first because DeleteDevice can shrink the list between polls.
            if (deviceindex >= ArryModel.devicelist.Count)
            {
                deviceindex = 0;
            }
            SelNode sel = new SelNode(SelectNode);
            // Invoke waits until the tree highlight has finished on the UI thread before the read
            // starts.
            this.Invoke(sel, new object[] { deviceindex });
            string msg = "";
            DeviceModel device = null;
            try
            {
                // GetTem fills the device's probe readings and, on a network failure, writes an
                // error text into msg; an empty msg means the read succeeded.
                device = ArryModel.devicelist[deviceindex];

                //获取温度
                IpDAL.GetTem(device, ref msg);
                if (device.Type == "B" || device.Type == "D")
                    getRelayInfo(device);
                labelText lblt = new labelText(SetConntionCount);
                // Updates the success-rate label from IpDAL's running counters.
                this.Invoke(lblt, IpDAL.conncount, IpDAL.truecount);
                if (msg != "")//网络错误
                {
                    // On a failed read, the shared grid rows are marked off line only when both
                    // the real-time display and the shared grid are enabled.
                    if (Properties.Settings.Default.RealtimedataModel)
                    {
                        if (Properties.Settings.Default.IsOneForm)
                        {
                            this.Invoke(new Action<DeviceModel>(SetDeviceoffText), device);
                        }
                    }
                    //设置通讯文本
                    set setmsgText = new set(setvalue);
                    // The message names the device by its name when it has one, and by IP
                    // otherwise.
                    if (device.DeviceName == null || device.DeviceName == "")
                    {
                        this.Invoke(setmsgText, device.Ip, "Network connection fails the system will try to connect again...");
                    }
                    else
                    {
                        this.Invoke(setmsgText, device.DeviceName, "Network connection fails the system will try to connect again...");
                    }
                    deviceindex++;
                }
                else
                {
                    try
                    {
                        // Rows turn pink while they are updated; the next SelectNode call turns
                        // them white again.
                        if (Properties.Settings.Default.RealtimedataModel)
                        {
                            if (Properties.Settings.Default.IsOneForm)
                            {
                                this.Invoke(new Action<DeviceModel>(ReadTempChangColor), device);
                            }
                        
                            //实时显示温度
                            if (Properties.Settings.Default.IsOneForm)
                                this.Invoke(new Action<DeviceModel>(BindRealTemp), device);
                            else
                                NewBindShi(device);
                        }
                        //记录温度
                        if (Properties.Settings.Default.LogModel)
                           BindLog(device);
                        else
                        {
                            // Without LogModel, WriteLogFile can still write the file on its own;
                            // with LogModel, BindLog fills the grid and chang writes the file.
                            if (Properties.Settings.Default.WriteDataText)
                            {
                                WriteLogFile(device);
                            }
                        }
                        //曲线
                        if (!loadbl)
                        {
                            // Curves are skipped for every device once chart creation has failed.
                            if (Properties.Settings.Default.RealCurveModel)
                                Bindcur(device);
                        }
                        //报警
                        if (Properties.Settings.Default.SoundFunction || Properties.Settings.Default.EmailFunction)
                        {                        
                            // Alarm runs on the UI thread through Invoke, because it uses the
                            // media player, the message box and the e-mail form.
                            AlarmFunction faf = new AlarmFunction(Alarm);
                            this.Invoke(faf, device);
                        }
                        deviceindex++;
                    }
                    catch (Exception es)
                    {
                        //设置通讯文本
                        set setmsgText = new set(setvalue);
                        this.Invoke(setmsgText, device.Ip, es.Message);
                        // deviceindex advances even on errors, so a failing device does not block
                        // the others.
                        deviceindex++;
                    }
                }
            }
            catch (Exception ex)
            {
                //设置通讯文本
                set setmsgText = new set(setvalue);
                this.Invoke(setmsgText, device.Ip, ex.Message);
                deviceindex++;
            }
        }

        /// <summary>
        /// 记录采集
        /// </summary>
        /// <param name="device"></param>
        public void BindLog(DeviceModel device)
        {
            // Runs on the polling thread. Builds one row of strings for the log grid and one for
            // the file, then passes both to chang on the UI thread; only the first log form with
            // this IP and Tag 0 is used.
            DataGridView gvlog = null;
            foreach (Form fs in LogForm.loglist)
            {
                if (fs.Name == device.Ip && Convert.ToInt32(fs.Tag) == 0)
                {
                    gvlog = (DataGridView)(fs.Controls.Find("gv", false)[0]);
                    object[] logrow = new object[gvlog.Columns.Count];
                    object[] filerow = new object[gvlog.Columns.Count];
                    // A grid with only the NO and time columns has no probe columns, so there is
                    // nothing to log.
                    if (logrow.Length == 2)
                    {
                        return;
                    }
                    // The timestamp goes in column 1 in the form yyyy-MM-dd-HH-mm-ss; chang fills
                    // column 0 with the row and file counters.
                    filerow[1] = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                    logrow[1] = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                    int counts = 2;
                    if (device.Tantoulist == null)
                    {
                        return;
                    }
                    foreach (TantouModel ts in device.Tantoulist)
                    {
                        int mintem = 0;
                        int maxtem = 0;
                        // Inclusive integer ranges for each type; an unlisted type passes only a
                        // reading of 0.
                        if (ts.TantouType == "Max6675")
                        {
                            mintem = 0;
                            maxtem = 1024;
                        }
                        else if (ts.TantouType == "DS18B20")
                        {
                            mintem = -50;
                            maxtem = 120;
                        }
                        else if (ts.TantouType == "FM75")
                        {
                            mintem = -40;
                            maxtem = 120;
                        }
                        else if (ts.TantouType == "SH10")
                        {
                            mintem = -40;
                            maxtem = 123;
                        }
                        if (ts.Tem >= mintem && ts.Tem <= maxtem)
                        {
                            if (!Properties.Settings.Default.Units)
                            {
                                // The grid shows the unit and the file row holds the bare number:
                                // 25 C logs 77.00F on screen and 77.00 in the file.
                                logrow[counts] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                                filerow[counts] = (32 + ts.Tem * canshu).ToString("F2");
                            }
                            else
                            {
                                logrow[counts] = (ts.Tem).ToString("F2") + "C";

                                filerow[counts] = (ts.Tem).ToString("F2");
                            }
                            counts++;
                        }
                        else
                        {
                            logrow[counts] = "error";
                            filerow[counts] = "error";

                            counts++;
                        }
                        // When humidity columns exist, every probe writes a humidity slot, using
                        // error for non-SH10 probes or for values outside 0 to 100 exclusive, so
                        // the row stays aligned with the -Temp and -Hum columns from LoadLog.
                        if (device.Sht10Count > 0)
                        {
                            if (ts.Hum != null && ts.Hum >0 && ts.Hum < 100)
                            {
                                logrow[counts] = ts.Hum.Value.ToString("F2");
                                filerow[counts] = ts.Hum.Value.ToString("F2");
                            }
                            else
                            {
                                logrow[counts] = "error";
                                filerow[counts] = "error";
                            }
                            counts++;
                        }
                    }
                    changgv changtemp = new changgv(chang);
                    // Invoke waits, so chang has filled index 0 and added the row before the
                    // polling thread moves on.
                    this.Invoke(changtemp, device, gvlog, logrow, filerow);
                    break;
                }
            }
        }
        /// <summary>
        /// 写入记录文件
        /// </summary>
        /// <param name="device"></param>
        public void WriteLogFile(DeviceModel device)
        {
            // Used when LogModel is off. Builds the same file row as BindLog without touching the
            // grid, and applies one fixed range of -50 to 120 to every probe type.
            DataGridView gvlog = null;
            foreach (Form fs in LogForm.loglist)
            {
                if (fs.Name == device.Ip && Convert.ToInt32(fs.Tag) == 0)
                {
                    gvlog = (DataGridView)(fs.Controls.Find("gv", false)[0]);
                    object[] logrow = new object[gvlog.Columns.Count];
                    object[] filerow = new object[gvlog.Columns.Count];
                    if (logrow.Length == 2)
                    {
                        return;
                    }
                    filerow[1] = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                    logrow[1] = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                    int counts = 2;
                    if (device.Tantoulist == null)
                    {
                        return;
                    }
                    foreach (TantouModel ts in device.Tantoulist)
                    {

                        if (ts.Tem >= -50 && ts.Tem <= 120)
                        {
                            if (!Properties.Settings.Default.Units)
                            {
                                logrow[counts] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                                filerow[counts] = (32 + ts.Tem * canshu).ToString("F2");
                            }
                            else
                            {
                                logrow[counts] = (ts.Tem).ToString("F2") + "C";

                                filerow[counts] = (ts.Tem).ToString("F2");
                            }
                            counts++;
                        }
                        else
                        {
                            logrow[counts] = "error";
                            filerow[counts] = "error";

                            counts++;
                        }
                        if (device.Sht10Count > 0)
                        {
                            if (ts.Hum != null && ts.Hum >0 && ts.Hum < 100)
                            {
                                logrow[counts] = ts.Hum.Value.ToString("F2");
                                filerow[counts] = ts.Hum.Value.ToString("F2");
                            }
                            else
                            {
                                logrow[counts] = "error";
                                filerow[counts] = "error";
                            }
                            counts++;
                        }
                    }
                    if (Properties.Settings.Default.WriteDataText)
                    {
                        if (filerow == null)
                        {

                        }
                        // FileCount advances here because chang, which advances it in the grid
                        // path, is not called on this path.
                        device.FileCount += 1;
                        filerow[0] = device.FileCount;
                        CSVDemo.WriteTxt(device, filerow, gvlog,this);
                    }
                    break;
                }
            }
        }
        public void Bindcur(DeviceModel device)
        {
            // Runs on the polling thread and appends one point per probe to the charts found by
            // name on this device's curve form with Tag 0.
            AxTChart Curve = null;
            AxTChart CurveHum = null;
            foreach (Form fs in LogForm.curlist)
            {
                if (fs.Name == device.Ip && Convert.ToInt32(fs.Tag) == 0)
                {
                    try
                    {
                        Curve = (AxTChart)(fs.Controls.Find("Curve", false)[0]);
                        if (device.Sht10Count > 0)
                            CurveHum = (AxTChart)(fs.Controls.Find("CurveHum", false)[0]);
                    }
                    catch (Exception es)
                    {

                        // If the expected chart controls are missing, the update is dropped.
                        return;
                    }
                    if (device.Tantoulist == null)
                    {
                        return;
                    }
                    bool bl = false;
                    // MaxCurveNum 0 means no limit. Curid counts plotted polls, not points: with a
                    // limit of 500, the 501st poll either stops plotting and shows a message on
                    // each poll, or, with CurveIsClear, clears all series and starts again.
                    if (Properties.Settings.Default.MaxCurveNum != 0)
                    {
                        if (Properties.Settings.Default.MaxCurveNum <= device.Curid)
                        {
                            //当不能清空时
                            if (!Properties.Settings.Default.CurveIsClear)
                            {
                                string str = "";
                                if (device.DeviceName == null)
                                    str = device.Ip + "Curve reached the maximum number of records";
                                else
                                    str = device.DeviceName + "(" + device.Ip + ")" + "Curve reached the maximum number of records";
                                settextmsg ssd = new settextmsg(setmsg);
                                this.Invoke(ssd, str);
                                return;
                            }
                            else
                            {
                                //清空并记录
                                device.Curid = 0;
                                for (int ii=0;ii<Curve.SeriesCount;ii++)
                                {
                                    Curve.Series(ii).Clear();
                                }
                                if (CurveHum != null)
                                {
                                    for (int ii = 0; ii < CurveHum.SeriesCount; ii++)
                                    {
                                        CurveHum.Series(ii).Clear();
                                    }
                                }
                                bl = true;
                            }
                        }
                    }
                    foreach (TantouModel ts in device.Tantoulist)
                    {
                        if (bl)
                        {
                            // After a clear, each probe's x position Hang starts again at 1.
                            ts.Hang = 1;
                        }
                        if (device.Sht10Count == 0)
                        {
                            for (int ii = 0; ii < Curve.SeriesCount; ii++)
                            {
                                string key = Curve.Series(ii).LabelsSource;
                                if (key == ts.TantouId)
                                {
                                    // Readings outside -50 to 120 add no point and do not advance
                                    // Hang.
                                    if (ts.Tem >= -50 && ts.Tem <= 120)
                                    {
                                        if (!Properties.Settings.Default.Units)
                                        {
                                            double mintemp = 32 + device.Mintem * canshu;
                                            double maxtemp = 32 + device.Maxtem * canshu;
                                            double temp = 32 + ts.Tem * canshu;
                                            // The left axis spans the device-wide min and max,
                                            // plus 3 degrees on each side: Mintem 20 and Maxtem 30
                                            // give 17 to 33 in Celsius, or 65 to 89 in Fahrenheit
                                            // after converting to 68 and 86.
                                            Curve.Axis.Left.SetMinMax(mintemp - 3, maxtemp + 3);
                                            // Each point is placed at x = Hang with an HH-mm-ss
                                            // label, and Hang then moves one step forward.
                                            Curve.Series(ii).AddXY(ts.Hang, temp, System.DateTime.Now.ToString("HH-mm-ss"), 5);
                                            ts.Hang++;
                                        }
                                        else
                                        {
                                            Curve.Axis.Left.SetMinMax(device.Mintem - 3, device.Maxtem + 3);
                                            Curve.Series(ii).AddXY(ts.Hang, ts.Tem, System.DateTime.Now.ToString("HH-mm-ss"), 5);
                                            ts.Hang++;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int ii = 0; ii < Curve.SeriesCount; ii++)
                            {
                                string key = Curve.Series(ii).LabelsSource;
                                if (key == ts.TantouId)
                                {
                                    if (ts.Tem >= -50 && ts.Tem <= 120)
                                    {
                                        if (!Properties.Settings.Default.Units)
                                        {
                                            double mintemp = 32 + device.Mintem * canshu;
                                            double maxtemp = 32 + device.Maxtem * canshu;
                                            double temp = 32 + ts.Tem * canshu;
                                            Curve.Axis.Left.SetMinMax(mintemp - 3, maxtemp + 3);
                                            Curve.Series(ii).AddXY(ts.Hang, temp, System.DateTime.Now.ToString("HH-mm-ss"), 5);
                                        }
                                        else
                                        {
                                            Curve.Axis.Left.SetMinMax(device.Mintem - 3, device.Maxtem + 3);
                                            Curve.Series(ii).AddXY(ts.Hang, ts.Tem, System.DateTime.Now.ToString("HH-mm-ss"), 5);
                                        }
                                    }
                                    break;
                                }
                            }
                            // On humidity devices, a non-SH10 probe advances Hang here after its
                            // temperature point, while an SH10 probe advances it only when a
                            // humidity point is added; either way, each probe moves one x step per
                            // poll.
                            if (ts.TantouType != "SH10") ts.Hang++;
                            for (int ii = 0; ii < CurveHum.SeriesCount; ii++)
                            {
                                string key = CurveHum.Series(ii).LabelsSource;
                                if (key == ts.TantouId)
                                {
                                    if (ts.Hum != null && ts.Hum > 0 && ts.Hum < 100)
                                    {
                                        // The humidity axis is fixed at 0 to 100.
                                        CurveHum.Axis.Left.SetMinMax(0, 100);
                                        CurveHum.Series(ii).AddXY(ts.Hang, ts.Hum.Value, System.DateTime.Now.ToString("HH-mm-ss"), 5);
                                        ts.Hang++;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Curid grows once per call for the whole device.
                    device.Curid += 1;
                }
            }
        }

        /// <summary>
        /// 实时界面填充数据
        /// </summary>
        public void BindShi(DeviceModel device)
        {
            // Older binder for the LoadShi layout. Refreshes the three-field text view and the
            // four-column statistics grid of the device's real-time form.
            if (device.Tantoulist == null)
            {
                return;
            }
            foreach (Form fs in LogForm.shilist)
            {
                if (fs.Name == device.Ip && Convert.ToInt32(fs.Tag)==0)
                {
                    GroupBox shigb = (GroupBox)(fs.Controls.Find("gbshi", false)[0]);
                    GroupBox tongjigb = (GroupBox)(fs.Controls.Find("gbtongji", false)[0]);
                    DataGridView gvtongji = (DataGridView)(tongjigb.Controls[0]);
                    RichTextBox shirtxt = null;
                    // The text box index follows the LoadShi layout, where B devices have the
                    // panel at index 0.
                    if (device.Type == "B")
                        shirtxt = (RichTextBox)(shigb.Controls[1]);
                    else
                        shirtxt = (RichTextBox)(shigb.Controls[0]);
                        Panel pl=null;
                    Label lbl1 = null;
                    Label lblkongzhi = null;
                    Label lblbaoji = null;
                    Label lblchizhi = null;
                    if (device.Type == "B")
                    {
                        pl = (Panel)(shigb.Controls[0]);
                        lbl1 = (Label)(pl.Controls.Find("InputIOValues", false)[0]);
                        lblbaoji = (Label)(pl.Controls.Find("RelayValues", false)[0]);
                    }
                    // Each probe takes three text fields and four statistics fields.
                    object[] datashi = new object[device.Tantoulist.Count * 3];
                    object[] datatongji = new object[device.Tantoulist.Count * 4];
                    int cc = 0;
                    int aa = 0;
                    if (device.Type == "B")
                    {
                        IpDAL.GetDeviceState(device);
                        changlbl changtext = new changlbl(changlbltext);
                        this.Invoke(changtext, lbl1, lblbaoji, device.InPutStatus.ToString(), device.InRelayStatus.ToString());
                    }
                    int counts = 1;
                    foreach (TantouModel ts in device.Tantoulist)
                    {
                        if (!ts.Isload)
                        {
                            if (ts.Tem >= -50 && ts.Tem <= 120)
                            {
                                datatongji[aa] = ts.Tantouname;
                                aa++;
                                if (!Properties.Settings.Default.Units)
                                {
                                    ts.Avgtem = ts.Maxtem = ts.Mintem = 32 + ts.Tem * canshu;
                                    datatongji[aa] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                                    aa++;
                                    datatongji[aa] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                                    aa++;
                                    datatongji[aa] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                                    aa++;
                                }
                                else
                                {
                                    ts.Avgtem = ts.Maxtem = ts.Mintem = ts.Tem;
                                    datatongji[aa] = ts.Tem.ToString("F2") + "C";
                                    aa++;
                                    datatongji[aa] = ts.Tem.ToString("F2") + "C";
                                    aa++;
                                    datatongji[aa] = ts.Tem.ToString("F2") + "C";
                                    aa++;
                                }
                                ts.Isload = true;
                                ts.Avgcount = 1;
                            }
                            else
                            {
                                datatongji[aa] = ts.Tantouname;
                                aa++;
                                datatongji[aa] = "error";
                                aa++;
                                datatongji[aa] = "error";
                                aa++;
                                datatongji[aa] = "error";
                                aa++;
                            }
                        }
                        else
                        {
                            if (ts.Tem >= -50 && ts.Tem <= 120)
                            {
                                if (!Properties.Settings.Default.Units)
                                {
                                    ts.Maxtem = ts.Maxtem < ts.Tem ? ts.Tem : ts.Maxtem;
                                    ts.Mintem = ts.Mintem > ts.Tem ? ts.Tem : ts.Mintem;
                                    ts.Avgtem = (ts.Tem - ts.Avgtem) / ts.Avgcount + ts.Avgtem;
                                    datatongji[aa] = ts.Tantouname;
                                    aa++;
                                    datatongji[aa] = (32 + ts.Maxtem * canshu).ToString("F2") + "F";
                                    aa++;
                                    datatongji[aa] = (32 + ts.Avgtem * canshu).ToString("F2") + "F";
                                    aa++;
                                    datatongji[aa] = (32 + ts.Mintem * canshu).ToString("F2") + "F";
                                    aa++;
                                }
                                else
                                {
                                    ts.Maxtem = ts.Maxtem < ts.Tem ? ts.Tem : ts.Maxtem;
                                    ts.Mintem = ts.Mintem > ts.Tem ? ts.Tem : ts.Mintem;
                                    ts.Avgtem = (ts.Tem - ts.Avgtem) / ts.Avgcount + ts.Avgtem;
                                    datatongji[aa] = ts.Tantouname;
                                    aa++;
                                    datatongji[aa] = ts.Maxtem.ToString("F2") + "C";
                                    aa++;
                                    datatongji[aa] = ts.Avgtem.ToString("F2") + "C";
                                    aa++;
                                    datatongji[aa] = ts.Mintem.ToString("F2") + "C";
                                    aa++;
                                }
                                ts.Avgcount += 1;
                            }
                            else
                            {
                                datatongji[aa] = ts.Tantouname;
                                aa++;
                                datatongji[aa] = "error";
                                aa++;
                                datatongji[aa] = "error";
                                aa++;
                                datatongji[aa] = "error";
                                aa++;
                            }
                        }
                        if (ts.Tem >= -50 && ts.Tem <= 120)
                        {
                            if (!Properties.Settings.Default.Units)
                            {
                                datashi[cc] = counts;
                                cc++;
                                datashi[cc] = ts.Tantouname;
                                cc++;
                                datashi[cc] = (32 + ts.Tem * canshu).ToString("F2") + "F";
                                cc++;
                            }
                            else
                            {
                                datashi[cc] = counts;
                                cc++;
                                datashi[cc] = ts.Tantouname;
                                cc++;
                                datashi[cc] = (ts.Tem).ToString("F2") + "C";
                                cc++;
                            }
                            counts++;
                        }
                        else
                        {
                            datashi[cc] = counts;
                            cc++;
                            datashi[cc] = ts.Tantouname;
                            cc++;
                            datashi[cc] = "error";
                            cc++;
                            counts++;
                        }
                    }
                    //求出最大值最小值
                    foreach (TantouModel ts in device.Tantoulist)
                    {
                        if (device.Maxtem == 0)
                        {
                            device.Maxtem = ts.Maxtem;
                        }
                        if (device.Mintem == 0)
                        {
                            device.Mintem = ts.Mintem;
                        }
                        if (device.Maxtem < ts.Maxtem)
                        {
                            device.Maxtem = ts.Maxtem;
                        }
                        if (device.Mintem > ts.Mintem)
                        {
                            device.Mintem = ts.Mintem;
                        }
                    }
                    // Invoke waits, so the statistics grid is cleared before the text update and
                    // the new rows are queued with BeginInvoke; the clear therefore cannot remove
                    // the new rows.
                    if (device.Tantoulist != null && device.Tantoulist.Count != 0)
                    {
                        cleargv cla = new cleargv(clearchang);
                        this.Invoke(cla, new object[] { null, gvtongji });

                        changRtext characRtexts = new changRtext(changrichtext);
                        BeginInvoke(characRtexts, new object[] { shirtxt, datashi });

                        changgv1 changgv = new changgv1(Changtongji);
                        BeginInvoke(changgv, new object[] { gvtongji, datatongji });
                    }
                }
            }
        }
        /// <summary>
        /// 加载配置文件
        /// </summary>
        public void LoadXML()
        {
            // Copies saved settings from the XML file onto devices already in
            // ArryModel.devicelist; entries for unknown devices are ignored.
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources referenced from the document are not fetched
            // during loading.
            doc.XmlResolver = null;
            doc.Load(xmlurl);
            XmlNodeList xnl = doc.GetElementsByTagName("address");
            if (xnl == null)
            {
                return;
            }
            string key;
            foreach (XmlNode devicenode in xnl)
            {
                foreach (DeviceModel device in ArryModel.devicelist)
                {
                    if (device == null)
                        continue;
                    // An address element matches a device when its value attribute equals the
                    // device's IP or its MAC.
                    if (device.Ip == devicenode.Attributes["value"].Value || device.MAC == devicenode.Attributes["value"].Value)
                    {
                        try
                        {
                            // A missing DeviceName attribute throws and is ignored; an empty one
                            // keeps the current name.
                            if (devicenode.Attributes["DeviceName"].Value != "")
                                device.DeviceName = devicenode.Attributes["DeviceName"].Value;
                        }
                        catch (Exception)
                        {
                        }
                        foreach (XmlNode probenode in devicenode.ChildNodes)
                        {
                            foreach (TantouModel probe in device.Tantoulist)
                            {
                                if (probe == null)
                                    continue;
                                // Probe keys carry a type prefix (F for FM75, S for SH10, M for
                                // Max6675, none for other types), so an FM75 probe with TantouId 3
                                // matches the value F3.
                                key = probe.TantouId;
                                if (probe.TantouType == "FM75")
                                    key = "F" + probe.TantouId;
                                if (probe.TantouType == "SH10")
                                    key = "S" + probe.TantouId;
                                if (probe.TantouType == "Max6675")
                                    key = "M" + probe.TantouId;
                                if (key == probenode.Attributes["value"].Value)
                                {
                                    try
                                    {
                                        // The inner text holds alarm,delay, where a single space
                                        // marks an unset value: "35, " sets AlarmValue to 35 and
                                        // leaves DelayValue unchanged. A missing attribute or a
                                        // bad number silently ends parsing for that probe, keeping
                                        // whatever was set before it.
                                        string[] temp = probenode.InnerText.Split(',');
                                        if (temp[0] != " ")
                                        {
                                            probe.AlarmValue = Convert.ToDouble(temp[0]);
                                        }
                                        if (temp[1] != " ")
                                        {
                                            probe.DelayValue = Convert.ToDouble(temp[1]);
                                        }
                                        if (probenode.Attributes["HumiLowerlimit"].Value != "")
                                        {
                                            probe.HumiLowerlimit = Convert.ToDouble(probenode.Attributes["HumiLowerlimit"].Value);
                                        }
                                        if (probenode.Attributes["HumiUpperlimit"].Value != "")
                                        {
                                            probe.HumiUpperlimit = Convert.ToDouble(probenode.Attributes["HumiUpperlimit"].Value);
                                        }
                                        // ProbeName is optional; a missing attribute is caught on
                                        // its own, without affecting the values already read.
                                        try
                                        {
                                            if (probenode.Attributes["ProbeName"].Value != "")
                                            {
                                                probe.ProbeUserName = probenode.Attributes["ProbeName"].Value;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 判断是否连接到互联网
        /// </summary>
        /// <returns>是则为真，否则为假</returns>
        public static bool IsConnectedInternet()
        {
            // Returns true when wininet reports any connection; the description flags are not
            // used.
            int Description = 0;
            if (InternetGetConnectedState(out Description, 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 主窗体加载
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The icon is loaded last in this block, so a missing icon file does not skip the two
            // XMLOperating assignments before it.
            try
            {
                XMLOperating.mainform = this;
                XMLOperating.tbxfont = tbxmessage.ForeColor;
                this.Icon = new System.Drawing.Icon(Application.StartupPath + "/evleno.ico");
            }
            catch (Exception)
            {
            }
            // createFile must run first, because it sets xmlurl, which LoadXML, changnode and
            // DeleteDevice use.
            createFile();
            // TimeLag is in seconds, so a value of 5 gives a 5000 ms poll interval.
            RealTempTimer.Interval = Properties.Settings.Default.TimeLag * 1000;
            // Start and Stop stay disabled until polling has devices to run.
            btnStop.Enabled = false;
            btnStart.Enabled = false;

            if (_1W340.Properties.Settings.Default.Language)
            {
                Garvoria.LanguageLibrary.SetLanguage.SetLang("en-US", this, typeof(_1W340.MainForm));
            }
            else
                Garvoria.LanguageLibrary.SetLanguage.SetLang("zh-CHS", this, typeof(_1W340.MainForm));

            Model_Settings.ChangMainFrom(this);

            // The search window is created now but kept hidden; a No answer to the prompt below
            // shows it.
            selectDevice = new SelectDevice();
            selectDevice.MdiParent = this;
            selectDevice.mianForm = this;
            selectDevice.Hide();

            emial = new TEMPerV21.Email();
            emial.mainform = this;
            emial.MdiParent = this;
            // Show raises the Email form's Load before the Hide further down; emial is the
            // instance Alarm sends through.
            emial.Show();

            gvtest = new Real_time_data();
            gvtest.MdiParent = this;

            // In the per-device layout, the top real-time menu only opens the drop-down of
            // per-device forms, so its direct click handler is removed.
            if (!Properties.Settings.Default.IsOneForm)
            {
                tsmshi.Click -= new EventHandler(this.tsmshi_Click);
            }

            DialogResult Isload;
            if (!Properties.Settings.Default.Language)
            {
                // _caption is set to the prompt's caption so KillMessageBox can find this box by
                // its title.
                _caption = "加载设备";
                Isload = MessageBox.Show("是否加载历史记录", "加载设备", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else
            {
                _caption = "Loading device";
                Isload = MessageBox.Show("Whether or not to load the history", "Loading device", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            emial.Hide();
            // Yes loads the saved devices on a separate thread; No opens the device search window.
            if (Isload == DialogResult.Yes)
            {
                //搜索设备
                formthread = new Thread(XMLOperating.SearchXML);
                formthread.Start();
            }
            else
            {
                selectDevice.Show();
            }
        }
        public void tishi()
        {
            // Shows a modal loading message; ShowDialog blocks the calling thread until formclose
            // closes the dialog stored in form.
            form = new Form();
            Label lbl = new Label();
            if (!Properties.Settings.Default.Language)
                lbl.Text = "正在加载数据中，请稍后......";
            else
                lbl.Text = "Loading data, Please wait ......";
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Width = 200;
            lbl.FlatStyle = FlatStyle.Standard;
            lbl.BackColor = Color.FromArgb(204, 232, 207);
            lbl.Location = new Point(50, 66);
            form.ControlBox = false;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.BackColor = Color.Coral;
            form.Height = 150;

            form.Controls.Add(lbl);
            form.ShowDialog();
            Thread.Sleep(200);
        }

        /// <summary>
        /// 闪窗体
        /// </summary>
        public void whileshowform()
        {
            // Fades the window in from 10% opacity in steps of 0.1 every 300 ms, setting Opacity
            // on the UI thread. It loops until Opacity reads 1 and then starts polling through
            // StartTick.
            double db = 0.1;
            while (true)
            {
                Showform dd = new Showform(setOpacity);
                this.Invoke(dd, new object[] { db });
                Thread.Sleep(300);
                db += 0.1;
                if (Opacity == 1)
                {
                    tickevent tev = new tickevent(StartTick);
                    this.Invoke(tev);
                    return;
                }
            }
        }
        /// <summary>
        /// Closes the dialog opened by tishi, so tishi must already have set form.
        /// </summary>
        public void formclose()
        {
            form.Close();
        }
        /// <summary>
        /// Polling starts only when devices exist; otherwise the search window opens.
        /// </summary>
        public void StartTick()
        {
            if (ArryModel.devicelist.Count > 0)
            {
                RealTempTimer.Enabled = true;
                btnStop.Enabled = true;
            }
            else
            {
                selectDevice.Show();
            }
        }
        /// <summary>
        /// 闪窗体
        /// </summary>
        public void setOpacity(double db)
        {
            Opacity = db;
        }

        /// <summary>
        /// 创建加载文件
        /// </summary>
        public void createFile()
        {
            try
            {
                 // An empty sound path defaults to maxalart.wma in a Sound folder under the
                 // application folder, and the setting is saved.
                 if (Properties.Settings.Default.SoundPath == "" || Properties.Settings.Default.SoundPath == null)
                {
                    Properties.Settings.Default.SoundPath = Application.StartupPath + "\\Sound\\maxalart.wma";
                    Properties.Settings.Default.Save();
                }
                 string SpecialFoldleDirector = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                 // An empty data path defaults to a Data folder under the user's Personal folder,
                 // which is created and saved; a configured path is created again if it no longer
                 // exists.
                 string path = Properties.Settings.Default.FilePath;
                if (path == "" || path == null)
                {
                    string pathfile = Path.Combine(SpecialFoldleDirector, "PCsensor", "1W340 V3.1", "Data");
                    Directory.CreateDirectory(pathfile);
                    Properties.Settings.Default.FilePath = pathfile;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                // The XML file lives in the same folder tree. If it is missing, it is created
                // empty and then filled with its initial structure by XMLOperating.CreateXML.
                xmlurl = Path.Combine(SpecialFoldleDirector, "PCsensor", "1W340 V3.1", "Address.xml");
                if (!File.Exists(xmlurl))
                {
                    Directory.CreateDirectory(Path.Combine(SpecialFoldleDirector, "PCsensor", "1W340 V3.1"));
                    FileStream fs = File.Create(xmlurl);
                    fs.Close();
                    XMLOperating.CreateXML(xmlurl);
                }
            }
            catch (Exception ex)
            {
                // Any file error is shown, and loading continues.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        /// <summary>
        ///隐藏TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btMove_Click(object sender, EventArgs e)
        {
            // Collapses the side panel to a 12-pixel splitter or restores it to 240 pixels, and
            // moves the toggle button with it.
            if (isvaile)
            {
                btMove.Text = ">";
                splitter1.Size = new Size(12, 484);
                btMove.Location = new Point(1, 241);
                panel1.Visible = false;
                isvaile = false;
            }
            else
            {
                btMove.Text = "<";
                splitter1.Size = new Size(240, 484);
                btMove.Location = new Point(230, 241);
                panel1.Visible = true;
                isvaile = true;
            }
        }
        private void 通讯设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isfouce = true;
            // showform returns true only when no window with that name exists, so a second click
            // brings the existing window forward instead of opening another.
            if (showform("CommunicationSet"))
            {
                CommunicationSet commun = new CommunicationSet();
                commun.MdiParent = this;
                commun.mainForm = this;
                commun.Show();
            }
        }
        private void 测试ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showform("TestSensor"))
            {
                TestSensor TestSensors = new TestSensor();
                TestSensors.MdiParent = this;
                TestSensors.mainForm = this;
                TestSensors.Show();
            }
        }
        /// <summary>
        /// Closing the main window aborts polling and then kills the process, which ends it
        /// immediately, without the normal shutdown of forms and threads.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null)
            {
                thread.Abort();
                RealTempTimer.Enabled = false;
            }
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        private void 添加设备ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isfouce = true;
            if (showform("AddDevice"))
            {
                AddDevice AddDevices = new AddDevice();
                AddDevices.mainForm = this;
                AddDevices.MdiParent = this;
                AddDevices.Show();
            }
        }
        /// <summary>
        /// The Start button turns polling back on after Stop.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //启动实时温度

            RealTempTimer.Enabled = true;

            btnStop.Enabled = true;
            btnStart.Enabled = false;

            tbxmessage.AppendText("run device...\n");
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stopping prevents new poll threads, but a thread already running finishes its
            // current device; any alarm sound is stopped.
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            RealTempTimer.Enabled = false;
            tbxmessage.AppendText("Stop operation equipment\n");
            axWindowsMediaPlayer1.Ctlcontrols.stop();
        }
        #region//菜单
        private void 通用设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showform("Setting"))
            {
                Setting sd = new Setting();
                sd.MdiParent = this;
                sd.mianform = this;
                sd.Show();
            }
        }
        private void 帮助ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isfouce = true;
            if (showform("Help"))
            {
                Help help = new Help();
                help.MdiParent = this;
                help.mainForm = this;
                help.Show();
            }
        }
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            isfouce = true;
            if (showform("ShowData"))
            {
                ShowData sd = new ShowData();
                sd.MdiParent = this;
                sd.mianForm = this;
                sd.Show();
            }
        }
        /// <summary>
        /// Returns true when no MDI child has this Name, which tells the caller to create one;
        /// otherwise it moves that child to the top-left corner and selects it.
        /// </summary>
        public bool showform(string name)
        {
            bool bl = true;
            foreach (Form fm in MdiChildren)
            {
                if (fm.Name == name)
                {
                    fm.Location = new Point(0, 0);
                    fm.Select();
                    bl = false;
                    break;
                }
            }
            return bl;
        }
        /// <summary>
        /// Like showform, but returns the existing child, or null so the caller creates a new one.
        /// </summary>
        public Form ShowForm(string name)
        {
            foreach (Form fm in MdiChildren)
            {
                if (fm.Name == name)
                {
                    fm.Location = new Point(0, 0);
                    fm.Select();
                    return fm;
                }
            }
            return null;
        }
        /// <summary>
        /// Looks for an Email child by Name, including the hidden one created during load, and
        /// shows it; a new one is created only if none exists.
        /// </summary>
        private void emailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isfouce = true;
            bool bl = false;
            foreach (Form fm in MdiChildren)
            {
                if (fm.Name == "Email")
                {
                    fm.Select();
                    fm.Show();
                    bl = true;
                    break;
                }
            }
            if (!bl)
            {
                TEMPerV21.Email fs = new TEMPerV21.Email();
                fs.MdiParent = this;
                fs.mainform = this;
                fs.Show();
            }
        }
        /// <summary>
        /// Same reuse-by-name pattern as the e-mail menu, applied to the MSN form.
        /// </summary>
        private void mSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isfouce = true;
            bool bl = false;
            foreach (Form fm in MdiChildren)
            {
                if (fm.Name == "MSN")
                {
                    fm.Select();
                    fm.Show();
                    bl = true;
                    break;
                }
            }
            if (!bl)
            {
                TEMPerV21.MSN fs = new TEMPerV21.MSN();
                fs.MdiParent = this;
                fs.mainForm = this;
                fs.Show();
            }
        }
        #endregion

        //设置
        #region//菜单
        private void 设备设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Opens the same TestSensor window as the test menu, reusing it when it is already
            // open.
            if (showform("TestSensor"))
            {
                TestSensor TestSensors = new TestSensor();
                TestSensors.MdiParent = this;
                TestSensors.mainForm = this;
                TestSensors.Show();
            }
        }
        private void 修改设备网关ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isfouce = true;
            if (showform("ModifyGateway"))
            {
                ModifyGateway mg = new ModifyGateway();
                mg.MdiParent = this;
                mg.mainForm = this;
                mg.Show();
            }
        }

        private void 修改主机ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isfouce = true;
            if (showform("ModifyHostAddress"))
            {
                ModifyHostAddress mbid = new ModifyHostAddress();
                mbid.mainForm = this;
                mbid.MdiParent = this;
                mbid.Show();
            }
        }
        /// <summary>
        /// Opens a new DeleteDevice window on each click without looking for an existing one.
        /// </summary>
        private void deleteDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteDevice dei = new DeleteDevice();
            dei.mainform = this;
            dei.MdiParent = this;
            dei.Show();
        }
        private void moduleSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showform("Model_Settings"))
            {
                Model_Settings ms = new Model_Settings();
                ms.mainForm = this;
                ms.MdiParent = this;
                ms.Show();
            }
        }

        #endregion

        private void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
            }
        }
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // For level-1 nodes, the selected node's Name is the device IP. Only those nodes can
            // be deleted; for other levels the context menu just closes.
            string IP = this.treeView1.SelectedNode.Name;
            if (this.treeView1.SelectedNode.Level != 1)
            {
                this.cmsTreeView.Hide();
            }
            else
            {
                DeviceModel Devicemode = IpDAL.GetDeviceModelByIp(IP);
                string ipss = "";
                string TIP = "";
                if (!Properties.Settings.Default.Language)
                {
                    TIP = "删除提示";
                    ipss += "您确定要删除 \n IP: " + Devicemode.Ip + "\n";
                }
                else
                {
                    ipss += "Are you sure you want to delete \n IP: " + Devicemode.Ip + "\n";
                    TIP = "Delete prompt";
                }
                if (Devicemode.DeviceName != null)
                {
                    if (!Properties.Settings.Default.Language)
                        ipss += "设备名称：" + Devicemode.DeviceName + "\n";
                    else
                        ipss += "DeviceName:" + Devicemode.DeviceName + "\n";
                }
                if (!Properties.Settings.Default.Language)
                {
                    ipss += "该设备吗？";
                }
                else
                {
                    ipss += "the device ?";
                }
                // Deletion happens only after the user confirms the IP and name shown in the
                // prompt.
                DialogResult Res = MessageBox.Show(ipss, TIP, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (Res == DialogResult.Yes)
                {
                    this.DeleteDevice(Devicemode);
                }
            }
        }
        public void DeleteDevice(DeviceModel device)
        {
            // The device is removed from ArryModel.devicelist first, and if it is not in the list
            // nothing else is touched. The later steps remove the forms, menu items, tree node,
            // grid rows, XML entry and socket tied to the IP; a failure in any of them is reported
            // while the device stays removed from the list.
            if (ArryModel.devicelist.Remove(device))
            {
                try
                {
                    DeleteDevice dd = new DeleteDevice();
                    LogForm.DeleteFormByIp(device.Ip, LogForm.shilist);
                    LogForm.DeleteFormByIp(device.Ip, LogForm.curlist);
                    LogForm.DeleteFormByIp(device.Ip, LogForm.loglist);
                    CloseForm(device.Ip);
                    tsmcurr.DropDownItems.RemoveByKey(device.Ip);
                    tsmlogin.DropDownItems.RemoveByKey(device.Ip);
                    if (!Properties.Settings.Default.IsOneForm)
                        tsmshi.DropDownItems.RemoveByKey(device.Ip);
                    // The search runs through all tree levels, and the first match is removed
                    // together with its probe child nodes.
                    TreeNode[] Node = treeView1.Nodes[0].Nodes.Find(device.Ip, true);
                    Node[0].Nodes.Clear();
                    Node[0].Remove();

                    if (Properties.Settings.Default.IsOneForm) RemoveGvRow(device);
                    // The XML entry is removed through a DeleteDevice form instance, used only for
                    // its RemoveXML method.
                    dd.RemoveXML(xmlurl, device);
                    DBHerpal.sockets.Remove(device.Ip);
                    if (Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Deleted successfully!");
                    }
                    else
                    {
                        MessageBox.Show("删除成功!");
                    }
                }
                catch (Exception es)
                {
                    if (Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Deleted failed!");
                    }
                    else
                    {
                        MessageBox.Show("删除失败!");
                    }
                }
            }
            else
            {
                if (Properties.Settings.Default.Language)
                {
                    MessageBox.Show("Deleted failed!");
                }
                else
                {
                    MessageBox.Show("删除失败!");
                }
            }
        }
        public void CloseForm(string ip)
        {
            // All per-device forms share the IP as their Name. Close alone would be cancelled by
            // realTemp_FormClosing, so Dispose is what removes them; MdiChildren returns an array,
            // so disposing during the loop does not change the sequence being walked.
            foreach (Form fm in MdiChildren)
            {
                if (fm.Name == ip)
                {
                    fm.Close();
                    fm.Dispose();
                }
                if (fm.Name == ip)
                {
                    fm.Close();
                    fm.Dispose();
                }
                if (fm.Name == ip)
                {
                    fm.Close();
                    fm.Dispose();
                }
            }
        }
        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // An empty label is rejected; a null label means the edit ended without a change, so
            // nothing happens.
            if (e.Label == "")
            {
                e.CancelEdit = true;
                return;
            }
            if (e.Label == null)
            {
                return;
            }
            // The root node cannot be renamed.
            if (e.Node.Level == 0)
            {
                e.CancelEdit = true;
                return;
            }
            DeviceModel device = null;
            TantouModel probe = null;
            // Level 1 renames a device; level 2 sets a probe's user name, finding the probe
            // through the parent device node's Name.
            if (e.Node.Level == 1)
            {
                //修改设备名称
                device = ArryModel.GetDevice(e.Node.Name);
                device.DeviceName = e.Label;
            }
            else
            {
                //修改探头名称
                TreeNode pnode = e.Node.Parent;
                device = ArryModel.GetDevice(pnode.Name);
                probe = ArryModel.GetProbe(pnode.Name, e.Node.Name);
                probe.ProbeUserName = e.Label;
            }
            try
            {
                // The new name is written to the XML file first. Only when that succeeds are the
                // form titles, menu items and, in the shared-grid layout, the grid cells updated.
                if (XMLOperating.changnode(xmlurl))
                {
                    UpdateFormText(device);
                    UpdateToolStrip(device);
                    if (Properties.Settings.Default.IsOneForm) UpdateRealTemp(device);
                    treeView1.SelectedNode = null;
                }
            }
            catch (Exception ex)
            {
                // On failure the edit is cancelled and the model is reset to e.Node.Text, which
                // still holds the old label while this event runs.
                if (!Properties.Settings.Default.Language)
                    MessageBox.Show("系统错误！修改失败");
                else MessageBox.Show("System Error! Modification failed");
                e.CancelEdit = true;
                if (device != null && probe == null)
                {
                    device.DeviceName = e.Node.Text;
                }
                if (probe != null)
                {
                    probe.ProbeUserName = e.Node.Text;
                }
            }
        }
        public void UpdateFormText(DeviceModel device)
        {
            // Renames the log, curve and real-time forms of this device; log headers are found by
            // the column names set in LoadLog, and curve series by LabelsSource.
            foreach (Form fm in LogForm.loglist)
            {
                if (fm.Name == device.Ip)
                {
                    if (device.DeviceName == null)
                    {
                        fm.Text = device.Ip + " Log";
                    }
                    else
                    {
                        fm.Text = device.DeviceName + "(" + device.Ip + ") Log";
                    }
                    DataGridView gv = (DataGridView)(fm.Controls.Find("gv", false)[0]);
                    foreach (TantouModel tantou in device.Tantoulist)
                    {
                        //有SH10时日志列为 ID-Temp/ID-Hum (LoadLog)
                        if (device.Sht10Count != 0)
                        {
                            gv.Columns[tantou.TantouId + "-Temp"].HeaderText = (tantou.ProbeUserName == null ? tantou.Tantouname : tantou.ProbeUserName) + "-Temp";
                            gv.Columns[tantou.TantouId + "-Hum"].HeaderText = (tantou.ProbeUserName == null ? tantou.Tantouname : tantou.ProbeUserName) + "-Hum";
                        }
                        else if (tantou.ProbeUserName == null)
                        {
                            gv.Columns[tantou.TantouId].HeaderText = tantou.Tantouname;
                        }
                        else
                        {
                            gv.Columns[tantou.TantouId].HeaderText = tantou.ProbeUserName;
                        }
                    }
                    break;
                }
            }
            foreach (Form fm in LogForm.curlist)
            {
                if (fm.Name == device.Ip)
                {
                    if (device.DeviceName == null)
                    {
                        fm.Text = device.Ip + " Curve";
                    }
                    else
                    {
                        fm.Text = device.DeviceName + "(" + device.Ip + ") Curve";
                    }
                    AxTChart cu = (AxTChart)(fm.Controls.Find("Curve", false)[0]);
                    for (int ii = 0; ii < cu.SeriesCount; ii++)
                    {
                        string key = cu.Series(ii).LabelsSource;
                        foreach (TantouModel tantou in device.Tantoulist)
                        {
                            if (tantou.TantouId == key)
                            {
                                if (tantou.ProbeUserName == null)
                                {
                                    cu.Series(ii).Title = tantou.Tantouname;
                                }
                                else
                                {
                                    cu.Series(ii).Title = tantou.ProbeUserName;
                                }
                                break;
                            }
                        }
                    }
                    break;
                }
            }
            foreach (Form fm in LogForm.shilist)
            {
                if (device.Ip == fm.Name)
                {
                    if (device.DeviceName == null)
                    {
                        fm.Text = device.Ip + " Real-time";
                    }
                    else
                    {
                        fm.Text = device.DeviceName + "(" + device.Ip + ") Real-time";
                    }
                    break;
                }
            }
        }
        public void UpdateToolStrip(DeviceModel device)
        {
            // Menu items are found by their IP name. Per-device real-time items exist only in the
            // per-device layout, which is why shiitems is read only in that case.
            ToolStripItem[] shiitems = tsmshi.DropDownItems.Find(device.Ip, false);
            ToolStripItem[] logitems = tsmlogin.DropDownItems.Find(device.Ip, false);
            ToolStripItem[] curitems = tsmcurr.DropDownItems.Find(device.Ip, false);
            if (device.DeviceName == null)
            {
                if(!Properties.Settings.Default.IsOneForm)
                    shiitems[0].Text = device.Ip;
                logitems[0].Text = device.Ip;
                curitems[0].Text = device.Ip; 
            }
            else
            {
                if (!Properties.Settings.Default.IsOneForm) 
                shiitems[0].Text = device.DeviceName + "(" + device.Ip + ")";
                logitems[0].Text = device.DeviceName + "(" + device.Ip + ")";
                curitems[0].Text = device.DeviceName + "(" + device.Ip + ")";
            }
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clicking a device or probe node selects it, so context-menu actions apply to the
            // node under the mouse; the root node is not selected this way.
            if (e.Node.Level == 1 || e.Node.Level == 2)
            {
                treeView1.SelectedNode = e.Node;
            }
        }

        private void 重启ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str = "";
            string mag = "";
            if (!Properties.Settings.Default.Language)
            {
                str = "要重新启动吗？";
                mag = "提示";
            }
            else
            {
                str = "To restart?";
                mag = "Prompt";
            }
            if (MessageBox.Show(str,
                mag,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Starts a new copy of the executable, then stops the poll thread and exits this
                // instance.
                System.Diagnostics.Process.Start(Assembly.GetExecutingAssembly().Location);

                if (thread != null)
                    thread.Abort();
                Application.Exit();
            }

        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str = "要退出系统吗？";
            string mag = "提示";
            if (Properties.Settings.Default.Language)
            {
                str = "To exit the system";
                mag = "Prompt";
            }
            DialogResult res = MessageBox.Show(str,
                mag,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                // Exit kills the process without asking the other forms to close.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }

        }
        /// <summary>
        /// 加载实时界面
        /// </summary>
        /// <param name="device"></param>
        public void LoadRealTempForm(DeviceModel device)
        {
            // Adds this device's rows to the shared grid: one row per probe, or one row with an
            // empty probe cell when there are no probes. The cells hold device name, IP and probe
            // display name; BindRealTemp fills readings from cell 3 onward.
            string dname = "";
            if (!Properties.Settings.Default.Language)
                dname = "未命名" + namecout.ToString();
            else
                dname = "Unnamed" + namecout.ToString();

            // A device without a name gets Unnamed plus the counter (未命名 in Chinese mode), and
            // only such devices advance the counter.
            if (device.DeviceName != null && device.DeviceName != "")
            {
                dname = device.DeviceName;
            }
            else
            {
                namecout++;
            }
            if (device.Tantoulist.Count == 0)
            {
                DataGridViewRow row = new DataGridViewRow();
                string str = "";
                object[] o = { dname, device.Ip, str };
                row.CreateCells(gvtest.rowUnitView1, o);
                // Tag and the ArryModel.gvrows key are the IP for a device without probes and
                // IP:Tantouname for each probe; SelectNode, ReadTempChangColor, SetDeviceoffText,
                // BindRealTemp and RemoveGvRow all rebuild keys in this same form.
                row.Tag = device.Ip;
                row.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gvtest.rowUnitView1.Rows.Add(row);
                row.Selected = false;
                ArryModel.gvrows.Add(row.Tag.ToString(), row);
            }
            else
            {
                foreach (TantouModel probe in device.Tantoulist)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    string str = "";
                    // The visible probe name prefers ProbeUserName, but the key keeps Tantouname,
                    // so renaming a probe does not change its key.
                    if (probe.ProbeUserName != "" && probe.ProbeUserName != null)
                    {
                        str = probe.ProbeUserName;
                    }
                    else
                    {
                        str = probe.Tantouname;
                    }
                    object[] o = { dname, device.Ip, str };
                    row.CreateCells(gvtest.rowUnitView1, o);
                    row.Tag = device.Ip + ":" + probe.Tantouname;
                    row.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    gvtest.rowUnitView1.Rows.Add(row);
                    row.Selected = false;
                    ArryModel.gvrows.Add(row.Tag.ToString(), row);
                }
            }
        }
        /// <summary>
        /// 读取时改变为粉色
        /// </summary>
        /// <param name="device"></param>
        public void ReadTempChangColor(DeviceModel device)
        {
            // Turns the device's rows pink with blue text while they are being refreshed.
            if (device.Tantoulist.Count > 0)
            {
                foreach (TantouModel probe in device.Tantoulist)
                {
                    string key = device.Ip + ":" + probe.Tantouname;
                    ArryModel.gvrows[key].DefaultCellStyle.BackColor = Color.LightPink;
                    ArryModel.gvrows[key].DefaultCellStyle.ForeColor = Color.Blue;
                }
            }
            else
            {
                ArryModel.gvrows[device.Ip].DefaultCellStyle.BackColor = Color.LightPink;
                ArryModel.gvrows[device.Ip].DefaultCellStyle.ForeColor = Color.Blue;
            }
        }
        /// <summary>
        /// 设置为离线
        /// </summary>
        /// <param name="device"></param>
        public void SetDeviceoffText(DeviceModel device)
        {
            // After a failed read, the current-value cell shows off line in green; the statistics
            // cells keep their last values.
            if (device.Tantoulist.Count == 0)
            {
                ArryModel.gvrows[device.Ip].Cells[3].Value = "off line";
                ArryModel.gvrows[device.Ip].DefaultCellStyle.ForeColor = Color.Green;
            }
            else
            {
                foreach (TantouModel probe in device.Tantoulist)
                {
                    string key = device.Ip + ":" + probe.Tantouname;
                    ArryModel.gvrows[key].Cells[3].Value = "off line";
                    ArryModel.gvrows[key].DefaultCellStyle.ForeColor = Color.Green;
                }
            }
        }
        /// <summary>
        /// 写入实时界面
        /// </summary>
        /// <param name="device"></param>
        public void BindRealTemp(DeviceModel device)
        {
            // Runs on the UI thread through Invoke from bintem. Updates each probe's statistics,
            // writes them to the probe's row in the shared grid, and colors the row by alarm
            // state.
            string temp, maxstr, averstr, minstr, yastr, yamax, yamin, yaaver;
            double mintem = 0;
            double maxtem = 0;
            foreach (TantouModel probe in device.Tantoulist)
            {
                temp = "";
                maxstr = "";
                minstr = "";
                averstr = "";
                yastr = "";
                yamax = "";
                yamin = "";
                yaaver = "";
                mintem = 0;
                maxtem = 0;
                // These per-type valid ranges differ slightly from those in NewBindShi and
                // BindLog; unlisted types keep 0 to 0.
                if (probe.TantouType == "Max6675")
                {
                    mintem = 0.4;
                    maxtem = 1023.4;
                }
                else if (probe.TantouType == "DS18B20")
                {
                    mintem = -49.4;
                    maxtem = 119.4;
                }
                else if (probe.TantouType == "FM75")
                {
                    mintem = -40;
                    maxtem = 120;
                }
                else if (probe.TantouType == "SH10")
                {
                    mintem = -40;
                    maxtem = 123;
                }

                if (!probe.Isload)//如果没有加载过
                {
                    if (probe.Tem >= mintem && probe.Tem <= maxtem)
                    {
                        if (!Properties.Settings.Default.Units)
                        {
                            probe.Avgtem = probe.Maxtem = probe.Mintem = probe.Tem;
                            temp = (32 + probe.Tem * canshu).ToString("F2") + "F";
                            averstr = (32 + probe.Tem * canshu).ToString("F2") + "F";
                            minstr = (32 + probe.Tem * canshu).ToString("F2") + "F";
                            maxstr = (32 + probe.Tem * canshu).ToString("F2") + "F";
                        }
                        else
                        {
                            probe.Avgtem = probe.Maxtem = probe.Mintem = probe.Tem;
                            temp = (probe.Tem).ToString("F2") + "C";
                            averstr = (probe.Tem).ToString("F2") + "C";
                            minstr = (probe.Tem).ToString("F2") + "C";
                            maxstr = (probe.Tem).ToString("F2") + "C";
                        }
                        // SH10 probes are marked as loaded only once their humidity is valid, so
                        // until then the temperature statistics are reseeded with each new
                        // reading.
                        if (probe.TantouType != "SH10")
                        {
                            probe.Isload = true;
                            probe.Avgcount = 1;
                        }
                    }
                    else
                    {
                        temp = "error";
                        averstr = "error";
                        maxstr = "error";
                        minstr = "error";
                    }
                    if (probe.TantouType == "SH10")
                    {
                        if (probe.Hum != null && probe.Hum >= 1 && probe.Hum < 100)
                        {
                            probe.Avghum = probe.Maxhum = probe.Minhum = probe.Hum.Value;
                            yastr = probe.Hum.Value.ToString("F2");
                            yamax = probe.Maxhum.ToString("F2");
                            yaaver = probe.Avghum.ToString("F2");
                            yamin = probe.Minhum.ToString("F2");
                            probe.Isload = true;
                            probe.Avgcount = 1;
                        }
                        else
                        {
                            yastr = "error";
                            yamax = "error";
                            yaaver = "error";
                            yamin = "error";
                        }
                    }
                }
                else
                {
                    if (probe.Tem >= mintem && probe.Tem <= maxtem)
                    {
                        try
                        {
                            // Avgcount is raised first, so the mean divides by the new sample
                            // count.
                            probe.Avgcount += 1;
                        }
                        catch (Exception es)
                        {
                            probe.Avgcount = 2;
                            MessageBox.Show(es.Message);
                        }
                        if (!Properties.Settings.Default.Units)
                        {
                            probe.Maxtem = probe.Maxtem < probe.Tem ? probe.Tem : probe.Maxtem;
                            probe.Mintem = probe.Mintem > probe.Tem ? probe.Tem : probe.Mintem;
                            // Running mean: with avg 20, a new reading of 26 and Avgcount 3, the
                            // average becomes 22.
                            probe.Avgtem = (probe.Tem - probe.Avgtem) / probe.Avgcount + probe.Avgtem;
                            temp = (32 + probe.Tem * canshu).ToString("F2") + "F";
                            maxstr = (32 + probe.Maxtem * canshu).ToString("F2") + "F";
                            averstr = (32 + probe.Avgtem * canshu).ToString("F2") + "F";
                            minstr = (32 + probe.Mintem * canshu).ToString("F2") + "F";
                        }
                        else
                        {
                            probe.Maxtem = probe.Maxtem < probe.Tem ? probe.Tem : probe.Maxtem;
                            probe.Mintem = probe.Mintem > probe.Tem ? probe.Tem : probe.Mintem;
                            probe.Avgtem = (probe.Tem - probe.Avgtem) / probe.Avgcount + probe.Avgtem;
                            temp = (probe.Tem).ToString("F2") + "C";
                            maxstr = (probe.Maxtem).ToString("F2") + "C";
                            averstr = (probe.Avgtem).ToString("F2") + "C";
                            minstr = (probe.Mintem).ToString("F2") + "C";
                        }
                    }
                    else
                    {
                        temp = "error";
                        averstr = "error";
                        maxstr = "error";
                        minstr = "error";
                    }
                    if (probe.TantouType == "SH10")
                    {
                        if (probe.Hum != null && probe.Hum >= 1 && probe.Hum < 100)
                        {
                            probe.Maxhum = probe.Maxhum < probe.Hum.Value ? probe.Hum.Value : probe.Maxhum;
                            probe.Minhum = probe.Minhum > probe.Hum.Value ? probe.Hum.Value : probe.Minhum;
                            // Humidity uses the same Avgcount as temperature, which rises only
                            // when the temperature reading is valid.
                            probe.Avghum = (probe.Hum.Value - probe.Avghum) / probe.Avgcount + probe.Avghum;
                            yastr = probe.Hum.Value.ToString("F2");
                            yamax = probe.Maxhum.ToString("F2");
                            yaaver = probe.Avghum.ToString("F2");
                            yamin = probe.Minhum.ToString("F2");
                        }
                        else
                        {
                            yastr = "error";
                            yamax = "error";
                            yaaver = "error";
                            yamin = "error";
                        }
                    }
                }
                //求出最大值最小值
                foreach (TantouModel ts in device.Tantoulist)
                {
                    // Device-wide extremes are recomputed over all probes after each probe is
                    // processed, with 0 treated as unset.
                    if (device.Maxtem == 0)
                    {
                        device.Maxtem = ts.Maxtem;
                    }
                    if (device.Mintem == 0)
                    {
                        device.Mintem = ts.Mintem;
                    }
                    if (device.Maxtem < ts.Maxtem)
                    {
                        device.Maxtem = ts.Maxtem;
                    }
                    if (device.Mintem > ts.Mintem)
                    {
                        device.Mintem = ts.Mintem;
                    }
                }
                string key = device.Ip + ":" + probe.Tantouname;
                // Cells 3 to 10 hold the current, max, min and average temperature, then the
                // current, max, min and average humidity; non-SH10 probes get empty humidity
                // cells.
                ArryModel.gvrows[key].Cells[3].Value = temp;
                ArryModel.gvrows[key].Cells[4].Value = maxstr;
                ArryModel.gvrows[key].Cells[5].Value = minstr;

                ArryModel.gvrows[key].Cells[6].Value = averstr;
                ArryModel.gvrows[key].Cells[7].Value = yastr;
                ArryModel.gvrows[key].Cells[8].Value = yamax;
                ArryModel.gvrows[key].Cells[9].Value = yamin;

                ArryModel.gvrows[key].Cells[10].Value = yaaver;

                //判断是否超出设置
                bool isbl = false;
                // The row turns red when any per-probe or global temperature limit is crossed, and
                // green otherwise; humidity limits are not checked here.
                if (probe.AlarmValue != null)
                {
                    if (probe.Tem > (double)probe.AlarmValue && probe.AlarmValue != null)
                    {
                        isbl = true;
                    }
                }
                if (probe.DelayValue != null)
                {
                    if (probe.Tem < (double)probe.DelayValue && probe.DelayValue != null)
                    {
                        isbl = true;
                    }
                }
                if (Properties.Settings.Default.TemAlerting != "" && Properties.Settings.Default.TemAlerting != null)
                {
                    double alert = Convert.ToDouble(Properties.Settings.Default.TemAlerting);
                    if (probe.Tem > alert)
                    {
                        isbl = true;
                    }
                }
                if (Properties.Settings.Default.Emaildelaying != "" && Properties.Settings.Default.Emaildelaying != null)
                {
                    double delay = Convert.ToDouble(Properties.Settings.Default.Emaildelaying);
                    if (probe.Tem < delay)
                    {
                        isbl = true;
                    }
                }
                // This sleep blocks the UI thread for 100 ms per probe, because the method runs
                // through Invoke.
                Thread.Sleep(100);
                if (isbl)
                    ArryModel.gvrows[key].DefaultCellStyle.ForeColor = Color.Red;
                else
                    ArryModel.gvrows[key].DefaultCellStyle.ForeColor = Color.Green;
            }
            // A device without probes only gets the off line text in its single row.
            if (device.Tantoulist.Count == 0)
            {
                ArryModel.gvrows[device.Ip].Cells[3].Value = "off line";
                ArryModel.gvrows[device.Ip].DefaultCellStyle.ForeColor = Color.Green;
            }


        }
        /// <summary>
        /// 删除一行
        /// </summary>
        public void RemoveGvRow(DeviceModel deivce)
        {
            // Matching keys are collected first and removed in a second loop, because the key
            // collection cannot change while it is being enumerated. A key matches when the text
            // before its first colon equals the IP, so both IP keys and IP:probe keys are caught.
            List<string> keys = new List<string>();
            string[] s;
            foreach (string k in ArryModel.gvrows.Keys)
            {
                s = k.Split(':');
                if (s[0] == deivce.Ip)
                {
                    keys.Add(k);
                }
            }
            foreach (string k in keys)
            {
                gvtest.rowUnitView1.Rows.Remove(ArryModel.gvrows[k]);
                ArryModel.gvrows.Remove(k);
            }
        }
        public void UpdateRealTemp(string ip, string newip)
        {
            // Re-keys the shared-grid rows after a device's IP changes: rows are gathered under
            // new keys, the old keys are removed, and the new keys are added, keeping enumeration
            // and modification apart. The IP cell is updated as well, so a key oldIP:T1 becomes
            // newIP:T1.
            Dictionary<string, DataGridViewRow> dicrow = new Dictionary<string, DataGridViewRow>();
            List<string> keys = new List<string>();
            foreach (string k in ArryModel.gvrows.Keys)
            {
                if (k.Split(':')[0] == ip)
                {
                    keys.Add(k);
                    // Replace changes every occurrence of the old IP text in the key.
                    string newkey = k.Replace(ip, newip);
                    ArryModel.gvrows[k].Cells[1].Value = newip;
                    dicrow.Add(newkey, ArryModel.gvrows[k]);
                }
            }
            foreach (string k in keys)
            {
                ArryModel.gvrows.Remove(k);
            }
            foreach (string k in dicrow.Keys)
            {
                ArryModel.gvrows.Add(k, dicrow[k]);
            }
        }
        public void UpdateRealTemp(DeviceModel device)
        {
            // Writes the device name into cell 0 and the probe display name into cell 2 of each of
            // the device's rows; an empty device name leaves cell 0 unchanged.
            int colcount;
            if (device.Tantoulist.Count == 0)
            {
                colcount = ArryModel.gvrows[device.Ip].Cells.Count;
                if (device.DeviceName != "" && device.DeviceName != null)
                    ArryModel.gvrows[device.Ip].Cells[0].Value = device.DeviceName;
            }
            else
            {
                string str;
                foreach (TantouModel probe in device.Tantoulist)
                {
                    foreach (string k in ArryModel.gvrows.Keys)
                    {
                        if (k == device.Ip + ":" + probe.Tantouname)
                        {
                            colcount = ArryModel.gvrows[k].Cells.Count;
                            if (device.DeviceName != "" && device.DeviceName != null)
                                ArryModel.gvrows[k].Cells[0].Value = device.DeviceName;
                            str = "";
                            if (probe.ProbeUserName != "" && probe.ProbeUserName != null)
                            {
                                str = probe.ProbeUserName;
                            }
                            else
                            {
                                str = probe.Tantouname;
                            }
                            ArryModel.gvrows[k].Cells[2].Value = str;
                        }
                        // Sleeps 50 ms for every grid key for each probe, plus 50 ms per probe, on
                        // the calling thread: with two probes and four keys that is 2 × 4 × 50 + 2
                        // × 50 = 500 ms.
                        Thread.Sleep(50);
                    }
                    Thread.Sleep(50);
                }
            }
        }
        #region//菜单
        private void 实时界面设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showform("Form_Real_time_Setting"))
            {
                Form_Real_time_Setting ads = new Form_Real_time_Setting();
                ads.mainform = this;
                ads.MdiParent = this;
                ads.Show();
            }
        }
        /// <summary>
        /// Shows the shared real-time grid; MainForm_Load detaches this handler in the per-device
        /// layout.
        /// </summary>
        private void tsmshi_Click(object sender, EventArgs e)
        {
            gvtest.Show();
        }
        #endregion

        /// <summary>
        /// Starts in-place renaming of the selected node; treeView1_AfterLabelEdit applies the
        /// result.
        /// </summary>
        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            treeView1.SelectedNode.BeginEdit();
        }

        private void 编辑ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            treeView1.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// 退出Aero风格的MessageBox
        /// </summary>
        private void KillMessageBox()
        {
            // Closes any top-level window titled _caption by posting WM_CLOSE to it; if no such
            // window is open, nothing happens.
            IntPtr ptrWnd = FindWindow(null, _caption);
            if (ptrWnd != IntPtr.Zero)
            {
                PostMessage(ptrWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Runs once for each time the timer is enabled, with a 10 s interval: it closes the prompt
        /// window by caption and then disables itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            KillMessageBox();
            timer1.Enabled = false;
        }
        #region
        private void 修改设备IPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens or reuses the communication settings window and fills its IP box with the
            // selected node's Name, which is the device IP for device nodes.
            string IP = this.treeView1.SelectedNode.Name;
            isfouce = true;
            CommunicationSet commun = (CommunicationSet)(ShowForm("CommunicationSet"));
            if (commun == null)
            {
                commun = new CommunicationSet();
                commun.MdiParent = this;
                commun.mainForm = this;
                commun.Show();
            }
            commun.cboips.Text = IP;
        }
        #endregion


        private void 修改子网掩码ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            isfouce = true;
            // Reuses an open UpdateNetmask window or creates a new one.
            UpdateNetmask ass = (UpdateNetmask)(ShowForm("UpdateNetmask"));
            if (ass == null)
            {
                ass = new UpdateNetmask();
                ass.MdiParent = this;
                ass.mainForm = this;
                ass.Show();
            }
        }

        private void 帮助ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same reuse pattern, applied to HelpForm.
            HelpForm ass = (HelpForm)(ShowForm("HelpForm"));
            if (ass == null)
            {
                ass = new HelpForm();
                ass.MdiParent = this;
                ass.Show();
            }
        }
    }
}
