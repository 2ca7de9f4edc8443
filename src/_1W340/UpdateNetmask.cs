/*
 * Specialises ModifyGateway for the subnet mask. It sets the caption fields and routes reading to
 * Netmask and writing to IpDAL.UpdateDeviceNetmask.
 */
using TcpTest.Model;
using TcpTest.ADL;

namespace _1W340
{
    /// <summary>
    /// 修改子网掩码
    /// </summary>
    public partial class UpdateNetmask : ModifyGateway
    {
        public UpdateNetmask()
        {
            InitializeComponent();
            name = "subnet mask";
            cname = "子网掩码";
            ctitle = "修改子网掩码";
        }

        protected override string GetValue(DeviceModel device)
        {
            // Concatenating with an empty string turns a null Netmask into an empty string before
            // Trim, so an unread mask shows as blank instead of throwing.
            return (device.Netmask + "").Trim();
        }

        protected override bool SetValue(DeviceModel device, string value)
        {
            return IpDAL.UpdateDeviceNetmask(device, value);
        }
    }
}
