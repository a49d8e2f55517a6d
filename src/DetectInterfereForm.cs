using System;
using System.Windows.Forms;

namespace ObdaNor
{
    /// <summary>
    /// A short notice box. SP3 sets timer1.Interval and the text of Label_Warning, then calls
    /// ShowDialog; the box closes itself on the first tick.
    /// </summary>
    public partial class DetectInterfereForm : Form
    {
        public DetectInterfereForm()
        {
            InitializeComponent();
        }

        private void DetectInterfereForm_Shown(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            this.Close();
        }
    }
}
