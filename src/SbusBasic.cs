/*
 * Runs the SBus connection screen. Connect takes the handshake reply or sends a broadcast HELLO,
 * and GotHello turns the answer into the master product. That master then either gets its
 * parameter screen (protocol 1 devices have their name read first) or, as a network master, is
 * listed in gNodes and has its node map read. Registered addresses are probed with HELLO, and each
 * node that answers becomes a ProductSbus in working_nodes with its own row; a 500 ms timer then
 * serves one address per tick while the send queue is empty. OnClose, also run when the port
 * controller reports DISCONNECTED, drops every node and clears master, so replies arriving later
 * return early.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// The SBus screen: the device or the bus behind the handshake, with its nodes.
    /// </summary>
    public class SbusBasic : RelocalizableUserControl
    {
        /// <summary>
        /// Devices that answered: 0xFF is the device at the cable, 1 to 128 the nodes behind a
        /// network master.
        /// </summary>
        public Dictionary<byte, ProductSbus> working_nodes = new Dictionary<byte, ProductSbus>();
        /// <summary>
        /// Node addresses registered in the master's node map, answering or not.
        /// </summary>
        public List<byte> scan_addresses = new List<byte>();
        /// <summary>
        /// Set by RequestPrintConfig and never cleared in this class; while it is set, RefreshTick
        /// sends nothing, so the print downloads have the bus to themselves.
        /// </summary>
        public bool flPendingPrint;
        public event Action PrintConfigurationReady;
        /// <summary>
        /// Arguments are nodes done and nodes in total, both counted from the print queue.
        /// </summary>
        public event Action<int, int> PrintConfigurationProgress;

        /// <summary>
        /// HELLO sub-command that reads (alone) or writes (with a map) the master's node map.
        /// </summary>
        private const byte HELLO_NODEMAP = 0x12;
        /// <summary>
        /// Protocol 1 devices have no table descriptors; they answer the M-Link configuration
        /// requests instead.
        /// </summary>
        private const ushort OLD_PROTOCOL = 1;

        /// <summary>
        /// The device at the cable.
        /// </summary>
        private ProductSbus master;
        /// <summary>
        /// Addresses with a HELLO still in flight, so a second probe of the same address is not
        /// sent before the first reply.
        /// </summary>
        private readonly HashSet<byte> probing = new HashSet<byte>();
        /// <summary>
        /// Round-robin index into master plus scan_addresses; RefreshTick reduces it modulo the
        /// current count before use.
        /// </summary>
        private int next_refresh;
        /// <summary>
        /// Latest count reported by the bus engine's QueueEvent; the refresh waits until it is
        /// zero.
        /// </summary>
        private int tx_count;
        private bool fl_queue_watched;
        private readonly List<ProductSbus> print_queue = new List<ProductSbus>();
        private int print_total;
        private ProductSbus print_node;

        public SbusBasic()
        {
            InitializeComponent();
            refresh_timer.Tick += RefreshTick;
            PortController.Default.DeviceEvent += OnDeviceEvent;
        }

        /// <summary>
        /// The handshake reply (LRC8) or null after "B" (CRC16), when the device is asked with
        /// HELLO.
        /// </summary>
        public void Connect(SlinkPacket pkt)
        {
            // Refused unless the port is ready, in which case nothing here changes.
            if (!PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTING))
                return;
            // Any earlier session is dropped before a new master is built.
            OnClose();
            if (!fl_queue_watched)
            {
                // G creates this screen before the bus engine, so the queue is watched from the
                // first connect on.
                G.SBusIO.QueueEvent += c => tx_count = c;
                fl_queue_watched = true;
            }
            // A handshake reply already carries the identity, so no HELLO is sent.
            if (pkt != null)
            {
                GotHello(pkt);
                return;
            }
            G.SBusIO.Send(new SlinkPacket((byte)Sl2.NODE.BROADCAST, (byte)Sl.SLCMD.HELLO, null, GotHello, null));
        }

        /// <summary>
        /// The handshake and HELLO replies share one layout: major, minor, then what ParseHello
        /// reads.
        /// </summary>
        private void GotHello(SlinkPacket rpkt)
        {
            ProductSbus p = null;
            // Four bytes are the minimum because Identify reads major and minor as two 16-bit
            // words.
            if ((rpkt.Cmd == (int)Sl.SLCMD.HELLO || rpkt.Cmd == (int)Sl.CMD.MLINK_HANDSHAKE) && rpkt.Length >= 4)
                p = Identify(rpkt, (byte)Sl2.NODE.BROADCAST, true);
            else
                Logger.Msg("no HELLO from the device " + Misc.Hexdump(rpkt.Raw), Logger.LogLevel.NOSAVE);
            // An unknown or missing answer ends the connection and returns to the intro screen.
            if (p == null)
            {
                G.io.Disconnect();
                G.UC_Intro.BringToTop();
                return;
            }
            if (!G.UC_Main.CheckAdapterCompatibility(p))
                return;

            // The master is keyed by the address it answered on, which Identify set to the
            // broadcast address.
            master = p;
            working_nodes[p.address] = p;
            PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTED);

            // Only a network master gets the node list and the timer; a single device goes
            // straight to its parameter screen.
            if (p.fl_network_master)
            {
                BringToTop();
                AddRow(p);
                Download(p);
                ReloadNodemap();
                refresh_timer.Start();
            }
            else if (p.protocol <= OLD_PROTOCOL)
                ReadOldConfig(p);
            else
                G.iSBusApp.Go(p);
        }

        /// <summary>
        /// Builds the product class named by major and minor, at the address it answered on.
        /// </summary>
        private ProductSbus Identify(SlinkPacket rpkt, byte addr, bool flShowAlert)
        {
            // Little-endian words: data bytes 05 00 02 00 give major 5 and minor 2.
            ushort maj = Misc.Ba2le16(rpkt.Data, 0);
            ushort min = Misc.Ba2le16(rpkt.Data, 2);
            // A throwaway product parses the HELLO fields; the class found by major and minor then
            // takes them in InitProduct.
            TProduct hello = new TProduct();
            hello.ParseHello(rpkt);
            ProductSbus p = TProduct.Find(maj, min, flShowAlert) as ProductSbus;
            if (p == null)
            {
                // Returns null, which GotHello treats as no device and ProbeNode as a node to
                // ignore.
                Logger.Msg("no bus product " + maj + ":" + min + " at " + addr, Logger.LogLevel.NOSAVE);
                return null;
            }
            p.address = addr;
            p.InitProduct(hello);
            // Timeout repaints the row, so every product gets one before its first request.
            p.CachedListGrid();
            return p;
        }

        /// <summary>
        /// MLINK_CONF_COMM gives the slots of a configuration table, MLINK_TYPE_CONF its content;
        /// the string table holds the device name.
        /// </summary>
        private void ReadOldConfig(ProductSbus p)
        {
            // The same two-byte table number is the operand of both requests below.
            byte[] op = Misc.Le16mkba((ushort)Sl.SLDATA.CONFSTR);
            G.SBusIO.Send(new SlinkPacket(p.address, (byte)Sl.CMD.MLINK_CONF_COMM, op, rpkt =>
            {
                // Without a usable slot reply, the screen opens without the name.
                if (rpkt.Cmd != (int)Sl.CMD.MLINK_CONF_COMM || rpkt.Length < 2)
                {
                    G.iSBusApp.Go(p);
                    return;
                }
                G.SBusIO.Send(new SlinkPacket(p.address, (byte)Sl.CMD.MLINK_TYPE_CONF, op, rpkt2 =>
                {
                    Dt name = p.Config.GetVar(Sl.SLPTR.STR_NAME, Sl.SLDATA.CONFSTR);
                    // The reply data becomes the raw value of the name variable, and RaiseLoaded
                    // lets its row show it.
                    if (rpkt2.Cmd == (int)Sl.CMD.MLINK_TYPE_CONF && name != null)
                    {
                        name.MachineValue = rpkt2.Data;
                        name.RaiseLoaded();
                    }
                    // The parameter screen opens whether or not the name arrived.
                    G.iSBusApp.Go(p);
                }, null));
            }, null));
        }

        /// <summary>
        /// Reads the master's node map: nodes no longer registered leave the list, registered
        /// addresses not known yet are asked who is there.
        /// </summary>
        internal void ReloadNodemap()
        {
            G.SBusIO.Send(new SlinkPacket(master.address, (byte)Sl.SLCMD.HELLO, new byte[] { HELLO_NODEMAP }, rpkt =>
            {
                // master is checked because a disconnect may have run while the request was
                // queued; the first data byte must echo the sub-command.
                if (master == null || !rpkt.CheckCmd(Sl.SLCMD.HELLO, fl_error_ack: true) || rpkt.Length < 2 || rpkt.Data[0] != HELLO_NODEMAP)
                    return;
                bool[] map = null;
                // The map from data offset 1 is read so that map[i - 1] stands for address i; for
                // example, map[0] true registers address 1.
                Misc.LoadNodemap(ref map, rpkt.Data, 1);
                scan_addresses.Clear();
                // The loop stays inside both the valid address range and the length of the map
                // received.
                for (int i = G.M2_MIN_ADDR; i <= G.M2_MAX_ADDR && i <= map.Length; i++)
                {
                    if (map[i - 1])
                        scan_addresses.Add((byte)i);
                }
                // The keys are copied because RemoveNode changes working_nodes during the loop.
                foreach (byte a in new List<byte>(working_nodes.Keys))
                {
                    if (a != master.address && !scan_addresses.Contains(a))
                        RemoveNode(a);
                }
                foreach (byte a in scan_addresses)
                {
                    // Only addresses without a product are probed here; known nodes keep their
                    // product.
                    if (!working_nodes.ContainsKey(a))
                        ProbeNode(a);
                }
            }, null));
        }

        /// <summary>
        /// A node that does not answer stays in scan_addresses and is asked again by the refresh.
        /// </summary>
        private void ProbeNode(byte addr)
        {
            if (probing.Contains(addr))
                return;
            // The address is released in the reply callback whatever the answer, so a later tick
            // can ask again.
            probing.Add(addr);
            G.SBusIO.Send(new SlinkPacket(addr, (byte)Sl.SLCMD.HELLO, null, rpkt =>
            {
                probing.Remove(addr);
                if (!rpkt.CheckCmd(Sl.SLCMD.HELLO, fl_error_ack: true) || rpkt.Length < 4)
                {
                    Logger.Msg("node " + addr + " does not answer", Logger.LogLevel.NOSAVE);
                    return;
                }
                // A reply that comes after a disconnect, or after the address left the map, is
                // dropped.
                if (master == null || !scan_addresses.Contains(addr))
                    return;
                ProductSbus p = Identify(rpkt, addr, false);
                if (p == null)
                    return;
                // Any product already at this address is closed and loses its row before the new
                // one replaces it, since onNodeAdded probes known addresses too.
                RemoveNode(addr);
                working_nodes[addr] = p;
                AddRow(p);
                Download(p);
            }, null));
        }

        /// <summary>
        /// Initial variables are requested before the real-time ones, and either list may be null.
        /// </summary>
        private static void Download(ProductSbus p)
        {
            if (p.init_vars != null)
                p.io.DownloadCustom(p.init_vars);
            if (p.rt_vars != null)
                p.io.DownloadCustom(p.rt_vars);
        }

        private void AddRow(ProductSbus p)
        {
            // The master comes first, the nodes follow by address.
            gNodes.Add(p.CachedListGrid(), p == master ? 1 : p.address + 1);
        }

        private void RemoveNode(byte addr)
        {
            // Unknown addresses are ignored, so removing twice is harmless.
            if (!working_nodes.TryGetValue(addr, out ProductSbus p))
                return;
            p.io.OnClose();
            p.list_grid.Remove();
            working_nodes.Remove(addr);
        }

        /// <summary>
        /// One address per tick while the node list is shown and the bus is idle: the runtime
        /// values of a node, or another HELLO to a registered node that has not answered yet.
        /// </summary>
        private void RefreshTick(object sender, EventArgs e)
        {
            // No request while no master is shown, the screen is disabled, a print load runs, or
            // packets are still queued.
            if (master == null || !Enabled || flPendingPrint || tx_count > 0)
                return;
            var addrs = new List<byte> { master.address };
            addrs.AddRange(scan_addresses);
            // The modulo keeps the index valid after scan_addresses shrank; with master and
            // addresses 3 and 7, ticks visit master, 3, 7, then master again.
            next_refresh %= addrs.Count;
            byte a = addrs[next_refresh++];
            // An address without a product gets another HELLO instead of a refresh.
            if (!working_nodes.TryGetValue(a, out ProductSbus p))
                ProbeNode(a);
            else if (p.rt_vars != null)
                p.io.DownloadCustom(p.rt_vars, true);
        }

        public void onNodeAdded(byte addr)
        {
            if (master == null)
                return;
            // The list stays sorted so the round robin and the node map dialog see addresses in
            // order.
            if (!scan_addresses.Contains(addr))
            {
                scan_addresses.Add(addr);
                scan_addresses.Sort();
            }
            ProbeNode(addr);
        }

        public void onNodeRemoved(byte addr)
        {
            scan_addresses.Remove(addr);
            RemoveNode(addr);
        }

        /// <summary>
        /// DeviceEvent may fire off the UI thread, so the cleanup is passed through
        /// Misc.InvokeAction0.
        /// </summary>
        private void OnDeviceEvent(object sender, EventArgs args)
        {
            if (PortController.Default.CurrentMode == PortController.DeviceMode.DISCONNECTED)
                Misc.InvokeAction0(OnClose, false);
        }

        private void OnClose()
        {
            // The timer stops first, so no tick runs against the half-cleared lists.
            refresh_timer.Stop();
            foreach (ProductSbus p in working_nodes.Values)
                p.io.OnClose();
            working_nodes.Clear();
            scan_addresses.Clear();
            probing.Clear();
            print_queue.Clear();
            gNodes.Clear();
            // With master null, pending node map and probe replies return early.
            master = null;
        }

        /// <summary>
        /// Returns null for unknown addresses and for nodes that are not P_4_base.
        /// </summary>
        public P_4_base get_node(byte addr)
        {
            working_nodes.TryGetValue(addr, out ProductSbus p);
            return p as P_4_base;
        }

        /// <summary>
        /// The first node whose module name matches is returned; a non-P_4_base node never matches.
        /// </summary>
        public P_4_base lookup_node(string name)
        {
            foreach (ProductSbus p in working_nodes.Values)
            {
                if (p is P_4_base && p.ModuleName() == name)
                    return (P_4_base)p;
            }
            return null;
        }

        public string addr_to_name(byte addr)
        {
            P_4_base p = get_node(addr);
            // An unknown node is shown by its decimal address.
            return p != null ? p.ModuleName() : addr.ToString();
        }

        /// <summary>
        /// Address 0 is the module that owns the buttons; index 255 stands for all its buttons.
        /// </summary>
        public string vb_caption(byte addr, byte idx)
        {
            if (addr == G.M2_VENT_LOCAL_MODULE)
                return idx == G.M2_VENT_WILDCARD ? "*" : L10n.L("VB") + idx.ToString();
            P_4_base p = get_node(addr);
            // An address with no known module shows both numbers after "??".
            if (p == null)
                return "??" + addr.ToString() + "/" + idx.ToString();
            return p.ModuleName() + " " + p.VbName(idx);
        }

        /// <summary>
        /// A vent-button entry: index, address, priority (low 3 bits, shown from 1) with the
        /// thermostat in bit 7.
        /// </summary>
        public string decode_button_name(byte idx, byte addr, byte prio)
        {
            // Example: prio 0x82 gives (2 + 1) and bit 7 adds T, so "3T" followed by the caption.
            return ((prio & 7) + 1).ToString() + ((prio & 0x80) != 0 ? "T" : "") + " " + vb_caption(addr, idx);
        }

        /// <summary>
        /// Index, address and the command bits of DtCurrentVentCommands.
        /// </summary>
        public string decode_button_and_command(byte idx, byte addr, byte cmdBits)
        {
            string cmd;
            // Both low bits set mean stop, and this case is tested before the single bits; bit 0
            // alone is open (with bit 2, timed), bit 1 alone is close. For example, 5 gives open
            // timed and 0 gives "-".
            if ((cmdBits & 3) == 3)
                cmd = L10n.L("stop");
            else if ((cmdBits & 1) == 1)
                cmd = (cmdBits & 4) == 4 ? L10n.L("open") + "\u00A0" + L10n.L("timed") : L10n.L("open");
            else if ((cmdBits & 2) == 2)
                cmd = L10n.L("close");
            else
                cmd = "-";
            return vb_caption(addr, idx) + " " + cmd;
        }

        public bool HasUniqueName(TProduct p)
        {
            P_4_base m = p as P_4_base;
            // A product without a loaded index cannot clash, so it counts as unique.
            if (m == null || !m.var_idx.loaded)
                return true;
            return is_unique_name(m, (ushort)m.var_idx.current_value);
        }

        /// <summary>
        /// Names are group.station per module type, so only modules of the same type clash.
        /// </summary>
        public bool is_unique_name(TProduct p, ushort idx)
        {
            P_4_base m = p as P_4_base;
            if (m == null)
                return true;
            foreach (ProductSbus n in working_nodes.Values)
            {
                P_4_base o = n as P_4_base;
                // Skips the module itself, modules whose index is not loaded, and modules of
                // another name prefix.
                if (o == null || o == m || !o.var_idx.loaded || o.var_idx.namePrefix != m.var_idx.namePrefix)
                    continue;
                if ((ushort)o.var_idx.current_value == idx)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the tables of every node, one after the other, for the bus report.
        /// </summary>
        public void RequestPrintConfig()
        {
            // Set before the queue is filled, so the refresh stays idle from the first download
            // on.
            flPendingPrint = true;
            print_queue.Clear();
            // A snapshot: nodes added later are not loaded for this report.
            print_queue.AddRange(working_nodes.Values);
            print_total = print_queue.Count;
            PrintNext();
        }

        private void PrintNext()
        {
            if (!flPendingPrint)
                return;
            // Progress comes before each node and once more at the end; with three nodes, 0/3,
            // 1/3, 2/3, 3/3, then Ready. An empty queue reports 0/0 and Ready at once.
            PrintConfigurationProgress?.Invoke(print_total - print_queue.Count, print_total);
            if (print_queue.Count == 0)
            {
                PrintConfigurationReady?.Invoke();
                return;
            }
            print_node = print_queue[0];
            print_queue.RemoveAt(0);
            // Subscribed per node and removed in PrintInfo, so only the node being loaded can
            // advance the queue.
            print_node.io.EventInfo += PrintInfo;
            print_node.io.DownloadAll();
        }

        /// <summary>
        /// The download machine reports its end, or a node that gives no table list, as info.
        /// </summary>
        private void PrintInfo(string m)
        {
            // These localized texts must match those the download machine sends; any other info
            // message leaves the download running.
            if (m != L10n.Lu("download complete") && m != L10n.L("connection problem"))
                return;
            print_node.io.EventInfo -= PrintInfo;
            PrintNext();
        }

        private ProductSbus SelectedNode()
        {
            foreach (ProductSbus p in working_nodes.Values)
            {
                // The node is found by comparing its cached row with the grid's selection; null
                // when nothing or a non-node row is selected.
                if (p.list_grid != null && p.list_grid == gNodes.SelectedRow)
                    return p;
            }
            return null;
        }

        internal void OpenSelected()
        {
            ProductSbus p = SelectedNode();
            if (p != null)
                G.iSBusApp.Go(p);
        }

        private void BScanner_Click(object sender, EventArgs e)
        {
            using (Scanner s = new Scanner())
                s.ShowDialog(this);
        }

        private void BRegister_Click(object sender, EventArgs e)
        {
            using (SingleScanner s = new SingleScanner())
            {
                s.Preload(SelectedNode());
                s.ShowDialog(this);
            }
        }

        private void BDevices_Click(object sender, EventArgs e)
        {
            DeviceManager dm = new DeviceManager();
            ProductSbus p = SelectedNode();
            // Without a selected node, the manager opens unprepared.
            if (p != null)
                dm.Prepare(p.ShortName, p.var_serial.TextValue, p.address);
            using (Form f = new Form())
            {
                f.Text = L10n.L("Device Manager");
                f.Font = new Font("Microsoft Sans Serif", 12F);
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.MaximizeBox = false;
                f.MinimizeBox = false;
                f.StartPosition = FormStartPosition.CenterParent;
                // The manager is hosted in a fixed dialog whose client area takes the manager's
                // size.
                f.Controls.Add(dm);
                f.ClientSize = dm.Size;
                f.ShowDialog(this);
            }
        }

        private void BNodemap_Click(object sender, EventArgs e)
        {
            // The node map needs the master's address; without a connection nothing opens.
            if (master == null)
                return;
            using (NodeMap nm = new NodeMap())
            {
                nm.target_addr = master.address;
                // The dialog starts from the registered addresses, answering or not.
                nm.SetupNodemap(scan_addresses);
                nm.ShowDialog(this);
            }
        }

        private void BPing_Click(object sender, EventArgs e)
        {
            using (Ping pg = new Ping())
            {
                ProductSbus p = SelectedNode();
                // The selected node's address is prefilled; otherwise the field stays as the
                // dialog sets it.
                if (p != null)
                    pg.tbAddr.Text = p.address.ToString();
                pg.ShowDialog(this);
            }
        }

        private void BPrint_Click(object sender, EventArgs e)
        {
            using (SbusPrinterIntegral pr = new SbusPrinterIntegral())
                pr.ShowDialog(this);
        }

        /// <summary>
        /// Only the button captions change; bPrint shows an image and has no text.
        /// </summary>
        protected override void Relocalize()
        {
            bScanner.Text = L10n.L("Network Scanner");
            bRegister.Text = L10n.L("Register");
            bDevices.Text = L10n.L("Device Manager");
            bNodemap.Text = L10n.L("Network Manager");
            bPing.Text = L10n.L("Ping");
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.gNodes = new DranoZa.MultiGrid.RootGrid();
            this.pButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.bPrint = new DranoZa.RedButton();
            this.bPing = new DranoZa.RedButton();
            this.bNodemap = new DranoZa.RedButton();
            this.bDevices = new DranoZa.RedButton();
            this.bRegister = new DranoZa.RedButton();
            this.bScanner = new DranoZa.RedButton();
            this.refresh_timer = new System.Windows.Forms.Timer();
            this.pButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // gNodes
            //
            this.gNodes.AutoScroll = true;
            this.gNodes.BackColor = System.Drawing.Color.White;
            this.gNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gNodes.Name = "gNodes";
            this.gNodes.OnItemDoubleClick += new DranoZa.MultiGrid.Grid.OnItemDoubleClickEventHandler(this.OpenSelected);
            //
            // pButtons
            //
            this.pButtons.Controls.Add(this.bPrint);
            this.pButtons.Controls.Add(this.bPing);
            this.pButtons.Controls.Add(this.bNodemap);
            this.pButtons.Controls.Add(this.bDevices);
            this.pButtons.Controls.Add(this.bRegister);
            this.pButtons.Controls.Add(this.bScanner);
            this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(992, 50);
            //
            // bPrint
            //
            this.bPrint.Image = global::DranoZa.Resources.b_printer;
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new System.Drawing.Size(72, 40);
            this.bPrint.Click += new System.EventHandler(this.BPrint_Click);
            //
            // bPing
            //
            this.bPing.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.bPing.Name = "bPing";
            this.bPing.Size = new System.Drawing.Size(100, 40);
            this.bPing.Click += new System.EventHandler(this.BPing_Click);
            //
            // bNodemap
            //
            this.bNodemap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.bNodemap.Name = "bNodemap";
            this.bNodemap.Size = new System.Drawing.Size(150, 40);
            this.bNodemap.Click += new System.EventHandler(this.BNodemap_Click);
            //
            // bDevices
            //
            this.bDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.bDevices.Name = "bDevices";
            this.bDevices.Size = new System.Drawing.Size(150, 40);
            this.bDevices.Click += new System.EventHandler(this.BDevices_Click);
            //
            // bRegister
            //
            this.bRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.bRegister.Name = "bRegister";
            this.bRegister.Size = new System.Drawing.Size(120, 40);
            this.bRegister.Click += new System.EventHandler(this.BRegister_Click);
            //
            // bScanner
            //
            this.bScanner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.bScanner.Name = "bScanner";
            this.bScanner.Size = new System.Drawing.Size(150, 40);
            this.bScanner.Click += new System.EventHandler(this.BScanner_Click);
            //
            // refresh_timer
            //
            this.refresh_timer.Interval = 500;
            //
            // SbusBasic
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gNodes);
            this.Controls.Add(this.pButtons);
            this.Name = "SbusBasic";
            this.Size = new System.Drawing.Size(992, 409);
            this.pButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal DranoZa.MultiGrid.RootGrid gNodes;
        internal System.Windows.Forms.FlowLayoutPanel pButtons;
        internal DranoZa.RedButton bScanner;
        internal DranoZa.RedButton bRegister;
        internal DranoZa.RedButton bDevices;
        internal DranoZa.RedButton bNodemap;
        internal DranoZa.RedButton bPing;
        internal DranoZa.RedButton bPrint;
        /// <summary>
        /// Ticks every 500 ms once GotHello starts it for a network master.
        /// </summary>
        internal System.Windows.Forms.Timer refresh_timer;
    }
}
