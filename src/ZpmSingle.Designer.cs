using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;



namespace DranoZa
{
	[DesignerGenerated()]
	public class ZpmSingle : RelocalizableUserControl
	{
		internal ZpmListView zpm;

		public ZpmSingle()
		{
			InitializeComponent();
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			zpm = new ZpmListView();
			SuspendLayout();
			// 
			// zpm
			// 
			zpm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			zpm.FullRowSelect = true;
			zpm.GridLines = true;
			zpm.Location = new Point(3, 3);
			zpm.Name = "zpm";
			zpm.Size = new Size(835, 456);
			zpm.TabIndex = 8;
			zpm.UseCompatibleStateImageBehavior = false;
			zpm.View = View.Details;
			// 
			// ZpmSingle
			// 
			AutoScaleDimensions = new SizeF(9F, 20F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			Controls.Add(zpm);
			Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Margin = new Padding(4, 5, 4, 5);
			Name = "zpmCombined";
			Size = new Size(841, 462);
			ResumeLayout(false);
		}
	}
}
