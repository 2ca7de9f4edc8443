/*
 * Covers the ways devices enter the shared list. The search sequence for one address puts a socket
 * into DBHerpal.sockets, then loads type, MAC and probes, then reads the probes. The search window
 * scans a range that crosses from 127.0.0.x into 127.0.1.x and is paused, stopped and restarted.
 * The saved list is reloaded through XMLOperating.SearchXML, a device is added by IP through the
 * AddDevice form, and CkeckSocket reconnects. ArryModel.devicelist is shared, so single-device
 * assertions depend on each test starting from an empty list.
 */
using System.Threading;
using System.Windows.Forms;
using _1W340;
using _1W340.ADL;
using DeviceStandIn;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace Tests
{
    /// <summary>Issue 4: search, saved list, add by IP (stand-in boxes on 127.0.0.21-23).</summary>
    public class FindDevicesTests : TestEnv
    {
        [Fact]
        public void SearchSequenceLoadsTypeMacProbesAndReadings()
        {
            Box box = StartBox("127.0.0.21,D,00-1E-C0-00-00-21,DS18B20=23.5,DS18B20=-5.25,SH10=24.3/45");
            // The relay is switched on before loading, so the value read back is 1.
            box.Relay = 1;
            //SelectDevice.SearchIP: 连接, 放入sockets, LoadDeviceData
            DBHerpal.sockets.Add("127.0.0.21", DBHerpal.GetSocket("127.0.0.21", 5200));
            DeviceModel device = new DeviceModel("127.0.0.21", 5200, null);
            new SelectDevice().LoadDeviceData(device);

            Assert.Equal("D", device.Type);
            Assert.Equal("00-1E-C0-00-00-21", device.MAC);
            Assert.Equal(1, device.InRelayStatus);
            // Probes were given as DS18B20, DS18B20, SH10, but the list has the SH10 first as H0,
            // followed by B0 and B1; that gives Sht10Count 1 and BCount 2.
            Assert.Equal(new[] { "H0", "B0", "B1" }, device.Tantoulist.ConvertAll(p => p.Tantouname).ToArray());
            Assert.Equal(new[] { "SH10", "DS18B20", "DS18B20" }, device.Tantoulist.ConvertAll(p => p.TantouType).ToArray());
            Assert.Equal(1, device.Sht10Count);
            Assert.Equal(2, device.BCount);

            string msg = "";
            IpDAL.GetTem(device, ref msg);
            Assert.Equal("", msg);
            // The SH10 reading is compared to one decimal place; the DS18B20 readings are compared
            // exactly.
            Assert.Equal(24.3, device.Tantoulist[0].Tem, 1);
            Assert.Equal(23.5, device.Tantoulist[1].Tem);
            Assert.Equal(-5.25, device.Tantoulist[2].Tem);

            //搜索窗口: 跨网段的范围, 然后暂停, 停止, 再搜索
            StartBox("127.0.1.1,B,00-1E-C0-00-00-24,DS18B20=20");
            SelectDevice search = new SelectDevice();
            search.mianForm = Main();
            search.Show();
            Field<TextBox>(search, "txtbeginSearchIP").Text = "127.0.0.250";
            Field<TextBox>(search, "txtendSearchIP").Text = "127.0.1.2";
            Button start = Field<Button>(search, "button1");
            start.PerformClick();
            // The start button becomes enabled again when the search ends.
            Assert.True(Pump(() => start.Enabled));
            Assert.Equal("127.0.1.1", Assert.Single(ArryModel.devicelist).Ip);
            search.Visible = true;
            start.PerformClick();
            Field<Button>(search, "button3").PerformClick();
            Field<Button>(search, "button2").PerformClick();
            start.PerformClick();
            Assert.True(Pump(() => start.Enabled));
            Assert.Equal("127.0.1.1", Assert.Single(ArryModel.devicelist).Ip);
            main.RealTempTimer.Enabled = false;
            search.Dispose();
        }

        [Fact]
        public void SavedListReloadsNamesAndThresholdsAndPassesOverSilentAddress()
        {
            StartBox("127.0.0.22,D,00-1E-C0-00-00-22,DS18B20=20,SH10=21/50");
            DeviceModel saved = Load("127.0.0.22");
            saved.DeviceName = "Cold room";
            TantouModel sh = saved.Tantoulist[0], ds = saved.Tantoulist[1];
            sh.ProbeUserName = "Air";
            sh.HumiUpperlimit = 80;
            sh.HumiLowerlimit = 20;
            ds.ProbeUserName = "Door";
            ds.AlarmValue = 30;
            ds.DelayValue = -10;
            ArryModel.devicelist.Add(new DeviceModel("127.0.0.23", 5200));   //不应答的地址
            // changnode saves the whole list, including the address that never answers.
            XMLOperating.changnode(MainForm.xmlurl);
            // The socket is closed and the list cleared, so the reload can only come from the
            // saved file.
            DBHerpal.sockets["127.0.0.22"].Close();
            ArryModel.devicelist.Clear();

            //MainForm_Load 回答 "Yes": SearchXML 在线程中运行
            MainForm m = Main();
            // 600000 ms is ten minutes, so no poll tick runs while the test checks the reload.
            m.RealTempTimer.Interval = 600000;
            Thread search = new Thread(XMLOperating.SearchXML);
            search.Start();
            // Pumps window messages while the search thread runs, so the window keeps handling
            // messages during the load.
            while (search.IsAlive)
                Application.DoEvents();

            DeviceModel device = Assert.Single(ArryModel.devicelist);
            Assert.Equal("Cold room", device.DeviceName);
            Assert.Equal("Air", device.Tantoulist[0].ProbeUserName);
            Assert.Equal(80, device.Tantoulist[0].HumiUpperlimit);
            Assert.Equal(20, device.Tantoulist[0].HumiLowerlimit);
            Assert.Equal("Door", device.Tantoulist[1].ProbeUserName);
            Assert.Equal(30, device.Tantoulist[1].AlarmValue);
            Assert.Equal(-10, device.Tantoulist[1].DelayValue);
            TreeNode node = m.treeView1.Nodes[0].Nodes["127.0.0.22"];
            Assert.Equal("Cold room", node.Text);
            // The tree shows the device and its probes by user name, not by probe name.
            Assert.Equal(new[] { "Air", "Door" }, new[] { node.Nodes[0].Text, node.Nodes[1].Text });
            Assert.StartsWith("Finished loading,to find1 devices.", m.tbxmessage.Text);
            Assert.True(m.RealTempTimer.Enabled);
            m.RealTempTimer.Enabled = false;
        }

        [Fact]
        public void AddDeviceLoadsAndSavesBoxAndRefusesBadOrListedIp()
        {
            StartBox("127.0.0.23,B,00-1E-C0-00-00-23,DS18B20=21");
            MainForm m = Main();
            AddDevice form = new AddDevice();
            form.mainForm = m;
            form.Show();
            TextBox ip = (TextBox)form.Controls.Find("txtip", true)[0];
            Button add = (Button)form.Controls.Find("btnAdd", true)[0];
            ip.Text = "127.0.0";
            // An address with three parts is refused with a message before any connection is
            // tried.
            Assert.Equal("Please enter the correct IP address", Answer(add.PerformClick));
            ip.Text = "127.0.0.23";
            // A successful add shows no message.
            Assert.Null(Answer(add.PerformClick));
            DeviceModel device = Assert.Single(ArryModel.devicelist);
            Assert.Equal("B0", device.Tantoulist[0].Tantouname);
            Assert.NotNull(m.treeView1.Nodes[0].Nodes["127.0.0.23"]);
            Assert.Contains("127.0.0.23", System.IO.File.ReadAllText(MainForm.xmlurl));
            // Adding the same IP again is refused because it is already in the list.
            Assert.Equal("The device already exists", Answer(add.PerformClick));
            m.RealTempTimer.Enabled = false;
            form.Close();
        }

        [Fact]
        public void CkeckSocketRegistersListeningAddressAndRefusesClosedOne()
        {
            StartBox("127.0.0.21,A,00-1E-C0-00-00-21,DS18B20=20");
            Assert.True(AddDevice.CkeckSocket("127.0.0.21"));
            System.Net.Sockets.Socket first = DBHerpal.sockets["127.0.0.21"];
            Assert.True(AddDevice.CkeckSocket("127.0.0.21"));
            // A second call replaces the entry in sockets with a new connected socket; the first
            // one is closed by the test.
            Assert.NotSame(first, DBHerpal.sockets["127.0.0.21"]);
            Assert.True(DBHerpal.sockets["127.0.0.21"].Connected);
            first.Close();
            Assert.False(AddDevice.CkeckSocket("127.0.0.23"));
        }
    }
}
