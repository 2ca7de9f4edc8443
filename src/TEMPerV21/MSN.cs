/*
 * Signs a messenger account in through the DotMSN library and then answers chat messages with the
 * current probe temperatures from ArryModel.devicelist. The login button, or the saved auto-login
 * setting, checks input and network state on the UI thread and then starts StartMSN
 * asynchronously. StartMSN connects while a background ticker counts seconds, then requests the
 * contact list. Events raised by the library fill the contact tree, mark the account online, and
 * hook each new conversation so that a message of "1" is answered with one reply per device.
 * Control updates from worker threads are marshalled through Invoke or BeginInvoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DotMSN;
using System.Net.Sockets;
using TcpTest.Model;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace TEMPerV21
{
    public partial class MSN : Form
    {
        /// <summary>
        /// WinINet call that returns true when the system reports an Internet connection; dwFlag
        /// receives connection-type flags, which the callers here never inspect.
        /// </summary>
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);
        /// <summary>
        /// Delegate types used to start StartMSN on a pool thread and to marshal UI updates back to
        /// the form's thread through BeginInvoke.
        /// </summary>
        private delegate void MSNLoad();
        private delegate void addtree(string Sroot, string SdelChild, string SaddChild);
        private delegate void ShowOnlinepic();
        private delegate void ShowOffline();
        private delegate void ShowLoadString(string Svalue);
        private delegate void ShowLoadString2(string Svalue);

        /// <summary>
        /// Client for the current session; a new instance is assigned on each login attempt, and
        /// the logout button and the sync handler read it.
        /// </summary>
        private Messenger messenger;
        /// <summary>
        /// Owning main window; it must be assigned before this form is closed, because
        /// MSN_FormClosing writes to it.
        /// </summary>
        public _1W340.MainForm mainForm = null;

        public MSN()
        {
            InitializeComponent();
        }
        #region MSN相关
          //connect msn and start
          private void StartMSN()
          {
              // Declared outside the try so the catch block can stop the ticker thread if Connect
              // throws.
              Thread th = null;
              string name = "", password = "";
              //文本框只在界面线程上读取
              Invoke(new MethodInvoker(delegate { name = MSNname.Text; password = MSNpassword.Text; }));
                  messenger = new Messenger();

                  try
                  {
                      if (!messenger.Connected)
                      {
                          // Handlers are attached before Connect so they are already in place when
                          // SynchronizeList completes and when contacts open conversations.
                          messenger.SynchronizationCompleted += new Messenger.SynchronizationCompletedHandler(messenger_SynchronizationCompleted);
                          messenger.ConversationCreated += new Messenger.ConversationCreatedHandler(messenger_ConversationCreated);
                          // The ticker lives only while the blocking Connect call runs; as a
                          // background thread it does not keep the process alive.
                          th = new Thread(LoadTimeTipsFun);
                          th.IsBackground = true;
                          th.Start();
                          messenger.Connect(name, password);
                          th.Abort();
                          // Replaces the ticker text with "<name> is OnLine."; the contact tree
                          // and online icon follow later from messenger_SynchronizationCompleted.
                          BeginInvoke(new ShowLoadString(ShowLoadingStringTips), new object[] { name + " is OnLine." });
                          messenger.SynchronizeList();
                         
                      }
                  }
                  catch (Exception)
                  {
                      // On any failure the status label is blanked, the login inputs reappear, and
                      // a message in the configured language is shown (Language true selects
                      // English).
                      BeginInvoke(new ShowLoadString(ShowLoadingStringTips), new object[] { "" });
                      this.BeginInvoke(new ShowOffline(ShowOfflinepic));
                      this.BeginInvoke(new MethodInvoker(delegate
                      {
                          if (_1W340.Properties.Settings.Default.Language)
                              MessageBox.Show("Login failed. Please login again.");
                          else
                              MessageBox.Show("登录失败，请重新登录。");
                      }));
                      if (th != null)
                          th.Abort();                     
                  }


          }
          //click msn logining
          private void btnMSNLoad_Click_1(object sender, EventArgs e)
          {

              try
              {
                  //save msn name
                  _1W340.Properties.Settings.Default.MSNname = MSNname.Text;
                  // The name is saved even when the checks below reject the login.
                  _1W340.Properties.Settings.Default.Save();
                  //check net is avaiable ?
                  int dwFlag = 0;
                  // If WinINet reports no connection, no login is attempted and a message is shown
                  // instead.
                  if (InternetGetConnectedState(ref dwFlag, 0))
                  {
                      //check msnname and msnid is avaiabled?
                      if (MSNname.Text.Contains("@") && MSNpassword.Text.Length > 5)
                      {
                          // Reached only when the name contains "@" and the password has at least
                          // six characters, so "a@b" with "12345" is rejected but "123456" passes.
                          messenger = new Messenger();
                          
                          MSNname.Hide(); MSNpassword.Hide();
                          picMSNOffline.Hide(); picMSNOnline.Hide();
                          // The loading icon stays until OnlinePicShow or ShowOfflinepic replaces
                          // it.
                          picMSNLoading.Show();
                          MSNLoad MSNL = new MSNLoad(StartMSN);
                          // Delegate BeginInvoke runs StartMSN on a thread-pool thread and returns
                          // at once, so the form keeps responding while Connect blocks.
                          MSNL.BeginInvoke(null, null);

                      }
                      else
                      {
                          if (!_1W340.Properties.Settings.Default.Language)
                              MessageBox.Show("用户名或者密码无效，请重新输入");
                          else
                              MessageBox.Show("User name or password is invalid, please enter again.");
                      }
                  }
                  else
                  {
                      if (!_1W340.Properties.Settings.Default.Language)
                          MessageBox.Show("网络连接异常，请检查。");
                      else
                          MessageBox.Show("Network connection abnormalities, please check.");
                  }

              }
              catch (Exception ex)
              {
                  // Any exception on this UI path is shown as its message text.
                  MessageBox.Show(ex.Message);
              }
        
          }
        //MSN Logout button
          private void btn_MSNlogout_Click(object sender, EventArgs e)
          {
              // Presence is set to offline before the connection is closed; afterwards the contact
              // names under the tree's first root node are removed.
              if (messenger.Connected)
              {
                  messenger.Owner.Status = MSNStatus.Offline;

                  messenger.CloseConnection();
                  picMSNOnline.Hide();
                  picMSNOffline.Show();
                  MSNname.Show();
                  MSNpassword.Show();
                  if (tVContactor.Nodes[0].Nodes.Count != 0)
                  {
                      tVContactor.Nodes[0].Nodes.Clear();
                  }
              }
              // Runs whether or not a connection existed, returning the form to the login layout
              // and hiding the logout button s.
              picMSNLoading.Hide();
              picMSNOnline.Hide();
              picMSNOffline.Show();
              MSNname.Show();
              MSNpassword.Show();
              lloadTimeTips.Hide();
              panel_login.Visible = true;
              lb_hellomsnloading.Visible = false;
              s.Visible = false;
          }

          private void OnlinePicShow()
          {
              picMSNLoading.Hide();
              picMSNOnline.Show();
          }
          /// <summary>
          /// Appends SaddChild under the first root node. If the first child is the placeholder
          /// "null" or "空", it is removed first; only one placeholder goes per call, and only from
          /// index 0.
          /// </summary>
          private void addAllContactor(string Sroot, string SdelChild, string SaddChild)
          {
                  if (tVContactor.Nodes[0].Nodes.Count != 0)
                  {
                      if (tVContactor.Nodes[0].Nodes[0].Text == "null" || tVContactor.Nodes[0].Nodes[0].Text == "空")
                      {
                          tVContactor.Nodes[0].Nodes.RemoveAt(0);
                      }
                  }
                  tVContactor.Nodes[0].Nodes.Add(SaddChild);
          }

          /// <summary>
          /// Restores the offline layout after a failed login; StartMSN calls it through
          /// BeginInvoke.
          /// </summary>
          private void ShowOfflinepic()
          {
              picMSNLoading.Hide();
              picMSNOnline.Hide();
              picMSNOffline.Show();
              MSNname.Show();
              MSNpassword.Show();
              lloadTimeTips.Hide();
          }
          //show the seconds elapsed while logging in
          private void LoadTimeTipsFun()
          {
              // Counts whole seconds from 1, so after about three seconds the label reads "3
              // Loading......"; the loop ends only when StartMSN aborts the thread.
              string Sloadtimetips = "";
              int i = 1;
              while (true)
              {
                  Sloadtimetips = i.ToString() + "     Loading......";
                  // ShowLoadString2 wraps ShowLoadingStringTips, so each tick writes to
                  // lb_hellomsnloading and hides the login panel.
                  this.BeginInvoke(new ShowLoadString2(ShowLoadingStringTips), new object[] { Sloadtimetips });
                  i = i + 1;
                  Thread.Sleep(1000);
              }
          }
          //Show label that login is loading
          private void ShowLoadingStringTips(string Svalue)
          {
              // Switches to the signed-in layout: the login panel is hidden, and the status label
              // and logout button s are shown.
              panel_login.Visible = false;
              lb_hellomsnloading.Visible = true;
              s.Visible = true;
              lb_hellomsnloading.Text = Svalue;
          }
          //Show timing
          private void ShowLoadingStringTips2(string Svalue)
          {
              btnMSNLoad.Enabled = false;
              lloadTimeTips.Text = Svalue;


          }
          //MSN auto login
          private void checkBox_msnAutoLogin_CheckedChanged(object sender, EventArgs e)
          {
              // The designer attaches this to Click, so it runs only on user clicks, after Checked
              // has already toggled.
              if (checkBox_msnAutoLogin.Checked)
              {
                  // Along with the flag and name, the password is saved after DPAPI encryption for
                  // the current Windows user and Base64 encoding, so it fits a string setting.
                  _1W340.Properties.Settings.Default.MSNAutoLogin = true;
                  _1W340.Properties.Settings.Default.MSNname = MSNname.Text;
                  //密码按当前用户加密后保存
                  _1W340.Properties.Settings.Default.MSNpassword = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(MSNpassword.Text), null, DataProtectionScope.CurrentUser));
                  _1W340.Properties.Settings.Default.Save();
              }
              else
              {
                  _1W340.Properties.Settings.Default.MSNAutoLogin = false;
                  // Unchecking removes the stored password but keeps the saved name.
                  _1W340.Properties.Settings.Default.MSNpassword = "";
                  _1W340.Properties.Settings.Default.Save();
              }
          }
          private void msnautologin()
          {
              MSNname.Text = _1W340.Properties.Settings.Default.MSNname;
              try
              {
                  // Reverses the save made in checkBox_msnAutoLogin_CheckedChanged: Base64 decode,
                  // then DPAPI unprotect for the current user, then UTF-8 decode.
                  MSNpassword.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(_1W340.Properties.Settings.Default.MSNpassword), null, DataProtectionScope.CurrentUser));
              }
              catch (Exception)
              {
                  MSNpassword.Text = "";//未保存或无法解密的密码需重新输入
              }
              // Assigning Checked does not raise Click, so the settings are not rewritten here.
              checkBox_msnAutoLogin.Checked = _1W340.Properties.Settings.Default.MSNAutoLogin;
              // Auto-login repeats the button path but skips the name and password checks; if
              // there is no connection, nothing happens.
              if (_1W340.Properties.Settings.Default.MSNAutoLogin)
              {
                  try
                  {
                      int dwFlag = 0;
                      if (InternetGetConnectedState(ref dwFlag, 0))
                      {
                          messenger = new Messenger();
                          MSNname.Hide(); MSNpassword.Hide();
                          picMSNOffline.Hide(); picMSNOnline.Hide();
                          picMSNLoading.Show();
                          MSNLoad MSNL = new MSNLoad(StartMSN);
                          MSNL.BeginInvoke(null, null);
                      }
                      else
                      {

                      }
                  }
                  catch (Exception ex)
                  {
                      ex.Message.ToString();

                  }
              }
          }
          //when close the MSN Reminder from
          private void MSN_FormClosing(object sender, FormClosingEventArgs e)
          {
              // Closing is cancelled and the form is only hidden, so the same instance, its
              // connection and its contact tree remain for the next time it is shown.
              mainForm.isfouce = false;
              this.Hide();
              e.Cancel = true;
          }
          //when load the MSN Reminder from
          private void MSN_Load(object sender, EventArgs e)
          {
              // Requires evleno.ico in the application's startup folder.
              this.Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath + "/evleno.ico");
              s.Visible = false;
              lb_hellomsnloading.Visible = false;
              // Runs last so the logout button and status label are hidden before auto-login
              // starts changing the layout.
              msnautologin();
          }
          #endregion
   

     #region MSN接收到消息触发的事件消息
          /// <summary>
          /// Each conversation gets its own join and message handlers; in those handlers, sender is
          /// that conversation.
          /// </summary>
          private void messenger_ConversationCreated(Messenger sender, ConversationEventArgs e)
          {
              e.Conversation.ContactJoin += new Conversation.ContactJoinHandler(Conversation_ContactJoin);
              e.Conversation.MessageReceived += new Conversation.MessageReceivedHandler(Conversation_MessageReceived);
          }
          private void Conversation_MessageReceived(Conversation sender, MessageEventArgs e)
          {
              // Only the exact text "1" triggers a report; any other text gets the usage hint,
              // which is English only.
              if (e.Message.Text == "1")
              {
                  if (ArryModel.devicelist.Count == 0)
                  {
                        if (_1W340.Properties.Settings.Default.Language)
                            sender.SendMessage("Can't find divice or not begin to read temperature,please check device.");
                        else
                            sender.SendMessage("获取不到数据，请检查设备。");
                  }
                  else
                  {
                      string message = "";
                      try
                      {
                          // Builds one reply per device: a "Device:" line with its Ip, then one
                          // line per probe with values rounded by F2, so a Tem of 23.456 appears
                          // as "Tem:23.46".
                          for (int i = 0; i < ArryModel.devicelist.Count; i++)
                          {//获取DeviceModel集合中的每一项。
                              DeviceModel device = ArryModel.devicelist[i];
                              message = message + "Device:" + device.Ip + "\n";
                              for (int j = 0; j < device.Tantoulist.Count; j++)
                              {
                                  TantouModel tantou = device.Tantoulist[j];
                                  //为了提高效率在这里用拼接方式再一个string类变量中拼好要显示的信息。
                                  message = message + "ID:" + tantou.TantouId + "\tTem:" + tantou.Tem.ToString("F2") + "\tMaxTem:" + tantou.Maxtem.ToString("F2") + "\tAvgTem:" + tantou.Avgtem.ToString("F2") + "\tMinTem:" + tantou.Mintem.ToString("F2") + "\n";
                              }
                              sender.SendMessage(message);
                              // Reset so the next device's reply does not repeat earlier devices.
                              message = "";
                          }

                      }
                      catch (Exception ex)
                      {
                          // An exception mid-loop sends its message instead; replies already sent
                          // for earlier devices stay sent.
                          sender.SendMessage(ex.Message);
                      }
                     
                  }
              }
              else
              {
                  sender.SendMessage("view realtime temperature please send  1 ");
              }
          }


          /// <summary>
          /// Greets each contact that joins a conversation with the command hint in the configured
          /// language.
          /// </summary>
          void Conversation_ContactJoin(Conversation sender, ContactEventArgs e)
          {
              if (_1W340.Properties.Settings.Default.Language)
                  sender.SendMessage("Real-time temperature, send \"1\" .");
              else
                  sender.SendMessage("实时温度发送： 1");
          }

          private void messenger_SynchronizationCompleted(Messenger sender, EventArgs e)
          {
              // Presence becomes online only after the list sync that StartMSN requests right
              // after Connect.
              messenger.Owner.Status = MSNStatus.Online;
              this.BeginInvoke(new ShowOnlinepic(OnlinePicShow));
              foreach (Contact con in messenger.AllList)
              {
                  // Each contact name is queued separately to addAllContactor on the UI thread;
                  // the first queued call also removes the tree's placeholder.
                  this.BeginInvoke(new addtree(addAllContactor), new object[] { "allcontactor", "null", con.Name });
              }
          }
          #endregion

       
    }
}
