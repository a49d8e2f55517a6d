using System.Windows.Forms;

namespace ObdaNor
{
    public partial class NPageNew1Form : Form
    {
        public NPageNew1Form()
        {
            InitializeComponent();
        }
    }
}
