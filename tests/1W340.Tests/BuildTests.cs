/*
 * Checks small pieces one at a time: the device tree root of the main window, the IP range rules,
 * opening a socket, closing a device's forms by IP, and finding probes and devices in the shared
 * device list.
 */
using System.Windows.Forms;
using _1W340;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace Tests
{
    public class BuildTests : TestEnv
    {
        [Fact]
        public void MainWindowHasItsDeviceTreeRoot()
        {
            MainForm m = Main();
            Assert.Single(m.treeView1.Nodes);
        }

        [Fact]
        public void IpRangeRules()
        {
            // VaildIpv4 needs two full dotted addresses with each part in 0–255; three parts, 256
            // or letters fail.
            Assert.True(IPClass.VaildIpv4("127.0.0.1", "127.0.0.10"));
            Assert.False(IPClass.VaildIpv4("127.0.0", "127.0.0.10"));
            Assert.False(IPClass.VaildIpv4("127.0.0.1", "127.0.0.256"));
            Assert.False(IPClass.VaildIpv4("a.b.c.d", "127.0.0.1"));
            Assert.True(IPClass.validateIP("127.0.0.2", "127.0.0.10"));
            Assert.True(IPClass.validateIP("127.0.0.5", "127.0.0.5"));
            Assert.False(IPClass.validateIP("127.0.0.10", "127.0.0.9"));
        }

        [Fact]
        public void GetSocketToListeningAndClosedPort()
        {
            StartBox("127.0.0.11,A,00-1E-C0-00-00-11,DS18B20=20");
            Assert.True(DBHerpal.GetSocket("127.0.0.11", 5200).Connected);
            Assert.False(DBHerpal.GetSocket("127.0.0.12", 5200).Connected);
        }

        [Fact]
        public void DeleteFormByIpClosesOnlyThatDevicesForms()
        {
            Form a = new Form(), b = new Form();
            a.Name = "127.0.0.1"; b.Name = "127.0.0.2";
            LogForm.loglist.Add(a); LogForm.loglist.Add(b);
            // Forms are matched by their Name; the matching form is removed from the list and
            // disposed, and the other one stays.
            LogForm.DeleteFormByIp("127.0.0.1", LogForm.loglist);
            Assert.Equal(new[] { b }, LogForm.loglist.ToArray());
            Assert.True(a.IsDisposed);
        }

        [Fact]
        public void GetProbeFindsProbeOfDevice()
        {
            DeviceModel d = new DeviceModel("127.0.0.1", 5200);
            TantouModel p = new TantouModel();
            p.TantouId = "40-255-1";
            d.Tantoulist.Add(p);
            ArryModel.devicelist.Add(d);
            Assert.Same(p, ArryModel.GetProbe("127.0.0.1", "40-255-1"));
            // A probe id the device doesn't have gives null, not an exception.
            Assert.Null(ArryModel.GetProbe("127.0.0.1", "0"));
            Assert.Same(d, ArryModel.GetDevice("127.0.0.1"));
        }
    }
}
