/*
 * Runs the application's SBus screens end to end through xUnit facts that share one app fixture.
 * Most facts point the connection at a fresh temp copy of a data file through the
 * DRANOZA_SBUS_DEVICE variable and reconnect. They then wait for the expected product or bus to
 * appear and load before reading, writing and reloading values or opening modal tools. Anything
 * that touches forms goes through app.Ui, and asynchronous loading is polled with app.WaitFor.
 * Dispose undoes the shared state a fact may change: open tools, the connection, the port index,
 * the variable, edit mode and the temp copy.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DranoZa.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection run one after another and share the fixture, which
    /// matters because every fact changes global G state.
    /// </summary>
    [Collection("app")]
    public class SbusTests : IDisposable
    {
        /// <summary>
        /// Shared application fixture; all UI work is marshalled through its Ui and WaitFor
        /// helpers.
        /// </summary>
        readonly AppFixture app;
        /// <summary>
        /// Temp path of the data file copy made by Cable, deleted in Dispose; null when a fact
        /// never calls Cable.
        /// </summary>
        string copy;
        /// <summary>
        /// Product shown before the latest reconnect, so Shown can wait for a different one.
        /// </summary>
        TProduct before;

        public SbusTests(AppFixture app)
        {
            this.app = app;
            // xUnit builds a new instance per fact, so this flag is set again before each fact.
            G.XLN.TokenAufladungsnachrichtErfolgt = true;
        }

        public void Dispose()
        {
            // The open forms, except the main form, are copied to an array on the UI thread first,
            // because closing a form changes Application.OpenForms while it would be enumerated.
            foreach (Form f in app.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f != app.Form).ToArray()))
                app.Ui(() => f.Close());
            // Disconnecting and returning to port index 0 leaves the next fact starting from the
            // same connection state.
            app.Ui(() => { G.io.Disconnect(); PortController.Default.SwitchIndex(0); });
            PortController.Default.Port.Close();
            Environment.SetEnvironmentVariable("DRANOZA_SBUS_DEVICE", null);
            G.textio.Bearbeitungsmodus = false;
            // The demo and ParseHello facts never call Cable, so there is nothing to delete.
            if (copy != null)
                File.Delete(copy);
        }

        /// <summary>The cable with the stand-in on a fresh copy of a data file (it keeps writes per file).</summary>
        void Cable(string file, bool edit = false)
        {
            // Edit mode is set before connecting; the read-only half of the actuator fact follows
            // the same order.
            G.textio.Bearbeitungsmodus = edit;
            // A GUID prefix makes the name unique while the original file name stays as suffix,
            // keeping its extension.
            copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + file);
            File.Copy(Path.Combine(Data.Dir, file), copy);
            before = G.iSBusApp.current_product;
            Environment.SetEnvironmentVariable("DRANOZA_SBUS_DEVICE", copy);
            // Switching to index 0 and closing the port before ClickConnect makes the new
            // connection pick up the variable just set.
            app.Ui(() => PortController.Default.SwitchIndex(0));
            PortController.Default.Port.Close();
            app.Ui(() => G.io.ClickConnect());
        }

        T Shown<T>() where T : TProduct
        {
            // The type alone is not enough: a product of the same type may still be on screen from
            // before, so it must also differ from the recorded one and the screen must be visible.
            Assert.True(app.WaitFor(() => G.iSBusApp.current_product is T && G.iSBusApp.current_product != before && G.iSBusApp.Visible), typeof(T).Name + " not shown");
            return (T)G.iSBusApp.current_product;
        }

        /// <summary>
        /// occ picks one occurrence of a key that repeats in a table; the table fact uses occ 1 for
        /// the second slot.
        /// </summary>
        Dt Loaded(TProduct p, Sl.SLPTR k, int occ = 0) => Loaded(p.FindVarPlain(k, occ));

        Dt Loaded(Dt v)
        {
            // Waits for the loaded flag and names the key in the failure message.
            Assert.True(app.WaitFor(() => v.loaded), v.nkey + " not loaded");
            return v;
        }

        /// <summary>The counter of a key that also names a status flag.</summary>
        static DtNumber Counter(TProduct p, Sl.SLPTR k) => (DtNumber)p.flat_list.First(v => v.nkey == k && v is DtInt);

        /// <summary>The M-SHEV 2 bus: the ZI100 master and its three registered nodes, named.</summary>
        SbusBasic Bus(bool edit = false)
        {
            Cable("mshev2_bus.txt", edit);
            SbusBasic b = G.iSbusBasic;
            // Waits for four working nodes, the master plus three, and for each node's var_idx to
            // be loaded.
            Assert.True(app.WaitFor(() => b.working_nodes.Count == 4 && b.working_nodes.Values.All(n => ((P_4_base)n).var_idx.loaded)));
            return b;
        }

        void Reload(TProduct p, Dt v)
        {
            // loaded is cleared before reloading so that WaitFor sees a fresh read instead of the
            // earlier value.
            app.Ui(() => { v.loaded = false; p.io.ReloadVar(v); });
            Assert.True(app.WaitFor(() => v.loaded));
        }

        /// <summary>Clicks a button of the screen that opens a modal tool and returns the tool.</summary>
        T Open<T>(Button b, Func<T, bool> which = null) where T : Form
        {
            // Without a predicate, any open form of type T matches.
            which = which ?? (f => true);
            // BeginInvoke queues the click instead of running it synchronously, because the modal
            // tool would block the call until it closed.
            app.Form.BeginInvoke((Action)b.PerformClick);
            Assert.True(app.WaitFor(() => Application.OpenForms.OfType<T>().Any(which)));
            return app.Ui(() => Application.OpenForms.OfType<T>().First(which));
        }

        /// <summary>
        /// A synchronous click, used for buttons that do not open a modal form.
        /// </summary>
        void Click(Button b) => app.Ui(() => b.PerformClick());

        [Fact]
        public void DemoSbusShowsTheTestProductWithTheNameTheDemoReports()
        {
            // Port index 3 with a connect is expected to bring up the demo's P_1_1 product.
            app.Ui(() => PortController.Default.SwitchIndex(3));
            app.Ui(() => G.io.ClickConnect());
            var p = Shown<P_1_1>();
            string name = Loaded(p, Sl.SLPTR.STR_NAME).TextValue;
            // Only the start and end of the long demo name are checked.
            Assert.StartsWith("demo1 demo2", name);
            Assert.EndsWith("demo16", name);
            Assert.Equal(PortController.DeviceMode.CONNECTED, PortController.Default.CurrentMode);
        }

        [Fact]
        public void ActuatorShowsItsTablesAndWritesOnlyInEditMode()
        {
            Cable("actuator_p821_000c.txt", edit: true);
            var p = Shown<P_821_000C>();
            Assert.Equal("Window 1", Loaded(p, Sl.SLPTR.STR_NAME).TextValue);
            Assert.Equal(864000, ((DtNumber)Loaded(p, Sl.SLPTR.UPTIME)).current_value);
            Assert.Equal(14, ((DtNumber)Loaded(p, Sl.SLPTR.STAT_EXT_RESET_POL_OPEN)).current_value);
            var open = (DtNumber)Loaded(p, Sl.SLPTR.DELAYOPEN_S);
            // Setting the text alone does not write anything; RaiseUserChanged starts the write
            // that prgstate then reports.
            app.Ui(() => { open.NewTextValue = "7"; open.RaiseUserChanged(); });
            Assert.True(app.WaitFor(() => open.prgstate == ProductIO.PRGSTATE.SUCCESS));
            // Reading back from the device confirms 7 was stored, not just shown.
            Reload(p, open);
            Assert.Equal(7, open.current_value);

            // IOPEN may be written once the device gave its range; restore defaults takes it back,
            // and DELAYOPEN_S too, whose default 0 is shown as a word.
            var iopen = (DtNumber)Loaded(p, Sl.SLPTR.IOPEN);
            // IOPEN only becomes programmable once the device has supplied its range, so the write
            // waits for that.
            Assert.True(app.WaitFor(() => iopen.IsProgrammable && iopen.HasDefault));
            app.Ui(() => { iopen.NewTextValue = "1.2"; iopen.RaiseUserChanged(); });
            Assert.True(app.WaitFor(() => iopen.prgstate == ProductIO.PRGSTATE.SUCCESS));
            Reload(p, iopen);
            // Compared to three decimal places, since the value is a double.
            Assert.Equal(1.2, iopen.current_value, 3);
            var target = (DtNumber)Loaded(p, Sl.SLPTR.TARGET_STROKE);
            double stroke = target.current_value;
            // A nonzero stroke makes the later equality show that the restore left it alone,
            // rather than it having been zero all along.
            Assert.NotEqual(0, stroke);
            app.Ui(() =>
            {
                // The reset button's protected OnClick is invoked through reflection on the UI
                // thread after binding the parameter category, raising its Click handlers without
                // PerformClick.
                G.iSBusApp.ECat.DataSource = p.cat_param;
                typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(G.iSBusApp.ECat.bReset, new object[] { EventArgs.Empty });
            });
            Assert.True(app.WaitFor(() => iopen.prgstate == ProductIO.PRGSTATE.SUCCESS));
            Reload(p, iopen);
            // After the restore IOPEN is back at its default 0.8, down from the 1.2 written
            // earlier.
            Assert.Equal(0.8, iopen.current_value, 3);
            Reload(p, open);
            Assert.Equal(0, open.current_value);
            // A status value is no parameter: the restore leaves it.
            Reload(p, target);
            Assert.Equal(stroke, target.current_value);

            // Read-only: the same change is not written.
            app.Ui(() => G.io.Disconnect());
            PortController.Default.Port.Close();
            G.textio.Bearbeitungsmodus = false;
            app.Ui(() => G.io.ClickConnect());
            // before still holds the product from before Cable, so Shown would accept the old p at
            // once; this wait lets the new product replace it first.
            Assert.True(app.WaitFor(() => G.iSBusApp.current_product != p));
            p = Shown<P_821_000C>();
            open = (DtNumber)Loaded(p, Sl.SLPTR.DELAYOPEN_S);
            app.Ui(() => { open.NewTextValue = "9"; open.RaiseUserChanged(); });
            Reload(p, open);
            // The value stays at the restored 0, and the IDLE state shows no write was even
            // attempted.
            Assert.Equal(0, open.current_value);
            Assert.Equal(ProductIO.PRGSTATE.IDLE, open.prgstate);
        }

        [Fact]
        public void TheEventLogRowListsTheEntriesAndKeepsItsHeight()
        {
            Cable("actuator_p821_000c.txt");
            var log = Loaded(Shown<P_821_000C>(), Sl.SLPTR.BA_FEVENTS);
            var row = (MultiGrid.GridDiag)log.row;
            // The log row only becomes visible once its category group is expanded.
            app.Ui(() => ((MultiGrid.Group)log.cat.row).Collapsed = false);
            Assert.True(app.WaitFor(() => row.Visible && row.DiagTable1.Items.Count == 3));
            int height = app.Ui(() => row.Height);
            // Checks the row height is unchanged after a second, so the list does not keep
            // resizing the row.
            System.Threading.Thread.Sleep(1000);
            Assert.Equal(height, app.Ui(() => row.Height));
        }

        [Fact]
        public void ShevPanelOnCrc16ShowsParametersStatusAndCounters()
        {
            Cable("shev_p3_300.txt");
            var p = Shown<P_3_300>();
            // This data file runs with a two-byte checksum.
            Assert.Equal(2, G.SBusIO.crc_length);
            Assert.Equal(365, ((DtNumber)Loaded(p, Sl.SLPTR.INSPECTION_DAYS)).current_value);
            Assert.True(((DtBool)Loaded(p, Sl.SLPTR.SIG_CHARGING)).native_value);
            // Counter takes the integer variable, since STAT_OPEN also names a status flag.
            Assert.Equal(212, ((DtNumber)Loaded(Counter(p, Sl.SLPTR.STAT_OPEN))).current_value);

            // A bracketed group with an unknown flag spoils the whole relay condition, not only its
            // left side.
            var cond = (dtCondSHEV)Loaded(p, Sl.SLPTR.RELAY_COND);
            string flag = p.BitNumberToFlag(0);
            app.Ui(() => cond.NewTextValue = "( " + flag + " ) AND " + flag);
            // Worked example: "( f ) AND f" is normalised to "( f AND f )", the whole condition in
            // one group.
            Assert.Equal("( " + flag + " AND " + flag + " )", app.Ui(() => cond.NewTextValue.Trim()));
            app.Ui(() => cond.NewTextValue = "( nonsense ) AND " + flag);
            // An empty result means the condition was rejected as a whole.
            Assert.Equal("", app.Ui(() => cond.NewTextValue.Trim()));
        }

        [Fact]
        public void BusListsItsNodesOpensOneAndWritesARelayCondition()
        {
            var b = Bus(edit: true);
            // Rows list the master ZI1 first, then the nodes in the order SI1, MR1, MI1.
            Assert.Equal(new[] { "ZI1", "SI1", "MR1", "MI1" }, app.Ui(() => b.gNodes.Rows.Select(r => ((MultiGrid.M2Module)r).m.ModuleName()).ToArray()));
            Assert.Equal("Fan relays", app.Ui(() => b.get_node(4).var_name.TextValue));
            // Address 2 resolves to the node name SI1.
            Assert.Equal("SI1", b.addr_to_name(2));
            Assert.True(app.Ui(() => b.working_nodes[3].Timeout == false && b.Visible));

            var mi = b.get_node(4);
            // The node is opened by selecting its grid row, and Shown must then return that same
            // node instance.
            app.Ui(() => { b.gNodes.SelectedRow = mi.list_grid; b.OpenSelected(); });
            Assert.Same(mi, Shown<P_4_4>());
            var cond = (dtCondMSHEV)Loaded(mi, Sl.SLPTR.RELAY_COND);
            // A node condition names its source module, here SI1 with its first flag.
            app.Ui(() => { cond.NewTextValue = "SI1:" + cond.flags_si[0]; cond.RaiseUserChanged(); });
            Assert.True(app.WaitFor(() => cond.prgstate == ProductIO.PRGSTATE.SUCCESS));
            Reload(mi, cond);
            Assert.Equal("SI1:" + cond.flags_si[0], cond.TextValue.Trim());
            app.Ui(() => cond.NewTextValue = "( SI1:nonsense ) AND SI1:" + cond.flags_si[0]);
            Assert.Equal("", app.Ui(() => cond.NewTextValue.Trim()));
        }

        [Fact]
        public void ScannerFindsTheFreeModuleAndItsManagerRegistersAndUnregistersIt()
        {
            var b = Bus();
            var sc = Open<Scanner>(b.bScanner);
            Click(sc.bDiscover);
            // Expected text of the one module serial the scan should report.
            string serial = Misc.Serial2text(0x04020042);
            Assert.True(app.WaitFor(() => sc.lStatus.Text.StartsWith(L10n.L("Scan complete"))));
            Assert.Equal(1, app.Ui(() => sc.lv_found.Items.Count));
            Assert.Equal(serial, app.Ui(() => sc.lv_found.Items[0].SubItems[1].Text));

            var dm = sc.DeviceManager1;
            // Selecting the found entry fills the device manager's serial; address 5 is free on
            // this bus.
            app.Ui(() => { sc.lv_found.Items[0].Selected = true; dm.tbAddr.Text = "5"; });
            Assert.Equal(serial, app.Ui(() => dm.tbSerial.Text));
            Click(dm.bRegister);
            Assert.True(app.WaitFor(() => b.get_node(5) is P_4_2));
            app.Ui(() => b.ReloadNodemap());
            // After reloading the node map, address 5 is listed with 2, 3 and 4.
            Assert.True(app.WaitFor(() => b.scan_addresses.SequenceEqual(new byte[] { 2, 3, 4, 5 })));

            // cbSafety is checked before Unregister is clicked.
            app.Ui(() => dm.cbSafety.Checked = true);
            Click(dm.bUnregister);
            // Unregistering drops the node from both the working nodes and the scan addresses.
            Assert.True(app.WaitFor(() => !b.working_nodes.ContainsKey(5) && !b.scan_addresses.Contains(5)));
            app.Ui(() => b.ReloadNodemap());
            Assert.True(app.WaitFor(() => b.scan_addresses.SequenceEqual(new byte[] { 2, 3, 4 })));
        }

        [Fact]
        public void NodeMapEditReachesTheMasterAndPingCountsReplies()
        {
            var b = Bus();
            var nm = Open<NodeMap>(b.bNodemap);
            // Item index 3 is address 4, MI1, registered in the map.
            Assert.True(app.Ui(() => nm.lv_nodes.Items[3].Checked && nm.lv_nodes.Items[3].Text == "4 MI1"));
            app.Ui(() => { nm.lv_nodes.Items[3].Checked = false; nm.cbAck.Checked = true; });
            Click(nm.bUpdate);
            Assert.True(app.WaitFor(() => nm.l_result.Text == L10n.L("saved successfully")));
            // Saving the map without address 4 removes that node from the bus.
            Assert.Null(b.get_node(4));
            app.Ui(() => nm.Close());
            app.Ui(() => b.ReloadNodemap());
            Assert.True(app.WaitFor(() => b.scan_addresses.SequenceEqual(new byte[] { 2, 3 })));

            // Selecting node 3 first makes the ping tool start with address 3.
            app.Ui(() => b.gNodes.SelectedRow = b.get_node(3).list_grid);
            var pg = Open<Ping>(b.bPing);
            Assert.Equal("3", app.Ui(() => pg.tbAddr.Text));
            Click(pg.RedButton1);
            // The first click starts pinging; the count is polled until at least five replies, and
            // the second click stops.
            Assert.True(app.WaitFor(() => int.Parse(pg.tbCount.Text) >= 5));
            Click(pg.RedButton1);
            Assert.Equal("0", app.Ui(() => pg.tbLost.Text));
        }

        [Fact]
        public void SingleModuleIsDiscoveredAndRegisteredAtTheFirstFreeAddress()
        {
            var b = Bus();
            var ss = Open<SingleScanner>(b.bRegister);
            Click(ss.bDiscover);
            // Address 1 is proposed because 2, 3 and 4 are already taken.
            Assert.True(app.WaitFor(() => ss.dm1.tbAddr.Text == "1" && ss.dm1.tbType.Text == "SI100"));
            Click(ss.dm1.bRegister);
            Assert.True(app.WaitFor(() => b.get_node(1) is P_4_2 && b.scan_addresses.Contains(1)));
            app.Ui(() => ss.Close());

            // The device manager on its own finds nothing more: every module has its address.
            var dm = Open<Form>(b.bDevices, f => f.Controls.OfType<DeviceManager>().Any()).Controls.OfType<DeviceManager>().Single();
            Click(dm.bDiscover);
            // Allows up to five seconds for the discovery to report.
            Assert.True(app.WaitFor(() => dm.tbLog.Text.Contains("Nothing found"), 5000));
        }

        [Fact]
        public void WholeBusIsLoadedForTheReport()
        {
            var b = Bus();
            var pr = Open<SbusPrinterIntegral>(b.bPrint);
            // A progress value of 4 matches one step per working node of the four-node bus.
            Assert.True(app.WaitFor(() => pr.bGenerate.Enabled && pr.ProgressBar1.Value == 4));
            Assert.True(b.flPendingPrint);
            Assert.True(b.working_nodes.Values.All(n => n.FindVarPlain(Sl.SLPTR.STR_NAME).loaded));
            app.Ui(() => pr.Close());
            // The pending print flag lasts only while the report tool is open.
            Assert.False(b.flPendingPrint);
        }

        [Fact]
        public void ParseHelloReadsVersionAndTags()
        {
            // Restarting with 8-bit LRC sets the checksum length to 1 before the HELLO packets are
            // parsed.
            G.SBusIO.Restart(Sl2.CRC._8_LRC);
            byte[] head = { 4, 0, 1, 0, 2, 0, 0x07, 0x03, 0x44, 0x33, 0x22, 0x11 };
            var p = new TProduct();
            // 0x10C0 carries a value, here 0x10E0, which is no network-master tag.
            app.Ui(() => p.ParseHello(new SlinkPacket(0xFF, 8, Misc.BaConcat(head, new byte[] { 0x01, 0x10, 0xC0, 0x10, 0xE0, 0x10 }))));
            Assert.Equal(2, p.protocol);
            Assert.Equal(0x0307, p.swver);
            Assert.Equal(0x11223344u, p.swtimestamp);
            // The product the HELLO identified shows them in its version and timestamp rows.
            var a = new P_821_000C();
            app.Ui(() => a.InitProduct(p));
            // 775 is 0x0307 written in decimal.
            Assert.Equal("775", a.var_sw_version.TextValue);
            // 287454020 is 0x11223344 written in decimal.
            Assert.Equal("287454020", a.var_sw_timestamp.TextValue);
            Assert.True(p.fl_index_value);
            Assert.False(p.fl_network_master);
            // The first HELLO leaves the checksum at one byte.
            Assert.Equal(1, G.SBusIO.crc_length);

            var q = new TProduct();
            app.Ui(() => q.ParseHello(new SlinkPacket(0xFF, 8, Misc.BaConcat(head, new byte[] { 0xE0, 0x10, 0x02, 0xC0 }))));
            Assert.True(q.fl_network_master);
            Assert.False(q.fl_index_value);
            // The second HELLO, marked as network master, switches the checksum to two bytes.
            Assert.Equal(2, G.SBusIO.crc_length);
            // Restarting with LRC again keeps the two-byte checksum from reaching later facts.
            G.SBusIO.Restart(Sl2.CRC._8_LRC);
        }

        [Fact]
        public void TablesBindKeysBySlotAndCarryDefaultsAndRanges()
        {
            var b = Bus(edit: true);
            var mr = (P_4_3)b.get_node(3);
            // DownloadAll loads every table of the MR1 node so each slot can be checked.
            app.Ui(() => mr.io.DownloadAll());
            // BUTTON_SAFE and the safety contacts repeat in CONF8: each occurrence binds its own slot.
            Assert.Equal(new[] { 0, 1, 2, 4 }, new[] {
                Loaded(mr, Sl.SLPTR.BUTTON_SAFE).tpos, Loaded(mr, Sl.SLPTR.BUTTON_SAFE, 1).tpos,
                Loaded(mr, Sl.SLPTR.CONTACT_A_SAFETY).tpos, Loaded(mr, Sl.SLPTR.CONTACT_A_SAFETY, 1).tpos });
            // GAPVENTTIME_S is declared 0..300; the device's min/max table narrows it to 3..255.
            var gap = (DtNumber)Loaded(mr, Sl.SLPTR.GAPVENTTIME_S);
            Assert.True(app.WaitFor(() => gap.HasDefault && gap.def == 3 && gap.Min == 3 && gap.Max == 255));
            app.Ui(() => gap.NewTextValue = "1");
            // Worked example: 1 lies below the device minimum of 3, so it is clamped to 3.
            Assert.Equal(3, gap.new_current_value);
            app.Ui(() => gap.NewTextValue = "999");
            // 999 lies above the device maximum of 255, so it is clamped to 255.
            Assert.Equal(255, gap.new_current_value);
            Assert.Equal("Skylight", Loaded(mr, Sl.SLPTR.STR_NAME).TextValue);
        }

        [Fact]
        public void NodesThatDoNotAnswerTimeOut()
        {
            var b = Bus();
            // Registered in the map, but nobody there: asked, and left out of the list.
            app.Ui(() => b.onNodeAdded(9));
            var mi = b.get_node(4);
            // The MI100 loses its address behind the program's back: its refresh times out.
            app.Ui(() => G.SBusIO.Send(new SlinkPacket(0, (int)Sl.SLCMD.SETADDR, new byte[] { 0x31, 0x00, 0x04, 0x04, 0xFF })));
            // Up to fifteen seconds are allowed for the refresh to time out.
            Assert.True(app.WaitFor(() => mi.Timeout, 15000));
            Assert.Contains((byte)9, b.scan_addresses);
            Assert.False(b.working_nodes.ContainsKey(9));
            // Of the four listed nodes, three still answer.
            Assert.Equal(3, app.Ui(() => b.gNodes.Rows.Count(r => !((MultiGrid.M2Module)r).m.Timeout)));
        }
    }
}
