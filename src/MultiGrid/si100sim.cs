/*
 * Four button-style checkboxes, placed side by side by the designer half.
 */
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
    public partial class si100sim : UserControl
    {
        public si100sim()
        {
            InitializeComponent();
        }
    }
}
