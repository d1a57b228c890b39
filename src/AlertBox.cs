/*
 * Shows a message in a read-only, borderless, scrollable text box on a fixed, always-on-top dialog
 * whose single OK button closes it. Callers set the text through Write, which returns at once, or
 * WriteModal, which blocks until the dialog is closed. The message field is copied into the text
 * box only when the form loads.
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
public class AlertBox : RelocalizableForm
{
    public string message;
    private IContainer components;
    internal Button Button1;
    internal TextBox l_message;

    protected override void Relocalize()
    {
        Text = Misc.GetAppName();
    }

    public static void Write(string s)
    {
        new AlertBox()
        {
            message = s
        }.Show();
    }

    public static void WriteModal(string s)
    {
        new AlertBox()
        {
            message = s
        }.ShowDialog();
    }

    private void Button1_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void AlertBox_Load(object sender, EventArgs e)
    {
        // The copy happens on Load, so changing message after the form is shown does not change
        // the displayed text.
        l_message.Text = message;
    }

    public AlertBox() : base()
    {
        InitializeComponent();
    }

    [DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        Button1 = new Button();
        l_message = new TextBox();
        SuspendLayout();
        // 
        // Button1
        // 
        Button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        Button1.BackColor = Color.Red;
        Button1.BackgroundImageLayout = ImageLayout.Center;
        Button1.Font = new Font("Microsoft Sans Serif", 16f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        Button1.ForeColor = Color.White;
        Button1.Location = new Point(412, 223);
        Button1.Name = "Button1";
        Button1.Size = new Size(70, 40);
        Button1.TabIndex = 34;
        Button1.Text = "OK";
        Button1.UseVisualStyleBackColor = false;
        this.Button1.Click += new System.EventHandler(this.Button1_Click);

        // 
        // l_message
        // 
        l_message.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) 
                    | AnchorStyles.Left) 
                    | AnchorStyles.Right);
        l_message.BorderStyle = BorderStyle.None;
        l_message.CausesValidation = false;
        l_message.Location = new Point(12, 9);
        l_message.Multiline = true;
        l_message.Name = "l_message";
        l_message.ReadOnly = true;
        l_message.ScrollBars = ScrollBars.Vertical;
        l_message.Size = new Size(470, 206);
        l_message.TabIndex = 35;
        l_message.Text = "Label1";
        l_message.TextAlign = HorizontalAlignment.Center;

        // AlertBox
        // 
        AutoScaleDimensions = new SizeF(9f, 20f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(494, 275);
        Controls.Add(l_message);
        this.Controls.Add(this.Button1);
        Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Margin = new Padding(4, 5, 4, 5);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AlertBox";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "DranoZa";
        TopMost = true;
        this.Load += new System.EventHandler(this.AlertBox_Load);
        ResumeLayout(false);
        PerformLayout();
    }
}
