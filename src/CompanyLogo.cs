/*
 * Header strip that draws a background image with a logo picture anchored top-right; clicks on the
 * picture are raised again as clicks on the control itself.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa;

[DesignerGenerated()]
public class CompanyLogo : UserControl
{
    internal PictureBox pLogo;

    private void PLogo_Click(object sender, EventArgs e)
    {
        this.OnClick(e);
    }

    public CompanyLogo() : base()
    {
        InitializeComponent();
    }

    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        pLogo = new PictureBox();
        ((ISupportInitialize)pLogo).BeginInit();
        SuspendLayout();
        // 
        // pLogo
        // 
        pLogo.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        pLogo.BackColor = Color.Transparent;
        pLogo.Image = Resources.header_logo;
        pLogo.Location = new Point(487, 10);
        pLogo.Name = "pLogo";
        pLogo.Size = new Size(267, 103);
        pLogo.SizeMode = PictureBoxSizeMode.CenterImage;
        pLogo.TabIndex = 1;
        pLogo.TabStop = false;
        this.pLogo.Click += new System.EventHandler(PLogo_Click);

        // CompanyLogo
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.FromArgb(227, 0, 27);
        this.BackgroundImage = Resources.header_left;
        this.BackgroundImageLayout = ImageLayout.None;
        Controls.Add(pLogo);
        Name = "CompanyLogo";
        Size = new Size(761, 115);
        ((ISupportInitialize)pLogo).EndInit();
        ResumeLayout(false);
    }
}
