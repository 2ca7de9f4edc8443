/*
 * Shared real-time window for all devices. It sets the eleven column captions in the chosen
 * language and hides instead of closing.
 */
using System;
using System.Windows.Forms;

namespace _1W340
{
    /// <summary>
    /// 所有设备一个表格的实时界面
    /// </summary>
    public partial class Real_time_data : Form
    {
        public Real_time_data()
        {
            InitializeComponent();
            //设置列标题
            if (Properties.Settings.Default.Language)
            {
                this.Text = "Real-time Data";
                // The order must match the grid's columns, because SetHeaders writes them by
                // position; a grid with fewer than 11 columns makes the indexer throw.
                string[] heads = { "Device", "IP", "Probe", "Temperature", "Maximum", "Minimum", "Average", "Humidity(%)", "Maximum", "Minimum", "Average" };
                SetHeaders(heads);
            }
            else
            {
                this.Text = "实时数据";
                string[] heads = { "设备", "IP", "探头", "温度", "最高", "最低", "平均", "湿度(%)", "最高", "最低", "平均" };
                SetHeaders(heads);
            }
        }

        private void SetHeaders(string[] heads)
        {
            for (int i = 0; i < heads.Length; i++)
            {
                rowUnitView1.Columns[i].HeaderText = heads[i];
            }
        }

        /// <summary>
        /// 关闭窗体时隐藏
        /// </summary>
        private void Real_time_data_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its grid alive, so it can be shown again
            // later instead of being rebuilt.
            this.Hide();
            e.Cancel = true;
        }
    }
}
