using System.Windows.Forms;

namespace ObdaNor
{
    public partial class NPageTwoForm : Form
    {
        public NPageTwoForm()
        {
            InitializeComponent();
        }
    }
}
