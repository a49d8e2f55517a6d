/*
 * Defines a form whose constructor builds the designer layout, one public button.
 */
using System.Windows.Forms;

namespace ObdaNor
{
    public partial class RMHotKeyForm : Form
    {
        public RMHotKeyForm()
        {
            InitializeComponent();
        }
    }
}
