/*
 * Scans are not done here: the form lets the user switch five feature modules on or off with
 * checkboxes that mirror application settings. On load the checkboxes are filled from the stored
 * settings. The button writes them back and saves them, then applies them to the main window.
 * Applying shows or hides one menu item per module and hides the open windows of each module that
 * is now off. The creator must assign mainForm before the button is clicked, because ChangMainFrom
 * dereferences it.
 */
using System;
using System.Windows.Forms;

namespace _1W340
{
    public partial class Model_Settings : Form
    {
        /// <summary>
        /// Main window whose menu items are updated on apply; it stays null unless the creator sets
        /// it.
        /// </summary>
        public MainForm mainForm = null;
        public Model_Settings()
        {
            InitializeComponent();
           
        }

        private void Model_Settings_Load(object sender, EventArgs e)
        {
            // Fills the checkboxes from the saved flags when the form first loads.
            SetCkbChecked();
        }

        public void SetCkbChecked()
        {
            ckbemail.Checked = Properties.Settings.Default.EmailModel;
            ckblog.Checked = Properties.Settings.Default.LogModel;
            ckbmsn.Checked = Properties.Settings.Default.MSNModel;
            ckbrealtimecurve.Checked = Properties.Settings.Default.RealCurveModel;
            ckbRealtimedata.Checked = Properties.Settings.Default.RealtimedataModel;
        }

        public void SetModelsValues()
        {
            
            // Copies each checkbox into its matching setting; Save then persists all five so they
            // hold across restarts.
            Properties.Settings.Default.RealCurveModel = ckbrealtimecurve.Checked;
            Properties.Settings.Default.RealtimedataModel = ckbRealtimedata.Checked;
            Properties.Settings.Default.EmailModel = ckbemail.Checked;
            Properties.Settings.Default.MSNModel = ckbmsn.Checked;
            Properties.Settings.Default.LogModel = ckblog.Checked;

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Static, so it takes any main window and reads only Properties.Settings.Default, never
        /// the checkboxes; each flag sets one menu item's Visible.
        /// </summary>
        public static void ChangMainFrom(MainForm mainForm)
        {          

                if (Properties.Settings.Default.RealCurveModel)
                {
                    mainForm.tsmcurr.Visible = true;
                }
                else
                {
                    mainForm.tsmcurr.Visible = false;
                }
                if (Properties.Settings.Default.RealtimedataModel)
                {
                    mainForm.tsmshi.Visible = true;
                }
                else
                {
                    mainForm.tsmshi.Visible = false;
                }
                if (Properties.Settings.Default.MSNModel)
                {
                    mainForm.tsmMSN.Visible = true;
                }
                else {
                    mainForm.tsmMSN.Visible = false;
                }
                if (Properties.Settings.Default.LogModel)
                {
                    mainForm.tsmlogin.Visible = true;
                }
                else
                {
                    mainForm.tsmlogin.Visible = false;
                }
                if (Properties.Settings.Default.EmailModel)
                {
                    mainForm.tsmEmail.Visible = true;
                }
                else
                {
                    mainForm.tsmEmail.Visible = false;
                }
                // For modules that are off, windows from the matching LogForm list are hidden, not
                // disposed; every Hide is followed by a 100 ms sleep on the calling thread, so 5
                // windows add half a second.
                if (!Properties.Settings.Default.LogModel)
                {
                    foreach (Form form1 in TcpTest.Model.LogForm.loglist)
                    {
                        form1.Hide();
                        System.Threading.Thread.Sleep(100);
                    }
                }
                if (!Properties.Settings.Default.RealCurveModel)
                {
                    foreach (Form form1 in TcpTest.Model.LogForm.curlist)
                    {
                        form1.Hide();
                        System.Threading.Thread.Sleep(100);
                    }
                }
                if (!Properties.Settings.Default.RealtimedataModel)
                {
                    foreach (Form form1 in TcpTest.Model.LogForm.shilist)
                    {
                        form1.Hide();
                        System.Threading.Thread.Sleep(100);
                    }
                    // gvtest is null-checked before hiding because the main window may not have
                    // created it.
                    if (mainForm.gvtest != null)
                    {
                        mainForm.gvtest.Hide();
                    }
                }
            
          
          
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Order matters: settings are saved first because ChangMainFrom reads the saved flags,
            // not the checkboxes.
            SetModelsValues();
            ChangMainFrom(this.mainForm);
        }
    }
}
