namespace _1W340
{
    partial class UpdateNetmask
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UpdateNetmask
            // 
            this.Name = "UpdateNetmask";
            this.Text = "Modify subnet mask";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
