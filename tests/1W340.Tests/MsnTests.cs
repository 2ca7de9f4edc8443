/*
 * Checks how the MSN window answers a contact once it is signed in. Each test gets a fresh
 * environment from TestEnv. SignInAndConnect publishes a free loopback port through DOTMSN_PORT,
 * signs the window in, and connects a TCP client to that port. Each line the client writes is one
 * message, and each line it reads is one reply. A contact's first line is its own address, which
 * earns the greeting; after that, "1" asks for the loaded devices' readings. The auto-login test
 * never signs in and only checks how the password goes through the settings.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using TcpTest.ADL;
using TcpTest.Model;
using TEMPerV21;
using _1W340.Properties;
using Xunit;

namespace Tests
{
    /// <summary>Issue 7: the MSN window answering contacts through the DotMSN stand-in.</summary>
    public class MsnTests : TestEnv
    {
        /// <summary>
        /// Created by SignInAndConnect or the auto-login test; Dispose disposes it only when it was
        /// set.
        /// </summary>
        MSN msn;
        /// <summary>
        /// The contact end of the connection; its 5-second ReceiveTimeout makes a missing reply
        /// fail ReadLine instead of hanging the test.
        /// </summary>
        TcpClient contact;
        StreamReader answers;
        StreamWriter says;

        /// <summary>
        /// Signs the MSN window in (StartMSN, as the login button runs it after its wininet and password checks)
        /// on a free port, and connects a contact to the stand-in network.
        /// </summary>
        string SignInAndConnect()
        {
            // Binding to port 0 lets the OS pick an unused port; stopping the listener at once
            // frees that number for the sign-in to use.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Environment.SetEnvironmentVariable("DOTMSN_PORT", port.ToString());
            msn = new MSN();
            msn.mainForm = Main();
            // Reading Handle forces the window handle to be created, which Control.Invoke from the
            // sign-in's threads needs.
            IntPtr h = msn.Handle;
            msn.Controls.Find("MSNname", true)[0].Text = "owner@example.com";
            // StartMSN is private, so it is called by reflection; the login button's own checks
            // are skipped.
            typeof(MSN).GetMethod("StartMSN", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(msn, null);
            Label hello = (Label)msn.Controls.Find("lb_hellomsnloading", true)[0];
            // Sign-in completes asynchronously, so Pump runs window messages until the label shows
            // the online text, returning false after 10 seconds.
            Assert.True(Pump(() => hello.Text == "owner@example.com is OnLine."));
            contact = new TcpClient("127.0.0.1", port);
            contact.ReceiveTimeout = 5000;
            answers = new StreamReader(contact.GetStream());
            says = new StreamWriter(contact.GetStream());
            says.AutoFlush = true;
            // The reply to the contact's address is the greeting, returned for each test to check
            // or ignore.
            says.WriteLine("friend@example.com");
            return answers.ReadLine();
        }

        [Fact]
        public void ContactIsGreetedAndGetsEachDevicesReadings()
        {
            // Each device is read once with GetTem before the contact connects, so readings
            // already exist when "1" is sent.
            foreach (string box in new[] { "127.0.0.37,B,00-1E-C0-00-00-37,DS18B20=21.5", "127.0.0.38,D,00-1E-C0-00-00-38,DS18B20=-5.25,SH10=24.3/45" })
            {
                DeviceModel d = Load(StartBox(box).Ip);
                string err = "";
                IpDAL.GetTem(d, ref err);
            }
            Assert.Equal("Real-time temperature, send \"1\" .", SignInAndConnect());
            says.WriteLine("1");
            string text = "";
            for (int i = 0; i < 6; i++) text += answers.ReadLine() + "\n";   // one message per device
            // Only the start of the probe ID is checked.
            Assert.Contains("Device:127.0.0.37\nID:40-0-0-55-0-0-0-", text);
            Assert.Contains("\tTem:21.50\t", text);
            Assert.Contains("Device:127.0.0.38\n", text);
            Assert.Contains("\tTem:-5.25\t", text);
            // The second device's humidity probe is listed with ID 0, and its 24.3 reading is
            // printed with two decimals.
            Assert.Contains("ID:0\tTem:24.30\t", text);
        }

        [Fact]
        public void OtherTextGetsTheHintAndNoDeviceIsSaid()
        {
            // No device is loaded in this test, so "1" can only get the not-found reply.
            SignInAndConnect();
            says.WriteLine("hello");
            // The exact spacing of the hint, including the double space, is part of the checked
            // text.
            Assert.Equal("view realtime temperature please send  1 ", answers.ReadLine());
            says.WriteLine("1");
            Assert.Equal("Can't find divice or not begin to read temperature,please check device.", answers.ReadLine());
        }

        [Fact]
        public void AutoLoginKeepsThePasswordOnlyEncrypted()
        {
            msn = new MSN();
            IntPtr h = msn.Handle;
            msn.Controls.Find("MSNname", true)[0].Text = "owner@example.com";
            msn.Controls.Find("MSNpassword", true)[0].Text = "secret123";
            CheckBox auto = (CheckBox)msn.Controls.Find("checkBox_msnAutoLogin", true)[0];
            auto.Checked = true;
            // The handler is called directly by reflection with the checkbox as sender and empty
            // event arguments.
            typeof(MSN).GetMethod("checkBox_msnAutoLogin_CheckedChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(msn, new object[] { auto, EventArgs.Empty });
            // The stored setting must not contain the typed password in plain text.
            Assert.DoesNotContain("secret123", Settings.Default.MSNpassword);
            Settings.Default.MSNAutoLogin = false;   //只读回密码，不登录
            MSN again = new MSN();
            typeof(MSN).GetMethod("msnautologin", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(again, null);
            // A second window, built without sign-in, shows the original password after
            // msnautologin reads the stored one back.
            Assert.Equal("secret123", again.Controls.Find("MSNpassword", true)[0].Text);
            again.Dispose();
        }

        public override void Dispose()
        {
            // The contact is closed and the window disposed before DOTMSN_PORT is cleared and
            // TestEnv removes the shared state.
            if (contact != null) contact.Close();
            if (msn != null) msn.Dispose();
            Environment.SetEnvironmentVariable("DOTMSN_PORT", null);
            base.Dispose();
        }
    }
}
