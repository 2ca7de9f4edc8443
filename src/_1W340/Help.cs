using System;
using System.Windows.Forms;

namespace _1W340
{
    /// <summary>
    /// 使用说明
    /// </summary>
    public partial class Help : Form
    {
        public MainForm mainForm;

        public Help()
        {
            InitializeComponent();
            if (Properties.Settings.Default.Language)
            {
                this.Text = "Help";
                txtHelp.Text = "How to use 1W340\r\n\r\n"
                    + "1. Devices: use Device > Search to find the 1W340 boxes in an IP range, "
                    + "or Device > Add device to add one by its IP address. "
                    + "The devices are listed in the tree on the left and loaded again at the next start.\r\n\r\n"
                    + "2. Press Start to read the temperatures (and humidities) of all devices in turn, "
                    + "Stop to stop reading. The interval is set in Settings > General settings.\r\n\r\n"
                    + "3. The readings are shown in the real-time, log and curve windows (menus Real-time, Log, Curve).\r\n\r\n"
                    + "4. Settings > General settings: interval, units (C/F), alarm thresholds, data files, language.\r\n"
                    + "   Settings > Module settings: which windows and menus are shown.\r\n"
                    + "   Settings > Real-time view settings: one table for all devices or a window per device.\r\n"
                    + "   Device menu: change a device's IP, gateway, netmask or host address, test or delete a device.\r\n"
                    + "   E-mail and MSN: send alarms when a temperature is out of its range.";
            }
            else
            {
                this.Text = "帮助";
                txtHelp.Text = "1W340 使用说明\r\n\r\n"
                    + "1. 设备：用“设备 > 搜索”在一个IP段内查找1W340设备，"
                    + "或用“设备 > 添加设备”按IP地址添加一台设备。"
                    + "设备显示在左边的树中，下次启动时会再次加载。\r\n\r\n"
                    + "2. 点击“开始”依次读取所有设备的温度（和湿度），点击“停止”停止读取。"
                    + "读取间隔在“设置 > 通用设置”中设置。\r\n\r\n"
                    + "3. 读数显示在实时、日志和曲线窗口中（菜单“实时”、“日志”、“曲线”）。\r\n\r\n"
                    + "4. 设置 > 通用设置：读取间隔、单位(C/F)、报警值、数据文件、语言。\r\n"
                    + "   设置 > 模块设置：显示哪些窗口和菜单。\r\n"
                    + "   设置 > 实时界面设置：所有设备一个表格或每个设备一个窗口。\r\n"
                    + "   设备菜单：修改设备的IP、网关、子网掩码或主机地址，测试或删除设备。\r\n"
                    + "   Email 和 MSN：温度超出范围时发送报警。";
            }
        }
    }
}
