/*
 * Eight button-style checkboxes, placed side by side by the designer half.
 */
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    public partial class zi100sim : UserControl
    {
        public zi100sim()
        {
            InitializeComponent();
        }
    }
}
