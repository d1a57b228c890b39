/*
 * Discovers a device on the bus, assigns or releases its address, and can restart it, logging each
 * step into tbLog. The designer builds most controls, and the constructor adds bDiscover. Each
 * button handler builds a SlinkPacket and passes it to G.SBusIO.Send with a callback. The callback
 * checks the reply with CheckCmd and reports through Llog. Register and unregister each send two
 * packets: a SETADDR with the serial, and a HELLO built with 0xFF as its first argument. When the
 * HELLO reply checks out, the handler calls G.iSbusBasic. The safety checkbox gates both
 * unregister and restart.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

namespace DranoZa
{
    [DesignerGenerated]
    public partial class DeviceManager : RelocalizableUserControl
    {
        /// <summary>
        /// Created in code rather than in the designer, at (15,120), to the left of rbRestart, with
        /// the same size.
        /// </summary>
        internal RedButton bDiscover;

        public DeviceManager()
        {
            InitializeComponent();
            // This must run after InitializeComponent because it copies rbRestart's font.
            bDiscover = new RedButton
            {
                Font = rbRestart.Font,
                Location = new System.Drawing.Point(15, 120),
                Name = "bDiscover",
                Size = new System.Drawing.Size(85, 28),
                Text = "Discover"
            };
            bDiscover.Click += new EventHandler(B_discover_Click);
            Controls.Add(bDiscover);
        }

        /// <summary>
        /// Replaces the designer texts, such as the German "Registrieren", with L10n lookups;
        /// rbRestart keeps its designer text "Restart".
        /// </summary>
        protected override void Relocalize()
        {
            bRegister.Text = L10n.L("Register");
            bUnregister.Text = L10n.L("Unregister");
            lSerial.Text = L10n.L("Serial Number");
            lType.Text = L10n.L("Type");
            lAddress.Text = L10n.L("Address");
            cbSafety.Text = L10n.L("I know what I do");
            bDiscover.Text = L10n.L("Discover");
            this.Text = L10n.L("Device Manager");
        }
        private void B_discover_Click(object sender, EventArgs e)
        {
            // Clears the log so that it shows only this search's messages.
            tbLog.ResetText();
            Llog(L10n.L("Searching") + "...");
            G.SBusIO.Send(new SlinkPacket(0, (byte)Sl.SLCMD.DISCOVER, null,
                    new SlinkPacket.sl2callback(rpkt =>
                    {
                        // The reply data is read as follows: bytes 0–3 hold the serial (Ba2le32),
                        // bytes 4–5 the manufacturer, bytes 6–7 the module id, and byte 8 the
                        // address, so nine data bytes are read.
                        if (!rpkt.CheckCmd(Sl.SLCMD.DISCOVER, true))
                        {
                            // Only the type field is cleared here; the serial and address boxes
                            // keep their previous contents.
                            tbType.Text = "";
                            Llog("Nothing found");
                            return;
                        }
                        Llog("Device found");
                        UInt32 serial = Misc.Ba2le32(rpkt.Data, 0);
                        tbSerial.Text = Misc.Serial2text(serial);
                        ushort modul_mf = Misc.Ba2le16(rpkt.Data, 4);
                        ushort modul_id = Misc.Ba2le16(rpkt.Data, 6);
                        TProduct product = TProduct.Find(modul_mf, modul_id, false);
                        byte addr = rpkt.Data[8];
                        if (product == null)
                        {
                            // An unknown product is shown as hex manufacturer:id; for example,
                            // manufacturer 0x12 and id 0x34 display as "0012:0034".
                            tbType.Text = modul_mf.ToString("X4") + ":" + modul_id.ToString("X4");
                        }
                        else
                        {
                            tbType.Text = product.ShortName;
                        }
                        tbAddr.Text = addr.ToString();
                    })
                    , null));
        }

        /// <summary>
        /// Appends one CRLF-terminated line; it is called both from click handlers and from reply
        /// callbacks.
        /// </summary>
        internal void Llog(string str)
        {
            this.tbLog.AppendText(str + "\r\n");
        }

        private void BRegister_Click(object sender, EventArgs e)
        {
            byte new_addr;
            uint serial = 0;
            // If either field fails to parse, the handler returns without logging anything;
            // byte.TryParse limits the address to 0–255, so "300" aborts.
            if (!Misc.Text2serial(tbSerial.Text, ref serial))
                return;
            if (!byte.TryParse(tbAddr.Text, out new_addr))
                return;

            // The payload is the serial from Le32mkba followed by the new address byte, five bytes
            // in all. Both packets are sent back to back without waiting for a reply, so the HELLO
            // is sent whether or not the client update succeeds.
            G.SBusIO.Send(new SlinkPacket(0, (byte)Sl.SLCMD.SETADDR, Misc.BaConcat(Misc.Le32mkba(serial), new byte[] { new_addr }), new SlinkPacket.sl2callback(
                    rpkt =>
                    {
                        if (rpkt.CheckCmd(Sl.SLCMD.SETADDR, true))
                        {
                            Llog("Client updated, address " + new_addr.ToString());
                        }
                        else
                        {
                            Llog("Client update failed, address " + new_addr.ToString());
                        }
                    }), null));
            // Subcode 0x13 plus the new address; onNodeAdded runs only when this reply checks out.
            G.SBusIO.Send(new SlinkPacket(0xFF, (byte)Sl.SLCMD.HELLO, new byte[] { 0x13, new_addr }, new SlinkPacket.sl2callback(
                    rpkt =>
                    {
                        if (rpkt.CheckCmd(Sl.SLCMD.HELLO, true))
                        {
                            Llog("Server updated, address " + new_addr.ToString());
                            G.iSbusBasic.onNodeAdded(new_addr);
                        }
                        else
                        {
                            Llog("Server update failed, address " + new_addr.ToString());
                        }
                    }), null));
        }

        /// <summary>
        /// Sends the same SETADDR layout as registration, but with 0xFF in place of the address
        /// byte.
        /// </summary>
        private void ReleaseSerial(uint serial)
        {
                Llog("Releasing the client");
                G.SBusIO.Send(new SlinkPacket(0, (byte)Sl.SLCMD.SETADDR, Misc.BaConcat(Misc.Le32mkba(serial), new byte[] { 0xFF }),
                        new SlinkPacket.sl2callback(
                            rpkt =>
                            {
                                if (rpkt.CheckCmd(Sl.SLCMD.SETADDR, true))
                                {
                                    Llog("Client released");
                                }
                                else
                                {
                                    Llog("Client release failed");
                                }
                            }), null));
        }

        private void BUnregister_Click(object sender, EventArgs e)
        {
            byte addr = 0;
            try
            {
                // Any parse failure returns silently, whether the text is empty, not a number, or
                // above 255.
                addr = byte.Parse(tbAddr.Text);
            }
            catch (Exception)
            {
                return;
            };

            uint serial = 0;

            // The serial in the text box is used when it parses. Otherwise the device at addr is
            // asked for it with DISCOVER, and the reply is accepted once it carries at least four
            // bytes. The discovered serial is then written back to the box and released.
            if (!string.IsNullOrEmpty(tbSerial.Text) && Misc.Text2serial(tbSerial.Text, ref serial))
            {
                Llog("using serial " + Misc.Serial2text(serial));
                ReleaseSerial(serial);
            }
            else
            {
                Llog("discovering serial number");
                G.SBusIO.Send(new SlinkPacket(addr, (byte)Sl.SLCMD.DISCOVER, null,
                        new SlinkPacket.sl2callback(srpkt =>
                        {
                            if (srpkt.CheckCmd(Sl.SLCMD.DISCOVER, true))
                            {
                                if (srpkt.Length < 4)
                                {
                                    Llog("Invalid packet length " + srpkt.Length.ToString());
                                }
                                else
                                {
                                    UInt32 discovered = Misc.Ba2le32(srpkt.Data, 0);
                                    Llog("Got serial " + Misc.Serial2text(discovered));
                                    tbSerial.Text = Misc.Serial2text(discovered);
                                    ReleaseSerial(discovered);
                                    return;
                                }
                            }
                            Llog("Can not discover serial");
                        }), null));
            }
            // This is sent in both branches, right after the discover request and before its reply
            // arrives, so it is sent even if the serial cannot be found. Subcode 0x14 plus the
            // address is used, and onNodeRemoved runs only on a valid reply.
            G.SBusIO.Send(new SlinkPacket(0xFF, (byte)Sl.SLCMD.HELLO, new byte[] { 0x14, addr },
                    new SlinkPacket.sl2callback(
                        rpkt =>
                        {
                            if (rpkt.CheckCmd(Sl.SLCMD.HELLO, true))
                            {
                                Llog("Server updated, address " + addr.ToString());
                                G.iSbusBasic.onNodeRemoved(addr);
                            }
                            else
                            {
                                Llog("Server update failed, address " + addr.ToString());
                            }
                        }), null));
        }
        /// <summary>
        /// Clears the log and the three fields but leaves cbSafety as it is.
        /// </summary>
        public void Reset()
        {
            tbLog.ResetText();
            tbType.Text = "";
            tbAddr.Text = "";
            tbSerial.Text = "";
        }
        /// <summary>
        /// Fills the fields from the caller; the address is shown in decimal, matching the parsing
        /// done by the buttons.
        /// </summary>
        public void Prepare(string strName, string strSerial, byte addr)
        {
            tbAddr.Text = addr.ToString();
            tbSerial.Text = strSerial;
            tbType.Text = strName;
        }

        private void CbSafetyCheckedChanged(object sender, EventArgs e)
        {
            // The designer starts Unregister disabled and Restart hidden, so both need this box to
            // be ticked.
            bUnregister.Enabled = cbSafety.Checked;
            rbRestart.Visible = cbSafety.Checked;
        }

        private void RbRestart_Click(object sender, EventArgs e)
        {
            byte addr;
            if (! byte.TryParse(tbAddr.Text, out addr))
                return;
            // Sends a HELLO to the parsed address with the fixed six-byte payload shown; an
            // unparsable address returns without sending.
            G.SBusIO.Send(new SlinkPacket(addr, (byte)Sl.SLCMD.HELLO, new byte[] { 0x66, 1, 2, 3, 4, 5 },
                    new SlinkPacket.sl2callback(
                        rpkt2 =>
                        {
                            if (rpkt2.CheckCmd(Sl.SLCMD.HELLO, true))
                            {
                                Llog("Restart issued");
                            }
                            else
                            {
                                Llog("Restart failed");
                            }
                        }), null));
        }
    }
}
