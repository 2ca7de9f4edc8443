using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using _1W340.Properties;
using DeviceStandIn;
using TcpTest.ADL;
using TcpTest.Model;
using TEMPerV21;
using WMPLib;
using Xunit;

namespace Tests
{
    /// <summary>Issue 6: the alarm rule, the sound alarm and the e-mails.</summary>
    public class AlarmTests : TestEnv
    {
        // B0 30 °C, B1 10 °C, B2 20 °C, H0 20 °C / 70 %RH
        const string Box31 = "127.0.0.31,D,00-1E-C0-00-00-31,DS18B20=30,DS18B20=10,DS18B20=20,SH10=20/70";

        /// <summary>A box started, loaded and read once.</summary>
        DeviceModel Read(string box)
        {
            // The Ip of the started box is what gets loaded, and the first read fills each probe's
            // Tem, so sendmsg and Alarm see real readings.
            DeviceModel d = Load(StartBox(box).Ip);
            Poll(d);
            return d;
        }

        /// <summary>Reads a device's probes as the poll does (MainForm.bintem → IpDAL.GetTem).</summary>
        static void Poll(DeviceModel d)
        {
            // err starts empty and must stay empty, so a failed read fails the test here instead
            // of showing up later as a missing alarm line.
            string err = "";
            IpDAL.GetTem(d, ref err);
            Assert.Equal("", err);
        }

        /// <summary>
        /// Switches the all-probe alarm on and sets its upper temperature, lower temperature and
        /// humidity upper bound as strings; tests pass an empty string for a bound they leave out.
        /// </summary>
        static void AllProbes(string high, string low, string humUpper)
        {
            Settings.Default.EmailAll = true;
            Settings.Default.TemAlerting = high;
            Settings.Default.Emaildelaying = low;
            Settings.Default.HumiUpper = humUpper;
        }

        [Fact]
        public void AlarmMessageListsProbesAboveOrBelowAllProbeThresholds()
        {
            // Box31 with 25/15/60: B0 at 30 °C is above 25 and B1 at 10 °C is below 15, so both
            // are listed; B2 at 20 °C is inside the range; H0 at 20 °C is inside, but its 70 %RH
            // is above 60, so it is listed with its temperature.
            AllProbes("25", "15", "60");
            string msg = Main().sendmsg(Read(Box31));
            Assert.Contains("ProbeName:B0\tTemp:30.00C", msg);
            Assert.Contains("ProbeName:B1\tTemp:10.00C", msg);
            Assert.DoesNotContain("ProbeName:B2", msg);
            Assert.Contains("ProbeName:H0\tTemp:20.00C", msg);
            //SH10 的湿度读数超出 (≥100): 还没有湿度值
            msg = main.sendmsg(Read("127.0.0.37,D,00-1E-C0-00-00-37,SH10=30/101"));
            // H0 is still listed, here for its 30 °C above the 25 °C bound, so this line holds
            // whether or not a humidity value was kept.
            Assert.Contains("ProbeName:H0\tTemp:30.00C", msg);
        }

        [Fact]
        public void ProbesOwnThresholdsComeBeforeAllProbeOnesInFahrenheit()
        {
            AllProbes("25", "15", "60");
            Settings.Default.EmailDelimit = true;
            Settings.Default.Units = false;
            // With EmailDelimit on, a probe's own AlarmValue, DelayValue or HumiUpperlimit is used
            // before the all-probe value; Units false prints Fahrenheit, e.g. B1's 10 °C as 10 ×
            // 9/5 + 32 = 50.00F and B2's 20 °C as 68.00F.
            DeviceModel d = Read(Box31);
            d.Tantoulist.Find(p => p.Tantouname == "B0").AlarmValue = 35;      // 30 below its own 35
            d.Tantoulist.Find(p => p.Tantouname == "B2").DelayValue = 22;      // 20 below its own 22
            d.Tantoulist.Find(p => p.Tantouname == "H0").HumiUpperlimit = 80;  // 70 %RH below its own 80
            string msg = Main().sendmsg(d);
            Assert.DoesNotContain("ProbeName:B0", msg);
            Assert.Contains("ProbeName:B1\tTemp:50.00F", msg);   // no own values: all-probe 15 °C
            Assert.Contains("ProbeName:B2\tTemp:68.00F", msg);
            Assert.DoesNotContain("ProbeName:H0", msg);
        }

