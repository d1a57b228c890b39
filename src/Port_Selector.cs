/*
 * A dialog that fills a list with the serial port names from SerialPort.GetPortNames when it
 * loads. Choosing a list entry, or typing a name and pressing OK, stores it in selected_port and
 * closes the form. The caller reads selected_port after the dialog closes.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    [DesignerGenerated()]
    public class Port_Selector : RelocalizableForm
    {
        /// <summary>
        /// Stays null if the form closes without a choice; the OK path can store an empty string.
        /// </summary>
        public string selected_port;

        internal ListBox lb_coms;
        internal Label l_choose;
        internal TextBox tb_port;
        internal Button Button1;
        internal GroupBox GroupBox1;

        public Port_Selector()
        {
            InitializeComponent();
        }

        private void Lb_coms_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Closes on the first selection change, so a single click picks the port.
            selected_port = lb_coms.SelectedItem.ToString();
            Close();
        }

        private void Port_Selector_Load(System.Object sender, System.EventArgs e)
        {
            foreach (var item in SerialPort.GetPortNames())
            {
                _ = lb_coms.Items.Add(item);
            }
        }

        /// <summary>
        /// Overwrites the placeholder texts that InitializeComponent sets on the form and l_choose.
        /// </summary>
        protected override void Relocalize()
        {
            Text = L10n.L("Port Selector");
            l_choose.Text = L10n.L("port_selector_info");
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            selected_port = tb_port.Text;
            Close();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            lb_coms = new ListBox();
            l_choose = new Label();
            tb_port = new TextBox();
            Button1 = new Button();
            GroupBox1 = new GroupBox();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            //
            // lb_coms
            //
            lb_coms.FormattingEnabled = true;
            lb_coms.ItemHeight = 20;
            lb_coms.Location = new Point(12, 72);
            lb_coms.Name = "lb_coms";
            lb_coms.Size = new Size(241, 224);
            lb_coms.TabIndex = 0;
            lb_coms.SelectedIndexChanged += new EventHandler(Lb_coms_SelectedIndexChanged);
            //
            // l_choose
            //
            l_choose.Location = new Point(12, 9);
            l_choose.Name = "l_choose";
            l_choose.Size = new Size(241, 60);
            l_choose.TabIndex = 1;
            l_choose.Text = "Label1";
            //
            // tb_port
            //
            tb_port.Location = new Point(28, 25);
            tb_port.Name = "tb_port";
            tb_port.Size = new Size(111, 26);
            tb_port.TabIndex = 2;
            //
            // Button1
            //
            Button1.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            Button1.Location = new Point(159, 21);
            Button1.Name = "Button1";
            Button1.Size = new Size(75, 34);
            Button1.TabIndex = 3;
            Button1.Text = "OK";
            Button1.UseVisualStyleBackColor = true;
            Button1.Click += new EventHandler(Button1_Click);
            //
            // GroupBox1
            //
            GroupBox1.Controls.Add(Button1);
            GroupBox1.Controls.Add(tb_port);
            GroupBox1.Location = new Point(12, 302);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(240, 68);
            GroupBox1.TabIndex = 4;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Use a custom port";
            //
            // Port_Selector
            //
            AutoScaleDimensions = new SizeF(9f, 20f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(265, 382);
            Controls.Add(GroupBox1);
            Controls.Add(l_choose);
            Controls.Add(lb_coms);
            Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 5, 4, 5);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Port_Selector";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Port_Selector";
            Load += new EventHandler(Port_Selector_Load);
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
