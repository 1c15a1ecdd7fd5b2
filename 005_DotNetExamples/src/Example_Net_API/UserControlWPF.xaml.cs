/*
 * WPF panel from XAML whose controls the WPF palette's Apply handler reads.
 */
using System.Windows;
using System.Windows.Controls;

namespace Example_Net_API
{
    public partial class UserControlWPF : UserControl
    {
        public UserControlWPF()
        {
            InitializeComponent();
        }
    }
}
