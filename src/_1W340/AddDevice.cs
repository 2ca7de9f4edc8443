/*
 * Form for adding a device by typing its IP address. btnAdd_Click checks the input in order: not
 * empty, accepted by IPClass.VaildIpv4, not already known to XMLOperating.IsExitsIP, and reachable
 * through CkeckSocket on port 5200. Only after all four pass does it build a DeviceModel, load its
 * data, and copy the name and alarm values from the first matching address node in the XML file.
 * It then registers the device, saves, and may start the main form's polling. The mainForm field
 * must be set before the user can click Add or close the form.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using TcpTest.Model;
using TcpTest.ADL;
using _1W340.ADL;

namespace _1W340
{
    /// <summary>
    /// 按IP添加设备
    /// </summary>
    public partial class AddDevice : Form
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public MainForm mainForm;

        public AddDevice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 连接设备(端口5200),替换该IP原有的套接字
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <returns>是否连接成功</returns>
        public static bool CkeckSocket(string ip)
        {
            // The new socket replaces any earlier one for the same IP in the shared
            // DBHerpal.sockets map, and the old one is closed first. The new socket is stored even
            // when it did not connect.
            Socket socket = DBHerpal.GetSocket(ip, 5200);
            Socket old;
            if (DBHerpal.sockets.TryGetValue(ip, out old)) old.Close();
            DBHerpal.sockets[ip] = socket;
            return socket.Connected;
        }

        private void AddDevice_Load(object sender, EventArgs e)
        {
            // The icon file must exist in the application's startup folder.
            this.Icon = new Icon(Application.StartupPath + "/evleno.ico");
            // Language true keeps the English designer texts, and false switches them to Chinese.
            if (!Properties.Settings.Default.Language)
            {
                this.Text = "添加设备";
                label1.Text = "设备IP:";
                btnAdd.Text = "添加";
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string ip = txtip.Text.Trim();
            if (ip == "")
            {
                if (Properties.Settings.Default.Language) MessageBox.Show("Please enter the IP address");
                else MessageBox.Show("请输入IP");
                return;
            }
            if (!IPClass.VaildIpv4(ip, ip))
            {
                if (Properties.Settings.Default.Language) MessageBox.Show("Please enter the correct IP address");
                else MessageBox.Show("请输入正确的IP");
                return;
            }
            // Duplicates are refused before any connection is tried, so an existing device's
            // socket is never replaced from here.
            if (XMLOperating.IsExitsIP(ip))
            {
                if (Properties.Settings.Default.Language) MessageBox.Show("The device already exists");
                else MessageBox.Show("该设备已存在");
                return;
            }
            if (!CkeckSocket(ip))
            {
                if (Properties.Settings.Default.Language) MessageBox.Show("Failed to connect the device " + ip);
                else MessageBox.Show("连接设备" + ip + "失败");
                return;
            }
            try
            {
                //加载设备
                DeviceModel device = new DeviceModel(ip, 5200);
                XMLOperating.LoadDevice(device);
                //Address.xml中有该设备时读取设备名称和报警值
                XMLOperating.xmldocument = new XmlDocument();
                // Reloading the file overwrites the static XMLOperating.xmldocument and nodes,
                // which are shared with the rest of XMLOperating.
                XMLOperating.xmldocument.Load(MainForm.xmlurl);
                XMLOperating.nodes = XMLOperating.xmldocument.GetElementsByTagName("address");
                foreach (XmlNode xnode in XMLOperating.nodes)
                {
                    // A node matches either by its IP attribute or by its value attribute equal to
                    // device.MAC, and the first match wins because of the break.
                    if ((xnode.Attributes["IP"] != null && xnode.Attributes["IP"].Value == ip) || xnode.Attributes["value"].Value == device.MAC)
                    {
                        XMLOperating.LoadXMLDeviceInfo(device, xnode);
                        break;
                    }
                }
                //加载窗体和设备树
                XMLOperating.LoadForm(device);
                // The device is registered after its form and tree entries are built and before
                // changnode saves the file.
                ArryModel.devicelist.Add(device);
                //保存到Address.xml
                XMLOperating.changnode(MainForm.xmlurl);
                //未运行且不能启动时开始运行
                if (!mainForm.RealTempTimer.Enabled && !mainForm.btnStart.Enabled)
                    mainForm.StartTick();
            }
            catch (Exception)
            {
                // Any exception from loading, XML reading or saving ends here with only a message.
                if (Properties.Settings.Default.Language) MessageBox.Show("Add failed!");
                else MessageBox.Show("添加失败!");
            }
        }

        private void AddDevice_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the main form's isfouce flag when the dialog closes.
            mainForm.isfouce = false;
        }
    }
}
