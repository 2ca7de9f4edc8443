/*
 * Read-only device viewer. On load the combo box is filled with the IPs in ArryModel.devicelist.
 * Picking one shows that device's IP, type and configuration text, fetched through IpDAL.
 */
using System;
using System.Windows.Forms;

using TcpTest.Model;
using TcpTest.ADL;
namespace _1W340
{
    /// <summary>
    /// 查看从设备读取的数据
    /// </summary>
    public partial class ShowData : Form
    {
        public MainForm mianForm;

        public ShowData()
        {
            InitializeComponent();
            if (Properties.Settings.Default.Language)
            {
                this.Text = "Device data";
                label1.Text = "Device:";
                label2.Text = "IP:";
                label3.Text = "Type:";
                label4.Text = "Configuration:";
            }
            else
            {
                this.Text = "设备数据";
                label1.Text = "设备:";
                label2.Text = "IP:";
                label3.Text = "类型:";
                label4.Text = "配置信息:";
            }
        }

        private void ShowData_Load(object sender, EventArgs e)
        {
            //加载设备到选项框
            foreach (DeviceModel d in ArryModel.devicelist)
            {
                // Items are added when the form loads, so the list shows the devices known at the
                // moment the window opens.
                cboips.Items.Add(d.Ip);
            }
        }

        private void cboips_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Looks up by the selected text; if no device has that IP, the previously shown values
            // stay.
            DeviceModel device = IpDAL.GetDeviceModelByIp(cboips.Text);
            if (device == null)
                return;
            lblIp.Text = device.Ip;
            lblType.Text = device.Type;
            txtInfo.Text = device.EditionInfo;
        }
    }
}
