/*
 * Finds modules on the bus by bisecting the full 32-bit serial-number range and lists each one
 * found. B_discover_Click seeds the queue lop with one interval and calls ContinueScan.
 * ContinueScan takes the head interval into lastl/lasth and sends a SCAN for it. Its reply
 * callback either splits the interval, sends a DISCOVER for a single serial, or counts the
 * interval as empty, and then calls ContinueScan again. GotDiscover adds one list row per DISCOVER
 * reply, and selecting a row hands that device to DeviceManager1. Clearing fl_searching stops the
 * chain at the next reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace DranoZa
{
	[DesignerGenerated()]
	public class Scanner : RelocalizableForm
	{
		public Scanner()
		{
			InitializeComponent();
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.bDiscover = new System.Windows.Forms.Button();
            this.gb_scanner = new System.Windows.Forms.GroupBox();
            this.lv_found = new System.Windows.Forms.ListView();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbRegistered = new System.Windows.Forms.RadioButton();
            this.rbUnreg = new System.Windows.Forms.RadioButton();
            this.lStatus = new System.Windows.Forms.Label();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.DeviceManager1 = new DranoZa.DeviceManager();
            this.gb_devmanager = new System.Windows.Forms.GroupBox();
            this.gb_scanner.SuspendLayout();
            this.gb_devmanager.SuspendLayout();
            this.SuspendLayout();
            // 
            // bDiscover
            // 
            this.bDiscover.BackColor = System.Drawing.Color.Red;
            this.bDiscover.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDiscover.ForeColor = System.Drawing.Color.White;
            this.bDiscover.Location = new System.Drawing.Point(328, 64);
            this.bDiscover.Margin = new System.Windows.Forms.Padding(4);
            this.bDiscover.Name = "bDiscover";
            this.bDiscover.Size = new System.Drawing.Size(126, 43);
            this.bDiscover.TabIndex = 20;
            this.bDiscover.Text = "Discover";
            this.bDiscover.UseVisualStyleBackColor = false;
            this.bDiscover.Click += new System.EventHandler(this.B_discover_Click);
            // 
            // gb_scanner
            // 
            this.gb_scanner.Controls.Add(this.lv_found);
            this.gb_scanner.Controls.Add(this.rbAll);
            this.gb_scanner.Controls.Add(this.rbRegistered);
            this.gb_scanner.Controls.Add(this.rbUnreg);
            this.gb_scanner.Controls.Add(this.lStatus);
            this.gb_scanner.Controls.Add(this.pBar);
            this.gb_scanner.Controls.Add(this.bDiscover);
            this.gb_scanner.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_scanner.Location = new System.Drawing.Point(12, 12);
            this.gb_scanner.Name = "gb_scanner";
            this.gb_scanner.Size = new System.Drawing.Size(467, 356);
            this.gb_scanner.TabIndex = 29;
            this.gb_scanner.TabStop = false;
            this.gb_scanner.Text = "Bus-Scanner";
            // 
            // lv_found
            // 
            this.lv_found.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lv_found.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader2,
            this.ColumnHeader1,
            this.ColumnHeader4});
            this.lv_found.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lv_found.FullRowSelect = true;
            this.lv_found.HideSelection = false;
            this.lv_found.Location = new System.Drawing.Point(6, 168);
            this.lv_found.MultiSelect = false;
            this.lv_found.Name = "lv_found";
            this.lv_found.ShowGroups = false;
            this.lv_found.Size = new System.Drawing.Size(452, 182);
            this.lv_found.TabIndex = 23;
            this.lv_found.UseCompatibleStateImageBehavior = false;
            this.lv_found.View = System.Windows.Forms.View.Details;
            this.lv_found.SelectedIndexChanged += new System.EventHandler(this.Lv_found_SelectedIndexChanged);
            this.lv_found.Resize += new System.EventHandler(this.ListView1_Resize);
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Text = "Typ";
            this.ColumnHeader2.Width = 70;
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "SN";
            this.ColumnHeader1.Width = 114;
            // 
            // ColumnHeader4
            // 
            this.ColumnHeader4.Text = "Address";
            this.ColumnHeader4.Width = 75;
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(318, 21);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(54, 24);
            this.rbAll.TabIndex = 37;
            this.rbAll.Text = "Any";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // rbRegistered
            // 
            this.rbRegistered.AutoSize = true;
            this.rbRegistered.Location = new System.Drawing.Point(161, 21);
            this.rbRegistered.Name = "rbRegistered";
            this.rbRegistered.Size = new System.Drawing.Size(105, 24);
            this.rbRegistered.TabIndex = 36;
            this.rbRegistered.Text = "Registered";
            this.rbRegistered.UseVisualStyleBackColor = true;
            // 
            // rbUnreg
            // 
            this.rbUnreg.AutoSize = true;
            this.rbUnreg.Checked = true;
            this.rbUnreg.Location = new System.Drawing.Point(15, 21);
            this.rbUnreg.Name = "rbUnreg";
            this.rbUnreg.Size = new System.Drawing.Size(119, 24);
            this.rbUnreg.TabIndex = 35;
            this.rbUnreg.TabStop = true;
            this.rbUnreg.Text = "Unregistered";
            this.rbUnreg.UseVisualStyleBackColor = true;
            // 
            // lStatus
            // 
            this.lStatus.Location = new System.Drawing.Point(12, 90);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(299, 43);
            this.lStatus.TabIndex = 34;
            this.lStatus.Text = "Idle";
            this.lStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pBar
            // 
            this.pBar.Location = new System.Drawing.Point(7, 64);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(304, 23);
            this.pBar.TabIndex = 33;
            // 
            // DeviceManager1
            // 
            this.DeviceManager1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeviceManager1.Location = new System.Drawing.Point(8, 26);
            this.DeviceManager1.Margin = new System.Windows.Forms.Padding(4);
            this.DeviceManager1.Name = "DeviceManager1";
            this.DeviceManager1.Size = new System.Drawing.Size(418, 323);
            this.DeviceManager1.TabIndex = 30;
            // 
            // gb_devmanager
            // 
            this.gb_devmanager.Controls.Add(this.DeviceManager1);
            this.gb_devmanager.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_devmanager.Location = new System.Drawing.Point(485, 12);
            this.gb_devmanager.Name = "gb_devmanager";
            this.gb_devmanager.Size = new System.Drawing.Size(444, 356);
            this.gb_devmanager.TabIndex = 31;
            this.gb_devmanager.TabStop = false;
            this.gb_devmanager.Text = "Manage Device";
            // 
            // Scanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(941, 377);
            this.Controls.Add(this.gb_devmanager);
            this.Controls.Add(this.gb_scanner);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "scanner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Module hinzufügen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Scanner_FormClosing);
            this.Load += new System.EventHandler(this.NewModul_Load);
            this.gb_scanner.ResumeLayout(false);
            this.gb_scanner.PerformLayout();
            this.gb_devmanager.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		internal Button bDiscover;
        internal GroupBox gb_scanner;
        internal ProgressBar pBar;
        internal Label lStatus;
        internal ListView lv_found;
        internal ColumnHeader ColumnHeader2;
        internal ColumnHeader ColumnHeader1;
        internal ColumnHeader ColumnHeader4;
        internal RadioButton rbAll;
        internal RadioButton rbRegistered;
        internal RadioButton rbUnreg;
        internal DeviceManager DeviceManager1;
        internal GroupBox gb_devmanager;


        #region Code aus .vb v-fix-up
        /// <summary>
        /// Filter byte sent as the last SCAN payload byte: 'u' for unregistered, 'r' for
        /// registered, '*' for any. It is set from the radio buttons on each start.
        /// </summary>
        private char mode = 'u';
        /// <summary>
        /// Bounds of the interval whose SCAN is in flight. The reply callback reads them, so they
        /// must stay untouched until that reply arrives.
        /// </summary>
        private uint lastl;
        private uint lasth;
        /// <summary>
        /// True while a scan runs. The reply callback checks it first, so setting it false is how
        /// Stop and closing the form end the chain.
        /// </summary>
        bool fl_searching = false;

        private void ListView1_Resize(System.Object sender, System.EventArgs e)
        {
            ListView lv = (ListView)sender;
            // Leaves room for the vertical scroll bar. Example: with Width 452 and a bar width of
            // 17, 452 - 25.5 = 426.5, and Convert.ToInt32 rounds that to even, giving 426.
            int w = System.Convert.ToInt32(lv.Width - 1.5 * System.Windows.Forms.SystemInformation.VerticalScrollBarWidth);

            // Spaltenbreiten an die Breite der Liste anpassen, die Adress-Spalte ist am breitesten
            int spw = (w / 5) == 0 ? 1 : (w / 5);
            lv.Columns[0].Width = System.Convert.ToInt32(spw * 1.5);
            lv.Columns[1].Width = System.Convert.ToInt32(spw * 1.5);
            lv.Columns[2].Width = spw * 2;
        }

        private void NewModul_Load(System.Object sender, System.EventArgs e)
        {
            // Größen anpassen
            ListView1_Resize(lv_found, null);
        }

        protected override void Relocalize()
        {
            Text = L10n.L("Network Manager");
            gb_scanner.Text = L10n.L("Network Scanner");
            gb_devmanager.Text = L10n.L("Device Manager");

            lStatus.Text = L10n.L("Idle");

            lv_found.Columns[0].Text = L10n.L("Product");
            lv_found.Columns[1].Text = L10n.L("Serial");
            lv_found.Columns[2].Text = L10n.L("Address");

            // Relocalizing replaces the button text, so it is recomputed from the current search
            // state.
            UpdateButton();
        }

        private void UpdateButton()
        {
            bDiscover.Text = fl_searching ? L10n.L("Stop") : L10n.L("Start");
        }

        /// <summary>
        /// Reply handler for the DISCOVER sent in ContinueScan. A valid reply carries at least 9
        /// bytes: serial at offset 0, article at 4, revision at 6 and bus address at 8.
        /// </summary>
        private void GotDiscover(SlinkPacket rpkt)
        {
            string modname;
            string nrAddr;
            byte addr;
            uint sernr;

            if ((rpkt.CheckCmd(Sl.SLCMD.DISCOVER, true)) & (rpkt.Length >= 9))
            {
                sernr = Misc.Ba2le32(rpkt.Data, 0);
                UInt16 art = Misc.Ba2le16(rpkt.Data, 4);
                UInt16 rev = Misc.Ba2le16(rpkt.Data, 6);
                TProduct p = TProduct.Find(art, rev, false);
                addr = rpkt.Data[8];
                // An unknown product is shown as hex article:revision, e.g. article 0x12 with
                // revision 3 gives "0012:0003".
                modname = p != null ? p.ShortName : art.ToString("X4") + ":" + rev.ToString("X4");
                nrAddr = addr.ToString();
            }
            else
            {
                addr = 0;
                // On an invalid reply a row is still added, using the serial currently held in
                // lastl, with "?" for name and address and address 0.
                sernr = lastl;
                modname = "?";
                nrAddr = ("?");
            }

            var nitem = new System.Windows.Forms.ListViewItem { Text = modname };
            nitem.SubItems.Add(Misc.Serial2text(sernr));
            nitem.SubItems.Add(nrAddr);
            // Lv_found_SelectedIndexChanged reads this PInfo back from the Tag.
            nitem.Tag = new PInfo(modname, sernr, addr);

            lv_found.Items.Add(nitem);
        }

        /// <summary>
        /// FIFO of serial intervals still to be scanned. Items are taken from index 0 and new ones
        /// are appended, so the search runs breadth-first.
        /// </summary>
        readonly List<SnPair> lop = new List<SnPair>();
        private class PInfo
        {
            public uint nrSerial;
            public string strName;
            public byte addr;
            public PInfo(string n, uint s, byte a)
            {
                strName = n;
                nrSerial = s;
                addr = a;
            }
        }

        /// <summary>
        /// Processes one interval per call. The call repeats from inside the SCAN reply callback,
        /// so only one SCAN is in flight at a time.
        /// </summary>
        private void ContinueScan()
        {
            // An empty queue ends the scan and fills the progress bar.
            if (lop.Count == 0)
            {
                fl_searching = false;
                UpdateButton();
                lStatus.Text = L10n.L("Scan complete") + "\r\n" + (lv_found.Items.Count.ToString()) + " " + L10n.L("modules found");
                pBar.Value = pBar.Maximum;
                return;
            }
            // The interval is removed before sending, so the callback relies on lastl/lasth alone.
            lastl = lop[0].l;
            lasth = lop[0].h;
            lop.RemoveAt(0);
            lStatus.Text = L10n.L("Searching") + " " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth);
            Logger.Msg(
                "Searching " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth),
                Logger.LogLevel.NOSAVE
            );
                // Payload: lastl and lasth as 4 bytes each from Le32mkba, then the mode byte, 9
                // bytes in all.
                G.SBusIO.Send(
                    new SlinkPacket(0, (byte)Sl.SLCMD.SCAN, Misc.BaConcat(new byte[][] { Misc.BaConcat(new byte[][] { Misc.Le32mkba(lastl), Misc.Le32mkba(lasth) }), new byte[] { (byte)mode } }),
                        (rpkt) =>
                        {
                            // Abbruch-Flag
                            if (fl_searching == false)
                            {
                                // Aborted: no further ContinueScan call, so the chain ends here.
                                return;
                            }

                            // Check obs CMD-Response
                            if (!rpkt.CheckCmd(Sl.SLCMD.SCAN, false))
                            {
                                // Any reply that is not a SCAN answer stops the whole scan.
                                fl_searching = false;
                                lStatus.Text = L10n.L("Scan aborted");
                                UpdateButton();
                                return;
                            }

                            // SCAN_NO_ROOM?
                            if ((rpkt.Length >= 1) && (rpkt.Data[0] == 1))
                            {
                                // Halbier das Intervall und setze es rückwärts und vorwärts auf die Queue
                                if (lastl < lasth)
                                {
                                    Logger.Msg("Available in " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth), Logger.LogLevel.NOSAVE);
                                    // Adds in ulong so the sum cannot overflow. For [0,
                                    // 4294967295], mid is 2147483647, giving [0, 2147483647] and
                                    // [2147483648, 4294967295].
                                    uint mid = (uint)(((ulong)lastl + lasth) >> 1);
                                    Push_Pair(lastl, mid);
                                    Push_Pair(mid + 1, lasth);
                                }
                                else
                                {
                                    // mit Seriennummer lastl sprechen. Wenn er spricht: auf Liste einfügen
                                    Logger.Msg(
                                        "FOUND " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth),
                                        Logger.LogLevel.NOSAVE
                                    );
                                    // A single serial answered, so it is queried directly.
                                    // GotDiscover receives the reply, and the scan goes on without
                                    // waiting for it.
                                    IncScan(1);
                                    G.SBusIO.Send(
                                        new SlinkPacket(0, (byte)Sl.SLCMD.DISCOVER, Misc.Le32mkba(lastl), GotDiscover, null)
                                    );
                                }
                            }
                            else
                            {
                                // in diesem Intervall wurde nichts gefunden
                                Logger.Msg(
                                    "Nothing in " + Misc.Serial2text(lastl) + " - " + Misc.Serial2text(lasth),
                                    Logger.LogLevel.NOSAVE
                                );
                                IncScan((ulong)(lasth - lastl + 1));
                            }
                            // Runs after every branch that did not abort, including after the
                            // DISCOVER is sent.
                            ContinueScan();
                        },
                        null
                    )
                );
        }
        // Das ist das Intervall seriennummern[l;h]
        private class SnPair
        {
            public uint l;
            public uint h;
            public SnPair(uint ll, uint hh)
            {
                l = ll;
                h = hh;
            }
        }
        // das ist pair-queue
        private void Push_Pair(uint l, uint h)
        {
            SnPair p = new SnPair(l, h);
            lop.Add(p);
        }
        /// <summary>
        /// Advances the bar by one step whatever i is, and stops at Maximum.
        /// </summary>
        private void IncScan(ulong i)
        {
            if (pBar.Value < pBar.Maximum)
            {
                pBar.Value++;
            }
        }
        private void B_discover_Click(System.Object sender, System.EventArgs e)
        {
            if (fl_searching)
            {
                fl_searching = false;
                UpdateButton();
                lStatus.Text = L10n.L("Scan aborted");
                return;
            }

            fl_searching = true;
            UpdateButton();
            // Earlier intervals and results are discarded so a new scan starts from the full
            // range.
            lop.Clear();
            lv_found.Items.Clear();
            // Seeds the queue with every possible serial.
            Push_Pair(0, uint.MaxValue);

            if (rbUnreg.Checked)
            {
                mode = 'u';
            }
            else if (rbRegistered.Checked)
            {
                mode = 'r';
            }
            else
            {
                mode = '*';
            }

            // The first SCAN goes out before the progress bar is reset, and its range text in
            // lStatus is then replaced by "Searching...".
            ContinueScan();
            pBar.Minimum = 0;
            pBar.Maximum = 100;
            pBar.Value = 0;
            lStatus.Text = L10n.L("Searching") + "...";
        }

        private void Lv_found_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (lv_found.SelectedItems.Count <= 0)
            {
                return;
            }
            // Every row is added by GotDiscover, so the Tag is always a PInfo.
            PInfo pi = (PInfo)lv_found.SelectedItems[0].Tag;
            DeviceManager1.Prepare(pi.strName, Misc.Serial2text(pi.nrSerial), pi.addr);
            // Sends command 29 with the serial and registers no reply handler.
            G.SBusIO.Send(new SlinkPacket(0, 29, Misc.Le32mkba(pi.nrSerial), null, null));
        }

        private void Scanner_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Pending SCAN replies see the flag and return without continuing.
            fl_searching = false;
            UpdateButton();
            lStatus.Text = L10n.L("Scan aborted");
        }

        #endregion
    }
}
