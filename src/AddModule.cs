/*
 * Discovers one unconfigured module through the central's Zi100 and registers it by serial number
 * at a chosen address. Load subscribes to the central's EventLoaded and FormClosing unsubscribes.
 * Both buttons only start a request: DiscoverModule and AddModuleSn report back later as DISCOVER
 * and MODULE_ADD events in ZiEvent. A successful discovery fills in the lowest free address and
 * enables Add, which sends the serial stored in zi.discovery_info.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// Adds one new module: the central discovers a module that has no address yet, and it is
    /// registered at an address the node map leaves free (changeable before Add).
    /// </summary>
    public class AddModule : RelocalizableForm
    {
        /// <summary>
        /// Set on Load and cleared on close, so the handlers below are only valid while the form is
        /// open.
        /// </summary>
        private Zi100 zi;
        internal Label Label1;
        internal Button bDiscover;
        internal Label l_found;
        internal Label l_address;
        internal NumericUpDown n_address;
        internal Button bAdd;
        internal Label lStatus;

        public AddModule()
        {
            InitializeComponent();
        }

        protected override void Relocalize()
        {
            Text = L10n.L("Add Module");
            Label1.Text = L10n.L("Connect one unconfigured module, then discover it.");
            bDiscover.Text = L10n.L("Discover");
            l_address.Text = L10n.L("Address");
            bAdd.Text = L10n.L("Add");
        }

        private void AddModule_Load(object sender, EventArgs e)
        {
            zi = G.UC_P_MSHEV.zi;
            zi.EventLoaded += ZiEvent;
        }

        private void AddModule_FormClosing(object sender, FormClosingEventArgs e)
        {
            zi.EventLoaded -= ZiEvent;
            zi = null;
        }

        private void ZiEvent(MshevModule sender, MshevEvent e)
        {
            switch (e.code)
            {
                case MshevEvent.Update.DISCOVER:
                    bDiscover.Enabled = true;
                    if (!e.result)
                    {
                        lStatus.Text = L10n.L("Not found!");
                        return;
                    }
                    l_found.Text = MshevModule.DecodeType(zi.discovery_info) + " " + MshevModule.DecodeVersion(zi.discovery_info) + ", " + L10n.L("SN") + " " + Misc.Serial2text(zi.discovery_info.serial);
                    // For example, with nodemap[0] and nodemap[1] set and nodemap[2] clear, 2 is
                    // proposed. The user may still change it before Add.
                    n_address.Value = FreeAddress();
                    bAdd.Enabled = true;
                    lStatus.Text = L10n.L("Found!");
                    break;
                case MshevEvent.Update.MODULE_ADD:
                    if (e.result)
                    {
                        lStatus.Text = L10n.L("Registered!") + " " + L10n.L("Address") + " " + zi.added_module_address.ToString();
                    }
                    else
                    {
                        lStatus.Text = L10n.L("Registration failed");
                        // Add is enabled again so a failed registration can be retried with the
                        // same discovered serial. After a success, Add stays disabled.
                        bAdd.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// The lowest address not set in the central's node map, or 0 when all are taken.
        /// </summary>
        private int FreeAddress()
        {
            // The scan runs over 0 to 127, the same range as n_address, so any address it returns
            // fits the field and the byte cast in BAdd_Click.
            for (int i = 0; i <= 127; i++)
            {
                if (!zi.nodemap[i])
                    return i;
            }
            return 0;
        }

        private void BDiscover_Click(object sender, EventArgs e)
        {
            // Add stays off until a new DISCOVER succeeds, so a failed search cannot register the
            // previous module's serial.
            bDiscover.Enabled = false;
            bAdd.Enabled = false;
            l_found.Text = "";
            lStatus.Text = L10n.L("Searching") + "...";
            zi.DiscoverModule();
        }

        private void BAdd_Click(object sender, EventArgs e)
        {
            bAdd.Enabled = false;
            lStatus.Text = L10n.L("Registering") + "...";
            zi.AddModuleSn(zi.discovery_info.serial, (byte)n_address.Value);
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Label1 = new Label();
            bDiscover = new Button();
            l_found = new Label();
            l_address = new Label();
            n_address = new NumericUpDown();
            bAdd = new Button();
            lStatus = new Label();
            ((System.ComponentModel.ISupportInitialize)n_address).BeginInit();
            SuspendLayout();
            //
            // Label1
            //
            Label1.Location = new Point(9, 9);
            Label1.Name = "Label1";
            Label1.Size = new Size(246, 43);
            Label1.TabIndex = 0;
            Label1.Text = "Schließen Sie ein nicht konfiguriertes Modul an.";
            //
            // bDiscover
            //
            bDiscover.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bDiscover.BackColor = Color.Red;
            bDiscover.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            bDiscover.ForeColor = Color.White;
            bDiscover.Location = new Point(262, 9);
            bDiscover.Name = "bDiscover";
            bDiscover.Size = new Size(126, 43);
            bDiscover.TabIndex = 1;
            bDiscover.Text = "Discover";
            bDiscover.UseVisualStyleBackColor = false;
            bDiscover.Click += BDiscover_Click;
            //
            // l_found
            //
            l_found.BorderStyle = BorderStyle.Fixed3D;
            l_found.Location = new Point(12, 64);
            l_found.Name = "l_found";
            l_found.Size = new Size(376, 28);
            l_found.TabIndex = 2;
            l_found.TextAlign = ContentAlignment.MiddleLeft;
            //
            // l_address
            //
            l_address.Location = new Point(9, 104);
            l_address.Name = "l_address";
            l_address.Size = new Size(120, 26);
            l_address.TabIndex = 3;
            l_address.Text = "Address";
            l_address.TextAlign = ContentAlignment.MiddleLeft;
            //
            // n_address
            //
            n_address.Location = new Point(135, 104);
            n_address.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            n_address.Name = "n_address";
            n_address.Size = new Size(80, 22);
            n_address.TabIndex = 4;
            //
            // bAdd
            //
            bAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bAdd.BackColor = Color.Red;
            bAdd.Enabled = false;
            bAdd.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            bAdd.ForeColor = Color.White;
            bAdd.Location = new Point(262, 140);
            bAdd.Name = "bAdd";
            bAdd.Size = new Size(126, 43);
            bAdd.TabIndex = 5;
            bAdd.Text = "Add";
            bAdd.UseVisualStyleBackColor = false;
            bAdd.Click += BAdd_Click;
            //
            // lStatus
            //
            lStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lStatus.Location = new Point(9, 150);
            lStatus.Name = "lStatus";
            lStatus.Size = new Size(246, 26);
            lStatus.TabIndex = 6;
            lStatus.TextAlign = ContentAlignment.MiddleLeft;
            //
            // add_module
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(401, 196);
            Controls.Add(Label1);
            Controls.Add(bDiscover);
            Controls.Add(l_found);
            Controls.Add(l_address);
            Controls.Add(n_address);
            Controls.Add(bAdd);
            Controls.Add(lStatus);
            Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "add_module";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Module";
            FormClosing += AddModule_FormClosing;
            Load += AddModule_Load;
            ((System.ComponentModel.ISupportInitialize)n_address).EndInit();
            ResumeLayout(false);
        }
    }
}