        [Fact]
        public void AlarmRulesFollowTheirSwitches()
        {
            Main().istishi = true;   // the "not set" warning counts as shown (no MessageBox)
            DeviceModel d = Read(Box31);
            // all-probe values kept while only the probes' own alarms are on
            AllProbes("25", "15", "60");
            Settings.Default.EmailAll = false;
            Settings.Default.EmailDelimit = true;
            Assert.True(main.checkset());
            // The freshly read probes have no own thresholds, and the all-probe 25/15/60 stay
            // unused while EmailAll is off, so only the two header lines come back.
            Assert.Equal("Send alarm\nDevice:127.0.0.31\n", main.sendmsg(d));
            // all-probe alarms with a humidity value only (General settings saves it alone)
            AllProbes("", "", "60");
            Settings.Default.EmailDelimit = false;
            Assert.True(main.checkset());
            Assert.Contains("ProbeName:H0", main.sendmsg(d));
            Settings.Default.EmailAll = false;
            // With EmailAll and EmailDelimit both off, no alarm rule is on and checkset reports
            // false.
            Assert.False(main.checkset());
        }

        [Fact]
        public void SoundPlaysWhileAnAlarmHolds()
        {
            // Only the upper bound 25 °C is set, so just a reading above it alarms.
            AllProbes("25", "", "");
            Settings.Default.SoundFunction = true;
            Settings.Default.SoundPath = "/tmp/maxalart.wma";
            // The Box is kept so the test can later drop its reading and end the alarm.
            Box box = StartBox("127.0.0.32,B,00-1E-C0-00-00-32,DS18B20=30");
            DeviceModel alarming = Load(box.Ip);
            DeviceModel quiet = Read("127.0.0.33,B,00-1E-C0-00-00-33,DS18B20=20");
            Poll(alarming);
            Main().Alarm(alarming);
            Assert.Equal(WMPPlayState.wmppsPlaying, main.axWindowsMediaPlayer1.playState);
            Assert.Equal("/tmp/maxalart.wma", main.axWindowsMediaPlayer1.URL);
            Assert.Contains("127.0.0.32: Device sounds an alarm", main.tbxmessage.Text);
            main.Alarm(quiet);   // the poll's next device, without alarm: the sound goes on
            Assert.Equal(WMPPlayState.wmppsPlaying, main.axWindowsMediaPlayer1.playState);
            // Probe 0 goes to 20 °C, under the 25 °C bound; after the next read, Alarm for this
            // device finds no alarm and the player stops.
            box.Set(0, 20);
            Poll(alarming);
            main.Alarm(alarming);
            Assert.Equal(WMPPlayState.wmppsStopped, main.axWindowsMediaPlayer1.playState);
        }

        /// <summary>The E-mail form as MainForm_Load opens it (not as an MDI child: its Load would wait for the main window), its fields loaded from the settings (server 127.0.0.1).</summary>
        Email MailForm(string recipient)
        {
            Settings.Default.fromemail = "monitor";
            Settings.Default.mailpop3smtp = "example.com";
            Settings.Default.fromemailpassword = "secret";
            Settings.Default.popsmtp = "127.0.0.1";
            Settings.Default.toemail = recipient;
            Settings.Default.sendName = "Lab";
            Settings.Default.txthaomiao = "1000";
            // Show runs the form's Load, which fills its fields from the settings written above;
            // Hide keeps it off screen afterwards.
            Email e = new Email();
            e.mainform = main;
            e.Show();
            e.Hide();
            // The alarm-mail tests reach the form through main.emial, and Dispose below releases
            // it from there.
            main.emial = e;
            return e;
        }

