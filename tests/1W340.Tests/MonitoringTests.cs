using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using _1W340;
using _1W340.ADL;
using _1W340.Properties;
using AxTeeChart;
using DeviceStandIn;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace Tests
{
    /// <summary>Issue 5: poll, table, log, curve, CSV, relay (stand-in boxes on 127.0.0.24-27).</summary>
    public class MonitoringTests : TestEnv
    {
        /// <summary>Loads a box and gives it its windows and tree node, as SearchXML does.</summary>
        DeviceModel Show(string ip)
        {
            DeviceModel device = Load(ip);
            // Without LoadForm, the LogForm lists have no form named after this IP, and the
            // lookups below would find nothing.
            XMLOperating.LoadForm(device);
            return device;
        }

        static string Cell(string key, int column)
        {
            return (string)ArryModel.gvrows[key].Cells[column].Value;
        }

        static DataGridView LogGrid(string ip)
        {
            return (DataGridView)LogForm.loglist.Find(f => f.Name == ip).Controls["gv"];
        }

        //曲线的点 (TeeChart 替代品的 X 列表)
        static List<double> Points(string ip, string chart, int series)
        {
            AxTChart c = (AxTChart)LogForm.curlist.Find(f => f.Name == ip).Controls[chart];
            object s = c.Series(series);
            // The series object is read through reflection: its public field X is taken as a list
            // of doubles.
            return (List<double>)s.GetType().GetField("X").GetValue(s);
        }

        [Fact]
        public void PollShowsReadingsAndStatisticsInTable()
        {
            Box box = StartBox("127.0.0.24,D,00-1E-C0-00-00-24,DS18B20=20,SH10=24.3/45");
            Main();
            Show("127.0.0.24");
            // The first poll reads B0 at 20 °C and H0 at 24.3 °C / 45 %RH; the box is then changed
            // to 22 °C and 25 °C / 55 %RH.
            main.bintem();
            box.Set(0, 22);
            box.Set(1, 25, 55);
            //第二次轮询在轮询线程中 (RealTempTimer_Tick): 表格只在界面线程中修改
            int ui = System.Threading.Thread.CurrentThread.ManagedThreadId;
            bool offThread = false;
            // Any cell change made off the test's own thread sets offThread, which must stay
            // false.
            main.gvtest.rowUnitView1.CellValueChanged += delegate { offThread |= System.Threading.Thread.CurrentThread.ManagedThreadId != ui; };
            System.Threading.Thread poll = new System.Threading.Thread(main.bintem);
            poll.Start();
            Assert.True(Pump(() => !poll.IsAlive));
            Assert.False(offThread);

            // After readings 20 then 22, B0 shows current 22, maximum 22, minimum 20 and average
            // (20 + 22) / 2 = 21.
            Assert.Equal(new[] { "22.00C", "22.00C", "20.00C", "21.00C" },
                new[] { Cell("127.0.0.24:B0", 3), Cell("127.0.0.24:B0", 4), Cell("127.0.0.24:B0", 5), Cell("127.0.0.24:B0", 6) });
            Assert.Equal("25.00C", Cell("127.0.0.24:H0", 3));
            Assert.Equal("24.30C", Cell("127.0.0.24:H0", 5));
            // Humidity columns 7–10 follow the same pattern for 45 then 55: current 55, maximum
            // 55, minimum 45, average 50.
            Assert.Equal(55, double.Parse(Cell("127.0.0.24:H0", 7)), 0);
            Assert.Equal(55, double.Parse(Cell("127.0.0.24:H0", 8)), 0);
            Assert.Equal(45, double.Parse(Cell("127.0.0.24:H0", 9)), 0);
            Assert.Equal(50, double.Parse(Cell("127.0.0.24:H0", 10)), 0);
            Assert.Equal(System.Drawing.Color.SkyBlue, main.treeView1.Nodes[0].Nodes["127.0.0.24"].BackColor);
        }

        [Fact]
        public void PerDeviceWindowFromMenuShowsReadingsAndRelay()
        {
            Box box = StartBox("127.0.0.26,B,00-1E-C0-00-00-26,DS18B20=20");
            Settings.Default.IsOneForm = false;
            Main();
            Show("127.0.0.26");
            box.Relay = 1;
            main.bintem();
            // Lets pending window messages run, so the form shows this poll's values before it is
            // read.
            Application.DoEvents();
            Form form = LogForm.shilist.Find(f => f.Name == "127.0.0.26");
            bool shown = false;
            form.VisibleChanged += delegate { shown = true; };
            // The menu item keyed by the device's IP must show that device's window.
            main.tsmshi.DropDownItems["127.0.0.26"].PerformClick();
            Assert.True(shown);
            Assert.Contains("20.00C", form.Controls.Find("tich", true)[0].Text);
            // The "open" radio button is checked because the box's relay was set to 1 before the
            // poll.
            Assert.True(((RadioButton)form.Controls.Find("open", true)[0]).Checked);
        }

        [Fact]
        public void StoppedBoxShowsNetworkMessageAndComesBack()
        {
            Box box = StartBox("127.0.0.25,B,00-1E-C0-00-00-25,DS18B20=20");
            Box max = StartBox("127.0.0.28,E,00-1E-C0-00-00-28,Max6675=100");
            Main();
            Show("127.0.0.25");
            Show("127.0.0.28");
            box.Stop();
            max.Stop();
            // The two stopped boxes are checked after separate polls, and the table shows "off
            // line" for B0.
            main.bintem();
            Assert.Contains("127.0.0.25:Network connection fails", main.tbxmessage.Text);
            main.bintem();
            Assert.Contains("127.0.0.28:Network connection fails", main.tbxmessage.Text);
            Assert.Equal("off line", Cell("127.0.0.25:B0", 3));
            box.Start();
            max.Start();
            // After a restart, two polls bring back the readings, including the type-E box's
            // Max6675 probe shown as M0.
            main.bintem();
            main.bintem();
            Assert.Equal("20.00C", Cell("127.0.0.25:B0", 3));
            Assert.Equal("100.00C", Cell("127.0.0.28:M0", 3));
        }

        [Fact]
        public void LogRowsAndMaxLogNumRule()
        {
            StartBox("127.0.0.24,B,00-1E-C0-00-00-24,DS18B20=20");
            Main();
            DeviceModel device = Show("127.0.0.24");
            string msg = "";
            IpDAL.GetTem(device, ref msg);
            Settings.Default.MaxLogNum = 2;
            // With MaxLogNum 2, the third BindLog adds no row; the count subtracts the grid's
            // empty new row.
            main.BindLog(device);
            main.BindLog(device);
            main.BindLog(device);
            DataGridView gv = LogGrid("127.0.0.24");
            Assert.Equal(2, gv.Rows.Count - 1);
            // Row numbers start at 1, so the second row is number 2, with the reading formatted as
            // 20.00C.
            Assert.Equal(new object[] { 2, "20.00C" }, new[] { gv.Rows[1].Cells[0].Value, gv.Rows[1].Cells[2].Value });
            Assert.Contains("Reached the maximum number of log records", main.tbxmessage.Text);

            Settings.Default.LogIsClear = true;
            // With LogIsClear on, a full log is cleared and numbering restarts, so only row 1
            // remains.
            main.BindLog(device);
            Assert.Equal(1, gv.Rows.Count - 1);
            Assert.Equal(1, gv.Rows[0].Cells[0].Value);
        }

        [Fact]
        public void CurvePointsForEveryProbeAndMaxCurveNumRule()
        {
            StartBox("127.0.0.24,D,00-1E-C0-00-00-24,DS18B20=20,SH10=24.3/45");
            Main();
            DeviceModel device = Show("127.0.0.24");
            string msg = "";
            IpDAL.GetTem(device, ref msg);
            Settings.Default.MaxCurveNum = 2;
            // With MaxCurveNum 2, three calls leave two points at X 0 and 1 in each series.
            main.Bindcur(device);
            main.Bindcur(device);
            main.Bindcur(device);
            Assert.Equal(new double[] { 0, 1 }, Points("127.0.0.24", "Curve", 0));     //H0 温度
            Assert.Equal(new double[] { 0, 1 }, Points("127.0.0.24", "CurveHum", 0));  //H0 湿度
            Assert.Equal(new double[] { 0, 1 }, Points("127.0.0.24", "Curve", 1));     //B0 温度, SH10 设备里
            Assert.Contains("Curve reached the maximum number of records", main.tbxmessage.Text);

            Settings.Default.CurveIsClear = true;
            // With CurveIsClear on, a full series is cleared and holds one point, at X 1.
            main.Bindcur(device);
            Assert.Equal(new double[] { 1 }, Points("127.0.0.24", "Curve", 1));
        }

        [Fact]
        public void CsvLinesAndMaxFileNumRollOver()
        {
            StartBox("127.0.0.26,B,00-1E-C0-00-00-26,DS18B20=20");
            Main();
            DeviceModel device = Show("127.0.0.26");
            string msg = "";
            IpDAL.GetTem(device, ref msg);
            Settings.Default.WriteDataText = true;
            Settings.Default.MaxFileNum = 2;
            main.WriteLogFile(device);              //记录模块关闭时
            main.BindLog(device);                   //记录模块打开时 (chang)
            main.BindLog(device);
            string[] first = File.ReadAllLines(Path.Combine(Settings.Default.FilePath, "127.0.0.26.csv"));
            string[] next = File.ReadAllLines(Path.Combine(Settings.Default.FilePath, "127.0.0.26-1.csv"));
            Assert.Equal("NO,time,B0,", first[3]);
            Assert.Equal(new[] { "1,", "2," }, new[] { first[4].Substring(0, 2), first[5].Substring(0, 2) });
            // The CSV holds the bare reading with two decimals, without the unit letter.
            Assert.EndsWith(",20.00,", first[5]);
            // Three lines come before the header, then the header and two records, which makes 6
            // lines.
            Assert.Equal(6, first.Length);
            Assert.Equal("NO,time,B0,", next[3]);
            Assert.StartsWith("3,", next[4]);
            Assert.Contains("127.0.0.26-1.csv", main.tbxmessage.Text);

            //一行里有空值: 写这行失败, 文件不再被占着
            CSVDemo.WriteTxt(device, new object[] { 4, "t", null }, LogGrid("127.0.0.26"), main);
            main.BindLog(device);
            next = File.ReadAllLines(Path.Combine(Settings.Default.FilePath, "127.0.0.26-1.csv"));
            Assert.StartsWith("4,", next[next.Length - 1]);
        }

        [Fact]
        public void RelaySwitchedAndReadBackFromBox()
        {
            Box box = StartBox("127.0.0.27,B,00-1E-C0-00-00-27,DS18B20=20");
            Settings.Default.IsOneForm = false;
            Main();
            DeviceModel device = Show("127.0.0.27");
            // The relay value is a bit mask: 1 sets bit 1, 12 = 4 + 8 sets bits 2 and 3, and 0
            // switches all off.
            Assert.True(IpDAL.Channljidianstate(device, 1));
            Assert.Equal(1, box.Relay);
            // The stored status is cleared first, so the 1 after GetDeviceState comes from the
            // box.
            device.InRelayStatus = 0;
            IpDAL.GetDeviceState(device);
            Assert.Equal(1, device.InRelayStatus);
            Assert.True(IpDAL.Channljidianstate(device, 12));  //继电器位 2 和 3
            Assert.Equal(12, box.Relay);
            Assert.True(IpDAL.Channljidianstate(device, 0));
            Assert.Equal(0, box.Relay);

            //轮询进行中点击打开: 设备打开, 轮询继续
            main.RealTempTimer.Interval = 100;
            main.RealTempTimer.Enabled = true;
            Assert.True(Pump(() => main.thread != null && main.thread.IsAlive));
            System.DateTime midpoll = System.DateTime.Now.AddMilliseconds(200);
            Pump(() => System.DateTime.Now > midpoll);
            Form form = LogForm.shilist.Find(f => f.Name == "127.0.0.27");
            Assert.Equal("open succeed", Answer(((RadioButton)form.Controls.Find("open", true)[0]).PerformClick));
            Assert.Equal(1, box.Relay);
            // The new 22 °C reading must arrive, which shows the poll went on after the relay
            // click.
            box.Set(0, 22);
            Assert.True(Pump(() => device.Tantoulist[0].Tem == 22));

            //轮询发出 80 03 后、读回复之前点击打开再取消: 下一次读数仍是设备发的值
            StringWriter log = new StringWriter();
            TextWriter console = System.Console.Out;
            // The box logs its commands to the console from its own threads, so the capture writer
            // is synchronized, and the real console is put back in finally.
            System.Console.SetOut(TextWriter.Synchronized(log));
            try { Assert.True(Pump(() => log.ToString().Contains("127.0.0.27 BB 80 03"))); }
            finally { System.Console.SetOut(console); }
            // -100 is a marker that no real reading sets; the next poll must overwrite it with the
            // box's 22.
            device.Tantoulist[0].Tem = -100;
            // The prompt is answered Cancel, so the relay stays at 1 and the pending poll reply is
            // still read as a reading.
            Assert.Equal("open the relay?", Answer(((RadioButton)form.Controls.Find("open", true)[0]).PerformClick, DialogResult.Cancel));
            Assert.True(Pump(() => device.Tantoulist[0].Tem != -100));
            Assert.Equal(22, device.Tantoulist[0].Tem);
            Assert.Equal(1, box.Relay);
        }

        [Fact]
        public void AutomaticControlSwitchesOnAtPaojinAndOffBelowChizhi()
        {
            Box box = StartBox("127.0.0.27,D,00-1E-C0-00-00-27,DS18B20=24.9");
            Main();
            DeviceModel device = Load("127.0.0.27");
            // Automatic control of probe B0 switches on at 25 °C and off below 20 °C.
            Settings.Default.kongzhitantou = "B0";
            Settings.Default.paojintemp = "25";
            Settings.Default.chizhitemp = "20";
            string msg = "";
            IpDAL.GetTem(device, ref msg);
            // 24.9 °C is below the switch-on value, so the relay stays 0; 25 °C is enough to
            // switch it on.
            main.getRelayInfo(device);
            Assert.Equal(0, box.Relay);
            box.Set(0, 25);
            IpDAL.GetTem(device, ref msg);
            main.getRelayInfo(device);
            Assert.Equal(1, box.Relay);
            box.Set(0, 22);             //回差之内: 继电器保持打开
            IpDAL.GetTem(device, ref msg);
            main.getRelayInfo(device);
            Assert.Equal(1, box.Relay);
            box.Set(0, 19.5);
            IpDAL.GetTem(device, ref msg);
            // 19.5 °C is below 20, so the relay switches off; at 22 °C it had stayed on.
            main.getRelayInfo(device);
            Assert.Equal(0, box.Relay);
        }

        [Fact]
        public void DecodesFm75NegativeAndSh10HumidityOnFirstPoll()
        {
            Box box = StartBox("127.0.0.25,A,00-1E-C0-00-00-25,FM75=-0.5,SH10=5/80");
            DeviceModel device = Load("127.0.0.25");
            //载入后又接上一个 FM75: 回复比程序知道的多一个
            box.Probes.Add(Box.Parse("127.0.0.25,A,00-1E-C0-00-00-25,FM75=-0.5,FM75=30").Probes[1]);
            string msg = "";
            IpDAL.GetTem(device, ref msg);
            TantouModel fm = device.Tantoulist.Find(p => p.TantouType == "FM75");
            TantouModel sh = device.Tantoulist.Find(p => p.TantouType == "SH10");
            // The known probes still decode: the FM75's negative -0.5 exactly, the SH10's 5 °C to
            // two places and its 80 %RH to one.
            Assert.Equal(-0.5, fm.Tem);
            Assert.Equal(5, sh.Tem, 2);
            Assert.Equal(80, sh.Hum.Value, 1);
        }
    }
}
