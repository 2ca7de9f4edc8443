namespace _1W340
{
    partial class ModifyHostAddress
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ModifyHostAddress
            // 
            this.Name = "ModifyHostAddress";
            this.Text = "Modify host";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
