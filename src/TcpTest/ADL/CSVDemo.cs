/*
 * Appends one row of device values to a per-device CSV log in the folder named in the application
 * settings, and moves to numbered files such as ip-1.csv once a file reaches the configured line
 * limit. WriteTxt first picks the target file. It writes a dated block of the grid's column
 * headings whenever the device's Isloadwrite flag is false, then writes the values as one
 * comma-terminated line. The static dicip dictionary persists across calls, so each rollover
 * notice reaches the main form's message box only once per file. Any failure closes the streams
 * and is reported to that message box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TcpTest.Model;
using System.Windows.Forms;

namespace TcpTest.ADL
{
    public class CSVDemo
    {
        /// <summary>
        /// Keyed by "ip-n" for each rollover file and set to true once its notice has been shown,
        /// so later writes to that file add no message; this class never clears it.
        /// </summary>
        public static Dictionary<string, bool> dicip = new Dictionary<string, bool>();
        /// <summary>
        /// The streams are held in locals outside the try so the catch can close whatever was
        /// opened. Every normal path closes them itself.
        /// </summary>
        public static void WriteTxt(DeviceModel device, object[] text, DataGridView gv, _1W340.MainForm mainForm)
        {
            StreamWriter writer = null;
            FileStream file = null;
            try
            {
                //保存副本  防止异常
                object[] savetext = new object[text == null ? 0 : text.Length];
                // Copying the slot references means later reassignment of entries in the caller's
                // array does not change the row. A null text gives an empty copy.
                if (text != null) text.CopyTo(savetext, 0);
                
                string path = _1W340.Properties.Settings.Default.FilePath;
                string filePath = Path.Combine(path, device.Ip + ".csv");
                StreamReader reader = null;
                //判断大小
                int lines = 0;
                // Zero turns the limit off, and every row then goes to ip.csv.
                int maxfile = _1W340.Properties.Settings.Default.MaxFileNum;
                if (maxfile != 0)
                {
                    // A missing file counts as zero lines, so it is created here and used
                    // directly.
                    if (!File.Exists(filePath))
                    {
                        //创建新文件
                        file = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                        writer = new StreamWriter(file, System.Text.Encoding.Default);
                    }
                    else
                    {

                        //读取行数
                        file = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                        reader = new StreamReader(file, System.Text.Encoding.Default);
                        string content = reader.ReadToEnd();
                        // Lines are counted as the pieces between '\n' characters. Then 5 are
                        // subtracted for each extra piece made by splitting on "NO,time". Example:
                        // 40 pieces on '\n' and 3 pieces on "NO,time" give 40 - (3 - 1) * 5 = 30.
                        string[] arr = content.Split(new char[] { '\n' });
                        lines = arr.Length;
                        string[] strarr = new string[] { "NO,time" };
                        string[] ss = content.Split(strarr, StringSplitOptions.RemoveEmptyEntries);
                        int block = ss.Length - 1;
                        block = block * 5;
                        lines = lines - block;
                        file.Close();
                        reader.Close();
                        // Nulling file tells the check further down that no write stream is open
                        // yet.
                        file = null;
                    }
                    if (lines >= maxfile)
                    {
                        // n starts at 1, and each full numbered file sends the loop on to n + 1.
                        int n = 0;
                        //查找新文件
                        while (true)
                        {
                            n++;
                            string filePathcopy = Path.Combine(path, device.Ip + "-" + n + ".csv");
                            if (File.Exists(filePathcopy))
                            {
                                int lines1 = 0;
                                file = new FileStream(filePathcopy, FileMode.Open, FileAccess.Read);
                                reader = new StreamReader(file, System.Text.Encoding.Default);
                                string content1 = reader.ReadToEnd();
                                string[] arr1 = content1.Split(new char[] { '\n' });
                                string[] strarr = new string[] { "NO,time" };
                                string[] ss = content1.Split(strarr, StringSplitOptions.RemoveEmptyEntries);
                                int block = ss.Length - 1;
                                block = block * 5;
                                lines1 = arr1.Length;
                                lines1 = lines1 - block;
                                file.Close();
                                reader.Close();
                                // The first numbered file still under the limit takes the row.
                                if (lines1 < maxfile)
                                {
                                    if (!dicip.ContainsKey(device.Ip + "-" + n)) { dicip.Add(device.Ip + "-" + n, false); }
                                    if (!CSVDemo.dicip[device.Ip + "-" + n])
                                    {
                                        CSVDemo.dicip[device.Ip + "-" + n] = true;
                                        string message = "";
                                        if (device.DeviceName == null) message = device.Ip + "Equipment log file has exceeded the maximum value you set will be saved to another file:" + device.Ip + "-" + n + ".csv。\n";
                                        else message = device.DeviceName + "(" + device.Ip + ")Equipment log file has exceeded the maximum value you set will be saved to another file:" + device.Ip + "-" + n + ".csv。\n";
                                        mainForm.tbxmessage.AppendText(message);
                                    }
                                    // A count of zero clears Isloadwrite so the heading block is
                                    // written before the row.
                                    if (lines1 == 0)
                                    {
                                        device.Isloadwrite = false;
                                    }
                                    file = new FileStream(filePathcopy, FileMode.Append, FileAccess.Write);
                                    writer = new StreamWriter(file, System.Text.Encoding.Default);
                                    break;
                                }
                            }
                            else
                            {
                                //关闭流
                                if (file != null)
                                    file.Close();
                                if (reader != null)
                                    reader.Close();
                                if (writer != null)
                                    writer.Close();
                                //创建新文件的时候重新加载变量
                                file = new FileStream(filePathcopy, FileMode.Append, FileAccess.Write);
                                writer = new StreamWriter(file, System.Text.Encoding.Default);
                                // A brand-new file needs the date and heading block first, so
                                // Isloadwrite is cleared.
                                device.Isloadwrite = false;

                                if (!dicip.ContainsKey(device.Ip + "-" + n)) { dicip.Add(device.Ip + "-" + n, false); }
                                if (!CSVDemo.dicip[device.Ip + "-" + n])
                                {
                                    CSVDemo.dicip[device.Ip + "-" + n] = true;
                                    string message="";
                                    if (device.DeviceName == null) message = device.Ip + "Equipment log file has exceeded the maximum value you set will be saved to another file:" + device.Ip + "-" + n + ".csv。\n";
                                    else message = device.DeviceName + "(" + device.Ip + ")Equipment log file has exceeded the maximum value you set will be saved to another file:" + device.Ip + "-" + n + ".csv。\n";
                                    mainForm.tbxmessage.AppendText(message);
                                }
                                // The first missing ip-n.csv always ends the search.
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Only the existing-file case reaches here with both null; a file created
                        // above already has its writer.
                        if (file == null && writer == null)
                        {
                            file = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                            writer = new StreamWriter(file, System.Text.Encoding.Default);
                        }
                    }
                }
                //文件大小限制设置为0   追加到文件  或创建新文件
                else
                {
                    if (File.Exists(filePath))
                    {
                        file = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                    }
                    else
                    {
                        // CreateNew fails if the file appeared after the Exists check, and that
                        // error is reported by the outer catch.
                        file = new FileStream(filePath, FileMode.CreateNew);
                    }
                    writer = new StreamWriter(file, System.Text.Encoding.Default);
                    
                }


                // Isloadwrite lives on the device object, so the heading block is written once per
                // device until a rollover clears the flag.
                if (!device.Isloadwrite)
                {
                    // A failure here is ignored. Because the flag is set only after the heading
                    // line, the next call writes the block again.
                    try
                    {
                        writer.WriteLine("");
                        writer.WriteLine("");
                        writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd"));
                        string heards = "";
                        for (int i = 0; i < gv.ColumnCount; i++)
                        {
                            heards = heards + gv.Columns[i].HeaderText + ",";
                        }
                        writer.WriteLine(heards);
                        device.Isloadwrite = true;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                string contact = "";
                if (text == null)
                {
                    writer.Close();
                    file.Close();
                    return;
                }
                try
                {
                    foreach (object item in savetext)
                    {
                        // Every value, the last included, is followed by a comma: 3, 7.5 and 21
                        // become "3,7.5,21,". A null element throws, and the rethrow hands it to
                        // the outer catch.
                        contact = contact + item.ToString() + ",";
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                writer.WriteLine(contact);
                writer.Flush();
                writer.Close();
                file.Close();

            }
            catch (Exception ex)
            {
                //关闭流, 否则文件一直被占用
                try
                {
                    if (writer != null)
                        writer.Close();
                    if (file != null)
                        file.Close();
                }
                catch (Exception)
                {
                }
                string message="";
                // Every exception lands here with this one message, and its details are not shown.
                if (device.DeviceName == null) {message = device.Ip + ".CSV An unexpected error occurred writing file,This file may be opened \n";}
                else { message = device.DeviceName + "(" + device.Ip + ").CSV An unexpected error occurred writing file,This file may be opened \n";}
                mainForm.tbxmessage.AppendText(message);
            }
        }
    }
}
