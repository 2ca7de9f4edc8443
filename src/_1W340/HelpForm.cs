/*
 * About box that shows the assembly version, labelled in the chosen language.
 */
using System;
using System.Windows.Forms;

namespace _1W340
{
    /// <summary>
    /// 程序名称和版本
    /// </summary>
    public partial class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
            if (Properties.Settings.Default.Language)
            {
                this.Text = "About";
                lblVersion.Text = "Version " + typeof(HelpForm).Assembly.GetName().Version.ToString(3);
            }
            else
            {
                this.Text = "关于";
                lblVersion.Text = "版本 " + typeof(HelpForm).Assembly.GetName().Version.ToString(3);
                // The OK caption is set only in this branch; in English the button keeps its
                // designer text.
                btnOK.Text = "确定";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
