/*
 * Help window whose only job is to fill a label with usage instructions. The text is in English
 * when the Language setting is true and in Chinese otherwise. Both texts cover the same five
 * numbered points.
 */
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
                // CRLF pairs put a blank line between sections and indent the items under point 4,
                // so the label shows a list. Menu wording changed here also needs changing in the
                // Chinese branch.
                lblHelp.Text = "How to use 1W340\r\n\r\n"
                    + "1. Devices: Device > Search finds the 1W340 boxes in an IP range, "
                    + "Device > Add device adds one by its IP address. "
                    + "The devices are listed in the tree on the left and can be loaded again at the next start.\r\n\r\n"
                    + "2. Start reads the temperatures (and humidities) of all devices in turn, Stop stops reading. "
                    + "The interval is set in Settings > General settings.\r\n\r\n"
                    + "3. The readings are shown in the Real-time data, Log and Curve windows.\r\n\r\n"
                    + "4. Settings > General settings: interval, units (C/F), alarm thresholds, data files, language.\r\n"
                    + "    Settings > Module settings: which windows and menus are shown.\r\n"
                    + "    Settings > Real-time view settings: one table for all devices or a window per device.\r\n"
                    + "    Settings > Device information: what was read from a device.\r\n"
                    + "    Device menu: change a device's IP, gateway, subnet mask or host, test or delete a device.\r\n"
                    + "    E-mail and MSN: send the readings and alarms.\r\n\r\n"
                    + "5. Operation > Restart or Exit.";
            }
            else
            {
                this.Text = "帮助";
                // Chinese counterpart of the English text above; keep its numbering and items in
                // step with it.
                lblHelp.Text = "1W340 使用说明\r\n\r\n"
                    + "1. 设备：“设备 > 搜索设备”在一个IP段内查找1W340设备，"
                    + "“设备 > 添加设备”按IP地址添加一台设备。"
                    + "设备显示在左边的树中，下次启动时可以再次加载。\r\n\r\n"
                    + "2. “开始”依次读取所有设备的温度（和湿度），“停止”停止读取。"
                    + "读取间隔在“设置 > 通用设置”中设置。\r\n\r\n"
                    + "3. 读数显示在“实时数据”、“日志”和“曲线”窗口中。\r\n\r\n"
                    + "4. 设置 > 通用设置：读取间隔、单位(C/F)、报警值、数据文件、语言。\r\n"
                    + "    设置 > 模块设置：显示哪些窗口和菜单。\r\n"
                    + "    设置 > 实时界面设置：所有设备一个表格或每个设备一个窗口。\r\n"
                    + "    设置 > 设备信息：从设备读取的数据。\r\n"
                    + "    设备菜单：修改设备的IP、网关、子网掩码或主机，测试或删除设备。\r\n"
                    + "    邮件和MSN：发送读数和报警。\r\n\r\n"
                    + "5. 操作 > 重启 或 退出。";
            }
        }
    }
}
