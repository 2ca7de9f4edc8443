/*
 * Application-wide state shared between forms: the list of known devices and the real-time grid
 * rows, keyed by IP or by IP plus probe name. It also looks up a device, or one of its probes, by
 * IP.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace TcpTest.Model
{
    /// <summary>
    /// 全局集合
    /// </summary>
    public static class ArryModel
    {
        /// <summary>
        /// 设备集合
        /// </summary>
        public static List<DeviceModel> devicelist = new List<DeviceModel>();
        /// <summary>
        /// 实时表格行(键: ip 或 ip:探头名称)
        /// </summary>
        public static Dictionary<string, DataGridViewRow> gvrows = new Dictionary<string, DataGridViewRow>();

        /// <summary>
        /// 按IP取设备
        /// </summary>
        public static DeviceModel GetDevice(string ip)
        {
            // The lookup is handed to IpDAL instead of searching devicelist here, so the result
            // depends on that class.
            return TcpTest.ADL.IpDAL.GetDeviceModelByIp(ip);
        }

        /// <summary>
        /// 按IP和探头ID取探头
        /// </summary>
        public static TantouModel GetProbe(string ip, string probeId)
        {
            DeviceModel device = GetDevice(ip);
            if (device == null || device.Tantoulist == null)
                return null;
            // Linear search by probe ID. With duplicate IDs the first match wins. A missing
            // device, a null probe list or no match gives null.
            foreach (TantouModel tantou in device.Tantoulist)
            {
                if (tantou.TantouId == probeId)
                    return tantou;
            }
            return null;
        }
    }
}
