/*
 * Talks to networked sensor devices over TCP sockets held in DBHerpal.sockets, keyed by device IP,
 * and copies the decoded replies into DeviceModel and TantouModel objects. Most exchanges follow
 * one pattern: look up the socket, set a 5-second receive timeout, send a short binary frame or a
 * text command, sleep about 100 ms, call Receive once, then read fields at fixed byte offsets.
 * Probe discovery (GetTantou with GetFM75RID and GetSht10) builds the device's Tantoulist; the
 * polling and calibration readers later split that list by TantouType and match reply slots to
 * probes by their order in it. When polling fails, GetTem retries through Connection or Conntion,
 * which take a socket from DBHerpal.GetSocket and replace the dictionary entry once a read works.
 * Configuration changes send "call obtafen!", a "set ..." line, "save configs!" and "device
 * reset!" in that order, then edit the cached EditionInfo text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Collections;
using System.Windows.Forms;
using System.Net; //使用IPEndPoint类
using System.Net.Sockets; //使用Socket类
using System.Threading; //使用线程类
using _1W340.Properties;
using System.Net.NetworkInformation;

namespace TcpTest.ADL
{
    /// <summary>
    /// All members are static, so every caller shares the two counters below and works on socket
    /// and device collections held in other classes; the class keeps no per-instance state.
    /// </summary>
    public class IpDAL
    {
        /// <summary>
        /// Incremented on every GetTemdata and GetMax6675Temp call and on every reconnect attempt
        /// whose new socket is not connected; nothing in this class resets it.
        /// </summary>
        public static int conncount = 0;
        /// <summary>
        /// Incremented by GetTem each time a poll succeeds, either on the first try or after fewer
        /// than five reconnect attempts.
        /// </summary>
        public static int truecount = 0;

        /// <summary>
        /// 获取继电器，探头数量信息
        /// </summary>
        public static void GetLCDConfigs(TcpTest.Model.DeviceModel devicemodel)
        {
            // Three-byte query; the parser below accepts only a six-byte reply and reads the
            // display settings packed into byte 4.
            byte[] command = {
                                Convert.ToByte("bb",16),Convert.ToByte("82",16),
                                Convert.ToByte("07",16)
                           };
            // At most two passes. A thrown send or receive calls CkeckSocket and goes round again;
            // any exchange that completes hits the break, even when the reply has the wrong
            // length. If the socket reports not connected, the pass does nothing and the loop
            // tries again with a fresh dictionary lookup.
            for (int i = 0; i < 2; i++)
            {
                Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
                // With a 5000 ms timeout, Receive throws a SocketException when no reply arrives
                // instead of blocking forever, which sends control to the catch and the retry.
                clienttest.ReceiveTimeout = 5000;
                if (clienttest.Connected == true)
                {
                    try
                    {
                        // Sizing the buffer to ReceiveBufferSize lets a single Receive take the
                        // whole reply; only one Receive is made, so the reply must arrive within
                        // that call.
                        byte[] result = new byte[clienttest.ReceiveBufferSize];
                        clienttest.Send(command, command.Length, SocketFlags.None);
                        // The pause gives the device time to answer before the single Receive; a
                        // reply arriving in pieces would be seen as short and fail the length
                        // check.
                        Thread.Sleep(100);
                        int length = clienttest.Receive(result);
                        // Trimming to the received length makes the check below test the reply
                        // size rather than the buffer size.
                        byte[] value = new byte[length];
                        for (int j = 0; j < length; j++)
                        {
                            value[j] = result[j];
                        }
                        // A reply of any other length leaves Show, BackLight and Units unchanged.
                        if (value.Length == 6)
                        {
                            Byte config = value[4];
                            // GetBits returns the bits least significant first, with no leading
                            // zeros, so its length varies with the value: 0x0B (binary 1011) gives
                            // {'1','1','0','1'}.
                            char[] bits = GetBits(config);
                            // Padding to eight characters ensures indexes 1 to 3 exist even when
                            // the high bits are zero: config 0x01 gives bits {'1'} and bits1
                            // "10000000".
                            char[] bits1 = { '0', '0', '0', '0', '0', '0', '0', '0' };
                            for (int j = 0; j < bits.Length; j++)
                            {
                                bits1[j] = bits[j];
                            }
                            int units = 0;
                            // Bit 0 becomes Show, so it is always 0 or 1.
                            int show = Convert.ToInt32(bits1[0].ToString());
                            int backline0 = 0;
                            int backline1 = 0;
                            // Bits 1 and 2 form a two-bit backlight value from 0 to 3, the same
                            // position SetLCDConfigs writes with backline << 1; config 0x06 has
                            // both bits set, giving 1 + 2 = 3.
                            if (bits1[1] == '1')
                                backline0 = 1;
                            else
                                backline0 = 0;
                            if (bits1[2] == '1')
                                backline1 = 2;
                            else
                                backline1 = 0;
                            int backline = backline0 + backline1;
                            // Bit 3 alone becomes Units, so only 0 or 1 is read back even though
                            // SetLCDConfigs shifts a full int into bit 3 and above.
                            units = Convert.ToInt32(bits1[3].ToString());
                            devicemodel.Show = show;
                            devicemodel.BackLight = backline;
                            devicemodel.Units = units;
                           
                           
                        }
                    }
                    catch (Exception)
                    {
                        // CkeckSocket is handed the device IP before the retry; the next pass
                        // reads the socket from DBHerpal.sockets again, so a socket replaced there
                        // is picked up.
                        _1W340.AddDevice.CkeckSocket(devicemodel.Ip);
                        continue;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// 设置背光背景下显示单位
        /// </summary>
        /// <param name="device"></param>
        /// <param name="show">是否显示</param>
        /// <param name="units">显示单位</param>
        /// <param name="backline">背光色</param>
        /// <returns></returns>
        public static bool SetLCDConfigs(TcpTest.Model.DeviceModel device,int show,int units,int backline)
        {
            bool state = true;
            // Packs show into bit 0, backline into bits 1-2 and units from bit 3 upward: show 1,
            // backline 2, units 1 gives 1 | 4 | 8 = 13. A backline above 3 spills into the units
            // bits, and a result above 255 or below 0 makes Convert.ToByte throw OverflowException
            // before any traffic.
            byte config=Convert.ToByte(units << 3 | backline << 1 | show);
            // Six-byte frame with the packed configuration at index 4.
            byte[] command ={
                                Convert.ToByte("bb",16),Convert.ToByte("81",16),
                                Convert.ToByte("07",16),Convert.ToByte("01",16),config,Convert.ToByte("ff",16)
                           };
            // The first four reply bytes must equal this sequence for the change to count as
            // accepted.
            byte[] ack ={
                                Convert.ToByte("81",16),Convert.ToByte("55",16),
                                Convert.ToByte("55",16),Convert.ToByte("55",16)
                           };
            Socket clienttest = DBHerpal.sockets[device.Ip];
            clienttest.ReceiveTimeout = 5000;
            // When the socket is not connected, the method returns false without sending and
            // without touching the model.
            if (clienttest.Connected == true)
            {
                try
                {
                    byte[] result = new byte[clienttest.ReceiveBufferSize];
                    clienttest.Send(command, command.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    int length = clienttest.Receive(result);
                    byte[] value = new byte[length];
                    for (int i = 0; i < length; i++)
                    {
                        value[i] = result[i];
                    }
                    // The comparison only runs when at least four bytes arrive; a shorter reply
                    // skips it and leaves state true.
                    if (value.Length >= 4)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (value[i] != ack[i])
                            {
                                state = false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any send or receive exception counts as failure, asks CkeckSocket to handle
                    // the IP, and shows the exception text in a modal message box, which blocks
                    // the calling thread until it is dismissed.
                    state = false;
                    _1W340.AddDevice.CkeckSocket(device.Ip);
                    MessageBox.Show(ex.Message);
                }
                // The cached settings change only after the device accepted them, so the model
                // mirrors what was confirmed.
                if (state)
                {
                    device.Show = show;
                    device.BackLight = backline;
                    device.Units = units;
                }
                
            }
            else
            {
                state = false;
            }
            return state;
        }
        /// <summary>
        /// 获得继电器，打开报警器状态
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetDeviceState(TcpTest.Model.DeviceModel devicemodel)
        {

            // Status query; the reply fields read below are input status at byte 4 and relay
            // status at byte 5.
            byte[] bytes ={
                            Convert.ToByte("bb",16),Convert.ToByte("80",16),
                            Convert.ToByte("03",16)
                          };
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
                // Only Receive sits inside the try, so an exception from Send reaches the caller
                // instead of the reconnect path.
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                clienttest.Send(bytes, bytes.Length, SocketFlags.None);
                Thread.Sleep(100);
                int length=0;
                try
                {
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {

                    // A receive failure hands the same frame to connection(), which repeats the
                    // query on a new socket; length stays 0 here, so the block below is skipped.
                    connection(devicemodel, bytes);
                }
                // Any non-empty reply is accepted; bytes 4 and 5 are read without checking that
                // the reply is that long.
                if (length > 0)
                {
                    devicemodel.InPutStatus = Convert.ToInt32(result[4]);
                    devicemodel.InRelayStatus = Convert.ToInt32(result[5]);

                }

            }
            else
            {
                // A disconnected socket also goes straight to the reconnect path with the same
                // frame.
                connection(devicemodel, bytes);
            }
        }
        /// <summary>
        /// Makes up to three attempts, each with a socket from DBHerpal.GetSocket; on the first
        /// non-empty reply it stores the two status bytes and registers the new socket under the
        /// device IP. Receive failures move on to the next attempt; a socket that reports not
        /// connected also just moves on, and if all three fail the model and dictionary stay as
        /// they were.
        /// </summary>
        public static void connection(TcpTest.Model.DeviceModel devicemodel, byte[] bytes)
        {
            for (int i = 0; i < 3; i++)
            {
                Socket clienttest = DBHerpal.GetSocket(devicemodel.Ip, devicemodel.Duankong);
                // Short pause before checking Connected on the socket just obtained.
                Thread.Sleep(100);
                if (clienttest.Connected == true)
                {
                    byte[] result = new byte[clienttest.ReceiveBufferSize];
                    clienttest.Send(bytes, bytes.Length, SocketFlags.None);
                    int length=0;
                    try
                    {
                        length = clienttest.Receive(result);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                   
                    if (length > 0)
                    {
                        devicemodel.InPutStatus = Convert.ToInt32(result[4]);
                        devicemodel.InRelayStatus = Convert.ToInt32(result[5]);
                        // Remove before Add replaces any existing entry for this IP; Add on a key
                        // that is still present would throw.
                        DBHerpal.sockets.Remove(devicemodel.Ip);
                        DBHerpal.sockets.Add(devicemodel.Ip, clienttest);
                        break;
                    }
                  
                }
            }
        }
        /// <summary>
        /// Linear search of ArryModel.devicelist by exact string match; returns the first device
        /// with this IP, or null when none matches, which GetProtById and GetProtByName do not
        /// check before use.
        /// </summary>
        public static TcpTest.Model.DeviceModel GetDeviceModelByIp(string ip)
        {
            foreach (TcpTest.Model.DeviceModel model in TcpTest.Model.ArryModel.devicelist)
            {
                if (model.Ip == ip)
                {
                    return model;
                }
            }
            return null;
        }
        public static void Getdevicestate(TcpTest.Model.DeviceModel devicemodel)
        {

        }
        /// <summary>
        /// 获取sht温湿度探头类型
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="tantoulist"></param>
        /// <param name="Sht10Count"></param>
        public static void GetSht10(Socket socket, List<TcpTest.Model.TantouModel> tantoulist, ref int Sht10Count)
        {

            // Query for the SHT probe bitmap; only a seven-byte reply is parsed.
            byte[] command = {
                                Convert.ToByte("bb",16),Convert.ToByte("84",16),
                                Convert.ToByte("04",16)
                           };
            // Nothing happens when the socket is not connected; no timeout is set here, so the
            // caller's ReceiveTimeout applies (GetTantou sets 5000 ms).
            if (socket.Connected == true)
            {
                try
                {
                    byte[] result = new byte[socket.ReceiveBufferSize];
                    socket.Send(command, command.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    int length = socket.Receive(result);
                    byte[] value = new byte[length];
                    for (int i = 0; i < length; i++)
                    {
                        value[i] = result[i];
                    }
                    // Byte 3 gives the count and byte 5 a bitmap in which each set bit marks a
                    // probe position; a reply of any other length adds nothing and leaves
                    // Sht10Count untouched.
                    if (value.Length == 7)
                    {
                        // The count is taken from byte 3 as reported, independently of how many
                        // bits are set in the bitmap.
                        Sht10Count = Convert.ToInt16(value[3]);
                        // One bitmap byte gives at most eight probes. Example: byte 0x05 gives
                        // bits {'1','0','1'}, which adds probes "H0" and "H2" with ids "0" and
                        // "2".
                        char[] bits = GetBits(value[5]);
                        int index = 0;
                        foreach (char bit in bits)
                        {
                            if (bit == '1')
                            {
                                TcpTest.Model.TantouModel model = new TcpTest.Model.TantouModel();
                                model.TantouId = index.ToString();
                                model.Tantouname = "H" + index;
                                // This type string is what CheckAlarmTemp, GetTem and GetSH10Calib
                                // match on to find these probes.
                                model.TantouType = "SH10";
                                tantoulist.Add(model);
                            }
                            index++;
                        }

                    }
                }
                catch (Exception)
                {

                }

            }
        }
        /// <summary>
        /// 获得所有探头类型
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetTantou(TcpTest.Model.DeviceModel devicemodel)
        {
            // Discovery queries for three bus probe types; their order in arraylist decides the
            // order in which those probes are appended to the list.
            byte[] ds18b20command ={
                                Convert.ToByte("bb",16),Convert.ToByte("84",16),
                                Convert.ToByte("00",16)
                           };
            byte[] adcommand ={
                                Convert.ToByte("bb",16),Convert.ToByte("84",16),
                                Convert.ToByte("01",16)
                           };
            byte[] piocommand ={
                                Convert.ToByte("bb",16),Convert.ToByte("84",16),
                                Convert.ToByte("02",16)
                           };
            ArrayList arraylist = new ArrayList();
            arraylist.Add(ds18b20command);
            arraylist.Add(adcommand);
            arraylist.Add(piocommand);
            // A new list replaces Tantoulist at the end, so rediscovery drops the earlier
            // TantouModel objects and any calibration or readings they held. Entries end up in the
            // order FM75 (or Max6675), then SH10, then DS18B20, AD and PIO, and GetSH10Calib
            // relies on that order when it skips FM75 entries.
            List<TcpTest.Model.TantouModel> tantoulist = new List<TcpTest.Model.TantouModel>();
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            clienttest.ReceiveTimeout = 5000;
            int ad = 0;
            int bcount = 0;
            int iocount = 0;
            int sht10count = 0;

            // When the socket is not connected nothing is queried, but the assignments at the end
            // still run and write zero counts and an empty list.
            if (clienttest.Connected == true)
            {
                // FM75 or Max6675 probes are discovered first; for a type "E" device that list is
                // all it keeps, and the count fields below are not written on that path.
                GetFM75RID(clienttest, tantoulist,devicemodel);
                if (devicemodel.Type == "E")
                {
                    devicemodel.Tantoulist = tantoulist;
                    return;
                }
                // SHT probes are appended next; sht10count is filled through the ref parameter.
                GetSht10(clienttest, tantoulist, ref sht10count);
                foreach (object o1 in arraylist)
                {
                    byte[] o = (byte[])o1;
                    byte[] result = new byte[clienttest.ReceiveBufferSize];
                    clienttest.Send(o, o.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    int length = 0;
                   
                    try
                    {
                        length = clienttest.Receive(result);
                    }
                    catch (Exception)
                    {
                        // A receive failure returns at once, skipping the assignments at the end,
                        // so Tantoulist and the counts keep their previous values.
                        return;
                    }
                    // Byte 3 holds the number of probes in this reply; zero means none of this
                    // type, and nothing is parsed.
                    if (Convert.ToInt16(result[3]) == 0)
                    {
                        continue;
                    }
                    // number is reset for each command, so probe names start again from 0 for each
                    // type (B0, A0, P0).
                    int start = 0;
                    int number = 0;
                    // Each probe takes an eight-byte slot from offset 4, and slots start while i <
                    // length - 5. Example: a 21-byte reply gives slots at offsets 4 and 12, and
                    // none at 20 because 20 is not below 16.
                    for (int i = 4; i < length - 5; i += 8)
                    {
                        int pos = i;
                        start = pos;
                        int end = pos + 8;
                        int xiaohuan = 0;
                        TcpTest.Model.TantouModel model = new TcpTest.Model.TantouModel();
                        for (; pos < end; pos++)
                        {
                            if (xiaohuan == 0)
                            {
                                // The first byte of a slot selects the type (40, 32 or 58,
                                // compared as decimal). A slot with any other first byte gets no
                                // type or name but is still added with its id, and it still
                                // advances number.
                                if (result[start] == 40)
                                {
                                    model.TantouType = "DS18B20";
                                    model.Tantouname = "B" + number;
                                    bcount++;
                                }
                                if (result[start] == 32)
                                {
                                    model.TantouType = "AD";
                                    model.Tantouname = "A" + number;
                                    ad++;
                                }
                                if (result[start] == 58)
                                {
                                    model.TantouType = "PIO";
                                    model.Tantouname = "P" + number;
                                    iocount++;
                                }
                                xiaohuan = 1;

                            }

                            // TantouId is the slot's eight bytes written in decimal and joined by
                            // '-', such as "40-1-2-3-4-5-6-7", with no dash after the last byte.
                            if (pos + 1 == end)
                            {
                                model.TantouId += result[pos].ToString();
                            }
                            else
                            {
                                model.TantouId += result[pos].ToString() + "-";
                            }

                        }


                        number++;
                        tantoulist.Add(model);
                    }
                }
            }
            // These counts come from the slots actually parsed, not from byte 3 of each reply.
            devicemodel.IoCount = iocount;
            devicemodel.BCount = bcount;
            devicemodel.AdCount = ad;
            devicemodel.Sht10Count = sht10count;
            devicemodel.Tantoulist = tantoulist;
        }

        /// <summary>
        /// 读取FM75读卡器 类型
        /// </summary>
        /// <param name="clienttest"></param>
        /// <param name="tantoulist"></param>
        /// <param name="device"></param>
        public static void GetFM75RID(Socket clienttest, List<TcpTest.Model.TantouModel> tantoulist, TcpTest.Model.DeviceModel device)
        {
            // The frame sent depends on device.Type: a type "E" device is asked with the second
            // frame, any other with the first; the reply layout is the same.
            byte[] fm75command = {
                                Convert.ToByte("bb",16),Convert.ToByte("84",16),
                                Convert.ToByte("03",16)
                           };
            byte[] max6675command = {
                                           Convert.ToByte("bb",16),Convert.ToByte("84",16),
                                           Convert.ToByte("05",16)
                                      };
            int length = 0;
            // No receive timeout is set here; the one set by the caller applies.
            byte[] result = new byte[clienttest.ReceiveBufferSize];
            try
            {
                if (device.Type == "E")
                    clienttest.Send(max6675command, max6675command.Length, SocketFlags.None);
                else
                    clienttest.Send(fm75command, fm75command.Length, SocketFlags.None);
                Thread.Sleep(100);
                length = clienttest.Receive(result);
                byte[] value = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    value[i] = result[i];
                }
                // Only a nine-byte reply is parsed: byte 3 is stored as the probe count, and bytes
                // 5 and 7 are two bitmaps of probe positions.
                if (value.Length == 9)
                {
                    if (device.Type == "E")
                        device.Max6675Count = value[3];
                    else
                        device.RFCount = value[3];
                    // couunt is 1 for the first bitmap and 2 for the second, which produces names
                    // like "F3-1" and "F3-2"; GetFMModellist later splits FM75 probes into two
                    // groups by those suffixes. Example: bytes 0x03 and 0x01 give F0-1, F1-1 and
                    // F0-2.
                    byte[] bitmaps = { value[5], value[7] };
                    int couunt = 0;
                    foreach (Byte b in bitmaps)
                    {
                        couunt++;
                        char[] bits = GetBits(b);
                        int index = 0;
                        foreach (char bit in bits)
                        {
                            if (bit == '1')
                            {
                                TcpTest.Model.TantouModel model = new TcpTest.Model.TantouModel();
                                // The id is only the bit position, so the same id can appear in
                                // both bitmaps.
                                model.TantouId = index.ToString();
                                if (device.Type != "E")
                                {
                                    model.Tantouname = "F" + index + "-" + couunt;
                                    model.TantouType = "FM75";
                                }
                                else
                                {
                                    // Max6675 names carry no group suffix, so a position set in
                                    // both bitmaps yields two entries with the same name.
                                    model.Tantouname = "M" + index.ToString();
                                    model.TantouType = "Max6675";
                                }
                                
                                tantoulist.Add(model);
                            }
                            index++;
                        }

                    }
                }
            }
            catch (Exception)
            {
                // Any failure leaves the list untouched, because entries are only added after a
                // complete reply has been parsed.
                return;
            }
        }
      
        /// <summary>
        /// Reads Max6675 temperatures into the matching Tantoulist entries and sets bl to tell the
        /// caller whether to reconnect; each call also increments conncount.
        /// </summary>
        private static void GetMax6675Temp(Byte[] command, Socket clienttest, TcpTest.Model.DeviceModel device, ref bool bl)
        {
            conncount++;
            try
            {
                byte[] readvalue = new byte[clienttest.ReceiveBufferSize];
                clienttest.Send(command, command.Length, SocketFlags.None);
                Thread.Sleep(100);
                int length = clienttest.Receive(readvalue);
                // Byte 3 is the number of two-byte readings. k walks them from offset 4 while i
                // walks Tantoulist in step, so a reading lines up with the list entry at the same
                // position; entries of another type still consume a reading.
                for (int i = 0, j = 0, k = 4; j < readvalue[3]; j++, k += 2)
                {
                    TcpTest.Model.TantouModel model = device.Tantoulist[i];
                    if (model.TantouType == "Max6675")
                    {
                        // Big-endian count of quarter degrees plus the probe's calibration offset:
                        // bytes 0x01, 0x90 give 400 * 0.25 = 100.0, before Temxiaoyan is added.
                        model.Tem = (readvalue[k] * 256 + readvalue[k + 1]) * 0.25 + model.Temxiaoyan;
                    }
                    i++;
                }
                // bl is cleared only when the whole loop finishes without an exception.
                bl = false;
            }
            catch (Exception ex)
            {
                //连接断开才算失败(重连), 解码出错不算
                bl = ex is SocketException;
            }
        }
        /// <summary>
        /// 获取所有温度探头温度,硬件类型AB
        /// </summary>
        /// <param name="device"></param>
        /// <param name="arraylist"></param>
        /// <param name="blist"></param>
        /// <param name="alist"></param>
        /// <param name="plist"></param>
        /// <param name="rlist"></param>
        /// <param name="slist"></param>
        /// <param name="clienttest"></param>
        /// <param name="bl"></param>
        private static void GetTemdata(TcpTest.Model.DeviceModel device, ArrayList arraylist, List<TcpTest.Model.TantouModel> blist, List<TcpTest.Model.TantouModel> alist, List<TcpTest.Model.TantouModel> plist, List<TcpTest.Model.TantouModel> rlist, List<TcpTest.Model.TantouModel> slist, Socket clienttest,ref bool bl)
        {
            // Polls the five probe groups in a fixed order: DS18B20, AD, PIO, FM75 and SH10. count
            // tracks the position, so arraylist must hold the five frames in that order and the
            // five lists must match. Any send or receive error sets bl for the caller's reconnect
            // logic, but the sweep carries on with the next frame on the same socket.
            conncount++;
            int count = 0;
            //一次只让一个调用方(轮询,报警检查)使用设备套接字
            lock (clienttest)
            foreach (object o1 in arraylist)
            {
                byte[] o = (byte[])o1;
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                try
                {
                    //获取各种探头温度
                    if (blist.Count == 0 && count == 0)
                    {
                        count++;
                        continue;
                    }
                    if (alist.Count == 0 && count == 1)
                    {
                        count++;
                        continue;
                    }
                    if (plist.Count == 0 && count == 2)
                    {
                        count++;
                        continue;
                    }
                    if (rlist.Count == 0 && count == 3)
                    {
                        count++;
                        continue;
                    }
                    if (slist.Count == 0 && count == 4)
                    {
                        count++;
                        continue;
                    }
                    //丢掉被中断的轮询留下的回复
                    while (clienttest.Available > 0) clienttest.Receive(result);
                    clienttest.Send(o, o.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    int length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    // Here count is advanced by hand because the continue skips the increment at
                    // the end of the parse block.
                    bl = true;
                    count++;
                    continue;
                }
                try
                {
                    int indexC = 0;
                    int index = 0;
                    int pos = 4;

                    // Byte 3 holds the number of two-byte readings in the reply. indexC selects
                    // the matching entry in the current group's list, so readings map to probes by
                    // order; a reply with more readings than list entries throws here, and the
                    // catch below moves on to the next group.
                    for (; index < result[3]; index++, pos += 2)
                    {
                        TcpTest.Model.TantouModel model = null;
                        if (count == 0)
                        {
                            if (blist.Count == 0)
                            {
                                break;
                            }
                            model = blist[indexC];
                        }
                        if (count == 1)
                        {
                            if (alist.Count == 0)
                            {
                                break;
                            }
                            model = alist[indexC];
                        }
                        if (count == 2)
                        {
                            if (plist.Count == 0)
                            {
                                break;
                            }
                            model = plist[indexC];
                        }
                        if (count == 3)
                        {
                            if (rlist.Count == 0)
                            {
                                break;
                            }
                            model = rlist[indexC];
                        }
                        // SH10 readings use four-byte slots and are parsed in the separate loop
                        // below.
                        if (count == 4)
                        {
                            break;
                        }
                        if (count == 0)
                        {
                            if (model.TantouType == "DS18B20")
                            {
                                // DS18B20 readings are big-endian two's complement in sixteenths
                                // of a degree, and the high byte decides the sign: 0x01, 0x91
                                // gives 401 * 0.0625 = 25.0625, while 0xFF, 0xF8 gives -(65536 -
                                // 65528) * 0.0625 = -0.5. No calibration offset is added here,
                                // unlike the FM75, SH10 and Max6675 paths.
                                if (result[pos] <= 7)
                                {
                                    model.Tem = (((Convert.ToInt32(result[pos]) * 256) + Convert.ToInt32(result[pos + 1]))) * 0.0625;
                                }
                                else
                                {
                                    model.Tem = (-1 * (65536 - ((Convert.ToInt32(result[pos]) * 256) + (Convert.ToInt32(result[pos + 1]))))) * 0.0625;
                                }
                            }

                        }
                        if (count == 2)
                        {
                            // The PIO state is the second byte of the pair. Bit 2 clear sets "B"
                            // and bit 0 clear sets "A", and the later test wins: 0x02 ends as "A".
                            // When both bits are set Iobanbei keeps its old value, while Iostate
                            // always takes the whole byte.
                            if ((result[pos + 1] & 4) == 0)
                            {
                                model.Iobanbei = "B";
                            }
                            if ((result[pos + 1] & 1) == 0)
                            {
                                model.Iobanbei = "A";
                            }
                            model.Iostate = Convert.ToInt32(result[pos + 1]);
                        }
                        if (count == 3)
                        {
                            if (model.TantouType == "FM75")
                            {
                                // FM75 readings carry signed whole degrees in the first byte and
                                // sixteenths in the high nibble of the second: 0x19, 0x80 gives 25
                                // + 8 * 0.0625 = 25.5; 0xFE, 0x40 gives -2 + 0.25 = -1.75. The
                                // probe's Temxiaoyan is then added.
                                if (result[pos] < 128)
                                    model.Tem = result[pos] + ((result[pos + 1] >> 4) & 15) * 0.0625 + model.Temxiaoyan;
                                else
                                    model.Tem = (result[pos] - 256 + ((result[pos + 1] >> 4) & 15) * 0.0625) + model.Temxiaoyan;
                            }
                        }
                        indexC++;
                    }
                    if (count == 4)
                    {
                        int index3 = 0;
                        index = 0;
                        pos = 4;
                        // Each SH10 slot is four bytes, temperature high and low then humidity
                        // high and low; index3 walks slist in step, so the list must hold at least
                        // as many entries as the reply has slots.
                        for (; index < result[3]; index++, pos += 4)
                        {
                            TcpTest.Model.TantouModel sh10model = slist[index3];
                            if (sh10model.TantouType == "SH10")
                            {
                                double wen1 = 0;
                                // Temperature is raw * 0.01 - 40 plus the probe's offset: bytes
                                // 0x19, 0x64 give 6500 * 0.01 - 40 = 25.0 when the offset is 0.
                                wen1 = (result[pos] * 256 + result[pos + 1]) * 0.01 - 40 + sh10model.Temxiaoyan;
                                double hum = GetHUM(wen1, result[pos + 2], result[pos + 3]) + sh10model.HumCalib;
                                // A reading above 120 is normally held back. The error counter
                                // only resets when it reaches 4, and valid readings do not clear
                                // it, so every fourth out-of-range reading is stored.
                                if (wen1 > 120)
                                {
                                    sh10model.Shetemperrornum += 1;
                                    if (sh10model.Shetemperrornum == 4)
                                    {
                                        sh10model.Tem = wen1;
                                        sh10model.Shetemperrornum = 0;
                                    }
                                }
                                else
                                    sh10model.Tem = wen1;
                                // The same rule applies to humidity of 100 or more. GetHUM caps
                                // its result at 100, so this case arises whenever the capped value
                                // plus HumCalib reaches 100.
                                if (hum >= 100)
                                {
                                    sh10model.Shhumerrornum += 1;
                                    if (sh10model.Shhumerrornum == 4)
                                    {
                                        sh10model.Hum = hum;
                                        sh10model.Shhumerrornum = 0;
                                    }
                                }
                                else
                                    sh10model.Hum = hum;
                            }
                            index3++;
                        }
                    }
                    // count advances once per frame whether its reply was parsed, skipped or
                    // failed, keeping it in step with the position in arraylist.
                    count++;
                }
                catch (Exception)
                {
                    count++;
                }
            }
        }
        /// <summary>
        /// Turns the 16-bit raw humidity into percent with a quadratic, adds a temperature
        /// correction, then clamps the result to 0.1-100. Example: raw 1500 gives -6.3 + 60.75 - 4
        /// = 50.45 at 25 degrees; at 35 degrees it adds 10 * (0.01 + 0.12) = 1.3, giving 51.75.
        /// </summary>
        public static double GetHUM(double temp, byte humg, byte humd)
        {
            double hum = 0;
            hum = Convert.ToInt32(humg) * 256 + humd;
            double hum25 = -2.8 * 0.000001 * hum * hum + 0.0405 * hum - 4;
            double humtrue = ((temp - 25) * (0.01 + 0.00008 * hum) + hum25);
            if (humtrue > 100)
                humtrue = 100;
            if (humtrue < 0.1)
                humtrue = 0.1;
            return humtrue;
        }
        /// <summary>
        /// 获得温度,报警状态
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void CheckAlarmTemp(TcpTest.Model.DeviceModel devicemodel)
        {
            // The socket is looked up before the null check on Tantoulist, so a device missing
            // from DBHerpal.sockets fails here even when it has no probes.
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            byte[] ds18b20command ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("00",16)
                           };
            byte[] adcommand ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("01",16)
                           };
            byte[] piocommand ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("02",16)
                           };

            byte[] fm75command = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("04", 16) };
            byte[] sht10command = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("05", 16) };
            
            
            // Same five frames in the order GetTemdata expects; the Max6675 frame is not included,
            // so this method reads no Max6675 probes, and a type "E" device whose list holds only
            // those has every frame skipped.
            ArrayList arraylist = new ArrayList();
            bool bl = false;
            arraylist.Add(ds18b20command);
            arraylist.Add(adcommand);
            arraylist.Add(piocommand);
            arraylist.Add(fm75command);
            arraylist.Add(sht10command);
            List<TcpTest.Model.TantouModel> blist = new List<TcpTest.Model.TantouModel>();
            List<TcpTest.Model.TantouModel> alist = new List<TcpTest.Model.TantouModel>();
            List<TcpTest.Model.TantouModel> plist = new List<TcpTest.Model.TantouModel>();
            List<TcpTest.Model.TantouModel> rlist = new List<TcpTest.Model.TantouModel>();
            List<TcpTest.Model.TantouModel> slist = new List<TcpTest.Model.TantouModel>();
            if (devicemodel.Tantoulist == null)
            {
                return;
            }
            // Sorting keeps the order of Tantoulist inside each group, which is what GetTemdata
            // relies on to pair readings with probes. FM75 probes from both bitmap groups end up
            // in rlist together.
            foreach (TcpTest.Model.TantouModel model in devicemodel.Tantoulist)
            {
                if (model.TantouType == "DS18B20")
                {
                    blist.Add(model);
                }
                if (model.TantouType == "AD")
                {
                    alist.Add(model);
                }
                if (model.TantouType == "PIO")
                {
                    plist.Add(model);
                }
                if (model.TantouType == "FM75")
                {
                    rlist.Add(model);
                }
                if (model.TantouType == "SH10")
                {
                    slist.Add(model);
                }
            }
            // Polls once on the existing socket. A disconnected socket is not polled, and unlike
            // GetTem this method makes no reconnect attempt and does not touch truecount.
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
                GetTemdata(devicemodel, arraylist, blist, alist, plist, rlist, slist,clienttest, ref bl);
            }
        }
        /// <summary>
        /// m6的连接
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="bytes6"></param>
        /// <param name="clienttest"></param>
        /// <param name="bl"></param>
        public static int Conntion(TcpTest.Model.DeviceModel devicemodel, byte[] bytes6, Socket clienttest, ref bool bl)
        {
            // Returns how many attempts failed before one worked, so 5 means all five failed. A
            // success on the third attempt returns 2, because the break comes before count++.
            int count = 0;
            for (int i = 0; i < 5; i++)
            {
                // Each attempt takes a socket from DBHerpal.GetSocket and runs the Max6675 read on
                // it; the clienttest parameter is not used by the loop.
                Socket clienttest1 = DBHerpal.GetSocket(devicemodel.Ip, devicemodel.Duankong);
                Thread.Sleep(100);
                if (clienttest1.Connected == true)
                {
                    GetMax6675Temp(bytes6, clienttest1, devicemodel, ref bl);
                    // GetMax6675Temp clears bl on a complete read, so a later attempt can succeed
                    // even after earlier ones set bl; the working socket then replaces the
                    // dictionary entry for this IP.
                    if (!bl)
                    {
                        DBHerpal.sockets.Remove(devicemodel.Ip);
                        DBHerpal.sockets.Add(devicemodel.Ip, clienttest1);
                        break;
                    }
                    
                }
                else
                {
                    // A socket that reports not connected counts towards conncount here; connected
                    // attempts are already counted inside GetMax6675Temp.
                    conncount++;
                }
                count++;
            }
            return count;
        }
        /// <summary>
        /// 获得温度,报警状态
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetTem(TcpTest.Model.DeviceModel devicemodel, ref string msg)
        {
            // msg is written only when every reconnect attempt fails; on success the caller's
            // string is left as it was.
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            byte[] ds18b20command ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("00",16)
                           };
            byte[] adcommand ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("01",16)
                           };
            byte[] piocommand ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("02",16)
                           };
            byte[] fm75command ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("04",16)
                           };
            byte[] sht10command ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("05",16)
                           };
            // Used only for type "E" devices, outside arraylist, with GetMax6675Temp.
            byte[] max6675command ={
                                Convert.ToByte("bb",16),Convert.ToByte("80",16),
                                Convert.ToByte("06",16)
                           };
            ArrayList arraylist = new ArrayList();
            bool bl=false;
            arraylist.Add(ds18b20command);
            arraylist.Add(adcommand);
            arraylist.Add(piocommand);
            arraylist.Add(fm75command);
            arraylist.Add(sht10command);
            List<TcpTest.Model.TantouModel> blist = new List<TcpTest.Model.TantouModel>();
            List<TcpTest.Model.TantouModel> alist = new List<TcpTest.Model.TantouModel>();
            List<TcpTest.Model.TantouModel> plist = new List<TcpTest.Model.TantouModel>();
            List<TcpTest.Model.TantouModel> rlist = new List<TcpTest.Model.TantouModel>();
            List<TcpTest.Model.TantouModel> slist = new List<TcpTest.Model.TantouModel>();
            if (devicemodel.Tantoulist == null)
            {
                return;
            }
            foreach (TcpTest.Model.TantouModel model in devicemodel.Tantoulist)
            {
                if (model.TantouType == "DS18B20")
                {
                    blist.Add(model);
                }
                if (model.TantouType == "AD")
                {
                    alist.Add(model);
                }
                if (model.TantouType == "PIO")
                {
                    plist.Add(model);
                }
                if (model.TantouType == "FM75")
                {
                    rlist.Add(model);
                }
                if (model.TantouType == "SH10")
                {
                    slist.Add(model);
                }
            }
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
                // Type "E" devices are read through the Max6675 path; every other type runs the
                // five-group sweep.
                if (devicemodel.Type != "E")
                    GetTemdata(devicemodel, arraylist, blist, alist, plist, rlist, slist,clienttest, ref bl);
                else
                    GetMax6675Temp(max6675command, clienttest, devicemodel, ref bl);
                // bl set by either read sends control to the reconnect path; GetMax6675Temp leaves
                // it false when only decoding failed.
                if (bl)
                {
                    int i = 0;
                    if (devicemodel.Type != "E")
                    {
                        i = Connection(arraylist, blist, alist, plist, rlist, slist, devicemodel);
                    }
                    else
                    {
                        i = Conntion(devicemodel, max6675command, clienttest, ref bl);
                    }
                    // A return of 5 means every reconnect attempt failed; any smaller count is a
                    // success and is counted in truecount.
                    if (i == 5)
                    {
                        msg = devicemodel.Ip + "连接失败";
                    }
                    else
                    {
                        truecount++;
                    }
                }
                else
                {
                    truecount++;
                }
            }
            else
            {
                // A disconnected socket is not read at all; the method goes straight to the
                // reconnect loop for the device's type.
                int i = 0;
                if (devicemodel.Type != "E")
                    i = Connection(arraylist, blist, alist, plist, rlist, slist, devicemodel);
                else
                    i = Conntion(devicemodel, max6675command, clienttest, ref bl);
                if (i == 5)
                {
                    msg = devicemodel.Ip + "连接失败";                    
                }
                else
                {
                    truecount++;
                }
            }
        }
        /// <summary>
        /// 再次动态获取连接
        /// </summary>
        /// <param name="arraylist"></param>
        /// <param name="blist"></param>
        /// <param name="alist"></param>
        /// <param name="plist"></param>
        /// <param name="rlist"></param>
        /// <param name="slist"></param>
        /// <param name="devicemodel"></param>
        public static int Connection(ArrayList arraylist,List<TcpTest.Model.TantouModel> blist, List<TcpTest.Model.TantouModel> alist, List<TcpTest.Model.TantouModel> plist, List<TcpTest.Model.TantouModel> rlist, List<TcpTest.Model.TantouModel> slist, TcpTest.Model.DeviceModel devicemodel)
        {
            // bl is local and starts false; GetTemdata only ever sets it true, and each attempt
            // that finds it still false after a sweep ends the loop. The return value counts
            // attempts before that point, as in Conntion.
            bool bl=false;
            int count = 0;
            for (int i = 0; i < 5; i++)
            {
                Socket clienttest = DBHerpal.GetSocket(devicemodel.Ip, devicemodel.Duankong);
                Thread.Sleep(100);
                if (clienttest.Connected == true)
                {
                    GetTemdata(devicemodel, arraylist, blist, alist, plist, rlist, slist,clienttest, ref bl);
                    if (!bl)
                    {
                        // The socket that produced a clean sweep replaces the entry for this IP,
                        // so later calls use it.
                        DBHerpal.sockets.Remove(devicemodel.Ip);
                        DBHerpal.sockets.Add(devicemodel.Ip, clienttest);
                        break;
                    }
                }
                else
                {
                    conncount++;
                }
                count++;
            }
            return count;
        }
        /// <summary>
        /// 获取硬件和版本信息到设备对象
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void getAllVersion(TcpTest.Model.DeviceModel devicemodel)
        {
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            string msg = "";
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
                // Fixed 4000-byte buffer, used for all replies of this text exchange.
                byte[] result = new byte[4000];
                int length = 0;
                // Commands go out in Encoding.Default and replies are decoded as ASCII.
                byte[] callcommand = Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    clienttest.Send(callcommand, callcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    // A failure of the first step marks EditionInfo as "error" and returns,
                    // leaving Type and the network fields untouched.
                    devicemodel.EditionInfo = "error";
                    return;
                }
                string revalue = Encoding.ASCII.GetString(result, 0, length);
                // Without the expected confirmation in the reply, msg becomes "error": no display
                // request is made, Type stays unchanged and EditionInfo is set to "error" at the
                // end.
                if (!revalue.Contains("enter config state."))
                {
                    msg = "error";
                }
                else
                {
                    byte[] displaycommand = Encoding.Default.GetBytes("display configs!".ToCharArray());
                    try
                    {
                        clienttest.Send(displaycommand, displaycommand.Length, SocketFlags.None);
                        Thread.Sleep(100);
                        length = clienttest.Receive(result);
                    }
                    catch (Exception)
                    {
                        // msg is still empty here, so EditionInfo is cleared to "".
                        devicemodel.EditionInfo = msg;
                        return;
                    }
                    msg += Encoding.ASCII.GetString(result, 0, length);
                    string[] str = (msg + "\n\n\n\n").Split('\n');//不足五行时补空行
                    string val1 = str[0];
                    if (val1.Contains("MAC"))
                    {
                        string[] mac1 = val1.Split(':');
                        // The value is the text after the first ':', trimmed.
                        devicemodel.MAC = mac1[1].Trim();
                    }
                    string val = str[3]; string val2 = str[4];
                    if (val.Contains("host ipaddress:"))
                    {
                        string[] ip1 = val.Split(':');
                        devicemodel.HostAddress = ip1[1].Trim();
                    }
                    if (val2.Contains("host ipaddress:"))
                    {
                        string[] ip1 = val2.Split(':');
                        devicemodel.HostAddress = ip1[1].Trim();
                    }
                    string[] content = str[2].Split(':');
                    if (content[0].Contains("device gateway"))
                        devicemodel.Wangguan = content[1].Trim();
                    string[] content1 = str[3].Split(':');
                    if (content1[0].Contains("device gateway"))
                        devicemodel.Wangguan = content1[1].Trim();
                    string[] netmask = str[1].Split(':');
                    string[] netmask1 = str[2].Split(':');
                    if (netmask[0].Contains("device netmask"))
                    {
                        // Unlike the other fields the netmask is stored untrimmed;
                        // UpdateDeviceNetmask later relies on this exact text when it edits
                        // EditionInfo.
                        devicemodel.Netmask = netmask[1];
                    }
                    if (netmask1[0].Contains("device netmask"))
                    {
                        devicemodel.Netmask = netmask1[1];
                    }
                    // Ends the configuration session. The Send is outside any try, so its failure
                    // reaches the caller, while a receive failure is ignored.
                    byte[] bye = Encoding.Default.GetBytes("bye obtafen!".ToCharArray());
                    clienttest.Send(bye, bye.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    try
                    {
                        length = clienttest.Receive(result);
                    }
                    catch (Exception)
                    {
                    }
                    revalue = Encoding.ASCII.GetString(result, 0, length);
                }
            }
            else
            {
                msg = "error";
            }

            // The device type letter comes from the firmware tag in the display text, with the
            // checks made in order A to E; when no tag matches, Type keeps its previous value.
            // Type "E" switches many methods to the Max6675 path.
            if (msg.Contains("firmware:1W340A"))
            {
                devicemodel.Type = "A";
            }
            else if (msg.Contains("firmware:1W340B"))
            {
                devicemodel.Type = "B";
            }
            else if (msg.Contains("firmware:1W340C"))
            {
                devicemodel.Type = "C";
            }
            else if (msg.Contains("firmware:1W340D"))
            {
                devicemodel.Type = "D";
            }
            else if (msg.Contains("firmware:1W340E"))
            {
                devicemodel.Type = "E";
            }
            // The whole display text is cached; the Update methods later patch this text in place
            // instead of asking the device again.
            devicemodel.EditionInfo = msg;
        }
        /// <summary>
        /// 改变继电器状态
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="state"></param>
        public static bool Channljidianstate(TcpTest.Model.DeviceModel devicemodel, int state)
        {
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            // Convert.ToByte(state) throws OverflowException for a state outside 0-255, before any
            // traffic.
            byte[] command ={
                                Convert.ToByte("bb",16),Convert.ToByte("83",16),Convert.ToByte("02",16),
                                Convert.ToByte("01",16),Convert.ToByte(state)
                           };
            bool success = false;
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
                byte[] recieveover = new byte[clienttest.ReceiveBufferSize];
                byte[] ack ={
                                Convert.ToByte("83",16),
                                Convert.ToByte("55",16),Convert.ToByte("55",16),Convert.ToByte("55",16)
                           };
                byte[] compare1 ={
                                Convert.ToByte("83",16),
                                Convert.ToByte("FF",16),Convert.ToByte("FF",16),Convert.ToByte("FF",16)
                           };
                int length = 0;
                try
                {
                    //丢掉被中断的轮询留下的回复
                    while (clienttest.Available > 0) clienttest.Receive(recieveover);
                    clienttest.Send(command, command.Length, SocketFlags.None);
                    // This exchange waits 200 ms before reading, twice the delay used elsewhere.
                    Thread.Sleep(200);
                    length = clienttest.Receive(recieveover);
                }
                catch (Exception)
                {
                    return false;
                }
                // revalue only becomes four bytes long when at least four bytes arrived, so
                // success requires a reply of four or more bytes whose first four equal ack.
                byte[] revalue = new byte[length];
                if (length >= 4)
                {
                    revalue = new byte[4];
                    for (int i = 0; i < 4; i++)
                    {
                        revalue[i] = recieveover[i];
                    }
                }
                bool mismatch = false;
                if (revalue.Length == 4)
                {
                    for (int i = 0; i < revalue.Length; i++)
                    {
                        if (ack[i] != revalue[i])
                        {
                            mismatch = true;
                        }
                    }
                }
                if (!mismatch)
                {
                    if (revalue.Length == 4)
                    {
                        success = true;

                        // The cached relay status changes only after the device confirmed the
                        // change.
                        devicemodel.InRelayStatus = state;
                    }
                }

            }
            return success;
        }
        /// <summary>
        /// 修改传感器网关
        /// </summary>
        /// <param name="device"></param>
        /// <param name="newgateway"></param>
        /// <returns></returns>
        public static bool UpdateGateway(TcpTest.Model.DeviceModel device, string newgateway)
        {
            // Runs the text session: call, set the gateway, save, reset. A failure in any of the
            // first three steps returns false. The method returns true only from the catch around
            // the reset step, that is when sending or reading the reset throws; if the reset gets
            // an ordinary reply, control falls through to return false.
            Socket clienttest = DBHerpal.sockets[device.Ip];
            clienttest.ReceiveTimeout = 5000;
            int length = 0;
            string revalue = "";
            if (clienttest.Connected == true)
            {
                string msg = "set device gateway:" + newgateway;
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                byte[] callcommand = System.Text.Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    clienttest.Send(callcommand, callcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] setcommand = System.Text.Encoding.Default.GetBytes(msg.ToCharArray());
                try
                {
                    clienttest.Send(setcommand, setcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(setcommand);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] savecommand = System.Text.Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    clienttest.Send(savecommand, savecommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);;
                byte[] resetcommand = System.Text.Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    clienttest.Send(resetcommand, resetcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(resetcommand);
                }
                catch (Exception)
                {
                    device.Wangguan = newgateway;

                    string[] lines = device.EditionInfo.Split('\n');
                    string gatewayline = lines[2];
                    string[] parts = gatewayline.Split(':');
                    string label = parts[0];
                    string value = newgateway + "\r";
                    string newgatewayline = label + ":" + value;
                    lines[2] = newgatewayline;
                    string news = "";
                    foreach(string str in lines)
                    {
                        news += str + "\n";
                    }
                    device.EditionInfo = news;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 修改设备网关
        /// </summary>
        /// <param name="device"></param>
        /// <param name="Gateway"></param>
        /// <returns></returns>
        public static bool UpdateDeviceGateway(TcpTest.Model.DeviceModel device, string Gateway)
        {
            // Same call, set, save and reset sequence as UpdateGateway, with the same rule that
            // true comes only from the catch around the reset step.
            Socket clienttest = DBHerpal.sockets[device.Ip];
            clienttest.ReceiveTimeout = 5000;
            int length = 0;
            string revalue = "";
            if (clienttest.Connected == true)
            {
                string msg = "set device gateway:" + Gateway;
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                byte[] callcommand = System.Text.Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    clienttest.Send(callcommand, callcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] setcommand = System.Text.Encoding.Default.GetBytes(msg.ToCharArray());
                try
                {
                    clienttest.Send(setcommand, setcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(setcommand);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] savecommand = System.Text.Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    clienttest.Send(savecommand, savecommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] resetcommand = System.Text.Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    clienttest.Send(resetcommand, resetcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(resetcommand);
                }
                catch (Exception)
                {
                    // Replace changes EditionInfo only when it contains this label followed
                    // immediately by the cached Wangguan. getAllVersion stores the value trimmed,
                    // so a space after the colon in the device text means no replacement, while
                    // Wangguan is still updated.
                    string revalue1 = device.EditionInfo;
                    string oldgateway = "device gateway:" + device.Wangguan;
                    string newgateway = "device gateway:" + Gateway;
                    revalue1 = revalue1.Replace(oldgateway, newgateway);
                    device.EditionInfo = revalue1;
                    device.Wangguan = Gateway;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 修改设备子网掩码
        /// </summary>
        /// <param name="device"></param>
        /// <param name="netmask"></param>
        /// <returns></returns>
        public static bool UpdateDeviceNetmask(TcpTest.Model.DeviceModel device, string netmask)
        {
            // Same call, set, save and reset sequence, sending the netmask; true comes only from
            // the catch around the reset step.
            Socket clienttest = DBHerpal.sockets[device.Ip];
            clienttest.ReceiveTimeout = 5000;
            int length = 0;
            string revalue = "";
            if (clienttest.Connected == true)
            {
                string msg = "set device netmask:" + netmask;
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                byte[] callcommand = System.Text.Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    clienttest.Send(callcommand, callcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] setcommand = System.Text.Encoding.Default.GetBytes(msg.ToCharArray());
                try
                {
                    clienttest.Send(setcommand, setcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(setcommand);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] savecommand = System.Text.Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    clienttest.Send(savecommand, savecommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                   
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] resetcommand = System.Text.Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    clienttest.Send(resetcommand, resetcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(resetcommand);
                }
                catch (Exception)
                {
                    // Netmask was cached untrimmed by getAllVersion, so the label plus the cached
                    // value matches the original text exactly, and Replace swaps in the new value.
                    string revalue1 = device.EditionInfo;
                    string oldnetmask = "device netmask:" + device.Netmask;
                    string newnetmask = "device netmask:" + netmask;
                    revalue1 = revalue1.Replace(oldnetmask, newnetmask);
                    device.EditionInfo = revalue1;
                    device.Netmask = netmask;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 修改上位机地址
        /// </summary>
        /// <param name="device"></param>
        /// <param name="hostip"></param>
        /// <returns></returns>
        public static bool UpdateHostAddress(TcpTest.Model.DeviceModel device, string hostip)
        {
            // Same call, set, save and reset sequence, sending the host address; true comes only
            // from the catch around the reset step.
            Socket clienttest = DBHerpal.sockets[device.Ip];
            clienttest.ReceiveTimeout = 5000;
            int length = 0;
            string revalue = "";
            if (clienttest.Connected == true)
            {
                string msg = "set host ipaddress:" + hostip;
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                byte[] callcommand = System.Text.Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    clienttest.Send(callcommand, callcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {

                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] setcommand = System.Text.Encoding.Default.GetBytes(msg.ToCharArray());
                try
                {
                    clienttest.Send(setcommand, setcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(setcommand);
                }
                catch (Exception)
                {

                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] savecommand = System.Text.Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    clienttest.Send(savecommand, savecommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] resetcommand = System.Text.Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    clienttest.Send(resetcommand, resetcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(resetcommand);
                }
                catch (Exception)
                {
                    string revalue1 = device.EditionInfo;
                    // As with the gateway, HostAddress was cached trimmed, so the replacement only
                    // takes effect when the device text has no space after the label.
                    string oldhostip = "host ipaddress:" + device.HostAddress;
                    string newhostip = "host ipaddress:" + hostip;
                    revalue1 = revalue1.Replace(oldhostip, newhostip);
                    device.EditionInfo = revalue1;
                    device.HostAddress = hostip;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 实现传感器的IP修改功能
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="newip"></param>
        /// <returns></returns>
        public static bool UpdateIp(TcpTest.Model.DeviceModel devicemodel, string newip)
        {
            // Same call, set, save and reset sequence, with an extra 50 ms pause after each reply;
            // true comes only from the catch around the reset step.
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            string revalue = "";
            int length = 0;
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                string msg = "set device ipaddress:" + newip;
                byte[] callcommand = System.Text.Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    clienttest.Send(callcommand, callcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                    Thread.Sleep(50);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] setcommand = System.Text.Encoding.Default.GetBytes(msg.ToCharArray());
                try
                {
                    clienttest.Send(setcommand, setcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                    Thread.Sleep(50);
                }
                catch (Exception)
                {
                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] savecommand = System.Text.Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    clienttest.Send(savecommand, savecommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                    Thread.Sleep(50);
                }
                catch (Exception)
                {

                    return false;
                }
                revalue += Encoding.ASCII.GetString(result, 0, length);
                byte[] resetcommand = System.Text.Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    clienttest.Send(resetcommand, resetcommand.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                    Thread.Sleep(50);
                   
                }
                catch (Exception)
                {
                    // Only the model's Ip changes. DBHerpal.sockets still holds the socket under
                    // the old IP, so lookups with devicemodel.Ip will not find it until a socket
                    // is registered under the new address.
                    devicemodel.Ip = newip;
                    return true;
                }

            }
            return false;

        }
        /// <summary>
        /// 根据type类型返回一个探头列表
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="FM1"></param>
        /// <param name="FM2"></param>
        public static void GetFMModellist(TcpTest.Model.DeviceModel devicemodel, ref List<TcpTest.Model.TantouModel> FM1, ref List<TcpTest.Model.TantouModel> FM2)
        {
            // Splits FM75 probes into the two bitmap groups by the name suffix GetFM75RID gave
            // them, "-1" or "-2"; probes of other types are ignored. The lists hold references to
            // the same TantouModel objects as Tantoulist, and a null Tantoulist throws.
            foreach (TcpTest.Model.TantouModel model in devicemodel.Tantoulist)
            {
                if (model.TantouType == "FM75")
                {
                    if (model.Tantouname.Contains("-1"))
                    {
                        FM1.Add(model);
                    }
                    if (model.Tantouname.Contains("-2"))
                    {
                        FM2.Add(model);
                    }
                }
            }
        }

        /// <summary>
        /// 按照选定的温度探头从头设备返回数据
        /// </summary>
        /// <param name="clienttest"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static byte[] ReadData(Socket clienttest, byte[] bytes)
        {
            // Returns an exact-length copy of a single reply, which can be empty, or null when
            // Send or Receive throws; callers treat null as failure.
            byte[] revalue = null;
            try
            {
                int length = 0;
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                clienttest.Send(bytes, bytes.Length, SocketFlags.None);
                Thread.Sleep(100);
                length = clienttest.Receive(result);
                revalue = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    revalue[i] = result[i];
                }
            }
            catch (Exception)
            {
            }
            return revalue;
        }
        /// <summary>
        /// 设置逢减探头的校准值
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="num"></param>
        /// <param name="tempindex"></param>
        /// <param name="tempcalib"></param>
        /// <returns></returns>
        public static bool SetFMxiaozhun(TcpTest.Model.DeviceModel devicemodel, int num, int tempindex, int tempcalib)
        {
            bool state = true;
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            // num, tempindex and tempcalib each go through Convert.ToByte, so any value outside
            // 0-255 (a negative calibration, for example) throws OverflowException before any
            // traffic.
            byte[] fm75command ={
                                        Convert.ToByte("bb",16),Convert.ToByte("81",16),
                                        Convert.ToByte("05",16),Convert.ToByte(num),Convert.ToByte(tempindex),Convert.ToByte(tempcalib),
                                        Convert.ToByte("ff",16)
                            };
            byte[] max6675command ={
                                        Convert.ToByte("bb",16),Convert.ToByte("81",16),
                                        Convert.ToByte("07",16),Convert.ToByte(num),Convert.ToByte(tempindex),Convert.ToByte(tempcalib),
                                        Convert.ToByte("ff",16)
                            };
            byte[] ack = {Convert.ToByte("81",16),Convert.ToByte("55",16),
                                Convert.ToByte("55",16),Convert.ToByte("55",16)
            };
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
                byte[] revalue = null;
                // Type "E" devices get the second frame; the acknowledgement check is the same for
                // both.
                if (devicemodel.Type != "E")
                revalue=ReadData(clienttest, fm75command);
                else
                revalue = ReadData(clienttest, max6675command);
                if (revalue != null)
                {
                    // Success needs a reply of exactly four bytes equal to ack; any other length
                    // fails.
                    if (revalue.Length == 4)
                    {
                        for (int i = 0; i < revalue.Length; i++)
                        {
                            if (revalue[i] != ack[i])
                            {
                                state = false;
                            }
                        }
                    }
                    else
                    {
                        state = false;
                    }
                }
                else
                {
                    state = false;
                }
            }
            else
            {
                state = false;
            }
            return state;
        }
        /// <summary>
        /// 根据tantou，id，或IP得到TANTOU对象
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static TcpTest.Model.TantouModel GetProtById(string id, string ip)
        {
            // Returns the first probe whose id matches, or null. An unknown IP gives a null device
            // and throws on Tantoulist. FM75 ids are bit positions that can repeat across the two
            // groups, so the first group's entry is found first.
            TcpTest.Model.TantouModel porbemodel = null;
            TcpTest.Model.DeviceModel devicemodel = GetDeviceModelByIp(ip);
            for (int i = 0; i < devicemodel.Tantoulist.Count; i++)
            {
                if (devicemodel.Tantoulist[i].TantouId == id)
                {
                    porbemodel = devicemodel.Tantoulist[i];
                    break;
                }
            }
            return porbemodel;
        }
        /// <summary>
        /// Same lookup as GetProtById but matched on the probe name.
        /// </summary>
        public static TcpTest.Model.TantouModel GetProtByName(string name, string ip)
        {
            TcpTest.Model.TantouModel porbemodel = null;
            TcpTest.Model.DeviceModel devicemodel = GetDeviceModelByIp(ip);
            for (int i = 0; i < devicemodel.Tantoulist.Count; i++)
            {
                if (devicemodel.Tantoulist[i].Tantouname == name)
                {
                    porbemodel = devicemodel.Tantoulist[i];
                    break;
                }
            }
            return porbemodel;
        }
        /// <summary>
        /// 获取SH10探头校准值
        /// </summary>
        /// <param name="clienttest"></param>
        /// <param name="devicemodel"></param>
        public static void GetSH10Calib(Socket clienttest,TcpTest.Model.DeviceModel devicemodel)
        {
            try
            {
                // Reply bytes from offset 4 come in pairs, temperature offset then humidity
                // offset, one pair per SH10 probe in list order; the loop runs while i < Length -
                // 1, so a nine-byte reply gives pairs at 4 and 6.
                byte[] bytes = { Convert.ToByte("bb", 16), Convert.ToByte("82", 16), Convert.ToByte("06", 16) };
                if (clienttest.Connected == true)
                {
                    int length = 0;
                    byte[] result = new byte[clienttest.ReceiveBufferSize];
                    clienttest.Send(bytes, bytes.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                    byte[] value = new byte[length];
                    for (int i = 0; i < length; i++)
                    {
                        value[i] = result[i];
                    }
                    int index = 0;
                    if (value.Length > 5)
                    {
                        TcpTest.Model.TantouModel model = null;
                        for (int i = 4; i < value.Length - 1; i += 2)
                        {
                            //跳过排在SH10前面的其它探头(FM75)
                            while (devicemodel.Tantoulist[index].TantouType != "SH10") index++;
                            // When the reply has more pairs than the list has SH10 probes, index
                            // runs past the end and throws; the catch below swallows it, leaving
                            // the probes set so far with their new values.
                            model = devicemodel.Tantoulist[index];
                            if (model.TantouType == "SH10")
                            {
                                // Each byte is signed and counts sixteenths: 0x10 gives 1.0 and
                                // 0xF0 gives -(256 - 240) * 0.0625 = -1.0.
                                if (value[i] <= 127)
                                {
                                    model.Temxiaoyan = value[i] * 0.0625;
                                }
                                else
                                {
                                    int magnitude = 256 - value[i];
                                    model.Temxiaoyan = -1 * (magnitude * 0.0625);
                                }
                                if (value[i + 1] <= 127)
                                {
                                    model.HumCalib = value[i + 1] * 0.0625;
                                }
                                else
                                {
                                    int magnitude = 256 - value[i + 1];
                                    model.HumCalib = -1 * (magnitude * 0.0625);
                                }

                                index++;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 设置sht10温湿度探头校准值
        /// </summary>
        /// <param name="device"></param>
        /// <param name="num"></param>
        /// <param name="probeindex"></param>
        /// <param name="tempcalib"></param>
        /// <param name="humcalib"></param>
        /// <returns></returns>
        public static bool SetSH10Calib(TcpTest.Model.DeviceModel device, int num, int probeindex, double tempcalib, double humcalib)
        {
            bool state = true;
            // Convert.ToByte on a double rounds to the nearest integer, with halves going to the
            // even value (1.5 gives 2, 2.5 gives 2), and throws OverflowException outside 0-255,
            // so negative calibration values throw before anything is sent.
            byte[] command ={
                                    Convert.ToByte("bb",16),Convert.ToByte("81",16),
                                    Convert.ToByte("06",16),Convert.ToByte(num),Convert.ToByte(probeindex),
                                    Convert.ToByte(tempcalib),Convert.ToByte(humcalib),Convert.ToByte("ff",16)
                            };
            byte[] ack = {
                                    Convert.ToByte("81",16),Convert.ToByte("55",16),
                                    Convert.ToByte("55",16),Convert.ToByte("55",16)
                            };
            Socket clienttest = DBHerpal.sockets[device.Ip];
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
               // ReadData returns null on a send or receive exception, which counts as failure
               // below.
               byte[] revalue = ReadData(clienttest, command);
                if (revalue != null)
                {
                    if (revalue.Length == 4)
                    {
                        for (int i = 0; i < revalue.Length; i++)
                        {
                            if (revalue[i] != ack[i])
                            {
                                state = false;
                            }
                        }
                    }
                    else
                    {
                        state = false;
                    }
                }
                else
                {
                    state = false;
                }
            }
            else
            {
                state = false;
            }
            return state;
        }
        /// <summary>
        /// 获取逢减探头校准值
        /// </summary>
        /// <param name="clienttest"></param>
        /// <param name="devicemodel"></param>
        public static void GetFMxiaozhun(Socket clienttest, TcpTest.Model.DeviceModel devicemodel)
        {
            // Byte 4 of this frame is overwritten with the group number (0, then 1) on each pass,
            // so both FM75 groups are queried in turn. Convert.ToByte("00") at index 3 parses as
            // decimal 0.
            byte[] fm75command = {
                                    Convert.ToByte("bb",16),Convert.ToByte("82",16),
                                    Convert.ToByte("05",16),Convert.ToByte("00"),Convert.ToByte("00",16)
                                };
            byte[] max6675command = {
                                Convert.ToByte("bb",16),Convert.ToByte("82",16),
                                Convert.ToByte("07",16)
                            };
            
            List<TcpTest.Model.TantouModel> FMlist1 = new List<Model.TantouModel>();
            List<TcpTest.Model.TantouModel> FMlist2 = new List<Model.TantouModel>();
            List<TcpTest.Model.TantouModel> allmodellist = new List<Model.TantouModel>();
            // For type "E" the whole Tantoulist is the first group, and the loop returns after
            // that single pass.
            if (devicemodel.Type == "E")
            {
                FMlist1 = devicemodel.Tantoulist;
            }
            else
            {
                GetFMModellist(devicemodel, ref FMlist1, ref FMlist2);
            }
            for (int i = 0; i < 2; i++)
            {
                int length = 0;
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                byte[] value = null;
                // Selects the group for this pass.
                fm75command[4] = Convert.ToByte(i);
                try
                {
                    if (devicemodel.Type == "E")
                        clienttest.Send(max6675command, max6675command.Length, SocketFlags.None);
                    else
                        clienttest.Send(fm75command, fm75command.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                    // A failed exchange skips that group only; the other pass still runs.
                    continue;
                }
                value = new byte[length];
                for (int j = 0; j < length; j++)
                {
                    value[j] = result[j];
                }
                // A reply with byte 3 equal to zero has no calibration data, and its group is left
                // unchanged.
                if (value[3] > 0)
                {
                    int fmindex = 0;
                    // Each byte from offset 4 up to the next-to-last byte is one calibration code
                    // for the next probe of the group, in list order.
                    for (int pos = 4; pos < length - 1; pos++)
                    {
                        try
                        {
                            //切分数据
                            string str = value[pos].ToString();
                            // The byte is read in decimal: the last digit chooses sign and scale,
                            // and the digits before it give the magnitude. With last digit 0 or 1
                            // the scale is 10^(digits - 1), with 2 or 3 it is 10^digits, and 4 or
                            // 5 means whole degrees. Example: 150 gives 15 / 10 = 1.5, 151 gives
                            // -1.5, 152 gives 15 / 100 = 0.15, 154 gives 15 and 155 gives -15.
                            string lastdigit = str.Substring(str.Length - 1, 1);
                            string digits = "";
                            digits = str.Substring(0, str.Length - 1);
                            int count = 0;
                            if (digits.Length >= 1)
                            {
                                if (lastdigit == "0" || lastdigit == "1")
                                {
                                    count = digits.Length - 1;
                                }
                                else if (lastdigit == "2" || lastdigit == "3")
                                {
                                    count = digits.Length;
                                }
                                else if (lastdigit == "4" || lastdigit == "5")
                                {
                                    count = 0;
                                }
                            }
                            // A one-digit byte leaves digits empty; Convert.ToInt32("") throws,
                            // the catch keeps 0, and the branches below store an offset of 0.
                            int digitsvalue = 0;
                            try
                            {
                                digitsvalue = Convert.ToInt32(digits);
                            }
                            catch (Exception)
                            {

                            }
                            if (i == 0)
                            {
                                if (FMlist1.Count == 0)
                                {
                                    // An empty group is skipped without advancing fmindex.
                                    continue;
                                }
                                // count 0 covers whole-degree codes and short codes such as 11,
                                // whose single leading digit gives count 0 for last digit 0 or 1;
                                // those fall into the final else here and store 0. Last digits 6
                                // to 9 also store 0.
                                if (count == 0)
                                {
                                    if (value[pos] == 0)
                                    {
                                        FMlist1[fmindex].Temxiaoyan = 0;
                                    }
                                    else if (digits == "")
                                    {
                                        FMlist1[fmindex].Temxiaoyan = 0;
                                    }
                                    else
                                    {
                                        if (lastdigit == "4")
                                            FMlist1[fmindex].Temxiaoyan = digitsvalue;
                                        else if (lastdigit == "5")
                                            FMlist1[fmindex].Temxiaoyan = -digitsvalue;
                                        else
                                        {
                                            FMlist1[fmindex].Temxiaoyan = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    if (value[pos] == 0)
                                    {
                                        FMlist1[fmindex].Temxiaoyan = 0;
                                    }
                                    else if (digits == "")
                                    {
                                        FMlist1[fmindex].Temxiaoyan = 0;
                                    }
                                    else
                                    {
                                        if (lastdigit == "0" || lastdigit == "2")
                                            FMlist1[fmindex].Temxiaoyan = digitsvalue / Math.Pow(10.0, count);
                                        else if (lastdigit == "1" || lastdigit == "3")
                                            FMlist1[fmindex].Temxiaoyan = -(digitsvalue / Math.Pow(10.0, count));
                                        else
                                        {
                                            FMlist1[fmindex].Temxiaoyan = 0;
                                        }
                                    }
                                }
                                allmodellist.Add(FMlist1[fmindex]);

                                // The probe is also looked up in Tantoulist by id and given the
                                // same offset there.
                                for (int indexss = 0; indexss < devicemodel.Tantoulist.Count; indexss++)
                                {
                                    if (devicemodel.Tantoulist[indexss].TantouId == FMlist1[fmindex].TantouId)
                                    {
                                        devicemodel.Tantoulist[indexss].Temxiaoyan = FMlist1[fmindex].Temxiaoyan;
                                    }
                                }
                            }
                            else if (i == 1)
                            {
                                if (FMlist2.Count == 0)
                                {
                                    continue;
                                }
                                if (count == 0)
                                {
                                    if (value[pos] == 0)
                                    {
                                        FMlist2[fmindex].Temxiaoyan = 0;
                                    }
                                    else if (digits == "")
                                    {
                                        FMlist2[fmindex].Temxiaoyan = 0;
                                    }
                                    else
                                    {
                                        if (lastdigit == "4")
                                            FMlist2[fmindex].Temxiaoyan = digitsvalue;
                                        else if (lastdigit == "5")
                                            FMlist2[fmindex].Temxiaoyan = -digitsvalue;
                                        else
                                        {
                                            FMlist2[fmindex].Temxiaoyan = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    if (value[pos] == 0)
                                    {
                                        FMlist2[fmindex].Temxiaoyan = 0;
                                    }
                                    else if (digits == "")
                                    {
                                        FMlist2[fmindex].Temxiaoyan = 0;
                                    }
                                    else
                                    {
                                        if (lastdigit == "0" || lastdigit == "2")
                                            FMlist2[fmindex].Temxiaoyan = digitsvalue / Math.Pow(10.0, count);
                                        else if (lastdigit == "1" || lastdigit == "3")
                                            FMlist2[fmindex].Temxiaoyan = -(digitsvalue / Math.Pow(10.0, count));
                                        else
                                        {
                                            FMlist2[fmindex].Temxiaoyan = 0;
                                        }
                                    }
                                }
                                for (int indexss = 0; indexss < devicemodel.Tantoulist.Count; indexss++)
                                {
                                    if (devicemodel.Tantoulist[indexss].TantouId == FMlist2[fmindex].TantouId)
                                    {
                                        devicemodel.Tantoulist[indexss].Temxiaoyan = FMlist2[fmindex].Temxiaoyan;
                                    }
                                }
                                allmodellist.Add(FMlist2[fmindex]);
                            }
                            fmindex++;
                        }
                        catch (Exception ex)
                        {
                            // Only errors whose message contains "Index" are reported; others are
                            // silently skipped. The loop continues, so each extra code beyond the
                            // group's probe count shows another box, in the language chosen by the
                            // Language setting.
                            if (ex.Message.Contains("Index"))
                            {
                                if (_1W340.Properties.Settings.Default.Language)
                                {
                                    MessageBox.Show("Get probe calibration value error!");
                                }
                                else
                                {
                                    MessageBox.Show("获取探头校准值出错！");
                                }
                            }
                        }

                    }
                }
               // Type "E" devices have a single list, so the second pass is not made.
               if(devicemodel.Type=="E")
                   return;
            }
        }
        /// <summary>
        /// 转换校准值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int GetCalibraition(int value)
        {
            // Turns a 4-bit two's-complement value into a signed offset: 8 to 15 become -8 to -1,
            // and 0 to 7 pass through unchanged. Getxiaozhun passes the high nibble of a byte, so
            // 0xC0 gives 12 and then -4.
            int result = 0;
            switch (value)
            {
                case 15:
                    result = -1;
                    break;
                case 14:
                    result = -2;
                    break;
                case 13:
                    result = -3;
                    break;
                case 12:
                    result = -4;
                    break;
                case 11:
                    result = -5;
                    break;
                case 10:
                    result = -6;
                    break;
                case 9:
                    result = -7;
                    break;
                case 8:
                    result = -8;
                    break;
                default:
                    result = value;
                    break;
            }
            return result;
        }
        /// <summary>
        /// 获取探头校准值
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void Getxiaozhun(TcpTest.Model.DeviceModel devicemodel)
        {
            // Reads calibration values in order: FM75 or Max6675 first, then, except on type "E"
            // devices, SH10, then the DS18B20 and AD frames below.
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            byte[] ds18b20command ={
                                    Convert.ToByte("bb",16),Convert.ToByte("82",16),
                                    Convert.ToByte("00",16)
                                };
            byte[] adcommand ={
                                    Convert.ToByte("bb",16),Convert.ToByte("82",16),
                                    Convert.ToByte("03",16)
                                };
            
            ArrayList arraylist = new ArrayList();
            arraylist.Add(ds18b20command);
            arraylist.Add(adcommand);
            byte[] value = null;
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected == true)
            {
               GetFMxiaozhun(clienttest,devicemodel);
               if (devicemodel.Type == "E")
               {
                   return;
               }
               GetSH10Calib(clienttest, devicemodel);
                int count = 0;
                foreach (object o1 in arraylist)
                {
                    byte[] o = (byte[])o1;
                    byte[] result = new byte[clienttest.ReceiveBufferSize];
                    int length = 0;
                    try
                    {
                        clienttest.Send(o, o.Length, SocketFlags.None);
                        Thread.Sleep(100);
                        length = clienttest.Receive(result);
                    }
                    catch (Exception)
                    {
                        // A failed exchange ends the whole loop, so a failed DS18B20 frame also
                        // skips the AD frame.
                        break;
                    }

                    value = new byte[length];
                    for (int i = 0; i < length; i++)
                    {
                        value[i] = result[i];
                    }
                    // Byte 3 is the number of entries in the reply; zero skips this frame, but
                    // count still moves on so the next frame keeps its meaning.
                    if (Convert.ToInt32(value[3]) == 0)
                    {
                        count++;
                        continue;
                    }
                    if (devicemodel.Tantoulist == null)
                    {
                        return;
                    }
                    // pos walks the reply from offset 4 as matching probes are met in Tantoulist
                    // order: one byte per DS18B20 probe and four per AD probe.
                    int pos = 4;
                    foreach (TcpTest.Model.TantouModel model in devicemodel.Tantoulist)
                    {
                        if (count == 0)
                        {
                            if (model.TantouType == "DS18B20")
                            {
                                try
                                {
                                 // The high nibble is the signed whole-degree offset; an index
                                 // past the end of the reply is caught and stores 0.
                                 model.Temxiaoyan = GetCalibraition(value[pos]/16);
                                }
                                catch (Exception)
                                {
                                    model.Temxiaoyan = 0;
                                }
                                pos++;
                            }
                        }
                        if (count == 1)
                        {
                            if (model.TantouType == "AD")
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    // Four raw bytes per AD probe go into Adxiaoyan[0] to [3];
                                    // this part is not inside a try, so a short reply or an
                                    // Adxiaoyan with fewer than four slots throws to the caller.
                                    model.Adxiaoyan[j] = Convert.ToDouble(value[pos]);
                                    pos++;
                                }

                            }
                        }
                    }
                    count++;
                }
            }
        }
        /// <summary>
        /// 设置温度校准点
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public static bool Setxiaozhun(TcpTest.Model.DeviceModel devicemodel, byte[] command)
        {
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            clienttest.ReceiveTimeout = 5000;
            // The expected reply as decimal text, "129 85 85 85 ", compared against the reply
            // rendered the same way, so only a reply of exactly these four bytes matches.
            string ack = Convert.ToByte("81", 16).ToString() + " " + Convert.ToByte("55", 16).ToString() + " " + Convert.ToByte("55", 16).ToString() + " " + Convert.ToByte("55", 16).ToString() + " ";
            if (clienttest.Connected == true)
            {
                string reply = "";
                byte[] result = new byte[clienttest.ReceiveBufferSize];
                try
                {
                    // Send and receive errors are swallowed; a failed receive leaves length 0, an
                    // empty reply text and a false result.
                    clienttest.Send(command, command.Length, SocketFlags.None);
                }
                catch (Exception)
                {
                }
                Thread.Sleep(100);
                int length = 0;
                try
                {
                    length = clienttest.Receive(result);
                }
                catch (Exception)
                {
                }
                for (int i = 0; i < length; i++)
                {
                    reply += result[i].ToString() + " ";
                }
               
                if (reply == ack)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            else return false;
        }
        /// <summary>
        /// 清除控制组的继电器连接
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <returns></returns>
        public static bool RelayClear(TcpTest.Model.DeviceModel devicemodel)
        {
            // Same ten-byte layout as SetRelayInfo, with the probe byte and all four threshold
            // bytes set to zero, which GetRelayInfo reads back as no control probe.
            byte[] bytes ={
                                Convert.ToByte("bb",16),Convert.ToByte("81",16),
                                Convert.ToByte("04",16),Convert.ToByte("06",16),
                                Convert.ToByte("00",16),Convert.ToByte("00",16),
                                Convert.ToByte("00",16),Convert.ToByte("00",16),
                                Convert.ToByte("00",16),Convert.ToByte("00",16)
                          };
            int probe = 0;
            bytes[5] = Convert.ToByte(probe);
            byte[] ack = {
                                Convert.ToByte("81",16),Convert.ToByte("55",16),
                                Convert.ToByte("55",16),Convert.ToByte("55",16)
                            };
            Socket socket = DBHerpal.sockets[devicemodel.Ip];
            socket.ReceiveTimeout = 5000;
            if (socket.Connected==true)
            {
                  byte[] value=new byte[socket.ReceiveBufferSize];
                  try
                  {
                      socket.Send(bytes,bytes.Length,SocketFlags.None);
                  }
                  catch (Exception)
                  {
                  }
                  Thread.Sleep(100);
                  int length=0;
                  try
                  {
                      length = socket.Receive(value);
                  }
                  catch (Exception)
                  {
                      return false;
                  }
                  bool bl = true;
                  // Only the bytes received are compared against ack, position by position.
                  for (int i = 0; i < length; i++)
                  {
                      if (value[i] != ack[i])
                      {
                          bl = false;
                      }
                  }
                  return bl;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 设置继电器联动温度
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="type"></param>
        /// <param name="index"></param>
        /// <param name="paojintem"></param>
        /// <param name="chizhitem"></param>
        /// <returns></returns>
        public static bool SetRelayInfo(TcpTest.Model.DeviceModel devicemodel, int type, int index, double paojintem, double chizhitem)
        {
            byte[] bytes ={
                                Convert.ToByte("bb",16),Convert.ToByte("81",16),
                                Convert.ToByte("04",16),Convert.ToByte("06",16),
                                Convert.ToByte("00",16),Convert.ToByte("00",16),
                                Convert.ToByte("00",16),Convert.ToByte("00",16),
                                Convert.ToByte("00",16),Convert.ToByte("00",16)
                          };
            // The probe byte sets bit 7, puts type in bits 4-6 and index in the low four bits:
            // type 2, index 3 gives 128 + 32 + 3 = 163. GetRelayInfo decodes the same fields, so
            // index must stay below 16, and a type of 8 or more makes Convert.ToByte throw.
            int probe = 128 | (type << 4) | index;
            int chizhibyte1 = 0;
            int chizhibyte2 = 0;
            int paojinbyte1 = 0;
            int paojinbyte2 = 0;
            // Type 0 stores 16-bit counts of sixteenths, high byte first in both pairs: 25.5 gives
            // 408, so bytes 1 and 152. For negatives the low 16 bits are used: -0.5 gives -8 and
            // then 65528, which is 255 and 248, read back by GetRelayInfo as (short)65528 * 0.0625
            // = -0.5.
            if (type == 0)
            {
                if (chizhitem > 0)
                {
                    chizhibyte1 = (int)(chizhitem / 0.0625) / 256;
                    chizhibyte2 = (int)(chizhitem / 0.0625) % 256;
                }
                else
                {
                    chizhibyte1 = ((int)(chizhitem / 0.0625) & 65535) / 256;
                    chizhibyte2 = ((int)(chizhitem / 0.0625) & 65535) % 256;
                }
                if (paojintem > 0)
                {
                    paojinbyte1 = (int)(paojintem / 0.0625) % 256;
                    paojinbyte2 = (int)(paojintem / 0.0625) / 256;
                }
                else
                {
                    paojinbyte1 = ((int)(paojintem / 0.0625) & 65535) % 256;
                    paojinbyte2 = ((int)(paojintem / 0.0625) & 65535) / 256;
                }
            }
            else if (type == 2)
            {
                if (chizhitem > 0)
                {
                    chizhibyte1 = (int)chizhitem;
                    chizhibyte2 = ((int)(chizhitem / 0.0625) & 15) << 4;
                }
                else
                {
                    chizhibyte1 = ((int)Math.Floor(chizhitem / 0.0625) >> 4) & 255;
                    chizhibyte2 = ((int)Math.Floor(chizhitem / 0.0625) & 15) << 4;
                }
                if (paojintem > 0)
                {
                    paojinbyte1 = (int)paojintem;
                    paojinbyte2 = ((int)(paojintem / 0.0625) & 15) << 4;
                }
                else
                {
                    paojinbyte1 = ((int)Math.Floor(paojintem / 0.0625) >> 4) & 255;
                    paojinbyte2 = ((int)Math.Floor(paojintem / 0.0625) & 15) << 4;
                }
            }
            else if (type == 3)//1W362-ST温湿度探头SHT10
            {
                // Type 3 stores (t + 40) * 100 as a big-endian 16-bit value; Convert.ToInt32
                // rounds halves to even. 25.0 gives 6500, which is 0x19 and 0x64, and GetRelayInfo
                // decodes it as 6500 * 0.01 - 40.
                int chizhitems = Convert.ToInt32((chizhitem + 40) * 100);
                int paojintems = Convert.ToInt32((paojintem + 40) * 100);
                chizhibyte2 = (chizhitems >> 8) & 255;
                chizhibyte1 = chizhitems & 255;
                paojinbyte1 = (paojintems >> 8) & 255;
                paojinbyte2 = paojintems & 255;
            }
            else
            {
                chizhibyte1 = 0;
                chizhibyte2 = 0;
                paojinbyte1 = 0;
                paojinbyte2 = 0;
            }
            bytes[5] = Convert.ToByte(probe);
            // The byte variables for type 3 are named the other way round, so this branch swaps
            // the slots to keep the high byte at 6 and 8 and the low byte at 7 and 9, as in the
            // other types.
            if (type == 3)
            {
                bytes[7] = Convert.ToByte(chizhibyte1);
                bytes[6] = Convert.ToByte(chizhibyte2);
                bytes[8] = Convert.ToByte(paojinbyte1);
                bytes[9] = Convert.ToByte(paojinbyte2);
            }
            else
            {
                bytes[7] = Convert.ToByte(chizhibyte2);
                bytes[6] = Convert.ToByte(chizhibyte1);
                bytes[8] = Convert.ToByte(paojinbyte2);
                bytes[9] = Convert.ToByte(paojinbyte1);
            }

            byte[] ack = {
                                Convert.ToByte("81",16),Convert.ToByte("55",16),
                                Convert.ToByte("55",16),Convert.ToByte("55",16)
                            };
            Socket socket = DBHerpal.sockets[devicemodel.Ip];
            socket.ReceiveTimeout = 5000;
            int length = 0;
            byte[] valuebytes = new byte[socket.ReceiveBufferSize];
            if (socket.Connected == true)
            {
                try
                {
                    socket.Send(bytes, bytes.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = socket.Receive(valuebytes);
                }
                catch (Exception ex)
                {
                    // A failure shows the exception text in a modal box and continues with length
                    // 0, so the result is false.
                    MessageBox.Show(ex.Message);
                }
                // A reply is required, and each received byte must equal ack at its position.
                bool bl = length > 0;
                for (int i = 0; i < length; i++)
                {
                    if (valuebytes[i] != ack[i])
                    {
                        bl = false;
                    }
                }
                if (bl)
                {
                    // The cached thresholds and probe index change only after the device
                    // acknowledged them.
                    devicemodel.Chizhitem = chizhitem;
                    devicemodel.Paojintem = paojintem;
                    devicemodel.Kongzhitantou = index;
                }
                return bl;
            }
            else
                return false;
        }
        /// <summary>
        /// 获得继电器联动温度
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetRelayInfo(TcpTest.Model.DeviceModel devicemodel)
        {

            // Reply layout: byte 5 is the probe byte written by SetRelayInfo and bytes 6 to 9 are
            // the two thresholds.
            byte[] bytes ={
                                Convert.ToByte("bb",16),Convert.ToByte("82",16),
                                Convert.ToByte("04",16)
                          };
            Socket socket = DBHerpal.sockets[devicemodel.Ip];
            socket.ReceiveTimeout = 5000;
            if (socket.Connected == true)
            {
                byte[] valude = new byte[socket.ReceiveBufferSize];
                try
                {
                    socket.Send(bytes, bytes.Length, SocketFlags.None);
                }
                catch (Exception)
                {
                }
                Thread.Sleep(100);
                try
                {
                    // A receive failure returns without changing the model; send errors above are
                    // ignored.
                    int length = socket.Receive(valude);
                }
                catch (Exception)
                {
                    return;
                }
                // A zero probe byte, or thresholds that add up to zero, means no control probe, so
                // setting both thresholds to 0 also reads back as none.
                if (valude[5] == 0)
                {
                    devicemodel.Kongzhitantou = null;
                }
                else if ((valude[6] + valude[7] + valude[8] + valude[9]) == 0)
                {
                    devicemodel.Kongzhitantou = null;
                }
                else
                {
                    // Convert.ToString gives no leading zeros, so Substring(4, 4) needs the eight
                    // characters that come when bit 7 is set, as SetRelayInfo always sets it; 163
                    // gives "10100011", low bits "0011", index 3.
                    string binary = Convert.ToString(valude[5], 2);
                    string indexbits = binary.Substring(4, 4);
                    string[] bits = new string[4];
                    for (int index = 0; index < bits.Length; index++)
                    {
                        bits[index] = indexbits.Substring(index, 1);
                    }
                    int probeindex = zhuanhuan(bits);
                    devicemodel.Kongzhitantou = probeindex;
                    // Masking with 112 keeps bits 4 to 6, that is type << 4; 0, 32 and 48 match
                    // SetRelayInfo types 0, 2 and 3. Any other value updates Kongzhitantou but
                    // leaves the thresholds unchanged.
                    int type = valude[5] & 112;
                    if (type == 0)
                    {
                        devicemodel.Chizhitem = (short)(valude[6] * 256 + valude[7]) * 0.0625;
                        devicemodel.Paojintem = (short)(valude[8] * 256 + valude[9]) * 0.0625;
                    }
                    else if (type == 32)
                    {
                        devicemodel.Chizhitem = (sbyte)valude[6] + ((valude[7] >> 4) & 15) * 0.0625;
                        // The second threshold has its bytes the other way round (whole degrees in
                        // byte 9, fraction in byte 8), matching how SetRelayInfo fills bytes 8 and
                        // 9 for type 2.
                        devicemodel.Paojintem = (sbyte)valude[9] + ((valude[8] >> 4) & 15) * 0.0625;
                    }
                    else if (type == 48)
                    {
                        devicemodel.Chizhitem = (valude[6] * 256 + valude[7]) * 0.01 - 40;
                        devicemodel.Paojintem = (valude[8] * 256 + valude[9]) * 0.01 - 40;
                    }
                }
            }
        }
        /// <summary>
        /// 获得字节内二进制
        /// </summary>
        /// <param name="by"></param>
        /// <returns></returns>
        public static char[] GetBits(byte by)
        {
            // Returns the binary digits least significant first, with no padding, so the length
            // varies: 6 gives "110" and so {'0','1','1'}, and 0 gives {'0'}. Callers must pad or
            // check the length before reading fixed positions.
            string str = Convert.ToString(by, 2);
            char[] bits = new char[str.Length];
            int index = 0;
            foreach (char c in str)
            {
                bits[bits.Length - (index + 1)] = c;
                index++;
            }
            return bits;
        }
        /// <summary>
        /// 获得联动温度探头连接的继电器
        /// </summary>
        /// <param name="strs"></param>
        /// <returns></returns>
        public static int zhuanhuan(string[] strs)
        {
            // Reads the strings as binary digits, most significant first: {"0","0","1","1"} gives
            // 3. int.Parse throws FormatException for any string that is not a number.
            int result = 0;
            int i = 0;
            int[] value = new int[strs.Length];
            while (i <= value.Length - 1)
            {
                value[i] = int.Parse(strs[i]);
                result = result * 2 + value[i];
                i++;
            }
            return result;
        }
        /// <summary>
        /// 获取设备的MAC地址byip
        /// </summary>
        /// <param name="clientIP">ip地址</param>
        /// <returns></returns>
        public static string GetRemoteMacByNetBIOS(string clientIP)
        {
            try
            {
                string strResult = "";
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                // Runs the system nbtstat tool against the given IP with output redirected, so it
                // needs that tool to be present and blocks until the process exits.
                psi.FileName = "nbtstat.exe";
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                psi.Arguments = "-A " + clientIP;
                psi.UseShellExecute = false;

                p = System.Diagnostics.Process.Start(psi);

                // Both streams are read to the end before WaitForExit.
                strResult = p.StandardOutput.ReadToEnd();
                string errorInfo = p.StandardError.ReadToEnd();
                p.WaitForExit();

                // Line breaks and tabs are removed first so the pattern can match across what were
                // separate lines.
                strResult = strResult.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"Mac[ ]{0,}Address[ ]{0,}=[ ]{0,}(?<key>((.)*?))__MAC", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
                // The "__MAC" sentinel appended to the end gives the lazy capture a stopping
                // point, so the key group takes everything after "Mac Address =" up to the
                // sentinel; the match ignores case, and the result is returned upper-cased, or ""
                // when the label is missing.
                System.Text.RegularExpressions.Match match = reg.Match(strResult + "__MAC");
                if (match.Success)
                {
                    return match.Groups["key"].Value.ToUpper();
                }
                else
                {
                    return "";
                }
            }

            catch
            {
                // Every exception, such as the tool failing to start, is rethrown unchanged to the
                // caller.
                throw;
            }
        }

    }
}
