using System.Windows.Forms;

namespace ObdaNor
{
    /// <summary>
    /// The type of SP3's MaskCalibrationForm field; SP3 only stops its zerodeta_timer.
    /// </summary>
    public partial class MaskCalibrationForm : Form
    {
        public MaskCalibrationForm()
        {
            InitializeComponent();
        }
    }
}
