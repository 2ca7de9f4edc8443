/*
 * Dialog for choosing between one shared real-time table and one window per device. The choice is
 * stored in the IsOneForm setting. Captions are English when the Language setting is true and
 * Chinese otherwise.
 */
using System;
using System.Windows.Forms;

namespace _1W340
{
    /// <summary>
    /// 实时界面设置：所有设备一个表格或每个设备一个窗口
    /// </summary>
    public partial class Form_Real_time_Setting : Form
    {
        public MainForm mainform;

        public Form_Real_time_Setting()
        {
            InitializeComponent();
            if (Properties.Settings.Default.Language)
            {
                this.Text = "Real-time view settings";
                groupBox1.Text = "Real-time view";
                rbOneForm.Text = "One table for all devices";
                rbMoreForm.Text = "One window per device";
                btnSave.Text = "Save";
            }
            else
            {
                this.Text = "实时界面设置";
                groupBox1.Text = "实时界面";
                rbOneForm.Text = "所有设备一个表格";
                rbMoreForm.Text = "每个设备一个窗口";
                btnSave.Text = "保存";
            }
        }

        private void Form_Real_time_Setting_Load(object sender, EventArgs e)
        {
            // Pre-selects the radio button that matches the saved value, so saving without a
            // change keeps it.
            if (Properties.Settings.Default.IsOneForm)
                rbOneForm.Checked = true;
            else
                rbMoreForm.Checked = true;
        }

        /// <summary>
        /// 保存到设置
        /// </summary>
        public void SetIsOneForm()
        {
            // Only rbOneForm is read: checked stores true (one table), unchecked stores false.
            // Save persists the value so it is there at the next start.
            Properties.Settings.Default.IsOneForm = rbOneForm.Checked;
            Properties.Settings.Default.Save();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SetIsOneForm();
            //显示消息
            if (Properties.Settings.Default.Language)
            {
                // The layout is only applied when the program starts, so the user is told to
                // reopen it.
                MessageBox.Show("Success! Please re-open the software,\n the real-time view setting to take effect.");
            }
            else
            {
                MessageBox.Show("成功！请重新打开软件，\n实时界面设置即可生效。");
            }
            this.Close();
        }
    }
}
