/*
 * Checks the begin and end of an IP range. Both must be dotted IPv4 addresses, and the begin must
 * not exceed the end when the two are compared as numbers.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace _1W340
{
    /// <summary>
    /// IP验证
    /// </summary>
    public class IPClass
    {
        /// <summary>
        /// 验证开始IP和结束IP是否都是IPv4地址
        /// </summary>
        public static bool VaildIpv4(string beginIp, string endIp)
        {
            return IsIpv4(beginIp) && IsIpv4(endIp);
        }

        /// <summary>
        /// 验证开始IP不大于结束IP
        /// </summary>
        public static bool validateIP(string beginIp, string endIp)
        {
            // Expects both strings to have passed VaildIpv4 first; otherwise long.Parse in
            // IpToLong throws.
            return IpToLong(beginIp) <= IpToLong(endIp);
        }

        /// <summary>
        /// 是否IPv4地址(4段,每段0-255)
        /// </summary>
        private static bool IsIpv4(string ip)
        {
            if (ip == null)
                return false;
            string[] parts = ip.Trim().Split('.');
            if (parts.Length != 4)
                return false;
            foreach (string part in parts)
            {
                // Each part must be 1 to 3 digits, which rejects empty parts and signs before
                // int.Parse runs; leading zeros such as 010 still pass.
                if (part.Length == 0 || part.Length > 3)
                    return false;
                foreach (char c in part)
                {
                    if (c < '0' || c > '9')
                        return false;
                }
                if (int.Parse(part) > 255)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// IP转为数值
        /// </summary>
        private static long IpToLong(string ip)
        {
            string[] parts = ip.Trim().Split('.');
            long value = 0;
            foreach (string part in parts)
            {
                value = value * 256 + long.Parse(part);
            }
            return value;
        }
    }
}
