/*
 * Searches an IPv4 range for devices that accept TCP connections on port 5200. button1_Click
 * validates the range and clears the main window's device lists, sockets, child windows and tree
 * nodes. It then starts SearchIP on a worker thread, which probes each address in turn with a
 * connect that waits up to 3 seconds. A connected device is registered in DBHerpal.sockets, filled
 * through IpDAL and added to ArryModel.devicelist. DeviceBindTreeViewForm then runs on the UI
 * thread through Invoke. Pause and resume share the paused flag and the done event, and Stop
 * aborts the worker; mianForm must be set before a search starts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using TcpTest.Model;
using TcpTest.ADL;
using System.Net;
using _1W340.ADL;

namespace _1W340
{
    public partial class SelectDevice : Form
    {
        /// <summary>
        /// Pbar委托
        /// </summary>
        public delegate void HandlePbar();

        /// <summary>
        /// 表格委托
        /// </summary>
        /// <param name="device"></param>
        public delegate void HandleForm(DeviceModel device);

        /// <summary>
        /// 是否全部处理完(监视线程状态)
        /// </summary>
        private ManualResetEvent allDone = new ManualResetEvent(false);
        /// <summary>
        /// ip扩展方法
        /// </summary>
        private IPClass ipclass = new IPClass();
        /// <summary>
        /// 同步connect(设备tcp客户端)
        /// </summary>
        public TcpClient tcpclient;
        /// <summary>
        /// 搜索暂停等待
        /// </summary>
        private ManualResetEvent done;
        /// <summary>
        /// 网络流
        /// </summary>
        public NetworkStream ns;
        /// <summary>
        /// 主窗体
        /// </summary>
        public MainForm mianForm;

        /// <summary>
        /// Receive buffer shared by GetBanBen, Gettantou and their read callbacks; each call
        /// replaces it, so only one pending read can use it at a time.
        /// </summary>
        public byte[] refdata;//探头ID   
        public string banben; //版本号
        public System.Byte[] bytes = new byte[3] { System.Convert.ToByte("bb", 16), System.Convert.ToByte("84", 16), System.Convert.ToByte("00", 16) };
        //起始值  
        public List<TantouModel> list = new List<TantouModel>();
        public byte[] tantou;

        /// <summary>
        /// Worker running SearchIP; button2_Click and deviceLoad abort it.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Address SearchIP is probing right now; RequestCallBack also reads it.
        /// </summary>
        private string currentIp;
        /// <summary>
        /// Span from FindIPnum; it sets the progress bar maximum and chooses the per-address delay.
        /// </summary>
        private int ipCount = 0;
        /// <summary>
        /// 1 while paused: SearchIP checks it before each address and then blocks on done.
        /// </summary>
        int paused = 0;
        #region change txtbox
        /// <summary>
        /// Adds ms after the box's existing text.
        /// </summary>
        public void changtextbox(TextBox txttext, string ms)
        {

            txttext.AppendText(ms);

        }
        #endregion
        

        #region Select IP
        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectDevice()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 查找ip段
        /// </summary>
        /// <param name="tBIPStart"></param>
        /// <param name="tBIPEnd"></param>
        /// <returns></returns>
        public int FindIPnum(string tBIPStart, string tBIPEnd)
        {
            int sumIP = 0;
            // Each input must hold at least four dot-separated numeric parts, or int.Parse or the
            // array index throws.
            string strIPStart = tBIPStart.Trim();
            String[] IPStartArray = strIPStart.Split('.');
            string strIPEnd = tBIPEnd.Trim();
            String[] IPEndArray = strIPEnd.Split('.');
            int IP1 = int.Parse(IPEndArray[0]) - int.Parse(IPStartArray[0]);
            int IP2 = int.Parse(IPEndArray[1]) - int.Parse(IPStartArray[1]);
            int IP3 = int.Parse(IPEndArray[2]) - int.Parse(IPStartArray[2]);
            int IP4 = int.Parse(IPEndArray[3]) - int.Parse(IPStartArray[3]);
            //开始IP到结束IP之间的地址数(跨网段时按整个IP计算)
            sumIP = ((IP1 * 256 + IP2) * 256 + IP3) * 256 + IP4;
            return sumIP;
        }

        #region 读取探头 版本
        /// <summary>
        /// TCP读取
        /// </summary>
        /// <param name="command"></param>
        public void GetBanBen(byte[] command)
        {


            // Sends on the shared stream asynchronously and then starts an async read; banben is
            // filled later by ReadData, so it is not yet set when this returns.
            ns.BeginWrite(command, 0, command.Length, new AsyncCallback(SendCallBack), ns);
            
            ns.Flush();

            refdata = new byte[tcpclient.ReceiveBufferSize];
            ns.BeginRead(refdata, 0, refdata.Length, new AsyncCallback(ReadData), tcpclient);

        }

        public void ReadData(IAsyncResult iar)
        {
            try
            {
                int reclen = ns.EndRead(iar);

                // Decodes only the bytes received, as ASCII text.
                banben = Encoding.ASCII.GetString(refdata, 0, reclen);
            }
            catch (Exception)
            {
                MessageBox.Show("版本读取出错!");
            }
        }
        #endregion
        #region 读取探头ID
        /// <summary>
        /// TCP读取
        /// </summary>
        /// <param name="command"></param>
        public List<TantouModel> Gettantou(byte[] command)
        {



            // Same send-then-read pattern; list is returned before ReadDatatantou fills it, so the
            // caller sees new probes only after the callback runs.
            ns.BeginWrite(command, 0, command.Length, new AsyncCallback(SendCallBack), ns);
            
            ns.Flush();

            refdata = new byte[tcpclient.ReceiveBufferSize];
            ns.BeginRead(refdata, 0, refdata.Length, new AsyncCallback(ReadDatatantou), tcpclient);

            return list;
        }

        public void ReadDatatantou(IAsyncResult iar)
        {
            try
            {
                int reclen = ns.EndRead(iar);
                int Wirehead = 0;//有线有无探头标记
                int start = 0;
                int AD = 0;
                int PIO = 0;
                // Records are 8 bytes from offset 4, read while i < reclen - 5; e.g. reclen 21
                // gives records at bytes 4-11 and 12-19. The first byte picks the type and
                // numbered name: 0x28 gives B0, B1..., 0x20 gives A0..., and 0x3A gives P0....
                for (int i = 4; i < reclen - 5; i += 8)
                {
                    int j = i;

                    #region 赋值
                    start = j;
                    int end = j + 8;
                    int ff = 0;
                    TantouModel dd = new TantouModel();
                    for (; j < end; j++)
                    {
                        if (ff == 0)
                        {
                            if (refdata[start] == 0x28)
                            {
                                dd.TantouType = "DS18B20";
                                dd.Tantouname = "B" + Wirehead;
                                Wirehead++;
                            }
                            if (refdata[start] == 0x20)
                            {
                                dd.TantouType = "AD";
                                dd.Tantouname = "A" + AD;
                                AD++;
                            }
                            if (refdata[start] == 0x3A)
                            {
                                dd.TantouType = "PIO";
                                dd.Tantouname = "P" + PIO;
                                PIO++;
                            }
                            ff = 1;
                        }
                        // Every byte of the record is appended in decimal with a trailing dash,
                        // e.g. 40, 1 gives "40-1-"; a first byte of any other value leaves type
                        // and name unset but still sets the id.
                        dd.TantouId +=refdata[j]+"-";
                       
                    }
                    // list is never cleared here, so repeated reads add to earlier entries.
                    list.Add(dd);
                    #endregion

                }
            }
            catch (Exception)
            {

                if (Properties.Settings.Default.Language)
                {
                    MessageBox.Show("Probe read error!");
                }
                else
                {
                    MessageBox.Show("探头读取出错!");
                }
            }


        }
        #endregion
        
        /// <summary>
        /// 写入数据完成回调
        /// </summary>
        /// <param name="iar"></param>
        public void SendCallBack(IAsyncResult iar)
        {
            try
            {
                // Completes the send; any error from EndWrite is swallowed.
                ns.EndWrite(iar);
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Ip作回调处理
        /// </summary>
        /// <param name="iar"></param>
        public void RequestCallBack(IAsyncResult iar)
        {
            // Takes the address from currentIp, the field SearchIP sets for the address being
            // probed.
            string ip = currentIp;
            //释放等待线程
            allDone.Set();
            try
            {
                // The wait event is already set, so a null result returns without blocking anyone.
                if (iar == null)
                {
                    return;
                }
                tcpclient = (TcpClient)iar.AsyncState;
                tcpclient.EndConnect(iar);
                ns = tcpclient.GetStream();

                // Registers the raw socket under its IP so other code can reach the device by
                // address.
                DBHerpal.sockets.Add(ip, tcpclient.Client);
                //初始化device
                DeviceModel device = new DeviceModel(ip, 5200, banben);
                LoadDeviceData(device);
                
                HandleForm fm = new HandleForm(DeviceBindTreeViewForm);
                
                // Invoke runs the tree and window binding on the UI thread and blocks until it
                // finishes; only then is the device added to devicelist.
                this.Invoke(fm, device);
                //保持device连接状态    
                ArryModel.devicelist.Add(device);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 开始搜索设备
        /// </summary>
        /// <param name="sender">事件发生源</param>
        /// <param name="e">事件</param>
        private void button1_Click(object sender, EventArgs e)
        {
            #region IP 验证
            // First check rejects badly formed addresses, the second rejects a start above the
            // end; both show the message in the language the Language setting picks.
            if (!IPClass.VaildIpv4(txtbeginSearchIP.Text, txtendSearchIP.Text))
            {
                if (Properties.Settings.Default.Language)
                {
                    MessageBox.Show("The IP entered is invalid");
                }
                else
                {
                    MessageBox.Show("输入的IP无效");
                }
                return;
            }
            if (!IPClass.validateIP(txtbeginSearchIP.Text, txtendSearchIP.Text))
            {
                if (Properties.Settings.Default.Language)
                {
                    MessageBox.Show("The starting IP is greater than the ending IP");
                }
                else
                {
                    MessageBox.Show("开始IP大于结束IP");
                }
                return;
            }
            #endregion

            //获取界面参数
            button1.Enabled = false;
            // The main window's timer and start/stop buttons are disabled for the search;
            // ResetForm and button2_Click turn them back on.
            mianForm.RealTempTimer.Enabled = false;
            mianForm.btnStart.Enabled = false;
            mianForm.btnStop.Enabled = false;
            mianForm.deviceindex = 0;
            // Saved so SelectDevice_Load fills in the same range next time.
            Properties.Settings.Default.beginIp = txtbeginSearchIP.Text;
            Properties.Settings.Default.endIp = txtendSearchIP.Text;
            Properties.Settings.Default.Save();
            string[] beginIpShu = txtbeginSearchIP.Text.Split('.');
            string[] endIpShu = txtendSearchIP.Text.Split('.');
            //获取ip段数量
            ipCount = FindIPnum(txtbeginSearchIP.Text, txtendSearchIP.Text);

            // Start and end octets go into fields read by SearchIP, which must be set before the
            // thread starts.
            oneIP1 = Convert.ToInt32(beginIpShu[0]);
            oneIP2 = Convert.ToInt32(beginIpShu[1]);
            oneIP3 = Convert.ToInt32(beginIpShu[2]);
            oneIP4 = Convert.ToInt32(beginIpShu[3]);

            twoIP1 = Convert.ToInt32(endIpShu[0]);
            twoIP2 = Convert.ToInt32(endIpShu[1]);
            twoIP3 = Convert.ToInt32(endIpShu[2]);
            twoIP4 = Convert.ToInt32(endIpShu[3]);

            // All shared device state from the last search is cleared so results are rebuilt from
            // scratch.
            ArryModel.devicelist.Clear();
            LogForm.curlist.Clear();
            LogForm.loglist.Clear();
            LogForm.shilist.Clear();
            DBHerpal.sockets.Clear();
            foreach (Form form in this.mianForm.MdiChildren)
            {
                // Disposes every MDI child except the tool windows named here, which leaves device
                // windows closed and tool windows open.
                if (form.Name != "Setting" && form.Name != "SelectDevice" && form.Name != "AddDevice" && form.Name != "Email" && form.Name != "Help" && form.Name != "CommunicationSet" && form.Name != "Showdata" && form.Name != "MSN" && form.Name != "TestSensor" && form.Name != "Real_time_data")
                {
                    try
                    {
                        form.Dispose();

                    }
                    catch (Exception)
                    {

                    }


                }
            }
            mianForm.gvtest.rowUnitView1.Rows.Clear();
            ArryModel.gvrows.Clear();
            mianForm.tsmcurr.DropDownItems.Clear();
            mianForm.tsmlogin.DropDownItems.Clear();
            mianForm.tsmshi.DropDownItems.Clear();

            // Nodes[0] is the tree root; only its device children are removed.
            mianForm.treeView1.Nodes[0].Nodes.Clear();

            pbar.Value = 0;
            // Same start and end gives one step; otherwise ipCount + 1, e.g. .1 to .10 gives 10
            // steps, one per address.
            if (txtbeginSearchIP.Text.Trim().Equals(txtendSearchIP.Text.Trim()))
            {
                pbar.Maximum = 1;
            }
            else
            {
                pbar.Maximum = ipCount + 1;
            }


            mianForm.tbxmessage.AppendText("The program is initializing...\n");
            //启动线程搜索设备
            thread = new Thread(SearchIP);

            // Worker starts after all clearing; Stop and Pause are shown, Resume hidden.
            thread.Start();
            button2.Visible = true;
            button3.Visible = true;
            button4.Visible = false;
        }

        
        #region 搜索回调

        /// <summary>
        /// Refreshes data for every listed device, rebuilds the tree on the UI thread, then aborts
        /// the search thread.
        /// </summary>
        public void deviceLoad()
        {
            LoadDevice();
            bindtreiw btreeiwi = new bindtreiw(BindTreewive);
            this.Invoke(btreeiwi);
            thread.Abort();
           
        }

       
       
        public void LoadDevice()
        {

            foreach (DeviceModel device in ArryModel.devicelist)
            {

                IpDAL.getAllVersion(device);
                IpDAL.GetDeviceState(device);
                IpDAL.GetTantou(device);
                IpDAL.Getxiaozhun(device);
                // Type "D" also loads LCD configs and relay info; type "B" loads relay info only.
                if (device.Type == "D")
                {
                    IpDAL.GetLCDConfigs(device);
                    IpDAL.GetRelayInfo(device);
                }
                if (device.Type == "B") IpDAL.GetRelayInfo(device);


            }
        }

        /// <summary>
        /// Same IpDAL sequence as LoadDevice, for one device.
        /// </summary>
        public void LoadDeviceData(DeviceModel device)
        {


            IpDAL.getAllVersion(device);
            IpDAL.GetDeviceState(device);
            IpDAL.GetTantou(device);
            IpDAL.Getxiaozhun(device);
            if (device.Type == "D")
            {
                IpDAL.GetLCDConfigs(device);
                IpDAL.GetRelayInfo(device);
            }
            if (device.Type == "B") IpDAL.GetRelayInfo(device);
        }

        public void DeviceBindTreeViewForm(DeviceModel device)
        {
          
            // A null or empty MAC is looked up from the device's IP.
            if (device.MAC == null || device.MAC == "")
            {
                string mac = DBHerpal.GetRemoteMac(device.Ip);
                device.MAC = mac;
            }
            #region 绑定TreeView
            
            TreeNode parentNode = null;
           
            // Node key is always the IP; the text is DeviceName when present, else the IP.
            if (device.DeviceName == null)
            {
                parentNode = mianForm.treeView1.Nodes[0].Nodes.Add(device.Ip, device.Ip);
            }
            else
            {
                parentNode = mianForm.treeView1.Nodes[0].Nodes.Add(device.Ip, device.DeviceName);
            }


            parentNode.ContextMenuStrip = mianForm.cmsTreeView;
            if (parentNode != null)
            {
               
                // Each probe becomes a child keyed by TantouId, labelled ProbeUserName when set,
                // else Tantouname, with the probe context menu.
                foreach (var item in device.Tantoulist)
                {
                    if (item.ProbeUserName != null)
                    {
                        parentNode.Nodes.Add(item.TantouId, item.ProbeUserName).ContextMenuStrip = mianForm.cmsProbeedit;
                    }
                    else
                    {
                        parentNode.Nodes.Add(item.TantouId, item.Tantouname).ContextMenuStrip = mianForm.cmsProbeedit;
                    }
                }
            }
            mianForm.treeView1.ExpandAll();
            #endregion
            //获取历史记录
            
            
            mianForm.LoadLog(device);

            #region 显示实时数据


            // IsOneForm chooses one shared real-time form over a separate form per device.
            if (Properties.Settings.Default.IsOneForm)
            {
                mianForm.LoadRealTempForm(device);
            }
            else
            {
                mianForm.NewLoadShi(device);
            }


           
            #endregion


            // Curve view for the device is loaded after the log and real-time views.
            mianForm.Loadcur(device);
            
        }
       

        #endregion
        /// <summary>
        /// Called through Invoke when SearchIP finishes: hides the form, restarts the main timer,
        /// re-enables Stop and the search button, and hides the pause controls.
        /// </summary>
        public void ResetForm()
        {
            mianForm.treeView1.ExpandAll();
            this.Visible = false;
            pbar.Value = 0;
            mianForm.RealTempTimer.Enabled = true;
            mianForm.btnStop.Enabled = true;
            button1.Enabled = true;
            button2.Visible = false;
            button3.Visible = false;
            button4.Visible = false;
            mianForm.isfouce = false;


            mianForm.tbxmessage.AppendText("run device...\n");
        }
        /// <summary>
        /// 绑定devicelist
        /// </summary>
        public void BindTreewive()
        {

            // Rebuilds device nodes from devicelist; a device with a null Tantoulist gets a node
            // with no children.
            mianForm.treeView1.Nodes[0].Nodes.Clear();




            foreach (var item in ArryModel.devicelist)
            {
                TreeNode parentNode = null;
                if (item.DeviceName == null)
                {
                    parentNode = mianForm.treeView1.Nodes[0].Nodes.Add(item.Ip, item.Ip);
                }
                else
                {
                    parentNode = mianForm.treeView1.Nodes[0].Nodes.Add(item.Ip, item.DeviceName);
                }

                parentNode.ContextMenuStrip = mianForm.cmsTreeView;
                if (item.Tantoulist == null)
                {
                    continue;
                }
                foreach (var item1 in item.Tantoulist)
                {

                    if (item1.ProbeUserName != null)
                    {
                        parentNode.Nodes.Add(item1.TantouId, item1.ProbeUserName).ContextMenuStrip = mianForm.cmsProbeedit;
                    }
                    else
                    {
                        parentNode.Nodes.Add(item1.TantouId, item1.Tantouname).ContextMenuStrip = mianForm.cmsProbeedit;
                    }
                }
            }
            mianForm.treeView1.ExpandAll();
            this.Visible = false;
            pbar.Value = 0;
            // Turns on the main window's timerload after rebinding.
            mianForm.timerload.Enabled = true;
            button1.Enabled = true;
            mianForm.isfouce = false;

        }

        public void ChangPbarValue()
        {
            // SearchIP calls this only while Value < Maximum, so the bar never overflows.
            pbar.Value = pbar.Value + 1;
        }

        /// <summary>
        /// Octets of the start and end addresses, set by button1_Click.
        /// </summary>
        int oneIP1;
        int oneIP2;
        int oneIP3;
        int oneIP4;

        int twoIP1;
        int twoIP2;
        int twoIP3;
        int twoIP4;

        /// <summary>
        /// Runs on the worker thread; all UI work goes through Invoke.
        /// </summary>
        public void SearchIP()

        {

            for (int a1 = oneIP1; a1 <= twoIP1; a1++)
            {
                
                //跨网段时中间网段取0-255
                for (int a2 = a1 == oneIP1 ? oneIP2 : 0; a2 <= (a1 == twoIP1 ? twoIP2 : 255); a2++)
                {
                    for (int a3 = a1 == oneIP1 && a2 == oneIP2 ? oneIP3 : 0; a3 <= (a1 == twoIP1 && a2 == twoIP2 ? twoIP3 : 255); a3++)
                    {
                        for (int a4 = a1 == oneIP1 && a2 == oneIP2 && a3 == oneIP3 ? oneIP4 : 0; a4 <= (a1 == twoIP1 && a2 == twoIP2 && a3 == twoIP3 ? twoIP4 : 255); a4++)
                        {
                           // Checked before each address; button3_Click creates done before
                           // setting paused, so WaitOne blocks until resume sets it.
                           if (paused == 1)
                            {
                              
                                    done.WaitOne();
                            }

                            // Progress advances once per address, with a 50 ms pause when more
                            // than 20 addresses span, else 100 ms.
                            if (pbar.Value < pbar.Maximum)
                            {
                                HandlePbar hpbar = new HandlePbar(ChangPbarValue);
                                this.Invoke(hpbar); //搜索狂显示
                                if (ipCount > 20)
                                {
                                    Thread.Sleep(50);
                                }
                                else
                                {
                                    Thread.Sleep(100);
                                }

                            }
                            try
                            {
                                currentIp = a1 + "." + a2 + "." + a3 + "." + a4;
                                // Each address gets a new socket to port 5200.
                                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                               
                                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(currentIp), 5200);
                                IAsyncResult result = socket.BeginConnect(endPoint, null, socket);
                                // Waits up to 3000 ms; a socket still not connected is closed and
                                // the next address is tried.
                                result.AsyncWaitHandle.WaitOne(3000, true);
                                if (socket.Connected)
                                {
                                    DBHerpal.sockets.Add(currentIp, socket);
                                    DeviceModel device = new DeviceModel(currentIp, 5200, banben);
                                    LoadDeviceData(device);
                                    // Adds under a lock on the form, the same lock the pause and
                                    // resume buttons take.
                                    lock (this)
                                    {
                                        ArryModel.devicelist.Add(device);
                                    }                                    
                                    // XML is loaded before the device is bound into the tree.
                                    mianForm.LoadXML();
                                    HandleForm fm = new HandleForm(DeviceBindTreeViewForm);

                                    this.Invoke(fm, device);
                                    
                                }
                                else
                                {
                                    socket.Close();
                                }
                            }
                            catch (Exception)
                            {
                                // Any error for this address costs a 500 ms wait, and the loop
                                // goes on to the next.
                                Thread.Sleep(500);
                            }

                        }

                    }

                }
            }

            try
            {
                // After the whole range, the XML file is updated; its error message is shown, and
                // ResetForm still runs.
                XMLOperating.changnode(MainForm.xmlurl);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message);
            }
            HandlePbar fm1 = new HandlePbar(ResetForm);
            this.Invoke(fm1);
        
        }

        #endregion

        private void SelectDevice_Load(object sender, EventArgs e)
        {

            // Refills the range saved by the last search.
            txtbeginSearchIP.Text = Properties.Settings.Default.beginIp;
            txtendSearchIP.Text = Properties.Settings.Default.endIp;


        }

        private void SelectDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            mianForm.isfouce = false;
            // Closing is cancelled and the form is hidden, so the same instance and its search
            // state stay usable.
            e.Cancel = true;
            this.Visible = false;
        }
        #region 停止
        private void button2_Click(object sender, EventArgs e)
        {
            if (thread != null)
            {
                // Aborting ends the search at once; devices found so far stay in devicelist and
                // the tree, and btnStart stays disabled.
                thread.Abort();
                paused = 0;
                button2.Visible = false;
                button1.Visible = true;

                mianForm.treeView1.ExpandAll();
                pbar.Value = 0;
                mianForm.RealTempTimer.Enabled = true;
                mianForm.btnStop.Enabled = true;
                mianForm.btnStart.Enabled = false;
                button1.Enabled = true;
                mianForm.isfouce = false;
                button3.Visible = false;
                button4.Visible = false;
            }
        }
        #endregion

        #region 暂停
        private void button3_Click(object sender, EventArgs e)
        {
            lock (this)
            {
                // A new unsignaled event each pause makes SearchIP block at the next address;
                // btnStart is enabled only when at least one device was found.
                done = new ManualResetEvent(false);
                paused = 1;
            }
            if (ArryModel.devicelist.Count > 0)
            {
                mianForm.btnStart.Enabled = true;
            }
            button1.Enabled = true;
            button1.Visible = false;
            button2.Visible = true;
            button3.Visible = false;
            button4.Visible = true;
        }
        #endregion

        #region 恢复
        private void button4_Click(object sender, EventArgs e)
        {
            if (thread != null)
            {
                //继续搜索IP
                if (paused == 1)
                {
                    lock (this)
                    {
                        paused = 0;
                        
                    }
                    // Setting done releases the worker blocked in WaitOne.
                    if (done != null)
                        done.Set();
                    button1.Visible = false;
                    button2.Visible = true;
                    button3.Visible = true;
                    button4.Visible = false;
                }
            }
        }
        #endregion
    }
}