        /// <summary>Waits for the form's count of sent mails (Email.changeText) to read sent/total.</summary>
        static void WaitSent(Email e, string count)
        {
            // The label is searched for through all nested controls; the assertion message shows
            // its last text if the count never arrives.
            Label sent = (Label)e.Controls.Find("lb_allmail", true)[0];
            Assert.True(Pump(() => sent.Text == count), "sent: " + sent.Text);
        }

        [Fact]
        public void MailEveryIntervalCarriesAllReadings()
        {
            // The receiver listens before the Email form exists, so the first mail the form sends
            // is the one it keeps.
            using (SmtpReceiver smtp = new SmtpReceiver())
            {
                Read("127.0.0.34,B,00-1E-C0-00-00-34,DS18B20=21.5,DS18B20=-5.25");
                Settings.Default.Email_enableFlag = true;
                Settings.Default.Email_1by1Flag = true;
                Main();
                Email e = MailForm("ops@example.com");
                // "1/1" means one mail sent out of one; the SMTP text is read only after this.
                WaitSent(e, "1/1");
                Assert.Contains("RCPT TO:<ops@example.com>", smtp.Text);
                Assert.Contains("Device:127.0.0.34:", smtp.Text);
                // Readings are printed with two decimals, so 21.5 appears as 21.50C and -5.25
                // stays -5.25C.
                Assert.Contains("Name:B0,\tTemp:21.50C", smtp.Text);
                Assert.Contains("Name:B1,\tTemp:-5.25C", smtp.Text);
            }
        }

        [Fact]
        public void AlarmMailEveryIntervalCarriesProbesOutsideThresholds()
        {
            using (SmtpReceiver smtp = new SmtpReceiver())
            {
                AllProbes("25", "", "");
                DeviceModel d = Read("127.0.0.35,B,00-1E-C0-00-00-35,DS18B20=20,DS18B20=31.5");
                Settings.Default.Email_enableFlag = true;
                Settings.Default.Email_AlarmFlag = true;
                Main();
                //报警检查重读设备时轮询也在读它: 两边都不等到接收超时
                bool polling = true;
                int slow = 0;
                Thread poll = new Thread(delegate()
                {
                    string err = "";
                    // err is never reset inside the loop, so once a read sets it, every later pass
                    // counts as slow as well.
                    for (DateTime t = DateTime.Now; polling; t = DateTime.Now)
                    {
                        IpDAL.GetTem(d, ref err);
                        if ((DateTime.Now - t).TotalSeconds > 2 || err != "") slow++;
                    }
                });
                poll.Start();
                Email e = MailForm("ops@example.com");
                WaitSent(e, "1/1");
                // The loop is stopped and joined before slow is read, so no read is still running
                // when it is checked.
                polling = false;
                poll.Join();
                Assert.Equal(0, slow);
                Assert.Contains("Device:127.0.0.35", smtp.Text);
                // With only 25 °C as the upper bound, B1 at 31.5 °C is in the alarm mail and B0 at
                // 20 °C is not.
                Assert.Contains("Name:B1,\tTemp:31.50C", smtp.Text);
                Assert.DoesNotContain("Name:B0", smtp.Text);
            }
        }

