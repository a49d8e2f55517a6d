using System.Windows.Forms;

namespace ObdaNor
{
    /// <summary>
    /// The sensitivity dialog. SP3 wires Load, FormClosing, ThresholdtrackBar.ValueChanged and
    /// btn_Threshold_Exit.Click itself.
    /// </summary>
    public partial class ThresholdForm : Form
    {
        public ThresholdForm()
        {
            InitializeComponent();
        }
    }
}
