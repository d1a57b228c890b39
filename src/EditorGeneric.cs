/*
 * The base for all variable editors: it holds the bound variable in current_var, which subclasses
 * read and extend through the DataSource setter, and it colours itself with the selection colour
 * when it loads.
 */
using System;
using System.Windows.Forms;

namespace DranoZa
{
    public class EditorGeneric : RelocalizableUserControl
    {
        public EditorGeneric()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False by default. Subclasses may override it.
        /// </summary>
        internal virtual bool LargeControl
        {
            get
            {
                return false;
            }
        }

        internal virtual Dt DataSource
        {
            set
            {
                current_var = value;
            }
        }

        protected Dt current_var;
        /// <summary>
        /// Public and starts empty. Nothing here reads it.
        /// </summary>
        public string strRange = "";

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EditorGeneric
            // 
            this.Name = "EditorGeneric";
            this.Load += new System.EventHandler(this.EditorGeneric_Load);
            this.ResumeLayout(false);
        }

        private void EditorGeneric_Load(object sender, EventArgs e)
        {
            this.BackColor = G.ColorItemSelected;
        }
    }
}
