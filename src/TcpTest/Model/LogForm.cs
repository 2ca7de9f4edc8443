/*
 * Keeps the open real-time, curve and log windows in three lists. DeleteFormByIp closes every
 * window of one device, matching a form when its Name equals the IP.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace TcpTest.Model
{
    /// <summary>
    /// 设备窗体集合
    /// </summary>
    public static class LogForm
    {
        /// <summary>
        /// 实时窗体
        /// </summary>
        public static List<Form> shilist = new List<Form>();
        /// <summary>
        /// 曲线窗体
        /// </summary>
        public static List<Form> curlist = new List<Form>();
        /// <summary>
        /// 日志窗体
        /// </summary>
        public static List<Form> loglist = new List<Form>();

        /// <summary>
        /// 关闭并移除该IP的窗体
        /// </summary>
        public static void DeleteFormByIp(string ip, List<Form> list)
        {
            // Walking backwards keeps RemoveAt from shifting entries not yet checked. Each form
            // leaves the list before Close runs, so it is no longer listed while closing.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].Name == ip)
                {
                    Form form = list[i];
                    list.RemoveAt(i);
                    form.Close();
                }
            }
        }
    }
}
