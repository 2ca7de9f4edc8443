/*
 * Keeps the loaded devices and their probe settings in step with an XML address file. SearchXML
 * reads each address element. For every valid IP that is not in ArryModel.devicelist yet and
 * passes AddDevice.CkeckSocket, it queries the device through IpDAL (LoadDevice), overlays saved
 * names and limits from the XML (LoadXMLDeviceInfo), builds its views and tree entries through the
 * form (LoadForm), and adds it to the list. CreateNode and changnode write the list back: the
 * first rebuilds the whole file, the second merges into it. The static mainform must be set first,
 * and LoadXMLDeviceInfo reuses the static nodes filled by SearchXML.
 */
using System;
using System.Xml;
using TcpTest.Model;
using TcpTest.ADL;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace _1W340.ADL
{
    /// <summary>
    /// Every member is static, so the fields are shared state for the whole process and every
    /// caller works on the same loader.
    /// </summary>
    public class XMLOperating
    {
        /// <summary>
        /// Form that every UI step is invoked on and whose controls are written directly; it must
        /// be assigned before SearchXML or LoadForm runs.
        /// </summary>
        public static MainForm mainform = null;
        /// <summary>
        /// Start time of the latest SearchXML run; ShowRictText measures the elapsed load time from
        /// it.
        /// </summary>
        public static DateTime datatime;
        public static XmlDocument xmldocument;
        /// <summary>
        /// Address elements of the last SearchXML load; the fallback search in LoadXMLDeviceInfo
        /// walks this list, so it only sees what that load found.
        /// </summary>
        public static XmlNodeList nodes;
        /// <summary>
        /// Flip flag that makes consecutive connecting messages alternate between red and blue.
        /// </summary>
        public static bool isred = false;
        /// <summary>
        /// Colour put back on the message box when loading finishes.
        /// </summary>
        public static Color tbxfont;

        /// <summary>
        /// Signatures used to wrap ShowRictText, mainform.StartTick and LoadForm for
        /// mainform.Invoke.
        /// </summary>
        public delegate void MainFormShow(DeviceModel device);
        public delegate void StartTimer();
        public delegate void dlgLoadForm(DeviceModel device);
        #region 读取配置文件并加载相应的设备
        /// <summary>
        /// Loads MainForm.xmlurl and handles the listed devices one at a time, in file order; an
        /// XmlDocument.Load failure propagates out of the method. Once the loop ends, it posts the
        /// completion message and starts the form's timer, whether or not any device connected.
        /// </summary>
        public static void SearchXML()
        {
            // Recorded before any work is done, so the final elapsed time covers the whole load,
            // including the one-second pauses.
            datatime = DateTime.Now;
            xmldocument = new XmlDocument();

            xmldocument.Load(MainForm.xmlurl);
            nodes = xmldocument.GetElementsByTagName("address");

            if (nodes == null)
            {
                return;
            }
            foreach (XmlNode xnode in nodes)
            {
                // Every address element needs an IP attribute; if one lacks it, this line throws
                // and the whole load ends.
                string ip = xnode.Attributes["IP"].Value;
                if (IPClass.VaildIpv4(ip, ip))
                {
                    // Skips IPs that are already loaded, so a repeated address entry, or a device
                    // added earlier, is not connected twice.
                    if (!IsExitsIP(ip))
                    {
                        MainFormShow show = new MainFormShow(ShowRictText);
                        // Invoke waits until the form's thread has shown the connecting message,
                        // so the message appears before the socket check starts.
                        mainform.Invoke(show, new DeviceModel(ip, 5200));
                        // A device that fails this check is silently left out: nothing is added
                        // for it and the loop moves on.
                        if (AddDevice.CkeckSocket(ip))
                        {
                            // Pauses the calling thread for one second before the device is
                            // queried.
                            Thread.Sleep(1000);
                            DeviceModel mydevice = new DeviceModel(ip, 5200);

                            // Order matters here. LoadXMLDeviceInfo matches on device.MAC and
                            // walks device.Tantoulist after LoadDevice's queries have run.
                            // LoadForm then labels the tree with the DeviceName and ProbeUserName
                            // that the XML supplied.
                            LoadDevice(mydevice);
                            LoadXMLDeviceInfo(mydevice, xnode);

                            dlgLoadForm ld = new dlgLoadForm(LoadForm);
                            mainform.Invoke(ld, mydevice);

                            // Added last, so IsExitsIP and the final device count only see devices
                            // that got through every earlier step.
                            ArryModel.devicelist.Add(mydevice);
                        }
                    }
                }
            }
            // A null Ip switches ShowRictText to the completion message, which shows the device
            // count and the elapsed time.
            MainFormShow show1 = new MainFormShow(ShowRictText);
            mainform.Invoke(show1, new DeviceModel(null, 5200));
            // The timer is started through Invoke so StartTick runs on the form's thread, and only
            // after all devices are in the list.
            StartTimer timers = new StartTimer(mainform.StartTick);
            mainform.Invoke(timers);
        }
        #region 判断ip是否存在
        /// <summary>
        /// Linear scan of ArryModel.devicelist using an exact, case-sensitive comparison of Ip. MAC
        /// is not considered, so the same device listed under another IP counts as new.
        /// </summary>
        public static bool IsExitsIP(string ip)
        {
            foreach (DeviceModel dvice in ArryModel.devicelist)
            {
                if (dvice.Ip == ip)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region 历史数据显示
        /// <summary>
        /// Runs on the form's thread through Invoke. A non-null Ip shows a connecting message, in
        /// Chinese or English depending on the Language setting, and alternates its colour: with
        /// isred false, the first call paints blue and sets the flag, and the next paints red and
        /// clears it. A null Ip replaces the text with the device count and appends DateDiff from
        /// datatime to now.
        /// </summary>
        public static void ShowRictText(DeviceModel device)
        {
            if (device.Ip != null)
            {
                if (!(Properties.Settings.Default.Language)) mainform.tbxmessage.Text = "正在连接设备IP:" + device.Ip + "...";
                else mainform.tbxmessage.Text = "Connecting the device IP:" + device.Ip + "...";
                if (isred)
                {
                    mainform.tbxmessage.ForeColor = Color.Red;
                    isred = false;
                }
                else
                {
                    mainform.tbxmessage.ForeColor = Color.Blue;
                    isred = true;
                }

            }
            else
            {
                if (!(Properties.Settings.Default.Language)) mainform.tbxmessage.Text = ("加载完成,"+ArryModel.devicelist.Count + "个设备。\n");
                else mainform.tbxmessage.Text = ("Finished loading,to find"+ArryModel.devicelist.Count + " devices.\n");

                // tbxfont undoes the red and blue alternation left behind by the connecting
                // messages.
                mainform.tbxmessage.ForeColor = tbxfont;
                mainform.tbxmessage.AppendText(DateDiff(datatime, DateTime.Now));
            }
        }
        #region 用时计算
        /// <summary>
        /// Returns the absolute gap between two times as days, hours, minutes and whole seconds.
        /// Duration() makes the argument order irrelevant, and milliseconds are dropped. Example:
        /// 10:00:00 to 10:01:05.7 gives 0 days, 0 hours, 1 minute and 5 seconds, shown in English
        /// as "Spent:0Day0Hour1Minute5Seconds".
        /// </summary>
        public static string DateDiff(DateTime begintime, DateTime endtime)
        {

            // Wrapping both Ticks values in TimeSpan and subtracting gives the same result as
            // endtime minus begintime; the DateTime Kind is not taken into account.
            TimeSpan be = new TimeSpan(begintime.Ticks);
            TimeSpan end = new TimeSpan(endtime.Ticks);
            TimeSpan spent = end.Subtract(be).Duration();
            string str;

            if (!(Properties.Settings.Default.Language))
                str = "用时：" + spent.Days.ToString() + "天" + spent.Hours.ToString() + "小时" + spent.Minutes.ToString() + "分"
      + spent.Seconds.ToString() + "秒";
            else
                str = "Spent:" + spent.Days.ToString() + "Day" + spent.Hours.ToString() + "Hour" + spent.Minutes.ToString() + "Minute"
+ spent.Seconds.ToString() + "Seconds";
            return str;
        }
        #endregion
        #endregion
        #region 加载窗体
        /// <summary>
        /// Must run on the form's thread; SearchXML calls it through Invoke. The IsOneForm setting
        /// picks LoadRealTempForm or NewLoadShi, and LoadLog and Loadcur are called in both cases.
        /// A tree node keyed by the device IP is then added under the first root node, with the
        /// device's probes as children.
        /// </summary>
        public static void LoadForm(DeviceModel device)
        {
            if (Properties.Settings.Default.IsOneForm) mainform.LoadRealTempForm(device);
            else mainform.NewLoadShi(device);
            mainform.LoadLog(device);
            mainform.Loadcur(device);

            TreeNode node = null;
            // The node key is always the IP; the text shown is the DeviceName when
            // LoadXMLDeviceInfo set one, otherwise the IP. treeView1 must already hold a root
            // node.
            if (device.DeviceName == null) node = mainform.treeView1.Nodes[0].Nodes.Add(device.Ip, device.Ip);
            else node = mainform.treeView1.Nodes[0].Nodes.Add(device.Ip, device.DeviceName);
            node.ContextMenuStrip = mainform.cmsTreeView;
            foreach (TantouModel tantou in device.Tantoulist)
            {
                // Tantoulist can contain null slots; every loop over it in this class skips them.
                if (tantou == null) { continue; }
                // Probe nodes are keyed by the bare TantouId, without the type prefix used in the
                // XML, and show ProbeUserName when it is set, otherwise Tantouname.
                if (tantou.ProbeUserName == null) node.Nodes.Add(tantou.TantouId, tantou.Tantouname).ContextMenuStrip = mainform.cmsProbeedit;
                else node.Nodes.Add(tantou.TantouId, tantou.ProbeUserName).ContextMenuStrip = mainform.cmsProbeedit;
            }
            mainform.treeView1.ExpandAll();
        }
        #endregion
        #region 读取XML
        /// <summary>
        /// Copies saved settings from an address element onto the device's probes. The given
        /// element is used when its value attribute equals device.MAC. Otherwise the first element
        /// in nodes with that MAC is used, and if none matches, nothing is copied. Saved settings
        /// therefore follow the MAC, not the IP they were listed under.
        /// </summary>
        public static void LoadXMLDeviceInfo(DeviceModel device, XmlNode xmlnode)
        {

            string MAC = "";
            // Attribute reads are guarded and any exception is swallowed. If the DeviceName
            // attribute is missing, the read stops before value, so MAC keeps its initial value
            // and the fallback search below decides which element is used.
            try
            {
                if (xmlnode.Attributes["DeviceName"].Value != "")
                {
                    device.DeviceName = xmlnode.Attributes["DeviceName"].Value;
                }
                MAC = xmlnode.Attributes["value"].Value;

            }
            catch (Exception) { }
            if (MAC == device.MAC)
            {
                // Each Probe child is compared with every probe of the device. The XML key is the
                // TantouId with F, S or M in front for FM75, SH10 and Max6675, and the bare id for
                // other types; for example, an SH10 probe with id 2 matches value S2.
                foreach (XmlNode node in xmlnode.ChildNodes)
                {
                    foreach (TantouModel tantou in device.Tantoulist)
                    {
                        if (tantou == null) { continue; }
                        string tantouid = tantou.TantouId;
                        if (tantou.TantouType == "FM75")
                            tantouid = "F" + tantou.TantouId;
                        if (tantou.TantouType == "SH10")
                            tantouid = "S" + tantou.TantouId;
                        if (tantou.TantouType == "Max6675")
                            tantouid = "M" + tantou.TantouId;
                        // Every child element must carry a value attribute; without one, this line
                        // throws outside the try and aborts the method.
                        if (tantouid == node.Attributes["value"].Value)
                        {
                            try
                            {
                                // InnerText holds "alarm,delay", with a single space standing for
                                // an unset value, which is how CreateNode and changnode write it.
                                // For "30, " the split gives "30" and " ", so AlarmValue becomes
                                // 30 and DelayValue is left as it was.
                                string[] valueandtime = node.InnerText.Split(',');
                                if (valueandtime[0] != " ")
                                {
                                    tantou.AlarmValue = Convert.ToDouble(valueandtime[0]);
                                }
                                if (valueandtime[1] != " ")
                                {
                                    tantou.DelayValue = Convert.ToDouble(valueandtime[1]);
                                }
                                // HumiLowerlimit, HumiUpperlimit and ProbeName overwrite the
                                // device's values only when they are non-empty in the file.
                                if (node.Attributes["HumiLowerlimit"].Value != "")
                                {
                                    tantou.HumiLowerlimit = Convert.ToDouble(node.Attributes["HumiLowerlimit"].Value);
                                }
                                if (node.Attributes["HumiUpperlimit"].Value != "")
                                {
                                    tantou.HumiUpperlimit = Convert.ToDouble(node.Attributes["HumiUpperlimit"].Value);
                                }
                                if (node.Attributes["ProbeName"].Value != "")
                                {
                                    tantou.ProbeUserName = node.Attributes["ProbeName"].Value;
                                }
                            }
                            catch (Exception) { }
                        }
                    }

                }
            }
            else
            {
                // Fallback for when the given element belongs to another MAC or its value could
                // not be read: the loaded list is searched for this device's MAC, and the same
                // probe matching rules apply.
                foreach (XmlNode devicenode in nodes)
                {
                    if (devicenode.Attributes["value"].Value == device.MAC)
                    {
                        foreach (XmlNode node in devicenode.ChildNodes)
                        {
                            foreach (TantouModel tantou in device.Tantoulist)
                            {
                                if (tantou == null) { continue; }
                                string tantouid = tantou.TantouId;
                                if (tantou.TantouType == "FM75")
                                    tantouid = "F" + tantou.TantouId;
                                if (tantou.TantouType == "SH10")
                                    tantouid = "S" + tantou.TantouId;
                                if (tantou.TantouType == "Max6675")
                                    tantouid = "M" + tantou.TantouId;
                                if (tantouid == node.Attributes["value"].Value)
                                {
                                    try
                                    {
                                        string[] valueandtime = node.InnerText.Split(',');
                                        if (valueandtime[0] != " ")
                                        {
                                            tantou.AlarmValue = Convert.ToDouble(valueandtime[0]);
                                        }
                                        if (valueandtime[1] != " ")
                                        {
                                            tantou.DelayValue = Convert.ToDouble(valueandtime[1]);
                                        }
                                        if (node.Attributes["HumiLowerlimit"].Value != "")
                                        {
                                            tantou.HumiLowerlimit = Convert.ToDouble(node.Attributes["HumiLowerlimit"].Value);
                                        }
                                        if (node.Attributes["HumiUpperlimit"].Value != "")
                                        {
                                            tantou.HumiUpperlimit = Convert.ToDouble(node.Attributes["HumiUpperlimit"].Value);
                                        }
                                        if (node.Attributes["ProbeName"].Value != "")
                                        {
                                            tantou.ProbeUserName = node.Attributes["ProbeName"].Value;
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }

                        }
                        // Stops at the first element with this MAC; any later duplicates are
                        // ignored.
                        break;
                    }
                }
            }
        }
        #endregion
        #region 加载设备
        /// <summary>
        /// Runs the IpDAL calls for the device in a fixed order. getAllVersion, GetTantou,
        /// Getxiaozhun and GetDeviceState run for every device. Type D then adds GetLCDConfigs and
        /// GetRelayInfo, Type B adds GetRelayInfo alone, and any other type gets only the first
        /// four calls.
        /// </summary>
        public static void LoadDevice(DeviceModel device)
        {


            IpDAL.getAllVersion(device);
            IpDAL.GetTantou(device);
            IpDAL.Getxiaozhun(device);
            IpDAL.GetDeviceState(device);
            if (device.Type == "D")
            {
                IpDAL.GetLCDConfigs(device);
                IpDAL.GetRelayInfo(device);
            }
            if (device.Type == "B")
            {
                IpDAL.GetRelayInfo(device);
            }

        }
        #endregion
        /// <summary>
        /// Writes a new file holding only the gb2312 declaration and an empty AddressInfo root with
        /// Name PC, replacing anything already at StrPath; this is the same root that CreateNode
        /// rebuilds.
        /// </summary>
        public static void CreateXML(string StrPath)
        {
            XmlDocument xmldocument = new XmlDocument();
            XmlProcessingInstruction processingInstruction;
            XmlElement root = null;
            processingInstruction = xmldocument.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"gb2312\"");
            xmldocument.AppendChild(processingInstruction);

            root = xmldocument.CreateElement("AddressInfo");
            root.SetAttribute("Name", "PC");
            xmldocument.AppendChild(root);
            xmldocument.Save(StrPath);
        }
        #region 创建新节点
        /// <summary>
        /// Rewrites the whole file from ArryModel.devicelist, one address element per device, so
        /// devices that are not in the list disappear from the file. Returns false on any
        /// exception, such as a missing or unreadable file or a failed save, and true once saved.
        /// </summary>
        public static bool CreateNode(string xmlUrl)
        {
            try
            {
                XmlDocument xmldocument = new XmlDocument();
                XmlProcessingInstruction processingInstruction;
                XmlElement root;
                XmlElement deviceelement = null;
                XmlElement probeelement = null;
                xmldocument.Load(xmlUrl);
                // RemoveAll discards the loaded content, so only the current list survives; the
                // earlier Load still requires the file to exist and parse.
                xmldocument.RemoveAll();
                processingInstruction = xmldocument.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"gb2312\"");
                xmldocument.AppendChild(processingInstruction);

                root = xmldocument.CreateElement("AddressInfo");
                root.SetAttribute("Name", "PC");
                xmldocument.AppendChild(root);

                foreach (DeviceModel device in ArryModel.devicelist)
                {
                    deviceelement = xmldocument.CreateElement("address");
                    // The key is the MAC, or the IP when no MAC is known; LoadXMLDeviceInfo and
                    // changnode look devices up by this value.
                    deviceelement.SetAttribute("value", device.MAC == null ? device.Ip : device.MAC);
                    deviceelement.SetAttribute("IP", device.Ip);
                    deviceelement.SetAttribute("DeviceName", device.DeviceName == null ? "" : device.DeviceName);
                    foreach (TantouModel tantou in device.Tantoulist)
                    {
                        if (tantou != null)
                        {

                            probeelement = xmldocument.CreateElement("Probe");
                            // Prefixes map FM75 to F, SH10 to S and Max6675 to M, and any other
                            // type gets none; for example, a Max6675 probe with id 1 becomes M1.
                            // Probes of every type are written here, while changnode writes only
                            // four types.
                            probeelement.SetAttribute("value", (tantou.TantouType == "FM75" ? "F" : tantou.TantouType == "SH10" ? "S" : tantou.TantouType == "Max6675" ? "M" : "") + tantou.TantouId);
                            probeelement.SetAttribute("HumiLowerlimit", tantou.HumiLowerlimit.ToString());
                            probeelement.SetAttribute("HumiUpperlimit", tantou.HumiUpperlimit.ToString());
                            probeelement.SetAttribute("ProbeName", tantou.ProbeUserName == null ? "" : tantou.ProbeUserName);
                            // A null value becomes a single space, which the reader's " " checks
                            // then skip; AlarmValue 30 with DelayValue null gives "30, ".
                            probeelement.InnerText = (tantou.AlarmValue == null ? " " : tantou.AlarmValue.ToString()) + "," + (tantou.DelayValue == null ? " " : tantou.DelayValue.ToString());
                            deviceelement.AppendChild(probeelement);
                        }

                    }
                    root.AppendChild(deviceelement);
                }
                xmldocument.Save(xmlUrl);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        #region 修改节点
        /// <summary>
        /// Merges ArryModel.devicelist into the existing file instead of rebuilding it. Matching
        /// address elements are updated in place, unmatched devices are appended, and elements for
        /// devices that are not in the list are kept. There is no try, so load, attribute and save
        /// exceptions reach the caller; the method returns true whenever it finishes.
        /// </summary>
        public static bool changnode(string xmlUrl)
        {
            XmlDocument xmldocument = new XmlDocument();
            xmldocument.Load(xmlUrl);
            XmlElement deviceelement = null;
            XmlElement probeelement = null;
            XmlElement root;
            XmlNodeList nodes = xmldocument.GetElementsByTagName("address");
            root = xmldocument.DocumentElement;

            foreach (DeviceModel device in ArryModel.devicelist)
            {

                XmlNode xmlnode = null;

                // The element is matched by MAC, or by IP when MAC is null, and the first match
                // wins; the IP attribute of a matched element is not rewritten.
                foreach (XmlNode xnode in nodes)
                {
                    if (device.MAC == null)
                    {
                        if (device.Ip == xnode.Attributes["value"].Value)
                        { xmlnode = xnode; break; }
                    }
                    else
                    {
                        if (device.MAC == xnode.Attributes["value"].Value)
                        { xmlnode = xnode; break; }
                    }
                }
                if (xmlnode != null)
                {
                    // A null DeviceName keeps the name already stored in the file.
                    if (device.DeviceName != null)
                        xmlnode.Attributes["DeviceName"].Value = device.DeviceName;

                    foreach (TantouModel itantou in device.Tantoulist) //测温探头
                    {
                        // Only the four listed probe types are written; probes of any other type
                        // are neither updated nor added.
                        if (itantou != null && (itantou.TantouType == "DS18B20" || itantou.TantouType == "FM75" || itantou.TantouType == "SH10" || itantou.TantouType == "Max6675"))
                        {
                            bool isexist = false;
                            foreach (XmlNode probenode in xmlnode.ChildNodes)
                            {
                                // The expected key is the bare id for DS18B20, or F, S or M plus
                                // the id for the other three types, the same scheme CreateNode
                                // uses.
                                string str = "";
                                if (itantou.TantouType == "DS18B20")
                                {
                                    str = itantou.TantouId;

                                }
                                if (itantou.TantouType == "FM75")
                                {
                                    str = "F" + itantou.TantouId;

                                }
                                if (itantou.TantouType == "SH10")
                                {
                                    str = "S" + itantou.TantouId;

                                }
                                if (itantou.TantouType == "Max6675")
                                {
                                    str = "M" + itantou.TantouId;

                                }
                                // Every child with this key is updated, not just the first;
                                // isexist records that at least one was found.
                                if (probenode.Attributes["value"].Value == str)
                                {
                                    // The text is rebuilt as "alarm,delay", with a space for each
                                    // null; AlarmValue 25 with DelayValue null gives "25, ".
                                    string alarmValue = "";
                                    if (itantou.AlarmValue != null)
                                    {
                                        alarmValue = itantou.AlarmValue + ",";
                                    }
                                    else
                                    {
                                        alarmValue = " ,";
                                    }
                                    if (itantou.DelayValue != null)
                                    {
                                        alarmValue = alarmValue + itantou.DelayValue;
                                    }
                                    else
                                    {
                                        alarmValue += " ";
                                    }
                                    probenode.InnerText = alarmValue;
                                    // Limits and name are overwritten only when the probe has them
                                    // set, so a null keeps whatever the file already holds; the
                                    // alarm text above is always rewritten.
                                    if (itantou.HumiUpperlimit != null)
                                        probenode.Attributes["HumiUpperlimit"].Value = itantou.HumiUpperlimit.ToString();
                                    if (itantou.HumiLowerlimit != null)
                                        probenode.Attributes["HumiLowerlimit"].Value = itantou.HumiLowerlimit.ToString();
                                    if (itantou.ProbeUserName != null)
                                        probenode.Attributes["ProbeName"].Value = itantou.ProbeUserName;
                                    isexist = true;
                                }
                            }
                            // No child had the key, so a new Probe element is appended, with empty
                            // strings for unset limits and name.
                            if (!isexist)
                            {
                                string alarmValue = "";
                                probeelement = xmldocument.CreateElement("Probe");
                                if (itantou.TantouType == "DS18B20")
                                    probeelement.SetAttribute("value", itantou.TantouId);
                                if (itantou.TantouType == "FM75")
                                    probeelement.SetAttribute("value", "F" + itantou.TantouId);
                                if (itantou.TantouType == "SH10")
                                    probeelement.SetAttribute("value", "S" + itantou.TantouId);
                                if (itantou.TantouType == "Max6675")
                                    probeelement.SetAttribute("value", "M" + itantou.TantouId);
                                if (itantou.HumiLowerlimit != null)
                                    probeelement.SetAttribute("HumiLowerlimit", itantou.HumiLowerlimit.ToString());
                                else
                                    probeelement.SetAttribute("HumiLowerlimit", "");
                                if (itantou.HumiUpperlimit != null)
                                    probeelement.SetAttribute("HumiUpperlimit", itantou.HumiUpperlimit.ToString());
                                else
                                    probeelement.SetAttribute("HumiUpperlimit", "");
                                if (itantou.AlarmValue != null)
                                {
                                    alarmValue = itantou.AlarmValue + ",";
                                }
                                else
                                {
                                    alarmValue = " ,";
                                }
                                if (itantou.DelayValue != null)
                                {
                                    alarmValue = alarmValue + itantou.DelayValue;
                                }
                                else
                                {
                                    alarmValue += " ";
                                }
                                probeelement.InnerText = alarmValue;
                                if (itantou.ProbeUserName != null)
                                    probeelement.SetAttribute("ProbeName", itantou.ProbeUserName);
                                else
                                    probeelement.SetAttribute("ProbeName", "");
                                xmlnode.AppendChild(probeelement);

                            }

                        }

                    }

                }
                else
                {
                    // The device is not in the file yet, so a new address element is built the
                    // same way CreateNode builds one, but it only gets probes of the four known
                    // types.
                    deviceelement = xmldocument.CreateElement("address");
                    if (device.MAC == null) deviceelement.SetAttribute("value", device.Ip);
                    else deviceelement.SetAttribute("value", device.MAC);
                    deviceelement.SetAttribute("IP", device.Ip);
                    if (device.DeviceName != null) deviceelement.SetAttribute("DeviceName", device.DeviceName);
                    else deviceelement.SetAttribute("DeviceName", "");
                    foreach (TantouModel itantou in device.Tantoulist) //测温探头
                    {
                        if (itantou != null)
                        {
                            if (itantou.TantouType == "DS18B20" || itantou.TantouType == "FM75" || itantou.TantouType == "SH10" || itantou.TantouType == "Max6675")
                            {
                                probeelement = xmldocument.CreateElement("Probe");

                                if (itantou.TantouType == "DS18B20")
                                    probeelement.SetAttribute("value", itantou.TantouId);
                                if (itantou.TantouType == "FM75")
                                    probeelement.SetAttribute("value", "F" + itantou.TantouId);
                                if (itantou.TantouType == "SH10")
                                    probeelement.SetAttribute("value", "S" + itantou.TantouId);
                                if (itantou.TantouType == "Max6675")
                                    probeelement.SetAttribute("value", "M" + itantou.TantouId);

                                if (itantou.HumiLowerlimit != null)
                                    probeelement.SetAttribute("HumiLowerlimit", itantou.HumiLowerlimit.ToString());
                                else
                                    probeelement.SetAttribute("HumiLowerlimit", "");
                                if (itantou.HumiUpperlimit != null)
                                    probeelement.SetAttribute("HumiUpperlimit", itantou.HumiUpperlimit.ToString());
                                else
                                    probeelement.SetAttribute("HumiUpperlimit", "");
                                string alarmValue = "";
                                if (itantou.AlarmValue != null)
                                {
                                    alarmValue = itantou.AlarmValue + ",";
                                }
                                else
                                {
                                    alarmValue = " ,";
                                }
                                if (itantou.DelayValue != null)
                                {
                                    alarmValue = alarmValue + itantou.DelayValue;
                                }
                                else
                                {
                                    alarmValue += " ";
                                }
                                probeelement.InnerText = alarmValue;

                                if (itantou.ProbeUserName != null)
                                    probeelement.SetAttribute("ProbeName", itantou.ProbeUserName);
                                else
                                    probeelement.SetAttribute("ProbeName", "");
                                deviceelement.AppendChild(probeelement);
                            }
                        }

                    }
                    root.AppendChild(deviceelement);
                }
            }
            // Saved once, after all devices are merged; if anything threw earlier, nothing is
            // written.
            xmldocument.Save(xmlUrl);
            return true;
        }
        #endregion
        #endregion
    }
}
