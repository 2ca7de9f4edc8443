using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using _1W340;
using _1W340.ADL;
using _1W340.Properties;
using DeviceStandIn;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

// The program keeps its state in statics (device list, sockets, settings): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test gets a fresh HOME, Address.xml, settings and device list, and its own stand-in boxes.</summary>
    public abstract class TestEnv : IDisposable
    {
        /// <summary>
        /// One folder for the whole run; the static constructor deletes whatever an earlier run
        /// left there.
        /// </summary>
        static readonly string home = Path.Combine(Path.GetTempPath(), "1w340-tests");
        readonly List<Box> boxes = new List<Box>();
        protected MainForm main;

        static TestEnv()
        {
            if (Directory.Exists(home)) Directory.Delete(home, true);
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            //窗体从 Application.StartupPath 加载 evleno.ico: 这里是测试宿主的文件夹
            string ico = Path.Combine(Application.StartupPath, "evleno.ico");
            if (!File.Exists(ico))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "evleno.ico"), ico);
        }

        protected TestEnv()
        {
            // Settings go back to defaults, then data and Address.xml are pointed into the test
            // folder, so no test sees another's values.
            Settings.Default.Reset();
            Settings.Default.FilePath = Path.Combine(home, "Data");
            Directory.CreateDirectory(Settings.Default.FilePath);
            MainForm.xmlurl = Path.Combine(home, "Address.xml");
            // Each test starts from a newly created Address.xml.
            XMLOperating.CreateXML(MainForm.xmlurl);
            // These lists are statics and outlive each test; without clearing, devices and sockets
            // from earlier tests would still be found.
            ArryModel.devicelist.Clear();
            ArryModel.gvrows.Clear();
            DBHerpal.sockets.Clear();
        }

        /// <summary>A main window as MainForm_Load sets it up, without its question.</summary>
        protected MainForm Main()
        {
            main = new MainForm();
            // Creating the handle without Show keeps MainForm_Load and its question from running;
            // the lines below set up what it would.
            IntPtr h = main.Handle;
            XMLOperating.mainform = main;
            main.gvtest = new Real_time_data();
            main.gvtest.MdiParent = main;
            main.selectDevice = new SelectDevice();
            main.selectDevice.MdiParent = main;
            main.selectDevice.mianForm = main;
            return main;
        }

        /// <summary>Starts a stand-in box without drift, e.g. "127.0.0.21,B,00-1E-C0-00-00-21,DS18B20=21".</summary>
        protected Box StartBox(string arg)
        {
            Box box = Box.Parse(arg);
            // With Drift off the box reports exactly the configured readings, so tests can assert
            // exact values.
            box.Drift = false;
            box.Start();
            boxes.Add(box);
            return box;
        }

        /// <summary>Connects and loads a box the way the search does (SelectDevice.SearchIP → LoadDeviceData).</summary>
        protected DeviceModel Load(string ip)
        {
            // Fails the test at once if the box cannot be reached.
            Assert.True(AddDevice.CkeckSocket(ip));
            DeviceModel device = new DeviceModel(ip, 5200);
            XMLOperating.LoadDevice(device);
            ArryModel.devicelist.Add(device);
            return device;
        }

        /// <summary>Puts a loaded box into the main window and Address.xml as the search does (LoadXML → DeviceBindTreeViewForm → changnode).</summary>
        protected void Show(DeviceModel device)
        {
            main.LoadXML();
            main.selectDevice.DeviceBindTreeViewForm(device);
            XMLOperating.changnode(MainForm.xmlurl);
        }

        /// <summary>Runs the window messages (timers, Invoke from the program's threads) until done() or 10 s.</summary>
        protected static bool Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                // Sleeping 20 ms between passes keeps the loop from spinning at full speed while
                // it waits.
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Runs act, answering each message box it shows with OK (or answer); returns the last one's text (null if none).</summary>
        protected static string Answer(Action act, DialogResult answer = DialogResult.OK)
        {
            string text = null;
            // A Windows Forms Timer ticks on this thread, and it still ticks inside a message
            // box's modal loop, so it can close the box while act is blocked in it.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The box's text is read from its private field; each later box overwrites
                        // it, so only the last one is returned.
                        text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        // Setting DialogResult closes the modal box, and act carries on.
                        f.DialogResult = answer;
                        return;
                    }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            return text;
        }

        /// <summary>A form's private field (its controls).</summary>
        protected static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public virtual void Dispose()
        {
            foreach (Socket s in DBHerpal.sockets.Values) s.Close();
            DBHerpal.sockets.Clear();
            foreach (Box b in boxes) b.Stop();
            if (main != null) main.Dispose();
            // These lists are statics that still point at forms of the disposed window.
            foreach (List<Form> l in new[] { LogForm.shilist, LogForm.curlist, LogForm.loglist }) l.Clear();
        }
    }
}
