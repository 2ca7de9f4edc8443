/*
 * Declares a void delegate that takes a label and the sent and failed counts.
 */
using System.Windows.Forms;

namespace TEMPerV21
{
    public delegate void changeUIValue(Label lblTxt, int sentcount, int failcount);
}
