// Stand-in for the DotMSN library and the MSN Messenger network: "signing in" listens on 127.0.0.1 (port 1863, or DOTMSN_PORT); each line client that connects is a contact (first line its address, later lines messages).
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DotMSN
{
    public enum MSNStatus
    {
        Online,
        Offline
    }

    public class Contact
    {
        public string Name { get; set; }
    }

    public class Owner
    {
        public MSNStatus Status { get; set; }
    }

    public class Message
    {
        public string Text { get; set; }
    }

    public class MessageEventArgs : EventArgs
    {
        public Message Message { get; set; }
    }

    public class ContactEventArgs : EventArgs
    {
        public Contact Contact { get; set; }
    }

    public class ConversationEventArgs : EventArgs
    {
        public Conversation Conversation { get; set; }
    }

    public class Messenger
    {
        public delegate void SynchronizationCompletedHandler(Messenger sender, EventArgs e);
        public delegate void ConversationCreatedHandler(Messenger sender, ConversationEventArgs e);

        public event SynchronizationCompletedHandler SynchronizationCompleted;
        public event ConversationCreatedHandler ConversationCreated;

        private TcpListener listener;
        //网络上已知的联系人（登出后再登录仍在）
        private static ArrayList contacts = new ArrayList();
        private ArrayList conversations = new ArrayList();
        private Owner owner = new Owner();

        public bool Connected { get { return listener != null; } }
        public Owner Owner { get { return owner; } }
        public IEnumerable AllList { get { lock (contacts) return (ArrayList)contacts.Clone(); } }
        //实际监听的端口（DOTMSN_PORT=0 时由系统分配）
        public int Port { get { return listener == null ? 0 : ((IPEndPoint)listener.LocalEndpoint).Port; } }

        //登录：在本机开始监听，联系人用 nc 连接
        public void Connect(string user, string password)
        {
            // The password is ignored and nothing is signed in to in this stub; it only listens on
            // the loopback address, whereas the library logs in to the MSN Messenger service with
            // these credentials.
            int port = 1863;
            string s = Environment.GetEnvironmentVariable("DOTMSN_PORT");
            if (!string.IsNullOrEmpty(s))
                port = int.Parse(s);
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            listener = l;
            Console.WriteLine("DotMSN stand-in: " + user + " signed in, contacts connect to 127.0.0.1:" + Port);
            Thread th = new Thread(AcceptLoop);
            th.IsBackground = true;
            th.Start(listener);
        }

        /// <summary>
        /// Raises SynchronizationCompleted at once without fetching any list, whereas the library
        /// first receives the contact lists from the server.
        /// </summary>
        public void SynchronizeList()
        {
            if (SynchronizationCompleted != null)
                SynchronizationCompleted(this, EventArgs.Empty);
        }

        public void CloseConnection()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            lock (conversations)
            {
                foreach (Conversation c in conversations)
                    c.Close();
                conversations.Clear();
            }
        }

        private void AcceptLoop(object o)
        {
            TcpListener l = (TcpListener)o;
            try
            {
                while (true)
                {
                    TcpClient client = l.AcceptTcpClient();
                    Thread th = new Thread(Talk);
                    th.IsBackground = true;
                    th.Start(client);
                }
            }
            catch (Exception)
            {
                //CloseConnection 停止了监听
            }
        }

        //一个连接就是一个会话：第一行是联系人地址，以后每行是一条消息
        private void Talk(object o)
        {
            TcpClient client = (TcpClient)o;
            Conversation conversation = new Conversation(client);
            lock (conversations)
                conversations.Add(conversation);
            try
            {
                if (ConversationCreated != null)
                {
                    ConversationEventArgs ce = new ConversationEventArgs();
                    ce.Conversation = conversation;
                    ConversationCreated(this, ce);
                }
                StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                string line = reader.ReadLine();
                if (line == null)
                    return;
                Contact contact = new Contact();
                contact.Name = line.Trim();
                lock (contacts)
                {
                    bool known = false;
                    foreach (Contact c in contacts)
                        if (c.Name == contact.Name)
                            known = true;
                    if (!known)
                        contacts.Add(contact);
                }
                conversation.Join(contact);
                while ((line = reader.ReadLine()) != null)
                    conversation.Receive(line);
            }
            catch (Exception)
            {
                //联系人断开
            }
            finally
            {
                conversation.Close();
                lock (conversations)
                    conversations.Remove(conversation);
            }
        }
    }

    public class Conversation
    {
        public delegate void ContactJoinHandler(Conversation sender, ContactEventArgs e);
        public delegate void MessageReceivedHandler(Conversation sender, MessageEventArgs e);

        public event ContactJoinHandler ContactJoin;
        public event MessageReceivedHandler MessageReceived;

        private TcpClient client;

        internal Conversation(TcpClient client)
        {
            this.client = client;
        }

        public void SendMessage(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text + "\r\n");
            lock (client)
                client.GetStream().Write(data, 0, data.Length);
        }

        internal void Join(Contact contact)
        {
            if (ContactJoin != null)
            {
                ContactEventArgs e = new ContactEventArgs();
                e.Contact = contact;
                ContactJoin(this, e);
            }
        }

        internal void Receive(string text)
        {
            if (MessageReceived != null)
            {
                MessageEventArgs e = new MessageEventArgs();
                e.Message = new Message();
                e.Message.Text = text;
                MessageReceived(this, e);
            }
        }

        internal void Close()
        {
            client.Close();
        }
    }
}
