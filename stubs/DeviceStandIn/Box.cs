// Stand-in for a networked 1W340 temperature/humidity box (TCP port 5200): one box, its probes and its settings. It answers the program's binary commands (readings, relay state, probe lists, calibration, relay linkage, LCD, relay switching) and its text configuration commands (network settings, save, reset), and adds each DS18B20's stored offset to its reading, as the box does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    /// <summary>
    /// 一个探头：类型、读数和校准字节
    /// </summary>
    public class Probe
    {
        public string Kind;          // DS18B20, FM75, SH10, Max6675
        public double Temp;          // 当前温度
        public double Hum;           // 当前湿度 (SH10)
        public double StartTemp, StartHum;
        public int Bit;              // FM75/Max6675/SH10: 通道位 (TantouId)
        public int Group = 1;        // FM75: 组 1 或 2
        public byte[] Rom;           // DS18B20: 8 字节 ROM
        public byte Calib;           // DS18B20 (高4位), FM75/Max6675 (十进制数字编码)
        public byte TempCalib, HumCalib; // SH10, 有符号 1/16
    }

    /// <summary>
    /// 一台 1W340 设备
    /// </summary>
    public class Box
    {
        public string Ip;            // 正在监听的地址
        public int Port = 5200;
        public string Type;          // A..E
        public string Mac;
        public string Netmask = "255.255.255.0";
        public string Gateway = "127.0.0.1";
        public string HostIp = "127.0.0.1";
        public string ConfigIp;      // 配置中的设备地址 (save configs! 后生效, device reset! 后监听)
        public List<Probe> Probes = new List<Probe>();
        public bool Drift = true;
        public byte Input;           // 80 03 byte 4
        public byte Relay;           // 80 03 byte 5
        public byte[] Linkage = new byte[6]; // 82 04 / 81 04: 00 NN C1 C2 P1 P2
        public byte Lcd = 3;         // 82 07 / 81 07 (D)
        string newIp, newGateway, newNetmask, newHost;
        Socket listener;
        List<Socket> clients = new List<Socket>();
        Random random = new Random();

        /// <summary>
        /// 解析 "127.0.0.2,D,00-1E-C0-00-00-01,DS18B20=23.5,SH10=24.3/45"
        /// </summary>
        public static Box Parse(string arg)
        {
            string[] parts = arg.Split(',');
            if (parts.Length < 3 || parts[1].Length != 1 || "ABCDE".IndexOf(parts[1].ToUpper()) < 0)
                throw new ArgumentException("bad box: " + arg);
            IPAddress address = IPAddress.Parse(parts[0]);
            if (address.GetAddressBytes()[0] != 127)
                throw new ArgumentException("not in 127.0.0.0/8: " + parts[0]);
            Box box = new Box();
            box.Ip = box.ConfigIp = parts[0];
            box.Type = parts[1].ToUpper();
            box.Mac = parts[2];
            byte[] mac = new byte[6];
            string[] macparts = box.Mac.Split('-');
            for (int i = 0; i < 6 && i < macparts.Length; i++)
                mac[i] = Convert.ToByte(macparts[i], 16);
            int ds = 0, fm = 0, sh = 0, max = 0;
            for (int i = 3; i < parts.Length; i++)
            {
                string[] kv = parts[i].Split('=');
                string[] val = kv.Length > 1 ? kv[1].Split('/') : new string[] { "20" };
                Probe p = new Probe();
                p.Kind = kv[0].Trim().ToUpper();
                p.Temp = p.StartTemp = double.Parse(val[0], CultureInfo.InvariantCulture);
                p.Hum = p.StartHum = val.Length > 1 ? double.Parse(val[1], CultureInfo.InvariantCulture) : 50;
                if (p.Kind == "DS18B20")
                {
                    p.Rom = new byte[] { 0x28, mac[3], mac[4], mac[5], (byte)ds, 0, 0, 0 };
                    p.Rom[7] = Crc8(p.Rom, 7);
                    ds++;
                }
                else if (p.Kind == "FM75")
                {
                    p.Group = fm < 8 ? 1 : 2;
                    p.Bit = fm % 8;
                    fm++;
                }
                else if (p.Kind == "SH10")
                    p.Bit = sh++;
                else if (p.Kind == "MAX6675")
                {
                    p.Kind = "Max6675";
                    p.Bit = max++;
                }
                else
                    throw new ArgumentException("unknown probe: " + kv[0]);
                box.Probes.Add(p);
            }
            if (fm > 16 || sh > 8 || max > 8)
                throw new ArgumentException("too many probes: " + arg);
            return box;
        }

        //Dallas 1-Wire CRC8
        static byte Crc8(byte[] data, int count)
        {
            byte crc = 0;
            for (int i = 0; i < count; i++)
            {
                byte b = data[i];
                for (int j = 0; j < 8; j++)
                {
                    bool mix = ((crc ^ b) & 1) != 0;
                    crc >>= 1;
                    if (mix) crc ^= 0x8C;
                    b >>= 1;
                }
            }
            return crc;
        }

        /// <summary>
        /// display configs! 的文本
        /// </summary>
        public string Config
        {
            get
            {
                return "device MAC:" + Mac + "\r\n" +
                       "device netmask:" + Netmask + "\r\n" +
                       "device gateway:" + Gateway + "\r\n" +
                       "host ipaddress:" + HostIp + "\r\n" +
                       "device ipaddress:" + ConfigIp + "\r\n" +
                       "firmware:1W340" + Type + "\r\n";
            }
        }

        /// <summary>
        /// 设置探头读数 (探头按命令行顺序)
        /// </summary>
        public void Set(int probe, double temp)
        {
            lock (this) { Probes[probe].Temp = Probes[probe].StartTemp = temp; }
        }

        public void Set(int probe, double temp, double hum)
        {
            lock (this)
            {
                Probes[probe].Temp = Probes[probe].StartTemp = temp;
                Probes[probe].Hum = Probes[probe].StartHum = hum;
            }
        }

        public void Start()
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            s.Bind(new IPEndPoint(IPAddress.Parse(Ip), Port));
            s.Listen(16);
            lock (this) { listener = s; }
            Thread t = new Thread(delegate() { AcceptLoop(s); });
            t.IsBackground = true;
            t.Start();
            Console.WriteLine("{0} listening on port {1}, type {2}, MAC {3}, {4} probes", Ip, Port, Type, Mac, Probes.Count);
        }

        public void Stop()
        {
            Socket s;
            lock (this) { s = listener; listener = null; }
            if (s != null)
                s.Close();
            DropAll();
            Console.WriteLine("{0} stopped", Ip);
        }

        //断开所有连接 (RST)
        void DropAll()
        {
            List<Socket> list;
            lock (this) { list = new List<Socket>(clients); clients.Clear(); }
            foreach (Socket c in list)
                Abort(c);
        }

        static void Abort(Socket c)
        {
            try
            {
                c.LingerState = new LingerOption(true, 0);
                c.Close();
            }
            catch (Exception) { }
        }

        void AcceptLoop(Socket s)
        {
            while (true)
            {
                Socket c;
                try { c = s.Accept(); }
                catch (Exception) { return; }
                c.NoDelay = true;
                lock (this) { clients.Add(c); }
                Thread t = new Thread(delegate() { Serve(c); });
                t.IsBackground = true;
                t.Start();
            }
        }

        //每个接收到的数据块是一条命令, 每条命令一次写回复
        void Serve(Socket c)
        {
            byte[] buffer = new byte[4096];
            try
            {
                while (true)
                {
                    int n = c.Receive(buffer);
                    if (n <= 0)
                        break;
                    byte[] cmd = new byte[n];
                    Array.Copy(buffer, cmd, n);
                    string shown = cmd[0] == 0xBB ? BitConverter.ToString(cmd).Replace("-", " ") : Encoding.ASCII.GetString(cmd);
                    byte[] reply;
                    if (cmd[0] == 0xBB)
                        reply = Binary(cmd);
                    else
                    {
                        string text = Encoding.ASCII.GetString(cmd);
                        if (text.Trim() == "device reset!")
                        {
                            Console.WriteLine("{0} {1} {2} -> (reset)", DateTime.Now.ToString("HH:mm:ss.fff"), Ip, shown);
                            Reset(c);
                            return;
                        }
                        reply = Encoding.ASCII.GetBytes(Text(text));
                    }
                    Console.WriteLine("{0} {1} {2} -> {3}", DateTime.Now.ToString("HH:mm:ss.fff"), Ip, shown,
                        cmd[0] == 0xBB ? BitConverter.ToString(reply).Replace("-", " ") : Encoding.ASCII.GetString(reply).Replace("\r\n", "|"));
                    c.Send(reply);
                }
            }
            catch (Exception) { }
            lock (this) { clients.Remove(c); }
            try { c.Close(); }
            catch (Exception) { }
        }

        //文本命令
        string Text(string text)
        {
            lock (this)
            {
                int colon = text.IndexOf(':');
                string value = colon >= 0 ? text.Substring(colon + 1).Trim() : "";
                if (text.StartsWith("call obtafen!")) return "enter config state.\r\n";
                if (text.StartsWith("bye obtafen!")) return "exit config state.\r\n";
                if (text.StartsWith("display configs!")) return Config;
                if (text.StartsWith("set device ipaddress:")) { newIp = value; return "ok\r\n"; }
                if (text.StartsWith("set device gateway:")) { newGateway = value; return "ok\r\n"; }
                if (text.StartsWith("set device netmask:")) { newNetmask = value; return "ok\r\n"; }
                if (text.StartsWith("set host ipaddress:")) { newHost = value; return "ok\r\n"; }
                if (text.StartsWith("save configs!"))
                {
                    if (newIp != null) ConfigIp = newIp;
                    if (newGateway != null) Gateway = newGateway;
                    if (newNetmask != null) Netmask = newNetmask;
                    if (newHost != null) HostIp = newHost;
                    newIp = newGateway = newNetmask = newHost = null;
                    return "configs saved.\r\n";
                }
                return "unknown command.\r\n";
            }
        }

        //device reset!: 不回复, RST 断开所有连接; 地址改了就换地址监听
        void Reset(Socket c)
        {
            lock (this) { clients.Remove(c); }
            Abort(c);
            DropAll();
            if (ConfigIp == Ip)
                return;
            IPAddress address;
            if (!IPAddress.TryParse(ConfigIp, out address) || address.GetAddressBytes()[0] != 127)
            {
                Console.WriteLine("{0}: new address {1} is not in 127.0.0.0/8, keeping {0}", Ip, ConfigIp);
                ConfigIp = Ip;
                return;
            }
            Stop();
            string old = Ip;
            Ip = ConfigIp;
            try { Start(); }
            catch (Exception ex) { Console.WriteLine("{0}: cannot listen on {1}: {2}", old, Ip, ex.Message); }
        }

        //二进制命令
        byte[] Binary(byte[] cmd)
        {
            lock (this)
            {
                int grp = cmd.Length > 1 ? cmd[1] : 0, sub = cmd.Length > 2 ? cmd[2] : 0;
                List<byte> d = new List<byte>();
                if (grp == 0x80)
                {
                    if (sub == 0x03)
                    {
                        d.Add(Input);
                        d.Add(Relay);
                        return Reply(0x80, 3, 2, d);
                    }
                    string kind = sub == 0 ? "DS18B20" : sub == 4 ? "FM75" : sub == 5 ? "SH10" : sub == 6 ? "Max6675" : "";
                    int count = 0;
                    foreach (Probe p in Ordered(kind))
                    {
                        if (Drift)
                        {
                            p.Temp = Step(p.Temp, p.StartTemp);
                            p.Hum = Step(p.Hum, p.StartHum);
                        }
                        Encode(p, d);
                        count++;
                    }
                    return Reply(0x80, sub, count, d);
                }
                if (grp == 0x84)
                {
                    if (sub == 0x00)
                    {
                        int count = 0;
                        foreach (Probe p in Ordered("DS18B20")) { d.AddRange(p.Rom); count++; }
                        return Reply(0x84, 0, count, d);
                    }
                    if (sub == 0x03 || sub == 0x05)
                    {
                        int count = 0, b1 = 0, b2 = 0;
                        foreach (Probe p in Ordered(sub == 3 ? "FM75" : "Max6675"))
                        {
                            if (p.Group == 1) b1 |= 1 << p.Bit; else b2 |= 1 << p.Bit;
                            count++;
                        }
                        d.AddRange(new byte[] { 0, (byte)b1, 0, (byte)b2 });
                        return Reply(0x84, sub, count, d);
                    }
                    if (sub == 0x04)
                    {
                        int count = 0, b = 0;
                        foreach (Probe p in Ordered("SH10")) { b |= 1 << p.Bit; count++; }
                        d.Add(0);
                        d.Add((byte)b);
                        return Reply(0x84, 4, count, d);
                    }
                    return Reply(0x84, sub, 0, d);
                }
                if (grp == 0x82)
                {
                    int count = 0;
                    if (sub == 0x00)
                        foreach (Probe p in Ordered("DS18B20")) { d.Add(p.Calib); count++; }
                    else if (sub == 0x04)
                    {
                        d.AddRange(Linkage);
                        count = 6;
                    }
                    else if (sub == 0x05)
                    {
                        int group = cmd.Length > 4 && cmd[4] == 1 ? 2 : 1;
                        foreach (Probe p in Ordered("FM75"))
                            if (p.Group == group) { d.Add(p.Calib); count++; }
                    }
                    else if (sub == 0x06)
                        foreach (Probe p in Ordered("SH10")) { d.Add(p.TempCalib); d.Add(p.HumCalib); count++; }
                    else if (sub == 0x07 && Type == "D")
                    {
                        d.Add(Lcd);
                        count = 1;
                    }
                    else if (sub == 0x07 && Type == "E")
                        foreach (Probe p in Ordered("Max6675")) { d.Add(p.Calib); count++; }
                    return Reply(0x82, sub, count, d);
                }
                if (grp == 0x81)
                {
                    Write(cmd, sub);
                    return new byte[] { 0x81, 0x55, 0x55, 0x55 };
                }
                if (grp == 0x83)
                {
                    if (sub == 0x02 && cmd.Length >= 5)
                        Relay = cmd[4];
                    return new byte[] { 0x83, 0x55, 0x55, 0x55 };
                }
                return Reply(grp, sub, 0, d);
            }
        }

        //81 写命令: 保存设备设置
        void Write(byte[] cmd, int sub)
        {
            if (sub == 0x00 && cmd.Length >= 4)
            {
                //BB 81 00 N c1..cN FF: DS18B20 校准, 每个探头一个字节
                int i = 4;
                foreach (Probe p in Ordered("DS18B20"))
                {
                    if (i >= cmd.Length - 1 || i >= 4 + cmd[3]) break;
                    p.Calib = cmd[i++];
                }
            }
            else if (sub == 0x04 && cmd.Length >= 10)
                Array.Copy(cmd, 4, Linkage, 0, 6);
            else if (sub == 0x07 && cmd.Length == 6)
                Lcd = cmd[4];   //BB 81 07 01 LL FF: LCD
            else if ((sub == 0x05 && Type != "E" || sub == 0x07 && Type == "E") && cmd.Length >= 7)
            {
                //BB 81 05 NN II CC FF: FM75 (NN=2 为第2组) 校准, BB 81 07 ...: Max6675 校准 (E), 如 82 05 / 82 07 读; II = 通道位
                string kind = Type == "E" ? "Max6675" : "FM75";
                int group = Type != "E" && cmd[3] == 2 ? 2 : 1;
                foreach (Probe p in Ordered(kind))
                    if (p.Bit == cmd[4] && p.Group == group) p.Calib = cmd[5];
            }
            else if (sub == 0x06 && cmd.Length >= 8)
            {
                //BB 81 06 NN II TT HH FF: SH10 校准, II = 通道位
                foreach (Probe p in Ordered("SH10"))
                    if (p.Bit == cmd[4]) { p.TempCalib = cmd[5]; p.HumCalib = cmd[6]; }
            }
        }

        //程序里的顺序: FM75/Max6675 按组和位, SH10 按位, DS18B20 按 ROM 顺序 (都是命令行顺序)
        List<Probe> Ordered(string kind)
        {
            List<Probe> list = new List<Probe>();
            foreach (Probe p in Probes)
                if (p.Kind == kind) list.Add(p);
            return list;
        }

        static byte[] Reply(int grp, int sub, int count, List<byte> data)
        {
            List<byte> r = new List<byte>();
            r.Add((byte)grp);
            r.Add((byte)sub);
            r.Add(0);
            r.Add((byte)count);
            r.AddRange(data);
            r.Add(0xFF);
            return r.ToArray();
        }

        //每次读数漂移 ±0.1, 不离开起始值 ±1
        double Step(double value, double start)
        {
            // Readings here are made up, unlike a real box, which reports what its probes measure.
            // On each read, while Drift is set, the value moves by a random amount of less than
            // 0.1 either way. It is then clamped to within 1 of the start value: for example,
            // start 23.5 keeps the value between 22.5 and 24.5.
            value += (random.NextDouble() - 0.5) * 0.2;
            return Math.Max(start - 1, Math.Min(start + 1, value));
        }

        //按 IpDAL 的解码方式编码读数
        static void Encode(Probe p, List<byte> d)
        {
            if (p.Kind == "DS18B20")
            {
                int raw = (int)Math.Round((p.Temp + ((sbyte)p.Calib >> 4)) * 16) & 0xFFFF;   //设备自己加上 DS18B20 的校准值 (高四位, 整度)
                d.Add((byte)(raw >> 8));
                d.Add((byte)raw);
            }
            else if (p.Kind == "FM75")
            {
                int sixteenths = (int)Math.Round(p.Temp * 16);
                int hi = (int)Math.Floor(sixteenths / 16.0);
                int frac = sixteenths - hi * 16;
                d.Add((byte)(hi & 0xFF));
                d.Add((byte)(frac << 4));
            }
            else if (p.Kind == "Max6675")
            {
                int raw = (int)Math.Round(p.Temp / 0.25) & 0xFFFF;
                d.Add((byte)(raw >> 8));
                d.Add((byte)raw);
            }
            else if (p.Kind == "SH10")
            {
                int rawT = Math.Max(0, Math.Min(65535, (int)Math.Round((p.Temp + 40) * 100)));
                //IpDAL: Hum = GetHUM(T + 温度校准, SO) ; 反解 SO
                double t = rawT * 0.01 - 40 + Signed16(p.TempCalib);
                double a = -2.8e-6, b = 0.0405 + 0.00008 * (t - 25), c = -4 + 0.01 * (t - 25) - p.Hum;
                double so = (-b + Math.Sqrt(Math.Max(0, b * b - 4 * a * c))) / (2 * a);
                int rawH = Math.Max(0, Math.Min(65535, (int)Math.Round(so)));
                d.Add((byte)(rawT >> 8));
                d.Add((byte)rawT);
                d.Add((byte)(rawH >> 8));
                d.Add((byte)rawH);
            }
        }

        static double Signed16(byte b)
        {
            return b <= 127 ? b * 0.0625 : -(256 - b) * 0.0625;
        }
    }
}
