/*
 * Four button-style checkboxes, placed side by side by the designer half.
 */
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    public partial class mr120sim : UserControl
    {
        public mr120sim()
        {
            InitializeComponent();
        }
    }
}
