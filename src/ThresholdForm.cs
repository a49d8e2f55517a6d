using System.Windows.Forms;

namespace ObdaNor
{
    /// <summary>
    /// The sensitivity dialog. SP3 wires Load, FormClosing, ThresholdtrackBar.ValueChanged and
    /// btn_Threshold_Exit.Click itself (SP3.14.cs:341-344).
    /// </summary>
    public partial class ThresholdForm : Form
    {
        public ThresholdForm()
        {
            InitializeComponent();
        }
    }
}
