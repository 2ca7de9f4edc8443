/*
 * Specialises ModifyGateway for a device's host address. It sets the caption fields and routes
 * reading to HostAddress and writing to IpDAL.UpdateHostAddress.
 */
using TcpTest.Model;
using TcpTest.ADL;

namespace _1W340
{
    /// <summary>
    /// 修改主机
    /// </summary>
    public partial class ModifyHostAddress : ModifyGateway
    {
        public ModifyHostAddress()
        {
            InitializeComponent();
            name = "host address";
            cname = "主机地址";
            ctitle = "修改主机";
        }

        protected override string GetValue(DeviceModel device)
        {
            return device.HostAddress;
        }

        protected override bool SetValue(DeviceModel device, string value)
        {
            return IpDAL.UpdateHostAddress(device, value);
        }
    }
}
