/*
 * A user control with a port drop-down and a status label whose text and colour follow the port
 * and mode of PortController.Default. The constructor hooks UpdateStatus to both controller events
 * and hooks a 100 ms timer to DotTick, which advances a counter that GetDots turns into a moving
 * row of dots while detecting. Initialize has to be called to start that timer and fill the
 * drop-down. Picking an entry passes its index to SwitchIndex, and UpdateStatus enables the
 * drop-down only while a port exists and the mode is DISCONNECTED.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;


namespace DranoZa
{
    [DesignerGenerated()]
    public class PortStatus : UserControl
    {
        /// <summary>
        /// Tick counter that GetDots reads; it wraps from 255 back to 0.
        /// </summary>
        byte nr = 0;
        int cur_idx = 0;

        internal ComboBox cb_portSelect;
        internal Label l_status;

        readonly Timer dot_timer = new Timer() { Interval = 100 };

        public PortStatus()
        {
            PortController.Default.PortEvent += UpdateStatus;
            PortController.Default.DeviceEvent += UpdateStatus;
            dot_timer.Tick += new EventHandler(DotTick);


            InitializeComponent();
        }

        void DotTick(Object sender, EventArgs args)
        {//called by a timer, you know it!
            //check if a device is selected
            if (PortController.Default.Port == null)
            {
                // With no port the counter stays frozen and the label is not touched.
                return;
            }

            // Written out by hand so the byte wraps to 0 instead of overflowing.
            if (nr == 255) nr = 0;
            else nr = (byte)(nr + 1);

            //only needs repainting when changing the dot-text
            if (PortController.Default.CurrentMode == PortController.DeviceMode.DETECTING)
                l_status.Text = GetText();
        }
        /// <summary>
        /// The dot count is nr modulo the six-character pattern, giving 0 to 5 dots; nr = 13 gives
        /// 13 % 6 = 1, so ".".
        /// </summary>
        string GetDots()
        {
            if (PortController.Default.Port == null)
                return "";

            if (PortController.Default.CurrentMode != PortController.DeviceMode.DETECTING)
                return "";

            string pattern = "......";
            int dotCount = nr % pattern.Length;

            return pattern.Substring(0, dotCount);
        }
        /// <summary>
        /// Any mode outside the four listed cases, a null port or a status other than SL_OK all
        /// fall through to the "no adapter" text.
        /// </summary>
        string GetText()
        {
            if (PortController.Default.Port != null && PortController.Default.Port.Status == PortController.PortStatus.SL_OK)
            {
                switch (PortController.Default.CurrentMode)
                {
                    case PortController.DeviceMode.CONNECTED:
                        return L10n.L("connected");
                    case PortController.DeviceMode.DETECTING:
                        return L10n.L("detecting") + " " + GetDots();
                    case PortController.DeviceMode.CONNECTING:
                        return L10n.L("connecting");
                    case PortController.DeviceMode.DISCONNECTED:
                        return PortController.Default.Port.ActiveAdapterName() + " " + L10n.L("ready");
                }
            }

            return L10n.L("no adapter");
        }

        /// <summary>
        /// Salmon is the fallback here and also the label's initial colour in InitializeComponent,
        /// so an unusable port keeps the look the control starts with.
        /// </summary>
        Color GetColor()
        {
            if (PortController.Default.Port != null && PortController.Default.Port.Status == PortController.PortStatus.SL_OK)
            {
                switch (PortController.Default.CurrentMode)
                {
                    case PortController.DeviceMode.CONNECTED:
                        return Color.Lime;
                    case PortController.DeviceMode.DETECTING:
                        return Color.Orange;
                    case PortController.DeviceMode.CONNECTING:
                        return Color.Yellow;
                    case PortController.DeviceMode.DISCONNECTED:
                        // A UNIVERSAL adapter that is disconnected shows orange, the same colour as
                        // detecting.
                        if (PortController.Default.Port.ActiveAdapter == PortController.ADAPTER_TYPE.UNIVERSAL)
                            return Color.Orange;
                        else return Color.CornflowerBlue;
                    default:
                        break;
                }
            }

            return Color.Salmon;
        }

        public void UpdateStatus(Object sender, EventArgs args)
        {//since this is a event, its not invoking the correct thread!
            // All three controls are updated inside the one action passed to Misc.InvokeAction0.
            Misc.InvokeAction0(() =>
            {
                l_status.Text = GetText();
                l_status.BackColor = GetColor();
                // Changing port is allowed only while disconnected, so the selection can't change
                // in the middle of connecting or detecting.
                cb_portSelect.Enabled = PortController.Default.Port != null &&
                                        PortController.Default.CurrentMode == PortController.DeviceMode.DISCONNECTED;
            }, false);
        }

        internal void Initialize()
        {
            dot_timer.Start();

            // Drop-down entries keep the order of available_ports, so a selected index maps
            // straight to SwitchIndex.
            foreach (Port_Basic port in PortController.Default.available_ports)
            {
                _ = cb_portSelect.Items.Add(port.DriverName);
            }

            if (PortController.Default.available_ports.Count > 0)
            {
                // Setting the index fires Cb_status_SelectedIndexChanged, so the first port is
                // switched to here; with no ports nothing is selected and SwitchIndex is not
                // called.
                cb_portSelect.SelectedIndex = 0;
            }
        }

        private void Cb_status_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            cur_idx = cb_portSelect.SelectedIndex;
            PortController.Default.SwitchIndex(cur_idx);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            l_status = new Label();
            cb_portSelect = new ComboBox();
            SuspendLayout();
            //
            // l_status
            //
            l_status.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            l_status.BackColor = Color.Salmon;
            l_status.BorderStyle = BorderStyle.Fixed3D;
            l_status.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            l_status.Location = new Point(2, 27);
            l_status.Name = "l_status";
            l_status.Size = new Size(149, 20);
            l_status.TabIndex = 1;
            l_status.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cb_portSelect
            //
            cb_portSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cb_portSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_portSelect.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            cb_portSelect.FormattingEnabled = true;
            cb_portSelect.Location = new Point(1, 1);
            cb_portSelect.Name = "cb_portSelect";
            cb_portSelect.Size = new Size(150, 24);
            cb_portSelect.TabIndex = 0;
            cb_portSelect.SelectedIndexChanged += new EventHandler(Cb_status_SelectedIndexChanged);
            //
            // PortStatus
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(l_status);
            Controls.Add(cb_portSelect);
            Name = "PortStatus";
            Size = new Size(152, 48);
            ResumeLayout(false);
        }
    }
}
