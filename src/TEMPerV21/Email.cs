/*
 * Lets the user configure outgoing email and sends temperature and humidity reports to up to two
 * recipients, either on a fixed schedule or when probes cross alarm thresholds. Field values are
 * restored from and saved to Settings.Default, and the scroll bar sets the intervals of both send
 * timers. On each tick, the send timers validate the fields with checkemail, then build a message
 * from ArryModel.devicelist and send it off the UI thread. Finished sends report their counts back
 * through Invoke into lb_allmail. A separate one-second timer drives the countdown progress bar.
 * The scheduled mode and the alarm mode are kept mutually exclusive by their check-box Click
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Net.Mail;
using System.Net;
using System.Diagnostics;
using _1W340;
using TcpTest.Model;
using TcpTest.ADL;
using System.Threading;
using _1W340.Properties;

namespace TEMPerV21
{
    public partial class Email : Form
    {
        /// <summary>
        /// Static, so every Email instance shares it. It is true while the SMTP host box holds no
        /// saved value or holds the fallback host. While it is true, clicking the host box empties
        /// it so the user can type a host.
        /// </summary>
        private static Boolean defaultsmtp = false;
        /// <summary>
        /// Instance is needed only for validAtSym. checkemial is called through the type as a
        /// static method.
        /// </summary>
        private EvleNoHelp help = new EvleNoHelp();//创建helper实例

        public Email()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned by the caller before the form is used. AlertCheckeEmail, the non-dialog
        /// branches of checkemail and Email_FormClosing all read mainform without a null check.
        /// </summary>
        public MainForm mainform = null;

        //初始判断数
        private int sentcount = 0,failcount=0;
        //改变进度的值
        public void changeText(Label lblTxt,int sentcount,int failcount)
        {
            // Called only through Invoke from the sending methods, so it runs on the UI thread.
            // The label shows sent over total: for example, 3 successes and 1 failure give "3/4".
            // Zeroing the bar makes the next jindu call refill it to Maximum, which restarts the
            // countdown.
            this.progressBar_emailRemain.Value = 0;
            lblTxt.Text = Convert.ToString(sentcount)+"/"+Convert.ToString(sentcount+failcount);
        }

        //发送报警邮件
        public void SendbaojinMail(string msgtext)
        {
            // Builds and sends a message whose body is the caller's text. Sending uses SendAsync
            // with a null user state and no completion handler attached here, so sentcount and
            // failcount are not changed by this path. Exceptions raised while setting up or
            // starting the send are caught and dropped.
            MailMessage Message = new MailMessage();  //邮件内容
            // The sender address joins the user part from tbx_sendEMailName and the domain from
            // textBox5 with "@". The same full address is also used as the SMTP login.
            string email = tbx_sendEMailName.Text.Trim() + "@" + textBox5.Text.Trim();//发件箱用户名
            string password = tbx_sendEMailPassword.Text.Trim();//发件箱密码

            string toemail = tbx_receviceEmailName.Text.Trim();//收件邮箱
            string toemail2 = tbx_receviceEmailName2.Text.Trim();//收件邮箱2

            // The same "1W340: " plus sender-name text serves as both the From display name and
            // the subject.
            string title = "1W340: " + tBx_sendName.Text;//邮件标题
            MailAddress From = new MailAddress(email, title, System.Text.Encoding.Default);//发件人显示名称

            // When both recipient boxes are filled, one comma-joined string is passed to To.Add,
            // which MailAddressCollection splits into two addresses. When both are empty, no
            // recipient is added.
            if (toemail != "" && toemail2 != "")
            {
                Message.To.Add(toemail + "," + toemail2); 
            }
            else if(toemail != "")
            {
                Message.To.Add(toemail);  
            }
            else if (toemail2 != "")
            {
                Message.To.Add(toemail2);  
            }

            Message.From = From;
            Message.Subject = title;
            Message.Body = msgtext;

            SmtpClient theclient = new SmtpClient();

            //gmail tls  587
            theclient.Host = (this.textBox4.Text).Trim(); //设置smtp服务器
            //theclient.UseDefaultCredentials = true; Mono 不支持默认凭据 (NotImplementedException), 由下面的 Credentials 代替
            if (theclient.Host == "smtp.gmail.com")
            {
                // Only this host gets an explicit port. Every other host keeps the SmtpClient
                // default port.
                theclient.Port = 587;
                theclient.EnableSsl = true;
            }
            else if (theclient.Host == "mail.obtafen.com")
            { 
            
            }
            else//不启用 SSL 会话
            {
                theclient.EnableSsl = false;
            }
            //设置发件人身份的票据
            try
            {
                // Credentials and delivery method must be set before the send call starts, because
                // the client uses them when it connects.
                theclient.Credentials = new NetworkCredential(email, password);
                theclient.DeliveryMethod = SmtpDeliveryMethod.Network;
                theclient.SendAsync(Message, null);
            }
            catch (SmtpException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 发报警信息
        /// </summary>
        /// <returns></returns>
        public string sendMessageToEmail()
        {
            // Builds the body for scheduled mail. It starts with the current local time and then
            // adds one "Device:" header per entry in ArryModel.devicelist, followed by one line
            // per probe. An empty device list returns just the time line.
            string sendmsg = "Time:" + System.DateTime.Now + "\n";
            for (int i = 0; i < ArryModel.devicelist.Count; i++)
            {
                //获得设备
                DeviceModel device = ArryModel.devicelist[i];
                sendmsg += "Device:" + device.Ip + ": \n";
                //获得设备所有探头集合
                if (device.Tantoulist == null)
                    continue;
                else
                {
                    for (int t = 0; t < device.Tantoulist.Count; t++)
                    {
                        //获得探头
                        TantouModel ttm = device.Tantoulist[t];

                        //获得探头当前的温度
                        string temp ="";
                        string maxtem ="";
                        string mintem = "";
                        string avgtem="";
                        // Readings outside -50..120 are treated as invalid, and all four
                        // temperature fields print "error". A minimum or maximum is not
                        // range-checked on its own; only the current reading decides.
                        if (ttm.Tem >= -50 && ttm.Tem <= 120)
                           if (!Settings.Default.Units)
                              {
                                   // Settings.Default.Units false means Fahrenheit: F = 32 + C ×
                                   // 1.8. For example, a reading of 25 gives 32 + 45 = "77.00F".
                                   temp = ((32 + (ttm.Tem * 1.8))).ToString("F2") + "F";
                                   maxtem = ((32 + (ttm.Maxtem * 1.8))).ToString("F2") + "F";
                                   mintem = ((32 + (ttm.Mintem * 1.8))).ToString("F2") + "F";
                                   avgtem = ((32 + (ttm.Avgtem * 1.8))).ToString("F2") + "F";
                              } 
                              else
                              {
                                  temp = ttm.Tem.ToString("F2") + "C";
                                  maxtem = ttm.Maxtem.ToString("F2") + "C";
                                  mintem = ttm.Mintem.ToString("F2") + "C";
                                  avgtem = ttm.Avgtem.ToString("F2") + "C";
                              }
                        else
                        {
                            temp = "error";
                            maxtem = "error";
                            mintem = "error";
                            avgtem = "error";
                        }
                       // Any probe whose type is not "SH10" gets a temperature-only line.
                       if (ttm.TantouType != "SH10")
                            {
                             sendmsg += "ID:" + ttm.TantouId + ",\tName:" + ttm.Tantouname + ",\tTemp:" + temp + "\tMaxTemp:"
                             + maxtem + ",\tMinTemp:" + mintem + ",\tAvgTemp:" + avgtem + "\n";

                            }
                       else
                        {
                            // An SH10 probe with no humidity value is left out of the body
                            // entirely, not even a temperature line is written.
                            if (ttm.Hum.HasValue)
                              {
                                 sendmsg += "ID:" + ttm.TantouId + ",\tName:" + ttm.Tantouname + ",\tTemp:" + temp + "\tMaxTemp:"
                                 + maxtem + ",\tMinTemp:" + mintem + ",\tAvgTemp:" + avgtem + ",\tHum:" + ttm.Hum.Value.ToString("F2") + ",\tMaxHum:"
                                 + ttm.Maxhum.ToString("F2") + ",\tMinHum:" + ttm.Minhum.ToString("F2") + ",\tAvgHum:" + ttm.Avghum.ToString("F2") + "\n";
                               
                              }
                        }
                        
                    }
                        
                    
                }
         }
            // Each line ends with "\n", and fields are separated by tabs.
            return sendmsg;
        }
        //发送报警提醒邮件
        public void SendbaojinMail(string ip, Dictionary<string, List<TcpTest.Model.TantouModel>> dics)
        {

            // Alarm version of the send. The body comes from GetAltermMsg over the probes
            // collected by timerAlarmEmail_Tick. It sends synchronously on the calling thread,
            // which is a thread-pool thread when started through BeginInvoke. Each attempt adds
            // one to either sentcount or failcount.
            MailMessage Message = new MailMessage();  //邮件内容
            string email = tbx_sendEMailName.Text.Trim() + "@" + textBox5.Text.Trim();//发件箱用户名
            string password = tbx_sendEMailPassword.Text.Trim();//发件箱密码

            string toemail = tbx_receviceEmailName.Text.Trim();//收件邮箱
            string toemail2 = tbx_receviceEmailName2.Text.Trim();//收件邮箱2

            string title = "1W340: " + tBx_sendName.Text;//邮件标题
            MailAddress From = new MailAddress(email, title, System.Text.Encoding.Default);//发件人显示名称

            if (toemail != "" && toemail2 != "")
            {
                Message.To.Add(toemail + "," + toemail2);
            }
            else if (toemail != "")
            {
                Message.To.Add(toemail);
            }
            else if (toemail2 != "")
            {
                Message.To.Add(toemail2);
            }

            Message.From = From;
            Message.Subject = title;
            // The body lists only the probes passed in dics. The ip parameter is not read when the
            // body is built.
            Message.Body = GetAltermMsg(dics);

            SmtpClient theclient = new SmtpClient();

            //gmail tls  587
            theclient.Host = (this.textBox4.Text).Trim(); //设置smtp服务器
            //theclient.UseDefaultCredentials = true; Mono 不支持默认凭据 (NotImplementedException), 由下面的 Credentials 代替
            if (theclient.Host == "smtp.gmail.com")
            {
                theclient.Port = 587;
                theclient.EnableSsl = true;
            }
            else if (theclient.Host == "mail.obtafen.com")
            {                
            
            }
            else//不启用 SSL 会话
            {
                theclient.EnableSsl = false;
            }
            //设置发件人身份的票据
            try
            {
                theclient.Credentials = new NetworkCredential(email, password);
                theclient.DeliveryMethod = SmtpDeliveryMethod.Network;
                // Send blocks until the server accepts or rejects the message, which is why
                // callers run this method off the UI thread.
                theclient.Send(Message);
                sentcount += 1;
            }
            catch (SmtpException)
            {
                // SmtpException and every other exception are counted the same way, as one
                // failure.
                failcount += 1;              
            }
            catch (Exception)
            {
                failcount += 1;               
            }
            finally
            {
                // Runs after both success and failure. Invoke moves changeText onto the UI thread
                // and waits for it, so the label and bar update only after the counters change.
                this.Invoke(new changeUIValue(changeText), new object[] { lb_allmail, sentcount, failcount });
            }
            
        }

        //异步报警邮件发送完成后期处理
        public  void  SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Matches the AsyncCompletedEventHandler signature. It builds a status text from the
            // completion arguments, but the text stays in a local variable.
            string result = "";
            String token = (string)e.UserState;
            if (e.Cancelled)
            {
                result = token + " Send canceled.";
            }
            // This test runs after the cancel test, and both of its branches assign result, so its
            // outcome decides the final text.
            if (e.Error != null  )
            {
                result = token + " " + e.Error.ToString() + " ";
            }
            else
            {
                result = "Message sent.";
            }
        }

        /// <summary>
        /// Concatenates GetMsg output for every probe under every address key, in dictionary
        /// enumeration order. An empty dictionary gives an empty string.
        /// </summary>
        public string GetAltermMsg(Dictionary<string, List<TcpTest.Model.TantouModel>> probelist)
        {
            string altermMsg = "";
            foreach (string addr in probelist.Keys)
            {
                List<TcpTest.Model.TantouModel> tantouList = probelist[addr];
                foreach (TantouModel p in tantouList)
                {
                    altermMsg += GetMsg(addr, p);
                }
            }

            return altermMsg;
        }

       


        /// <summary>
        /// Formats one alarm entry for a probe at the given device address. Each entry stamps its
        /// own DateTime.Now, so entries in one mail can differ by the time it takes to build them.
        /// </summary>
        public string GetMsg(string address, TantouModel tantou)
        {
            string temp = "";
            string maxperature = "";
            string minperature = "";
            string avgperature = "";            
             // Uses the same -50..120 validity window and Units switch as sendMessageToEmail. For
             // example, a reading of -10 in Fahrenheit mode prints "14.00F".
             if (tantou.Tem >= -50 && tantou.Tem <= 120)
                if (!Settings.Default.Units)
                {
                     temp = ((32 + (tantou.Tem * 1.8))).ToString("F2") +"F";
                     maxperature = ((32 + (tantou.Maxtem * 1.8))).ToString("F2") + "F";
                     minperature = ((32 + (tantou.Mintem * 1.8))).ToString("F2") + "F";
                     avgperature = ((32 + (tantou.Avgtem * 1.8))).ToString("F2") + "F";
                }
                else
                {

                   temp = (tantou.Tem).ToString("F2") + "C";  
                   maxperature = (tantou.Maxtem).ToString("F2") + "C";
                   minperature = (tantou.Mintem).ToString("F2") + "C";
                     avgperature = (tantou.Avgtem).ToString("F2") + "C";
                }
             else
             {
                 temp = "error";
                 maxperature = "error";
                 minperature = "error";
                 avgperature = "error";
             }
             string sendmsg = "";
             // When tbx_say has text, it is placed at the start of every entry followed by ":". A
             // mail covering three probes therefore repeats it three times.
             if (tbx_say.Text != "")
             {
                 if (tantou.TantouType != "SH10")
                 {
                   
                     sendmsg = tbx_say.Text + ":\n" + "Device:" + address + "\n" + "ID:" + tantou.TantouId + ",\tName:" +
                     tantou.Tantouname + ",\tTemp:" + temp + ",\tMaxTemp:" + maxperature +
                     ",\tMinTemp:" + minperature + ",\tAvgTemp:" + avgperature + ",\tTime:" + DateTime.Now + "\n";
                   
                 }
                 else
                 {

                     // The SH10 branch reads Hum.Value directly. Unlike sendMessageToEmail, it
                     // does not test HasValue first.
                     sendmsg = tbx_say.Text + ":\n" + "Device:" + address + "\n" + "ID:" + tantou.TantouId + ",\tName:" +
                     tantou.Tantouname + ",\tTemp:" + temp + ",\tMaxTemp:" + maxperature +
                     ",\tMinTemp:" + minperature + ",\tAvgTemp:" + avgperature + ",\tHum:" + tantou.Hum.Value.ToString("F2") + ",\tMaxHum:" + tantou.Maxhum.ToString("F2") + ",\tMinHum:" +
                         tantou.Minhum.ToString("F2") + ",\tAvgHum:" + tantou.Avghum.ToString("F2") + ",\tTime:" + DateTime.Now + "\n";
                 }
             }
             else
             {
                 if (tantou.TantouType != "SH10")
                 {
                   
                     sendmsg = "Device:" + address + "\n" + "ID:" + tantou.TantouId + ",\tName:" + tantou.Tantouname + ",\tTemp:" +
                     temp + ",\tMaxTemp:" + maxperature + ",\tMinTemp:" + minperature + ",\tAvgTemp:" + avgperature + ",\tTime:" + DateTime.Now + "\n";
                   
                 }
                 else
                 {
                   
                     sendmsg = "Device:" + address + "\n" + "ID:" + tantou.TantouId + ",\tName:" +
                     tantou.Tantouname + ",\tTemp:" + temp + ",\tMaxTemp:" + maxperature +
                     ",\tMinTemp:" + minperature + ",\tAvgTemp:" + avgperature + ",\tHum:" + tantou.Hum.Value.ToString("F2") + ",\tMaxHum:" + tantou.Maxhum.ToString("F2") + ",\tMinHum:" +
                         tantou.Minhum.ToString("F2") + ",\tAvgHum:" + tantou.Avghum.ToString("F2") + ",\tTime:" + DateTime.Now + "\n";
                 }
             }

             return sendmsg;
         }
        /// <summary>
        /// 发送邮件
        /// </summary>
        public void SendMail()
        {
            // Sends one scheduled report built by sendMessageToEmail. It runs on the byemail
            // background thread started by timer1by1Email_Tick and updates the shared counters.
            MailMessage Message = new MailMessage();  //邮件内容
            string email = tbx_sendEMailName.Text.Trim() + "@" + textBox5.Text.Trim();//发件箱用户名
            string password = tbx_sendEMailPassword.Text.Trim();//发件箱密码

            string toemail = tbx_receviceEmailName.Text.Trim();//收件邮箱
            string toemail2 = tbx_receviceEmailName2.Text.Trim();//收件邮箱2

            string title = "1W340: " + tBx_sendName.Text;//邮件标题
            MailAddress From = new MailAddress(email, title, System.Text.Encoding.Default);//发件人显示名称

            if (toemail != "" && toemail2 != "")
            {
                Message.To.Add(toemail + "," + toemail2);
            }
            else if (toemail != "")
            {
                Message.To.Add(toemail);
            }
            else if (toemail2 != "")
            {
                Message.To.Add(toemail2);
            }
             
            Message.From = From;
            Message.Subject = title;
            if(tbx_say.Text!="")
            {
              // With a custom text, that text is placed once at the top of the body, followed by
              // ":" and a newline, before the whole device report.
              Message.Body = (tbx_say.Text + ":"+ "\n"+sendMessageToEmail());
            }
            else
            {
              Message.Body = sendMessageToEmail();
            }
                

            // Here the host comes from the constructor argument, so theclient.Host is the textBox4
            // text as typed.
            SmtpClient theclient = new SmtpClient(this.textBox4.Text);

            //gmail tls  587
            //theclient.UseDefaultCredentials = true; Mono 不支持默认凭据 (NotImplementedException), 由下面的 Credentials 代替
            if (theclient.Host == "smtp.gmail.com")
            {
                theclient.Port = 587;
                theclient.EnableSsl = true;
            }
            else if (theclient.Host == "mail.obtafen.com")
            { 
            
            }
            else//不启用 SSL 会话
            {
                theclient.EnableSsl = false;
            }
            //设置发件人身份的票据
            try
            {
                theclient.Credentials = new NetworkCredential(email, password);
                theclient.DeliveryMethod = SmtpDeliveryMethod.Network;
                theclient.Send(Message);
                // Counters are plain ints. They are also changed by the alarm sender on a
                // thread-pool thread, and both only ever grow.
                sentcount +=1;
            }
            catch (SmtpException)
            {
                failcount += 1;              
            }
            catch (Exception)
            {
                failcount += 1;                
            }
            finally
            {
                // Same UI update as in the alarm sender; the label shows the running success count
                // over total attempts since the form was created.
                this.Invoke(new changeUIValue(changeText), new object[] { lb_allmail, sentcount, failcount });
            }
        }

        /// <summary>
        /// 检测邮件格式是否合法
        /// </summary>
        /// <returns></returns>
        public Boolean AlertCheckeEmail()
        {
            // Checks the same fields as checkemail but reports every problem to the main form's
            // tbxmessage. It leaves the timers alone and shows no dialogs. The checks run in this
            // order: domain, SMTP host, sender fields, then recipients, and the first failure
            // returns false.
            if (this.textBox5.Text == "")
            {
                mainform.tbxmessage.AppendText("Please enter the email sent");
                this.textBox5.Focus();
                this.textBox5.SelectAll();
                return false;
            }
            if (this.textBox4.Text == "")
            {
                mainform.tbxmessage.AppendText("Please enter the SMTP");
                this.textBox4.Focus();
                this.textBox4.SelectAll();
                return false;
            }
            // The sender user name, password and domain must all be non-blank after trimming.
            // Otherwise the final else branch reports a missing sender.
            if (this.tbx_sendEMailName.Text.Trim() != "" && this.tbx_sendEMailPassword.Text.Trim() != ""
                && this.textBox5.Text.Trim() != "")
            {
                // The untrimmed user name and domain are joined here for checkemial.
                String sendemail = this.tbx_sendEMailName.Text + "@" + this.textBox5.Text;
                if (!EvleNoHelp.checkemial(sendemail))
                {
                    this.tbx_sendEMailName.Focus();
                    mainform.tbxmessage.AppendText("E-mail is not legitimate\n");
                    return false;
                }
                else if (this.tbx_receviceEmailName.Text.Trim() == "" && this.tbx_receviceEmailName2.Text.Trim() == "")
                {
                    this.tbx_sendEMailName.Focus();
                    mainform.tbxmessage.AppendText("Please enter the recipient's mailbox\n");
                    return false;
                }
                else   //  判断收件箱格式是否合法
                {
                    // Both recipients are checked before returning, so when both are malformed,
                    // both messages are logged. Focus stays on the second box.
                    Boolean judgeemail1 = true, judgeemail2 = true;
                    if (this.tbx_receviceEmailName.Text.Trim() != "")
                    {
                        if (EvleNoHelp.checkemial(this.tbx_receviceEmailName.Text) && help.validAtSym(this.tbx_receviceEmailName.Text))
                        {
                            judgeemail1 = true;
                        }
                        else
                        {
                            judgeemail1 = false;
                            this.tbx_receviceEmailName.Focus();
                            this.tbx_receviceEmailName.SelectAll();
                            mainform.tbxmessage.AppendText("E-mail 1 format is not correct\n");
                        }
                    }
                    if (this.tbx_receviceEmailName2.Text.Trim() != "")
                    {
                        if (EvleNoHelp.checkemial(this.tbx_receviceEmailName2.Text) && help.validAtSym(this.tbx_receviceEmailName2.Text))
                        {
                            judgeemail2 = true;
                        }
                        else
                        {
                            judgeemail2 = false;
                            this.tbx_receviceEmailName2.Focus();
                            this.tbx_receviceEmailName2.SelectAll();
                            mainform.tbxmessage.AppendText("E-mail 2 format is not correct\n");
                        }
                    }
                    if (!judgeemail1)
                        return false;
                    else if (!judgeemail2)
                        return false;

                    return true;
                }
            }
            else
            {
                this.tbx_sendEMailName.Focus();
                mainform.tbxmessage.AppendText("Please enter the email sent\n");
                return false;
            }
        }

        /// <summary>
        /// 判断邮箱中各个值是否有合法性
        /// </summary>
        /// <param name="msgmode"></param>
        /// <returns></returns>
        public Boolean checkemail(int msgmode)
        {
            // Validates the email fields before every timed send. Any failure disables
            // timer1by1Email, timerAlarmEmail and timer_1s before returning false, so an invalid
            // setup stops all sending. msgmode 0 reports through MessageBox, and any other value
            // logs to the main form for the later checks.
            if (this.textBox5.Text == "")
            {
                if (timer1by1Email.Enabled)
                {
                    timer1by1Email.Enabled = false;
                }
                if (timerAlarmEmail.Enabled)
                {
                    timerAlarmEmail.Enabled = false;
                }
                if (timer_1s.Enabled)
                {
                    timer_1s.Enabled = false;
                }
                this.textBox5.SelectAll();
                // Settings.Default.Language true selects the English text, false the Chinese text.
                // The first two checks always use a dialog, whatever msgmode is.
                if (Settings.Default.Language)
                    MessageBox.Show("Please enter the email sent");
                else
                    MessageBox.Show("请输入Emial!");
                return false;
            }
            else if (this.textBox4.Text == "")
            {
                if (timer1by1Email.Enabled)
                {
                    timer1by1Email.Enabled = false;
                }
                if (timerAlarmEmail.Enabled)
                {
                    timerAlarmEmail.Enabled = false;
                }
                if (timer_1s.Enabled)
                {
                    timer_1s.Enabled = false;
                }
                this.textBox4.SelectAll();
                if (Settings.Default.Language)
                    MessageBox.Show("Please enter the SMTP!");
                else
                    MessageBox.Show("请输入Emial的SMTP!");
                return false;
            }
            else if (this.tbx_sendEMailName.Text.Trim() != "" && this.tbx_sendEMailPassword.Text.Trim() != ""
                && this.textBox5.Text!="")
            {
              
                String sendemail = this.tbx_sendEMailName.Text + "@" + this.textBox5.Text;
                // The sender address is checked with checkemial alone. The recipient checks below
                // also require help.validAtSym.
                if (!EvleNoHelp.checkemial(sendemail))
                {
                    if (timer1by1Email.Enabled)
                    {
                        timer1by1Email.Enabled = false;
                    }
                    if (timerAlarmEmail.Enabled)
                    {
                        timerAlarmEmail.Enabled = false;
                    }
                    if (timer_1s.Enabled)
                    {
                        timer_1s.Enabled = false;
                    }
                    this.tbx_sendEMailName.Focus();
                    if (Settings.Default.Language)
                        MessageBox.Show("E-mail is not legitimate");
                    else
                        MessageBox.Show("输入的Emial不合法!");
                    return false;
                }
                else if (this.tbx_receviceEmailName.Text.Trim() == "" && this.tbx_receviceEmailName2.Text.Trim() == "")
                {
                    if (timer1by1Email.Enabled)
                    {
                        timer1by1Email.Enabled = false;
                    }
                    if (timerAlarmEmail.Enabled)
                    {
                        timerAlarmEmail.Enabled = false;
                    }
                    if (timer_1s.Enabled)
                    {
                        timer_1s.Enabled = false;
                    }
                    // Both ticks call with 0, so only the dialog branch runs from the timers.
                    // Application.DoEvents processes pending messages before the modal box opens.
                    if(msgmode==0)
                    {
                        if (Settings.Default.Language)
                        {
                            Application.DoEvents();
                            MessageBox.Show("Please enter the recipient's mailbox");
                        }
                        else
                        {
                            Application.DoEvents();
                            MessageBox.Show("请输入接收邮箱");
                        }

                        return false;
                    }
                    else
                    {
                        mainform.tbxmessage.AppendText("Please enter the recipient's mailbox");
                        return false;
                    }
                    
                    
                }
                else   //  判断收件箱格式是否合法
                {
                    // Each non-empty recipient is checked on its own. An empty second recipient
                    // counts as valid when the first is present, and the reverse also holds.
                    Boolean judgeemail1 = true, judgeemail2 = true;
                    if (this.tbx_receviceEmailName.Text.Trim() != "")
                    {
                        if (EvleNoHelp.checkemial(this.tbx_receviceEmailName.Text) && help.validAtSym(this.tbx_receviceEmailName.Text))
                        {
                            judgeemail1 = true;
                        }
                        else
                        {
                            judgeemail1 = false;
                            this.tbx_receviceEmailName.Focus();
                            this.tbx_receviceEmailName.SelectAll();
                            if (timer1by1Email.Enabled)
                            {
                                timer1by1Email.Enabled = false;
                            }
                            if (timerAlarmEmail.Enabled)
                            {
                                timerAlarmEmail.Enabled = false;
                            }
                            if (timer_1s.Enabled)
                            {
                                timer_1s.Enabled = false;
                            }
                            if (msgmode == 0)
                            {
                                if (Settings.Default.Language)
                                {
                                    Application.DoEvents();
                                    MessageBox.Show("E-mail 1 format is not correct");
                                }
                                else
                                {
                                    Application.DoEvents();
                                    MessageBox.Show("邮箱1格式不正确");
                                }
                            }
                            else
                            {
                                mainform.tbxmessage.AppendText("E-mail 1 format is not correct");
                            }
                        }
                    }
                    if (this.tbx_receviceEmailName2.Text.Trim() != "")
                    {
                        if (EvleNoHelp.checkemial(this.tbx_receviceEmailName2.Text) && help.validAtSym(this.tbx_receviceEmailName2.Text))
                        {
                            judgeemail2 = true;
                        }
                        else
                        {
                            judgeemail2 = false;
                            this.tbx_receviceEmailName2.Focus();
                            this.tbx_receviceEmailName2.SelectAll();
                            if (timer1by1Email.Enabled)
                            {
                                timer1by1Email.Enabled = false;
                            }
                            if (timerAlarmEmail.Enabled)
                            {
                                timerAlarmEmail.Enabled = false;
                            }
                            if (timer_1s.Enabled)
                            {
                                timer_1s.Enabled = false;
                            }
                            if (msgmode == 0)
                            {
                                if (Settings.Default.Language)
                                {
                                    
                                    MessageBox.Show("E-mail 2 format is not correct");
                                }
                                else
                                {
                                    
                                    MessageBox.Show("邮箱2格式不正确");
                                }
                            }
                            else
                            {
                                mainform.tbxmessage.AppendText("E-mail 2 format is not correct");
                            }
                        }
                    }
                    if (!judgeemail1)
                        return false;
                    else if (!judgeemail2)
                        return false;

                    return true;
                }
            }
            else
            {
                this.tbx_sendEMailName.Focus();
                if (timer1by1Email.Enabled)
                {
                    timer1by1Email.Enabled = false;
                }
                if (timerAlarmEmail.Enabled)
                {
                    timerAlarmEmail.Enabled = false;
                }
                if (timer_1s.Enabled)
                {
                    timer_1s.Enabled = false;
                }
                if (msgmode == 0)
                {
                    if (Settings.Default.Language)
                    {
                        Application.DoEvents();
                        MessageBox.Show("Please enter the email sent");
                    }
                    else
                    {
                        Application.DoEvents();
                        MessageBox.Show("请输入发送的Email");
                    }
                   
                }
                else
                {
                    mainform.tbxmessage.AppendText("Please enter the email sent");
                }
                return false;
            }
        }

       
        //确认邮箱设置按钮
        private void btn_applyemail_Click(object sender, EventArgs e)
        {
            // Saves every field and the mode flags into Settings.Default and persists them with
            // one Save call. Email_Load reads the same keys back, so a new key must be added in
            // both places.
            Settings.Default.fromemail = this.tbx_sendEMailName.Text.Trim();
            Settings.Default.fromemailpassword = this.tbx_sendEMailPassword.Text.Trim();
            Settings.Default.toemail2 = this.tbx_receviceEmailName2.Text.Trim();
            Settings.Default.toemail = this.tbx_receviceEmailName.Text.Trim();
            // The domain text from textBox5 is stored under mailpop3smtp and the host from
            // textBox4 under popsmtp. Email_Load restores them to the same boxes.
            Settings.Default.mailpop3smtp = this.textBox5.Text.Trim();
            Settings.Default.receiverName = this.tbx_recvName.Text.Trim();
            Settings.Default.receiverName2 = this.tbx_recvName2.Text.Trim();
            Settings.Default.sendName = this.tBx_sendName.Text.Trim();
            Settings.Default.popsmtp = this.textBox4.Text.Trim();
            Settings.Default.Email_1by1Flag = checkBox_1by1.Checked;
            Settings.Default.Email_AlarmFlag = checkBox_AlarmSend.Checked;
            Settings.Default.Email_enableFlag = checkBox_Emailenable.Checked;
            Settings.Default.Email_hScrollBar = hScrollBar_EmailInterval.Value;
            // The millisecond interval is saved from the label text, and Email_Load parses it back
            // with Convert.ToInt32. The label must therefore hold a plain integer.
            Settings.Default.txthaomiao = label_timer1by1emailInterval.Text;
            Settings.Default.txttime = tbx_TimeInterval.Text;
            Settings.Default.txttimeunit = textBox_S_M_H.Text;
            Settings.Default.Save();
            // Saving a non-empty host clears defaultsmtp, so later clicks on the host box no
            // longer wipe it.
            if (Settings.Default.popsmtp != null && Settings.Default.popsmtp != "")
            {
                defaultsmtp = false;
            }
            if (Settings.Default.Language)
            {
                MessageBox.Show("Saved successfully!");
            }
            else
            {
                MessageBox.Show("保存成功！");
            }
        }
        //获取当前邮箱类型
        private void comboBox_emailType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each preset fills both the SMTP host and the sender domain. Index 2 is the only
            // preset that matches the host given port 587 and SSL in the senders. Other indexes,
            // including -1, leave both boxes unchanged.
            switch (this.comboBox_emailType.SelectedIndex)
            {
                case 0: { this.textBox4.Text = "smtp.live.com"; this.textBox5.Text = "live.cn"; } break;
                case 1: { this.textBox4.Text = "smtp.live.com"; this.textBox5.Text = "msn.com"; } break;
                case 2: { this.textBox4.Text = "smtp.gmail.com"; this.textBox5.Text = "gmail.com"; } break;
                case 3: { this.textBox4.Text = "mail.obtafen.com"; this.textBox5.Text = "obtafen.com"; } break;
                case 4: { this.textBox4.Text = "smtp.163.com"; this.textBox5.Text = "163.com"; } break;
            }
        }

        //滚动条改变显示方法
        private void hScrollBar2EmailTimerInterval()
        {
            // Maps the scroll bar's 1..186 range onto a unit and a count. Values 1–60 are seconds,
            // 61–120 minutes (value − 60), 121–144 hours (value − 120) and 145–168 days (value −
            // 144). Values above 168 match no branch and leave the intervals as they were. The
            // same interval goes to both send timers.
            if (!(hScrollBar_EmailInterval.Value > 60))
            {
                tbx_TimeInterval.Text = Convert.ToString(hScrollBar_EmailInterval.Value);
                textBox_S_M_H.Text = "seconds";
                // For example, value 45 gives 45 seconds and an interval of 45000 ms.
                this.timer1by1Email.Interval = (hScrollBar_EmailInterval.Value) * 1000;
                this.timerAlarmEmail.Interval = (hScrollBar_EmailInterval.Value) * 1000;
                label_timer1by1emailInterval.Text = Convert.ToString(timer1by1Email.Interval);
                this.label_Remain.Text = this.tbx_TimeInterval.Text ;
               
            }
            if (hScrollBar_EmailInterval.Value > 60 && hScrollBar_EmailInterval.Value <= 120)
            {
                // For example, value 75 gives 15 minutes, so label_Remain becomes 900 and both
                // timers get 900000 ms.
                tbx_TimeInterval.Text = Convert.ToString((hScrollBar_EmailInterval.Value - 60));
                textBox_S_M_H.Text = "minuts";
                this.label_Remain.Text = (Convert.ToInt32(tbx_TimeInterval.Text) * 60).ToString() ;
                this.label_timer1by1emailInterval.Text = (Convert.ToInt32(label_Remain.Text) * 1000).ToString();
                this.timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
                this.timerAlarmEmail.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            }
            if (hScrollBar_EmailInterval.Value > 120 && hScrollBar_EmailInterval.Value <= 144)
            {
                // For example, value 130 gives 10 hours, which is 36000 seconds or 36000000 ms.
                tbx_TimeInterval.Text = Convert.ToString((hScrollBar_EmailInterval.Value - 120));
                textBox_S_M_H.Text = "hours";
                this.label_Remain.Text = (Convert.ToInt32(tbx_TimeInterval.Text) * 3600).ToString();
                label_timer1by1emailInterval.Text = (Convert.ToInt32(label_Remain.Text) * 1000).ToString();
                this.timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
                this.timerAlarmEmail.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            }
            if (hScrollBar_EmailInterval.Value > 144 && hScrollBar_EmailInterval.Value <= 168)
            {
                // For example, value 168 gives 24 days, which is 2073600 seconds or 2073600000 ms.
                // This still fits the int Interval.
                tbx_TimeInterval.Text = Convert.ToString((hScrollBar_EmailInterval.Value - 144));
                textBox_S_M_H.Text = "day";
                this.label_Remain.Text = (Convert.ToInt32(tbx_TimeInterval.Text) * 3600*24).ToString();
                label_timer1by1emailInterval.Text = (Convert.ToInt32(label_Remain.Text) * 1000).ToString();
                this.timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
                this.timerAlarmEmail.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            }
            // The bar counts seconds, so its Maximum follows the new interval even when no branch
            // matched.
            progressBar_emailRemain.Maximum =( timer1by1Email.Interval / 1000);
        }

        //启用邮箱报警步骤
        private void checkBox_Emailenable_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling email unlocks the mode check boxes and starts the timers for whichever mode
            // is already checked. Disabling stops all three timers. This handler runs both on user
            // clicks and when Email_Load sets Checked in code.
            if (checkBox_Emailenable.Checked == true)
            {
                this.groupBox1.Enabled = true;
                Settings.Default.Email_enableFlag = true;            
                if (checkBox_1by1.Checked == true)
                {
                    this.timer_1s.Enabled = true;
                    this.timer1by1Email.Enabled = true;
                    // The bar starts full and jindu counts it down once per second.
                    this.progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
                    this.progressBar_emailRemain.Value = this.progressBar_emailRemain.Maximum;
                }
                if (checkBox_AlarmSend.Checked == true)
                {
                    this.progressBar_emailRemain.Maximum = timerAlarmEmail.Interval / 1000;
                    this.progressBar_emailRemain.Value = this.progressBar_emailRemain.Maximum;
                    label_Remain.Text = progressBar_emailRemain.Value.ToString();
                    this.timer_1s.Enabled = true;
                    this.timerAlarmEmail.Enabled = true;
                }
            }
            else
            {
                this.groupBox1.Enabled = false;
                Settings.Default.Email_enableFlag = false;
                timer_1s.Enabled = false;
                timer1by1Email.Enabled = false;
                timerAlarmEmail.Enabled = false;
                this.progressBar_emailRemain.Value = 0;
                // The label shows the interval in seconds. For example, "60000" shows "60".
                label_Remain.Text = (Convert.ToInt32(label_timer1by1emailInterval.Text) / 1000).ToString();
                
            }
            Settings.Default.Save();
        }

        //滚动条滚动改变定时器值
        private void hScrollBar_EmailInterval_Scroll(object sender, ScrollEventArgs e)
        {
            // Every scroll event recomputes the intervals at once. If a timer is running, its new
            // interval applies immediately.
            hScrollBar2EmailTimerInterval();
        }

        //报警邮箱发送
        private void checkBox_AlarmSend_Click(object sender, EventArgs e)
        {
            // Turning alarm mode on locks the scroll bar, restarts the countdown from the alarm
            // interval and switches scheduled mode off. Both modes share timer_1s and the progress
            // bar, so only one may run.
            label_Remain.Text = Convert.ToString(timerAlarmEmail.Interval/1000);
            if (checkBox_AlarmSend.Checked == true)
            {
                this.hScrollBar_EmailInterval.Enabled = false;
                Settings.Default.Email_AlarmFlag = true;
                this.progressBar_emailRemain.Maximum = this.timerAlarmEmail.Interval / 1000;
                this.progressBar_emailRemain.Value = this.timerAlarmEmail.Interval / 1000;
                this.timerAlarmEmail.Enabled = true;
                this.timer_1s.Enabled = true;
                if (checkBox_1by1.Checked == true)
                {
                    // Setting Checked in code does not raise the Click event, so
                    // checkBox_1by1_Click does not run. Its timer and flag are therefore cleared
                    // here by hand.
                    checkBox_1by1.Checked = false;
                    timer1by1Email.Enabled = false;
                    Settings.Default.Email_1by1Flag = false;

                }
            }
            else
            {
                this.hScrollBar_EmailInterval.Enabled = true;
                this.timerAlarmEmail.Enabled = false;
                this.timer_1s.Enabled = false;
                this.progressBar_emailRemain.Value = 0;
                Settings.Default.Email_AlarmFlag = false;
            }
            Settings.Default.Save();
        }

        //精确定时器发送邮箱
        private void checkBox_1by1_Click(object sender, EventArgs e)
        {
            // Scheduled mode mirrors alarm mode: it locks the scroll bar, refills the bar from
            // timer1by1Email's interval and turns alarm mode off.
            label_Remain.Text = (Convert.ToInt32(label_timer1by1emailInterval.Text)/1000).ToString();
            if (checkBox_1by1.Checked == true)
            {
                this.hScrollBar_EmailInterval.Enabled = false;
                Settings.Default.Email_1by1Flag = true;
                this.progressBar_emailRemain.Maximum = this.timer1by1Email.Interval / 1000;
                this.progressBar_emailRemain.Value = this.timer1by1Email.Interval / 1000;
                this.timer1by1Email.Enabled = true;
                this.timer_1s.Enabled = true;
                // Start sets Enabled to true, so this repeats the line above.
                this.timer_1s.Start();
                if (checkBox_AlarmSend.Checked == true)
                {
                    checkBox_AlarmSend.Checked = false;
                    timerAlarmEmail.Enabled = false;
                    Settings.Default.Email_AlarmFlag = false;
                }
            }
            else
            {
                this.hScrollBar_EmailInterval.Enabled = true;
                Settings.Default.Email_1by1Flag = false;
                timer_1s.Enabled = false;
                timer1by1Email.Enabled = false;
                this.progressBar_emailRemain.Value = 0;

            }
            Settings.Default.Save();
           
        }
        /// <summary>
        /// One countdown step, run on the UI thread. The bar drops by 1 each second, and once it is
        /// at 0 the next call refills it to Maximum. With Maximum 5, the values run 5,4,3,2,1,0,5.
        /// The bar is only a display and does not trigger any send.
        /// </summary>
        public void jindu()
        {
            if (progressBar_emailRemain.Value > 0)
            {
                progressBar_emailRemain.Value -= 1;

             
            }
            else
            {
                
                 progressBar_emailRemain.Value = progressBar_emailRemain.Maximum;
                 
               
            }
             label_Remain.Text = Convert.ToString(this.progressBar_emailRemain.Value);
             // Also refreshes the millisecond label from the live timer, because
             // btn_applyemail_Click saves that label's text.
             label_timer1by1emailInterval.Text = Convert.ToString(timer1by1Email.Interval);
        }
        /// <summary>
        /// Entry point of the per-second helper thread. It marshals jindu onto the UI thread
        /// through Invoke and drops any exception Invoke raises.
        /// </summary>
        public void jishi()
        {
            try
            {
                this.Invoke(new xianshijindu(jindu));
            }
            catch (Exception)
            {
            }
        }

        //倒计时显示的计时器
        private void timer_1s_Tick(object sender, EventArgs e)
        {
            // Each tick starts a new background thread just to call jishi. Marking it as a
            // background thread means it cannot keep the process alive on exit.
            Thread xiancheng = new Thread(this.jishi);
            xiancheng.IsBackground = true;
            xiancheng.Start();
        }


        //加载时
        private void Email_Load(object sender, EventArgs e)
        {
            // Restores the saved configuration into the controls, then recalculates the timer
            // intervals and the countdown.
            if (Settings.Default.popsmtp == null || Settings.Default.popsmtp == "")
            {
                defaultsmtp = true;
            }
            else
            {
                this.textBox4.Text = Settings.Default.popsmtp;
            }
            this.Icon = new Icon(Application.StartupPath + "/evleno.ico");
            this.tbx_sendEMailName.Text = Settings.Default.fromemail;
            this.tbx_sendEMailPassword.Text = Settings.Default.fromemailpassword;
            this.tbx_receviceEmailName2.Text = Settings.Default.toemail2;
            this.tbx_receviceEmailName.Text = Settings.Default.toemail;
            this.textBox5.Text = Settings.Default.mailpop3smtp;
            this.tbx_recvName.Text = Settings.Default.receiverName;
            this.tbx_recvName2.Text = Settings.Default.receiverName2;
            this.tBx_sendName.Text = Settings.Default.sendName;

            // The two mode boxes are restored before the enable box. Setting the enable box raises
            // CheckedChanged, which reads the mode boxes to decide which timers to start.
            this.checkBox_1by1.Checked = Settings.Default.Email_1by1Flag;
            this.checkBox_AlarmSend.Checked = Settings.Default.Email_AlarmFlag;
            // At this point the timers still have their designer intervals; the lines below
            // replace them.
            this.checkBox_Emailenable.Checked = Settings.Default.Email_enableFlag;
            // The saved value must lie within the scroll bar's 1..186 range. Setting Value here
            // does not raise Scroll, so the intervals are taken from the saved millisecond text
            // instead.
            this.hScrollBar_EmailInterval.Value = Settings.Default.Email_hScrollBar;
            this.label_timer1by1emailInterval.Text = Settings.Default.txthaomiao;
            this.tbx_TimeInterval.Text = Settings.Default.txttime;
            this.textBox_S_M_H.Text = Settings.Default.txttimeunit;

            this.comboBox_emailType.Text = Settings.Default.mailpop3smtp;
            // txthaomiao must hold an integer millisecond count. Dividing by 1000 gives seconds,
            // so "300000" shows "300".
            this.label_Remain.Text = (Convert.ToInt32(label_timer1by1emailInterval.Text) / 1000).ToString();


           // Both timers get the same saved interval, which matches how the scroll bar assigns
           // them.
           this.timer1by1Email.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
           this.timerAlarmEmail.Interval = Convert.ToInt32(label_timer1by1emailInterval.Text);
            if (checkBox_Emailenable.Checked == true)
            {
                groupBox1.Enabled = true;
            }
            else
            {
                groupBox1.Enabled = false;
            }
            // Only the countdown and the scroll-bar lock are handled here. The send timers
            // themselves were started by the enable box's CheckedChanged handler.
            if (checkBox_1by1.Checked == true && checkBox_Emailenable.Checked == true)
            {
                this.progressBar_emailRemain.Maximum = timer1by1Email.Interval / 1000;
                this.progressBar_emailRemain.Value = timer1by1Email.Interval / 1000;
                this.timer_1s.Enabled = true;
                this.hScrollBar_EmailInterval.Enabled = false;
            }
            if (checkBox_AlarmSend.Checked == true && checkBox_Emailenable.Checked == true)
            {
                this.label_Remain.Text = Convert.ToString(timerAlarmEmail.Interval / 1000);
                this.progressBar_emailRemain.Maximum = this.timerAlarmEmail.Interval / 1000;
                this.progressBar_emailRemain.Value = this.timerAlarmEmail.Interval / 1000;
                this.timer_1s.Enabled = true;
                this.hScrollBar_EmailInterval.Enabled = false;
            }
            
        }

        /// <summary>
        /// Closing is cancelled and the form is hidden. The instance and its running timers
        /// therefore live on and keep sending while the window is hidden.
        /// </summary>
        private void Email_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.mainform.isfouce = false;
            this.Hide();
            e.Cancel = true;

        }

        /// <summary>
        /// 定时发送邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1by1Email_Tick(object sender, EventArgs e)
        {
            // Scheduled send. It validates first, then stops the mode if there are no devices, and
            // otherwise starts SendMail on a background thread. A failed validation also turns
            // scheduled mode off and saves that state.
            if (checkemail(0))
            {
                // With no devices the mode switches itself off and records this in Settings. The
                // user then has to check the box again.
                if (ArryModel.devicelist.Count == 0)
                {
                    timer1by1Email.Enabled = false;
                    checkBox_1by1.Checked = false;
                    timer_1s.Enabled = false;
                    Settings.Default.Email_1by1Flag = false;
                    Settings.Default.Save();
                    this.progressBar_emailRemain.Value = 0;
                    this.hScrollBar_EmailInterval.Enabled = true;
                    label_Remain.Text = this.progressBar_emailRemain.Maximum.ToString();

                    if (Settings.Default.Language)
                    {
                        MessageBox.Show("No equipment, check equipment");

                    }
                    else
                        MessageBox.Show("无设备，请检查设备！");
                    return;
                }
                // A new send starts only when no earlier SendMail thread exists or the last one
                // has stopped. If a send takes longer than the interval, ticks are skipped instead
                // of running sends side by side.
                if (byemail == null)
                {
                    byemail = new Thread(SendMail);
                    byemail.IsBackground = true;
                    byemail.Start();

                }
                else if (byemail.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    byemail = new Thread(SendMail);
                    byemail.IsBackground = true;
                    byemail.Start();
                }
            }
            else
            {
                // A send thread still running when validation fails is aborted before the mode is
                // turned off.
                if (byemail != null)
                    byemail.Abort();
                timer1by1Email.Enabled = false;
                checkBox_1by1.Checked = false;
                this.progressBar_emailRemain.Value = 0;
                this.hScrollBar_EmailInterval.Enabled = true;
                Settings.Default.Email_1by1Flag = false;
                Settings.Default.Save();
                timer_1s.Enabled = false;
            }
         }
        /// <summary>
        /// Holds the most recent SendMail thread. The tick reads its ThreadState to decide whether
        /// a new send may start.
        /// </summary>
        private Thread byemail = null;
        /// <summary>
        /// Counts devices visited across alarm ticks and is reset to 0 once it reaches the device
        /// count.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// 报警提示邮箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerAlarmEmail_Tick(object sender, EventArgs e)
        {
              // Alarm send. It requires per-probe alarms (EmailDelimit), global alarms (EmailAll)
              // or both. It then collects the out-of-range probes for each device and, if any were
              // found, sends one mail on a thread-pool thread. Any stop condition disables the
              // timers, clears Email_AlarmFlag and unchecks the alarm box.
              if (checkemail(0))
            {
                 // With both alarm kinds off, nothing could ever trigger, so the mode stops itself
                 // and tells the user.
                 if (Settings.Default.EmailAll==false&&Settings.Default.EmailDelimit==false)
                 {
                     timerAlarmEmail.Enabled = false;              
                     this.timer_1s.Enabled = false;
                     this.progressBar_emailRemain.Value = 0;
                     this.hScrollBar_EmailInterval.Enabled = true;
                     Settings.Default.Email_AlarmFlag = false;
                     Settings.Default.Save();
                     this.checkBox_AlarmSend.Checked = false;
                     label_Remain.Text = this.progressBar_emailRemain.Maximum.ToString();
                     if (Settings.Default.Language)
                         MessageBox.Show("Alarm settings not enabled!\nYou Must enable All Temperature alarm or Custom temperature alarm");
                     else
                         MessageBox.Show("您没有启用所有探头报警和自定义报警其中任何一个!请到设置窗体中设置!");
                     return;
                 }
                if (index >= ArryModel.devicelist.Count) index = 0;
                if (ArryModel.devicelist.Count == 0)
                {
                    timerAlarmEmail.Enabled = false;
                    this.checkBox_AlarmSend.Checked = false;
                    this.timer_1s.Enabled = false;
                    Settings.Default.Email_AlarmFlag = false;
                    Settings.Default.Save();
                    this.progressBar_emailRemain.Value = 0;
                    this.hScrollBar_EmailInterval.Enabled = true;
                    label_Remain.Text = this.progressBar_emailRemain.Maximum.ToString();
                    if (Settings.Default.Language)
                    {
                        MessageBox.Show("No device found\nplease check equipment");

                    }
                    else
                        MessageBox.Show("无设备，请检查设备！");
                    return;

                }

                // Maps each device Ip to its alarming probes. Devices with no alarms are not
                // added.
                Dictionary<string, List<TantouModel>> probelist = new Dictionary<string, List<TantouModel>>();
                // The delegate is bound to the two-argument SendbaojinMail overload, so sending
                // blocks a pool thread and not the UI thread.
                mysendmail send = new mysendmail(SendbaojinMail);
              
                for (int j = 0; j < ArryModel.devicelist.Count; j++)//遍历设备数
                {
                    List<TantouModel> alarmlist = new List<TantouModel>();
                    DeviceModel device = ArryModel.devicelist[j];
                    // Each device's Tantoulist is read here without a null test, unlike in
                    // sendMessageToEmail.
                    for (int i = 0; i < device.Tantoulist.Count; i++)//遍历设备下探头数
                    {
                        Boolean Delimitflag = false;

                        TantouModel p = device.Tantoulist[i];

                        //判断这里是否添加自定义报警探头
                        if (Settings.Default.EmailDelimit == true)
                        {
                            //高于
                            if (p.AlarmValue != null)
                            {
                                // The comparison is repeated after IpDAL.CheckAlarmTemp(device).
                                // The probe is added only if it is still above the limit once that
                                // call returns.
                                if (p.Tem >= -50 && p.Tem <= 120 && p.Tem > p.AlarmValue)
                                {
                                    IpDAL.CheckAlarmTemp(device);
                                    if (p.Tem > p.AlarmValue)
                                    {
                                        alarmlist.Add(p);
                                        Delimitflag = true;
                                    }
                                }

                            }
                            //低于
                            if (p.DelayValue != null)
                            {
                                // A low-limit hit sets Delimitflag even when the probe was already
                                // added for a high reading, so later checks do not add it again.
                                if (p.Tem >= -50 && p.Tem <= 120 && p.Tem < p.DelayValue)
                                {
                                    if (Delimitflag == false)
                                    {
                                        IpDAL.CheckAlarmTemp(device);
                                        if (p.Tem < p.DelayValue)
                                            alarmlist.Add(p);
                                    }
                                    Delimitflag = true;
                                }
                            }
                            // Humidity limits are nullable, and a lifted comparison with a null
                            // side is false. An unset limit therefore never triggers.
                            if (p.Hum != null)
                            {
                                if (p.HumiLowerlimit != null && p.HumiLowerlimit > p.Hum)
                                {

                                    if (Delimitflag == false)
                                    {
                                        IpDAL.CheckAlarmTemp(device);
                                        if (p.HumiLowerlimit > p.Hum)
                                            alarmlist.Add(p);
                                    }
                                    Delimitflag = true;

                                }
                                if (p.HumiUpperlimit != null && p.HumiUpperlimit < p.Hum)
                                {
                                    if (Delimitflag == false)
                                    {
                                        IpDAL.CheckAlarmTemp(device);
                                        alarmlist.Add(p);
                                    }
                                    Delimitflag = true;
                                }
                            }


                        }

                        // Global thresholds apply only to probes that crossed no per-probe limit.
                        if (Delimitflag == false)
                        {
                            if (Settings.Default.EmailAll == true)
                            {
                                // When global alarms are on but all four global values are empty,
                                // the whole tick stops. Nothing is sent, even for probes already
                                // collected.
                                if (Settings.Default.TemAlerting == "" || Settings.Default.TemAlerting == null)
                                    if (Settings.Default.Emaildelaying == "" || Settings.Default.Emaildelaying == null)
                                        if (Settings.Default.HumiLower == "" || Settings.Default.HumiLower == null)
                                            if (Settings.Default.HumiUpper == "" || Settings.Default.HumiUpper == null)
                                            {
                                                timerAlarmEmail.Enabled = false;              
                                                this.timer_1s.Enabled = false;
                                                this.progressBar_emailRemain.Value = 0;
                                                this.hScrollBar_EmailInterval.Enabled = true;
                                                Settings.Default.Email_AlarmFlag = false;
                                                Settings.Default.Save();
                                                this.checkBox_AlarmSend.Checked = false;
                                                label_Remain.Text = this.progressBar_emailRemain.Maximum.ToString();
                                                if (Settings.Default.Language)
                                                    MessageBox.Show("Email all the probes you enable an alarm,\n but did not set the alarm value");
                                                else
                                                    MessageBox.Show("您启用了所有探头Email报警,\n但没有设置报警值");
                                                return;

                                            }


                                // Temflag plays the same role as Delimitflag. For example, with
                                // TemAlerting "30" and Emaildelaying "10", a reading of 32.5 is
                                // added once by the high check, and the low and humidity checks
                                // are then skipped.
                                Boolean Temflag = false;
                                if (p.Tem >= -50 && p.Tem <= 120)
                                {
                                    if (Settings.Default.TemAlerting != "" && Settings.Default.TemAlerting != null)
                                        if (p.Tem > Convert.ToDouble(Settings.Default.TemAlerting))
                                        {
                                            IpDAL.CheckAlarmTemp(device);
                                            if (p.Tem > Convert.ToDouble(Settings.Default.TemAlerting))
                                                alarmlist.Add(p);
                                            Temflag = true;
                                        }
                                    if (Settings.Default.Emaildelaying != "" && Settings.Default.Emaildelaying != null)
                                        if (p.Tem < Convert.ToDouble(Settings.Default.Emaildelaying))
                                        {
                                            if (Temflag == false)
                                            {
                                                IpDAL.CheckAlarmTemp(device);
                                                if (p.Tem < Convert.ToDouble(Settings.Default.Emaildelaying))
                                                    alarmlist.Add(p);
                                            }
                                            Temflag = true;
                                        }
                                }
                                // Humidity is checked even when the temperature is outside
                                // -50..120, but only if no temperature check already fired.
                                if (p.Hum != null)
                                {
                                    if (Settings.Default.HumiLower != "" && Settings.Default.HumiLower != null)
                                        if (p.Hum < Convert.ToDouble(Settings.Default.HumiLower))
                                        {
                                            if (Temflag == false)
                                            {
                                                IpDAL.CheckAlarmTemp(device);
                                                if (p.Hum < Convert.ToDouble(Settings.Default.HumiLower))
                                                    alarmlist.Add(p);
                                            }
                                            Temflag = true;
                                        }
                                    if (Settings.Default.HumiUpper != "" && Settings.Default.HumiUpper != null)
                                        if (p.Hum > Convert.ToDouble(Settings.Default.HumiUpper))
                                        {
                                            if (Temflag == false)
                                            {
                                                IpDAL.CheckAlarmTemp(device);
                                                if (p.Hum > Convert.ToDouble(Settings.Default.HumiUpper))
                                                    alarmlist.Add(p);
                                            }
                                            Temflag = true;
                                        }
                                }

                            }
                        }

                    }
                    // Incremented once per device visited and wrapped at the top of the next tick.
                    index++;

                    // Dictionary.Add throws on a repeated key, so every device Ip in the list must
                    // be distinct.
                    if (alarmlist.Count > 0)
                        probelist.Add(device.Ip, alarmlist);
                }


                if (probelist.Count > 0)
                {
                    // BeginInvoke runs SendbaojinMail on a thread-pool thread with an empty ip
                    // argument. Without an EndInvoke, exceptions raised after the send's own try
                    // block are not observed here.
                    send.BeginInvoke("", probelist, null, null);
                }
                 
            }
            else
            {
                // Failed validation in alarm mode clears the flag and the box so the mode stays
                // off after a restart.
                timerAlarmEmail.Enabled = false;              
                this.timer_1s.Enabled = false;
                this.progressBar_emailRemain.Value = 0;
                this.hScrollBar_EmailInterval.Enabled = true;
                Settings.Default.Email_AlarmFlag = false;
                Settings.Default.Save();
                this.checkBox_AlarmSend.Checked = false;
            }
        }

        /// <summary>
        /// Clicking the host box erases it only while defaultsmtp is set, so a host the user
        /// entered or saved is kept.
        /// </summary>
        private void textBox4_Click(object sender, EventArgs e)
        {
            if (defaultsmtp == true)
            {
                textBox4.Text = null;
            }
        }

        private void textBox4_Move(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving the host box empty restores the fixed fallback host and marks it as the default.
        /// Any other text clears the default mark.
        /// </summary>
        private void textBox4_Leave(object sender, EventArgs e)
        {
            if (textBox4.Text == "" || textBox4.Text == null)
            {
                textBox4.Text = "smtp.163.com";
                defaultsmtp = true;
            }
            else
            {
                defaultsmtp = false;
            }
        }
              
    }
}
