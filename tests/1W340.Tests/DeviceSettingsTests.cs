using System.Windows.Forms;
using System.Xml;
using _1W340;
using _1W340.ADL;
using DeviceStandIn;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace Tests
{
    /// <summary>Issue 8: a box's network settings, removal and renaming.</summary>
    public class DeviceSettingsTests : TestEnv
    {
        //Address.xml 中该设备的 address 节点 (按 MAC)
        static XmlNode AddressNode(string mac)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(MainForm.xmlurl);
            // Gives the first address node whose value attribute equals the MAC, or null when none
            // matches.
            foreach (XmlNode node in doc.GetElementsByTagName("address"))
                if (node.Attributes["value"].Value == mac) return node;
            return null;
        }

        //设备重启后重新连接, 用新的设备对象读配置文本
        static DeviceModel ReadConfig(string ip)
        {
            // The box has to accept a new connection first; a new DeviceModel is then used, so the
            // values read come from the box and not from the object that sent the change.
            Assert.True(AddDevice.CkeckSocket(ip));
            DeviceModel device = new DeviceModel(ip, 5200);
            IpDAL.getAllVersion(device);
            return device;
        }

        [Fact]
        public void IpChangeOfNamedDeviceReachesBoxMenusAndAddressXml()
        {
            Main();
            Box box = StartBox("127.0.0.4,B,00-1E-C0-00-00-41,DS18B20=21");
            StartBox("127.0.0.47,B,00-1E-C0-00-00-47,DS18B20=22");   //其 IP 以 127.0.0.4 开头
            DeviceModel device = Load("127.0.0.4");
            DeviceModel other = Load("127.0.0.47");
            device.DeviceName = "Store";
            Show(device);
            Show(other);

            using (CommunicationSet form = new CommunicationSet())
            {
                form.mainForm = main;
                form.Show();
                form.cboips.SelectedIndex = 0;
                Field<TextBox>(form, "txtip").Text = "127.0.0.42";
                // The save must end with the message "Successfully modified" before the new
                // address is checked anywhere.
                Assert.Equal("Successfully modified", Answer(Field<Button>(form, "btnSave").PerformClick));
            }

            Assert.Equal("127.0.0.42", box.Ip);
            Assert.Contains("device ipaddress:127.0.0.42", device.EditionInfo);
            Assert.Equal("127.0.0.42", AddressNode("00-1E-C0-00-00-41").Attributes["IP"].Value);
            // Menu items are keyed by the new IP, and their text reads "Name(IP)" from the device
            // name set above.
            Assert.Equal("Store(127.0.0.42)", main.tsmlogin.DropDownItems["127.0.0.42"].Text);
            Assert.Equal("Store(127.0.0.42)", main.tsmcurr.DropDownItems["127.0.0.42"].Text);
            Assert.Equal("127.0.0.47", ArryModel.gvrows["127.0.0.47:B0"].Cells[1].Value);
            Assert.Equal("127.0.0.42", ArryModel.gvrows["127.0.0.42:B0"].Cells[1].Value);
        }

        [Fact]
        public void GatewayHostAndNetmaskReadBackFromBox()
        {
            StartBox("127.0.0.43,D,00-1E-C0-00-00-43,DS18B20=20");
            DeviceModel device = Load("127.0.0.43");

            // Each setter must return true, and a fresh read of the config must give back the
            // value sent.
            Assert.True(IpDAL.UpdateDeviceGateway(device, "127.0.0.254"));
            Assert.Equal("127.0.0.254", ReadConfig("127.0.0.43").Wangguan);

            Assert.True(IpDAL.UpdateHostAddress(device, "127.0.0.9"));
            Assert.Equal("127.0.0.9", ReadConfig("127.0.0.43").HostAddress);

            Assert.True(IpDAL.UpdateDeviceNetmask(device, "255.255.0.0"));
            // The read-back netmask is trimmed before comparing, so surrounding spaces don't
            // count.
            Assert.Equal("255.255.0.0", ReadConfig("127.0.0.43").Netmask.Trim());
        }

        [Fact]
        public void DeletedDeviceGoneFromListTreeTableAndAddressXml()
        {
            Main();
            StartBox("127.0.0.44,B,00-1E-C0-00-00-44,DS18B20=21");
            StartBox("127.0.0.45,B,00-1E-C0-00-00-45,DS18B20=22");
            DeviceModel gone = Load("127.0.0.44");
            DeviceModel kept = Load("127.0.0.45");
            Show(gone);
            Show(kept);

            //MainForm.DeleteDevice 的步骤 (到提示框之前)
            Assert.True(ArryModel.devicelist.Remove(gone));
            // A device's forms are kept in three lists, shilist, curlist and loglist; each is
            // cleared by the device's IP.
            LogForm.DeleteFormByIp(gone.Ip, LogForm.shilist);
            LogForm.DeleteFormByIp(gone.Ip, LogForm.curlist);
            LogForm.DeleteFormByIp(gone.Ip, LogForm.loglist);
            main.CloseForm(gone.Ip);
            main.tsmcurr.DropDownItems.RemoveByKey(gone.Ip);
            main.tsmlogin.DropDownItems.RemoveByKey(gone.Ip);
            // The tree is searched through all levels; node[0] is the device node, which loses its
            // probe children before it is removed.
            TreeNode[] node = main.treeView1.Nodes[0].Nodes.Find(gone.Ip, true);
            node[0].Nodes.Clear();
            node[0].Remove();
            main.RemoveGvRow(gone);
            using (DeleteDevice form = new DeleteDevice())
                form.RemoveXML(MainForm.xmlurl, gone);
            // The socket entry is removed last, after the XML entry is gone.
            DBHerpal.sockets.Remove(gone.Ip);

            // Only the kept device is left, and every table row key begins with its IP, so the
            // removed device's rows are gone.
            Assert.Equal(new[] { kept }, ArryModel.devicelist.ToArray());
            Assert.Null(AddressNode("00-1E-C0-00-00-44"));
            Assert.NotNull(AddressNode("00-1E-C0-00-00-45"));
            Assert.Single(main.treeView1.Nodes[0].Nodes);
            foreach (string key in ArryModel.gvrows.Keys)
                Assert.StartsWith("127.0.0.45", key);
        }

        [Fact]
        public void RenamedDeviceAndProbeSavedAndLoadedBack()
        {
            Main();
            StartBox("127.0.0.46,D,00-1E-C0-00-00-46,DS18B20=20,SH10=24/45");
            DeviceModel device = Load("127.0.0.46");
            Show(device);

            //MainForm.treeView1_AfterLabelEdit 的步骤 (出错时它显示提示框)
            device.DeviceName = "Freezer";
            ArryModel.GetProbe("127.0.0.46", "0").ProbeUserName = "Door";
            // changnode writes the new device and probe names into the address file and must
            // report success.
            Assert.True(XMLOperating.changnode(MainForm.xmlurl));
            // The window title, menu items and live table take the new names from the device
            // object.
            main.UpdateFormText(device);
            main.UpdateToolStrip(device);
            main.UpdateRealTemp(device);
            Assert.Equal("Freezer(127.0.0.46)", main.tsmlogin.DropDownItems["127.0.0.46"].Text);
            // The log column keeps the probe id in its name, "0-Temp", while its header shows the
            // user name.
            Assert.Equal("Door-Temp", ((DataGridView)LogForm.loglist[0].Controls["gv"]).Columns["0-Temp"].HeaderText);

            //下次启动: XMLOperating.SearchXML → LoadDevice → LoadXMLDeviceInfo
            DeviceModel loaded = Load("127.0.0.46");
            // The freshly loaded device has no saved names; LoadXMLDeviceInfo copies them over
            // from the address node found by MAC.
            XMLOperating.LoadXMLDeviceInfo(loaded, AddressNode(loaded.MAC));
            Assert.Equal("Freezer", loaded.DeviceName);
            Assert.Equal("Door", loaded.Tantoulist.Find(p => p.TantouId == "0").ProbeUserName);
        }
    }
}
