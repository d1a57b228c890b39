/*
 * Two-list picker: the right button copies the selected source row into the assigned grid at
 * position 0, and the left button removes the selected assigned row. A source row that has been
 * copied is marked with FlOverline; the mark blocks a second copy and is cleared when its copy is
 * removed. The two selection handlers clear the other grid's selection, so at most one grid has a
 * selected row and each button acts only on its own side.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa;

[DesignerGenerated()]
public class ItemsSelector : RelocalizableUserControl
{
    internal MultiGrid.RootGrid gAssigned;
    internal MultiGrid.RootGrid gSource;
    internal RedButton bLeft;
    internal RedButton bRight;
    internal Label lConfigured;
    internal Label lAvailable;

    protected override void Relocalize()
    {
        lAvailable.Text = L10n.L("available modules");
        lConfigured.Text = L10n.L("assigned modules");
    }

    private void BRight_Click(object sender, EventArgs e)
    {
        if (gSource.SelectedRow == null)
            return;

        MultiGrid.SelectorItem source = (MultiGrid.SelectorItem)gSource.SelectedRow;
        if (source.FlOverline)
            return;

        MultiGrid.SelectorItem new_si = new MultiGrid.SelectorItem(source);
        gAssigned.Add(new_si, 0);
        gAssigned.MakeRowVisible(new_si);
        // The mark is set only after the copy is added; BLeft_Click clears it through the copy's
        // origin, so the source row can then be assigned again.
        source.FlOverline = true;
    }

    private void BLeft_Click(object sender, EventArgs e)
    {
        if (gAssigned.SelectedRow == null)
            return;

        MultiGrid.SelectorItem assigned = (MultiGrid.SelectorItem)gAssigned.SelectedRow;
        assigned.origin.FlOverline = false;
        assigned.Remove();
    }

    private void OnSourceSelectionChanged(bool flImperative)
    {
        if (gSource.SelectedRow != null)
            gAssigned.SelectedRow = null;
    }

    private void OnDestSelectionChanged(bool flImperative)
    {
        if (gAssigned.SelectedRow != null)
            gSource.SelectedRow = null;
    }

    public void Clear()
    {
        gSource.Clear();
        gAssigned.Clear();
    }

    public ItemsSelector() : base()
    {
        InitializeComponent();
    }

    [DebuggerNonUserCode()]
    private void InitializeComponent()
    {
        gAssigned = new MultiGrid.RootGrid();
        gSource = new MultiGrid.RootGrid();
        bLeft = new RedButton();
        bRight = new RedButton();
        lConfigured = new Label();
        lAvailable = new Label();
        SuspendLayout();
        // 
        // gAssigned
        // 
        gAssigned.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        gAssigned.AutoScroll = true;
        gAssigned.BackColor = SystemColors.Control;
        gAssigned.BorderStyle = BorderStyle.FixedSingle;
        gAssigned.Location = new Point(264, 28);
        gAssigned.Name = "gAssigned";
        gAssigned.Selected = false;
        gAssigned.Size = new Size(209, 119);
        gAssigned.TabIndex = 20;
        this.gAssigned.SelectionChanged += new MultiGrid.Grid.SelectionChangedEventHandler(this.OnDestSelectionChanged);

        // gSource
        // 
        gSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        gSource.AutoScroll = true;
        gSource.BackColor = SystemColors.Control;
        gSource.BorderStyle = BorderStyle.FixedSingle;
        gSource.Location = new Point(3, 28);
        gSource.Name = "gSource";
        gSource.Selected = false;
        gSource.Size = new Size(209, 119);
        gSource.TabIndex = 19;
        this.gSource.SelectionChanged += new MultiGrid.Grid.SelectionChangedEventHandler(this.OnSourceSelectionChanged);

        // bLeft
        // 
        bLeft.BackColor = Color.Red;
        bLeft.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        bLeft.ForeColor = Color.White;
        bLeft.Location = new Point(223, 70);
        bLeft.Name = "bLeft";
        bLeft.Size = new Size(35, 36);
        bLeft.TabIndex = 18;
        bLeft.Text = "←";
        bLeft.UseVisualStyleBackColor = false;
        this.bLeft.Click += new System.EventHandler(this.BLeft_Click);

        // bRight
        // 
        bRight.BackColor = Color.Red;
        bRight.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        bRight.ForeColor = Color.White;
        bRight.Location = new Point(223, 28);
        bRight.Name = "bRight";
        bRight.Size = new Size(35, 36);
        bRight.TabIndex = 17;
        bRight.Text = "→";
        bRight.UseVisualStyleBackColor = false;
        this.bRight.Click += new System.EventHandler(this.BRight_Click);

        // lConfigured
        // 
        lConfigured.AutoSize = true;
        lConfigured.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lConfigured.Location = new Point(260, 2);
        lConfigured.Name = "lConfigured";
        lConfigured.Size = new Size(84, 20);
        lConfigured.TabIndex = 16;
        lConfigured.Text = "configured";

        // lAvailable
        // 
        lAvailable.AutoSize = true;
        lAvailable.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lAvailable.Location = new Point(3, 2);
        lAvailable.Name = "lAvailable";
        lAvailable.Size = new Size(70, 20);
        lAvailable.TabIndex = 15;
        lAvailable.Text = "available";

        // ItemsSelector
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(gAssigned);
        Controls.Add(gSource);
        Controls.Add(bLeft);
        Controls.Add(bRight);
        Controls.Add(lConfigured);
        Controls.Add(lAvailable);
        Name = "ItemsSelector";
        Size = new Size(478, 152);
        ResumeLayout(false);
        PerformLayout();
    }
}
