/*
 * Static helpers for reaching devices over the network. GetSocket opens a TCP connection but waits
 * only a bounded time for it. GetRemoteMac looks up a peer's hardware address in the Linux ARP
 * table. GetMyIPAddress picks a local IPv4 address.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace TcpTest.ADL
{
    /// <summary>
    /// 设备套接字
    /// </summary>
    public static class DBHerpal
    {
        /// <summary>
        /// 设备套接字集合(键: 设备IP)
        /// </summary>
        public static Dictionary<string, Socket> sockets = new Dictionary<string, Socket>();

        /// <summary>
        /// 连接设备(超时3秒),连接失败也返回socket,调用方判断Connected
        /// </summary>
        public static Socket GetSocket(string ip, int port)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Reads on the returned socket give up after 5 seconds instead of blocking forever.
            socket.ReceiveTimeout = 5000;
            // A malformed IP string or a refused or failed connect is swallowed by the empty
            // catch, so the caller always gets a socket and must check Connected itself.
            try
            {
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(ip), port);
                IAsyncResult result = socket.BeginConnect(endPoint, null, socket);
                // The 3000 ms wait bounds the connect time; if it expires, EndConnect is skipped
                // and the socket comes back with Connected false.
                if (result.AsyncWaitHandle.WaitOne(3000, true))
                    socket.EndConnect(result);
            }
            catch (Exception)
            {
            }
            return socket;
        }

        /// <summary>
        /// 从本机ARP表取设备的MAC地址(如 00-1E-C0-00-00-01),没有则返回""
        /// </summary>
        public static string GetRemoteMac(string ip)
        {
            try
            {
                // /proc/net/arp exists only on Linux, so elsewhere this lookup yields an empty
                // string.
                if (!File.Exists("/proc/net/arp"))
                    return "";
                string[] lines = File.ReadAllLines("/proc/net/arp");
                //IP address  HW type  Flags  HW address  Mask  Device
                for (int i = 1; i < lines.Length; i++)
                {
                    // Row 0 is the header shown above, so the loop starts at 1. Columns are split
                    // on runs of spaces or tabs. Rows whose hardware address is all zeros are
                    // passed over and the search goes on. A match such as aa:bb:cc:dd:ee:ff is
                    // returned as AA-BB-CC-DD-EE-FF.
                    string[] cols = lines[i].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (cols.Length >= 4 && cols[0] == ip && cols[3] != "00:00:00:00:00:00")
                        return cols[3].Replace(':', '-').ToUpper();
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// 本机第一个IPv4地址
        /// </summary>
        public static string GetMyIPAddress()
        {
            // Returns the first IPv4 entry in the order the host name resolves, or an empty string
            // if there is none; a resolution failure is not caught here and reaches the caller.
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                    return address.ToString();
            }
            return "";
        }
    }
}
