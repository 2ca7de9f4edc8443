/*
 * Declares void delegate types for the _1W340 namespace. Their parameters combine WinForms
 * controls (DataGridView, RadioButton, Label, RichTextBox, TextBox) with strings, ints, object
 * arrays or a DeviceModel. AlarmFunction takes only a DeviceModel, and bindtreiw takes nothing.
 */
using System;
using System.Windows.Forms;
using TcpTest.Model;
namespace _1W340
{
    public delegate void SelNode(int index);
    public delegate void cleargv(DataGridView gv1, DataGridView gv2);
    public delegate void bindtreiw();
    public delegate void set(string ip, string msg);
    public delegate void changgv(DeviceModel device, DataGridView gv, Object[] logrow, Object[] filerow);
    public delegate void changgv1(DataGridView gv, Object[] o);
    public delegate void changlbl(RadioButton radio0, RadioButton radio1, Label lbl1, Label kongzhi, Label lblbaojin, Label lblchizhi, string lbltext1, string lbltext2, DeviceModel device);
    public delegate void newchangRtext(RichTextBox richtextbox, string[] strs, int shcount);
    public delegate void changtext1(TextBox txttext, string ms);
    public delegate void settextmsg(string msg);
    public delegate void labelText(int zongshu, int value);
    public delegate void changRtext(RichTextBox richtextbox, Object[] textvalue);
    public delegate void AlarmFunction(TcpTest.Model.DeviceModel device);
}
