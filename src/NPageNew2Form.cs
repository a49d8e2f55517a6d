using System.Windows.Forms;

namespace ObdaNor
{
    public partial class NPageNew2Form : Form
    {
        public NPageNew2Form()
        {
            InitializeComponent();
        }
    }
}
