/*
 * Checks the settings written into a box itself through IpDAL: calibration for each probe type,
 * relay linkage and LCD options. Each test starts one or two boxes from a description string and
 * sends a setting. It then calls Load on the same address again, which builds a new DeviceModel,
 * so the checks rely on what the loading code reads back from the box rather than on the model
 * that sent the setting. The failure cases stop the box first and expect false.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using _1W340;
using DeviceStandIn;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace Tests
{
    /// <summary>Issue 9: the box's own settings (TestSensor): calibration, relay linkage, LCD, each read back by the loading code.</summary>
    public class TestSensorTests : TestEnv
    {
        const string D = "127.0.0.47,D,00-1E-C0-00-00-47,DS18B20=20,DS18B20=-5,SH10=24/45";

        //按 Tantoulist 顺序, 某类探头的校准值
        static List<double> Calibs(DeviceModel device, string type)
        {
            // The result is in Tantoulist order, and it is empty when the device has no probe of
            // that type.
            List<double> list = new List<double>();
            foreach (TantouModel t in device.Tantoulist)
                if (t.TantouType == type) list.Add(t.Temxiaoyan);
            return list;
        }

        [Fact]
        public void LetterInANumberFieldIsRefused()
        {
            Box box = StartBox(D);
            Main();
            Load("127.0.0.47");
            TestSensor form = new TestSensor();
            form.mainForm = main;
            form.Show();
            // cboips is reachable directly; index 0 selects the only loaded device.
            form.cboips.SelectedIndex = 0;
            Field<TextBox>(form, "txttemcalib").Text = "2x";
            // "2x" is not a number, so the click shows the message instead of sending anything.
            Assert.Equal("Please enter a valid value", Answer(Field<Button>(form, "btnCalib").PerformClick));
            // The box's first probe keeps a calibration of 0, which shows that no setting reached
            // the box.
            Assert.Equal(0, box.Probes[0].Calib);
            form.Close();
        }

        [Fact]
        public void DS18B20CalibrationReadBack()
        {
            StartBox(D);
            DeviceModel device = Load("127.0.0.47");
            //BB 81 00 数量, 每个 DS18B20 一个字节 (高四位 +3, -2), FF
            Assert.True(IpDAL.Setxiaozhun(device, new byte[] { 0xBB, 0x81, 0x00, 0x02, 0x30, 0xE0, 0xFF }));
            // A fresh Load reads the calibrations from the box: +3 for the first DS18B20 and -2
            // for the second.
            Assert.Equal(new double[] { 3, -2 }, Calibs(Load("127.0.0.47"), "DS18B20"));
            //DS18B20 的校准由设备加到读数上
            string msg = "";
            IpDAL.GetTem(device, ref msg);
            // The readings 20 and -5 plus the calibrations +3 and -2 give 23 and -7.
            Assert.Equal(new double[] { 23, -7 }, device.Tantoulist.FindAll(t => t.TantouType == "DS18B20").ConvertAll(t => t.Tem));
        }

        [Fact]
        public void FM75AndMax6675CalibrationReadBack()
        {
            StartBox("127.0.0.48,A,00-1E-C0-00-00-48,FM75=20,FM75=21");
            StartBox("127.0.0.49,E,00-1E-C0-00-00-49,Max6675=100,Max6675=200");
            DeviceModel fm = Load("127.0.0.48");
            DeviceModel max = Load("127.0.0.49");
            //十进制数字编码: 52 = +0.5, 151 = -1.5, 34 = +3
            Assert.True(IpDAL.SetFMxiaozhun(fm, 1, 0, 52));
            Assert.True(IpDAL.SetFMxiaozhun(fm, 1, 1, 151));
            // The third argument selects the probe by position: on the Max6675 box only probe 1 is
            // set, so probe 0 reads back 0.
            Assert.True(IpDAL.SetFMxiaozhun(max, 1, 1, 34));
            Assert.Equal(new double[] { 0.5, -1.5 }, Calibs(Load("127.0.0.48"), "FM75"));
            Assert.Equal(new double[] { 0, 3 }, Calibs(Load("127.0.0.49"), "Max6675"));
        }

        [Fact]
        public void SH10CalibrationReadBackAlsoBesideFM75()
        {
            Box box = StartBox(D);
            StartBox("127.0.0.48,A,00-1E-C0-00-00-48,FM75=20,SH10=22/40");
            foreach (string ip in new[] { "127.0.0.47", "127.0.0.48" })
            {
                //有符号 1/16: 8 = +0.5 C, 236 = -1.25 %RH
                Assert.True(IpDAL.SetSH10Calib(Load(ip), 1, 0, 8, 236));
                TantouModel sh10 = Load(ip).Tantoulist.Find(t => t.TantouType == "SH10");
                Assert.Equal(0.5, sh10.Temxiaoyan);
                Assert.Equal(-1.25, sh10.HumCalib);
            }
            // Calibrating the SH10 on the FM75 box leaves the FM75's own calibration at 0.
            Assert.Equal(new double[] { 0 }, Calibs(Load("127.0.0.48"), "FM75"));

            //设备断开 (轮询已发现) 后设置失败
            DeviceModel device = Load("127.0.0.47");
            box.Stop();
            string msg = "";
            IpDAL.GetTem(device, ref msg);
            // The message from GetTem is not checked; only the later set call has to fail.
            Assert.False(IpDAL.SetSH10Calib(device, 1, 0, 8, 236));
        }

        [Fact]
        public void RelayLinkageReadBackAndCleared()
        {
            Box box = StartBox(D);
            DeviceModel device = Load("127.0.0.47");
            // The probe's position in Tantoulist is what SetRelayInfo takes and what Kongzhitantou
            // returns.
            int b0 = device.Tantoulist.FindIndex(t => t.Tantouname == "B0");
            Assert.True(IpDAL.SetRelayInfo(device, 0, b0, 30, 28));
            DeviceModel loaded = Load("127.0.0.47");
            Assert.Equal(b0, loaded.Kongzhitantou);
            Assert.Equal(30, loaded.Paojintem);
            Assert.Equal(28, loaded.Chizhitem);

            Assert.True(IpDAL.RelayClear(device));
            // After RelayClear the reloaded device reports no linked probe at all.
            Assert.Null(Load("127.0.0.47").Kongzhitantou);

            //设备断开时设置失败
            box.Stop();
            bool ok = true;
            // Answer closes any message box the failing call shows, so the test does not block on
            // it.
            Answer(() => ok = IpDAL.SetRelayInfo(device, 0, b0, 35, 33));
            Assert.False(ok);
        }

        [Fact]
        public void RelayThresholdsOfEachProbeTypeReadBackBelowZeroToo()
        {
            StartBox(D);
            StartBox("127.0.0.48,B,00-1E-C0-00-00-48,FM75=20");
            DeviceModel d = Load("127.0.0.47");
            DeviceModel b = Load("127.0.0.48");
            //类型 0 DS18B20, 2 FM75, 3 SH10; 报警温度, 迟滞温度
            object[][] cases = {
                new object[] { d, 0, "B1", -5.25, -8.0 },
                new object[] { d, 0, "B1", 0.0, -0.5 },
                new object[] { d, 3, "H0", 25.5, 24.25 },
                new object[] { d, 3, "H0", -10.0, -12.5 },
                new object[] { b, 2, "F0-1", 30.0, 28.0 },
                new object[] { b, 2, "F0-1", -5.0, -10.0 },
                new object[] { b, 2, "F0-1", 30.5, -10.25 },
            };
            // Every case overwrites the previous linkage on the same box, so each reload checks
            // only the latest write.
            foreach (object[] c in cases)
            {
                DeviceModel device = (DeviceModel)c[0];
                int index = device.Tantoulist.FindIndex(t => t.Tantouname == (string)c[2]);
                Assert.True(IpDAL.SetRelayInfo(device, (int)c[1], index, (double)c[3], (double)c[4]));
                DeviceModel loaded = Load(device.Ip);
                Assert.Equal(index, loaded.Kongzhitantou);
                // The comparison is rounded to six decimals, covering fractions such as -5.25 and
                // 24.25 after they travel through the box.
                Assert.Equal((double)c[3], loaded.Paojintem.Value, 6);
                Assert.Equal((double)c[4], loaded.Chizhitem.Value, 6);
            }
        }

        [Fact]
        public void LcdConfigReadBack()
        {
            StartBox(D);
            //设备原来: 显示 1, 单位 0, 背光 1
            Assert.True(IpDAL.SetLCDConfigs(Load("127.0.0.47"), 0, 1, 2));
            DeviceModel loaded = Load("127.0.0.47");
            Assert.Equal(0, loaded.Show);
            Assert.Equal(1, loaded.Units);
            Assert.Equal(2, loaded.BackLight);
        }
    }
}