        [Fact]
        public void AlarmSendsMailOfProbesOutsideThresholds()
        {
            using (SmtpReceiver smtp = new SmtpReceiver())
            {
                AllProbes("25", "15", "60");
                Settings.Default.EmailFunction = true;
                DeviceModel d = Read(Box31);
                Main();
                // The recipient comes from the settings that MailForm writes, and the type box is
                // emptied so that only the typed domain is in use.
                MailForm("ops@example.com").Controls.Find("comboBox_emailType", true)[0].Text = "";   // domain typed, no preset picked
                main.Alarm(d);
                // The SMTP text appears only after the mail has gone out; the status line for the
                // sent mail is checked after that.
                Assert.True(Pump(() => smtp.Text != null));
                Assert.Contains("127.0.0.31: Equipment alarm has been sent e-mail!", main.tbxmessage.Text);
                Assert.Contains("ProbeName:B0\tTemp:30.00C", smtp.Text);
                Assert.Contains("ProbeName:B1\tTemp:10.00C", smtp.Text);
            }
        }

        [Fact]
        public void AlarmMailIsRefusedWithoutValidRecipient()
        {
            AllProbes("25", "", "");
            Settings.Default.EmailFunction = true;
            // A single probe at 30 °C against the 25 °C bound makes sure an alarm is due, so only
            // the recipient check can stop the mail.
            DeviceModel d = Read("127.0.0.36,B,00-1E-C0-00-00-36,DS18B20=30");
            Main();
            MailForm("");
            main.Alarm(d);
            Assert.Contains("Please enter the recipient's mailbox", main.tbxmessage.Text);
            // The first form is disposed before MailForm puts a second one on main.emial, so its
            // timers do not keep running.
            main.emial.Dispose();
            MailForm("ops@@example");
            main.Alarm(d);
            // "ops@@example" is a filled but badly formed address, which gets a different message
            // from the empty one.
            Assert.Contains("E-mail 1 format is not correct", main.tbxmessage.Text);
            Assert.DoesNotContain("sent e-mail", main.tbxmessage.Text);
        }

        public override void Dispose()
        {
            if (main != null && main.emial != null) main.emial.Dispose();   // its timers
            base.Dispose();
        }

        /// <summary>A small SMTP server on 127.0.0.1 port 25 (Email.cs gives SmtpClient no port): keeps the first mail's text.</summary>
        class SmtpReceiver : IDisposable
        {
            /// <summary>
            /// Listens on loopback port 25 only, so nothing outside the machine can reach it.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            /// <summary>
            /// Written by the serving thread and polled by the test thread, hence volatile.
            /// </summary>
            public volatile string Text;

            public SmtpReceiver()
            {
                // Listening starts in the constructor, so connections are accepted as soon as the
                // object exists.
                listener.Start();
                Thread t = new Thread(Serve);
                // A background thread, so the endless accept loop does not keep the test process
                // alive.
                t.IsBackground = true;
                t.Start();
            }

            void Serve()
            {
                // Dispose stops the listener, which makes AcceptTcpClient throw; the empty catch
                // ends the thread on that exception.
                try
                {
                    while (true)
                        using (TcpClient c = listener.AcceptTcpClient())
                        {
                            StreamReader r = new StreamReader(c.GetStream());
                            StreamWriter w = new StreamWriter(c.GetStream());
                            w.NewLine = "\r\n";
                            w.AutoFlush = true;
                            w.WriteLine("220 test");
                            StringBuilder mail = new StringBuilder();
                            bool data = false;
                            string line;
                            // Lines between DATA and a lone "." form the body. Any other command
                            // is stored and answered 250, so "RCPT TO:<…>" lines also land in
                            // Text, and QUIT ends the session.
                            while ((line = r.ReadLine()) != null)
                            {
                                if (data && line == ".") { data = false; w.WriteLine("250 ok"); }
                                else if (data) mail.AppendLine(line);
                                else if (line.StartsWith("DATA")) { data = true; w.WriteLine("354 go on"); }
                                else if (line.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                                else { mail.AppendLine(line); w.WriteLine("250 ok"); }
                            }
                            // Only the first connection's text is kept; later mails are served but
                            // dropped.
                            if (Text == null) Text = mail.ToString();
                        }
                }
                catch (Exception) { }
            }

            public void Dispose()
            {
                listener.Stop();
            }
        }
    }
}
