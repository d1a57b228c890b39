using System.ComponentModel;
using System.Windows.Forms;

namespace DranoZa
{
    public partial class Si100UI : MmConfig
    {
        /// <summary>
        /// InitializeComponent creates the controls that ConfigUpdated, Apply and Relocalize later
        /// use.
        /// </summary>
        public Si100UI()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }


    }
}
