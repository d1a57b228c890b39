/*
 * Shows a read-only, scrollable multiline text box; AddText either replaces the whole text or
 * appends a new line below it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa.MultiGrid
{
	public class GridMonitor: VarBase
	{
		internal TextBox TextBox1;

		protected string _value;
		protected string _note;

		// il monitor non necessita di controlli di input
		// la visualizzazione è gestita da textbox
		public GridMonitor(Dt _var)
			: base(_var)

		{
			Height = 80;
			InitializeComponent();
		}

		internal void AddText(string line, bool cls)
		{
			// With cls set, the text is replaced, so the initial "Waiting for data..." placeholder
			// disappears on the first clearing call.
			if (cls)
			{
				this.TextBox1.Text = line;
				return;
			}
			this.TextBox1.AppendText("\r\n" + line);
		}

		private void InitializeComponent()
		{
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// TextBox1
			// 
			this.TextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TextBox1.Location = new System.Drawing.Point(0, 0);
			this.TextBox1.Multiline = true;
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.ReadOnly = true;
			this.TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.TextBox1.Size = new System.Drawing.Size(281, 150);
			this.TextBox1.TabIndex = 0;
			this.TextBox1.Text = "Waiting for data...";
			// 
			// GridMonitor
			// 
			this.Controls.Add(this.TextBox1);
			this.Name = "GridMonitor";
			this.Size = new System.Drawing.Size(281, 150);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
