/*
 * WinForms panel whose designer-built controls the Forms palette reads and updates.
 */
using System.Windows.Forms;

namespace Example_Net_API
{
    public partial class UserControlForm : UserControl
    {
        public UserControlForm()
        {
            InitializeComponent();
        }
    }
}
