/*
 * Drives the MSHEV panel end to end through the cable, with the central served from a private copy
 * of mshev.txt. Each test connects on port 0, opens module managers, panes and dialogs on the UI
 * thread through the shared AppFixture, and uses WaitFor to wait until the grid and controls show
 * what the central returned. Writes are followed by a local scramble and a Reload, so a passing
 * check proves the value was read back from the central. Dispose closes the windows these tests
 * open and disconnects, so the next test in the "app" collection starts from a closed link. Two
 * tests need no connection: one checks packet framing, CRC and reassembly directly, and the other
 * feeds sync replies to an untyped module.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace DranoZa.Tests
{
    /// <summary>
    /// The MSHEV panel through the cable with the MSHEV central stand-in. Each test gets its own
    /// copy of the data file, since the stand-in keeps its memory per file.
    /// </summary>
    [Collection("app")]
    public class MshevTests : IDisposable
    {
        /// <summary>
        /// Shared by every class in the "app" collection, which xUnit runs one test at a time, so
        /// its forms, port and global panel carry over from test to test.
        /// </summary>
        readonly AppFixture app;
        /// <summary>
        /// A fresh temporary path per test instance. The constructor fills it with a copy of
        /// mshev.txt, so writes made by one test never reach another.
        /// </summary>
        readonly string data = Path.Combine(Path.GetTempPath(), "mshev_" + Guid.NewGuid().ToString("N") + ".txt");

        public MshevTests(AppFixture app)
        {
            this.app = app;
            G.XLN.TokenAufladungsnachrichtErfolgt = true;
            // File.Copy throws if the target exists, which the GUID in the name rules out.
            File.Copy(Path.Combine(Data.Dir, "mshev.txt"), data);
        }

        public void Dispose()
        {
            // The forms belong to the UI thread, so they are closed there. ToList takes a snapshot
            // first, because closing a form removes it from OpenForms while that collection is
            // being walked.
            app.Ui(() =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f is ModuleManager || f is AddModule || f is AddModules
                    || f is AddModuleMshev10 || f is NodesZi100 || f is AlertBox).ToList())
                    f.Close();
                G.io.Disconnect();
            });
            // The port is closed after the disconnect and outside the UI call, so the next Connect
            // starts from a closed port.
            PortController.Default.Port.Close();
            // The variable is cleared before the file is deleted, so a later connection cannot
            // point at a path that no longer exists.
            Environment.SetEnvironmentVariable("DRANOZA_MSHEV_DEVICE", null);
            File.Delete(data);
        }

        /// <summary>
        /// The single global MSHEV panel. Every test talks to this same instance, which is why
        /// Dispose must leave it disconnected.
        /// </summary>
        static MshevUI Panel => G.UC_P_MSHEV;

        /// <summary>Connects and waits until every registered module is listed with its type and name.</summary>
        void Connect()
        {
            // Set before connecting, so the central reads and writes this test's copy.
            Environment.SetEnvironmentVariable("DRANOZA_MSHEV_DEVICE", data);
            // Port 0 is selected and then closed, so ClickConnect opens it anew with the device
            // path set above.
            app.Ui(() => PortController.Default.SwitchIndex(0));
            PortController.Default.Port.Close();
            app.Ui(() => G.io.ClickConnect());
            // Waits up to 20000 ms for the connection and for all four modules of mshev.txt to be
            // typed and named.
            Assert.True(app.WaitFor(() => PortController.Default.CurrentMode == PortController.DeviceMode.CONNECTED
                && Modules().Count == 4 && Modules().All(m => m.Type != 0 && m.fl_name_loaded), 20000));
        }

        /// <summary>
        /// The module objects come from the hidden "_module" cell of each row, in grid order.
        /// Callers therefore compare counts or look modules up by address.
        /// </summary>
        static List<MshevModule> Modules() =>
            Panel.dgModules.Rows.Cast<DataGridViewRow>().Select(r => (MshevModule)r.Cells["_module"].Value).ToList();

        /// <summary>
        /// Looks a module up by bus address on the UI thread. The tests use 10, 11 and 12 for the
        /// modules and 255 for the central.
        /// </summary>
        MshevModule Module(int addr) => app.Ui(() => Panel.ModuleFind((byte)addr));

        /// <summary>
        /// The manager is built and shown on the UI thread and returned only after Settled, so
        /// panes read right afterwards already have its first replies.
        /// </summary>
        ModuleManager Manager(int addr) => Settled(() =>
        {
            var mm = new ModuleManager(Panel.ModuleFind((byte)addr));
            mm.Show();
            return mm;
        });

        /// <summary>Opens a window on the UI thread and returns it once the link is back in step.</summary>
        T Settled<T>(Func<T> open)
        {
            var f = app.Ui(open);
            // Settle runs after Show, so the requests sent by the new window are answered before
            // the test goes on.
            app.Settle();
            return f;
        }

        /// <summary>
        /// First control of type T in the manager's Panel1, where the pane chosen by B_Config,
        /// b_stats and the other buttons appears.
        /// </summary>
        T Pane<T>(ModuleManager mm) => app.Ui(() => mm.Panel1.Controls.OfType<T>().First());

        /// <summary>Opens a modal dialog the way the program does, and returns it once shown.</summary>
        T Dialog<T>(Action open) where T : Form
        {
            // BeginInvoke rather than app.Ui: the action shows a modal dialog, and a blocking
            // invoke would not return until the dialog closed.
            app.Form.BeginInvoke(open);
            T f = null;
            // The assignment inside the predicate keeps the dialog that was found, which is
            // returned only once it is visible.
            Assert.True(app.WaitFor(() => (f = Application.OpenForms.OfType<T>().FirstOrDefault()) != null && f.Visible));
            app.Settle();
            return f;
        }

        /// <summary>
        /// Texts of all columns of a list item. In the panes below, Row(i)[0] is the caption and
        /// Row(i)[1] the value.
        /// </summary>
        static string[] Row(ListViewItem i) => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

        [Fact]
        public void ThePanelListsTheCentralAndEachModuleWithTypeLedsGroupsAndName()
        {
            Connect();
            // Rows in ordinal order: "-" (0x2D) sorts before the digits, so the central's row
            // comes first, followed by addresses 10, 11 and 12.
            var expected = new[]
            {
                "- ZI100 global " + L10n.L("central") + " ZENTRALE",
                "10 SI100 1 - TREPPE",
                "11 MR120 1 2 FLUR-OG",
                "12 MI100 - - RELAIS"
            };
            // Appending "" turns a null cell value into an empty string instead of throwing.
            Func<string[]> rows = () => Panel.dgModules.Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", new[] { "_address", "_type", "_rg", "_vg", "_name" }.Select(c => r.Cells[c].Value + "")))
                .OrderBy(s => s, StringComparer.Ordinal).ToArray();
            // On failure, the message shows the rows as the grid held them.
            Assert.True(app.WaitFor(() => rows().SequenceEqual(expected)), string.Join("|", app.Ui(rows)));
            // Each row kept its place when the first sync replaced the untyped module.
            Assert.True(app.Ui(() => Panel.dgModules.Rows.Cast<DataGridViewRow>().All(r => r.Cells["_leds"].Value is Bitmap
                && r.Cells["_module"].Value == Panel.ModuleFind(((MshevModule)r.Cells["_module"].Value).address))));

            // Rows are as tall as the text of the table's font, with the LED strip zoomed into them,
            // and grow and shrink with the font through Ctrl +/-.
            Func<bool> fit = () => Panel.dgModules.Rows.Cast<DataGridViewRow>().All(r => r.Height > Panel.dgModules.Font.Height
                && r.Height < 2 * Panel.dgModules.Font.Height && r.Cells["_leds"].ContentBounds.Height <= r.Height);
            Func<int> height = () => Panel.dgModules.Rows[0].Height;
            // Sends Ctrl plus the key straight to TableZoomer.KeyDown, as a key press in the grid
            // would.
            Action<Keys> zoom = k => app.Ui(() => TableZoomer.KeyDown(Panel.dgModules, new KeyEventArgs(Keys.Control | k)));
            Assert.True(app.WaitFor(fit), "row height " + app.Ui(height));
            // h is the row height at the starting font, the reference for both directions.
            int h = app.Ui(height);
            zoom(Keys.Add);
            Assert.True(app.Ui(fit) && app.Ui(height) > h, "row height " + app.Ui(height));
            // After one step up, two steps down leave the font one step below the start, so the
            // height must fall under h.
            zoom(Keys.Subtract);
            zoom(Keys.Subtract);
            Assert.True(app.Ui(fit) && app.Ui(height) < h, "row height " + app.Ui(height));
            // This last step makes the net change zero, so the shared panel keeps its original
            // font for later tests.
            zoom(Keys.Add);
        }

        [Fact]
        public void GenericShowsInfoAndUptimeAndARenameReachesTheCentral()
        {
            Connect();
            var mm = Manager(11);
            var gen = Pane<mm_generic>(mm);
            // The value column of each info line, joined with "|". Only the type, address, serial
            // and version at the start and the " 11:06:" of the uptime are checked.
            Func<string> info = () => string.Join("|", gen.lv_info.Items.Cast<ListViewItem>().Select(i => Row(i)[1]));
            Assert.True(app.WaitFor(() => info().StartsWith("MR120|11|00:C3:00:21|1.7|") && info().Contains(" 11:06:")), app.Ui(info));
            Assert.Equal("FLUR-OG", app.Ui(() => gen.tb_name.Text));

            var m = Module(11);
            bool saved = false;
            // saved becomes true only for a successful CONFIG save. The |= keeps it true if later
            // events arrive.
            m.EventSaved += (s, e) => saved |= e.code == MshevEvent.Update.CONFIG && e.result;
            app.Ui(() =>
            {
                gen.tb_name.Text = "DACH";
                mm.bApply.PerformClick();
                // What shows next is the name read back from the central.
                m.name = "";
            });
            // Waits until the name read back shows in the module, its grid row, the manager's
            // title and the name box.
            Assert.True(app.WaitFor(() => saved && m.name == "DACH" && (string)m.dRow.Cells["_name"].Value == "DACH"
                && mm.Text.StartsWith("DACH/") && gen.tb_name.Text == "DACH"));

            // A closed window no longer hears its module going out of reach and back.
            app.Ui(() => { mm.Close(); m.Timeout = !m.Timeout; m.Timeout = !m.Timeout; });
        }

        [Fact]
        public void ConfigurationShowsTheSi100Mr120Mi100AndZi100Pages()
        {
            Connect();
            var si = Manager(10);
            // Checking B_Config puts the configuration pane in the manager. Its values are loaded
            // from the central afterwards, hence each wait.
            app.Ui(() => si.B_Config.Checked = true);
            var psi = Pane<Si100UI>(si);
            Assert.True(app.WaitFor(() => psi.tb_rwag.Text == "1" && psi.cb_l2_closes.Checked && psi.cb_safeclose.Checked && !psi.cb_l3_closes.Checked));

            var mr = Manager(11);
            app.Ui(() => mr.B_Config.Checked = true);
            var pmr = Pane<MR120UI>(mr);
            // The time fields show their unit in Text ("30 s", "60 min"), while Value holds the
            // bare number.
            Assert.True(app.WaitFor(() => pmr.n_open_drive_s.Text == "30 s" && pmr.n_open_delay.Value == 5 && pmr.n_autoclose.Text == "60 min"
                && pmr.tb_vg.Text == "2" && pmr.cb_central.Checked && pmr.rb_b1.Checked && pmr.l_agroups.Text == "1"));

            var mi = Manager(12);
            app.Ui(() => mi.B_Config.Checked = true);
            var pmi = Pane<Mi100UI>(mi);
            // Relays 1 and 2 are in use (underlined), relay 3 is not.
            Assert.True(app.WaitFor(() => ((Mi100)mi.m).fl_config_loaded && pmi.RB_Rel1.Font.Underline && pmi.RB_Rel2.Font.Underline
                && !pmi.RB_Rel3.Font.Underline));

            var zi = Manager(255);
            app.Ui(() => zi.B_Config.Checked = true);
            var pzi = Pane<Zi100_UI>(zi);
            // cb_dins hold numeric codes. The shown text is compared with ComboPrio.Din2str, so
            // code 1 appears by its name.
            Assert.True(app.WaitFor(() => pzi.cb_dins[0].Value == 1 && pzi.cb_dins[1].Value == 2 && pzi.cb_dins[2].Value == 0
                && pzi.cb_dins[0].Text == ComboPrio.Din2str(1) && pzi.cb_hblink.Checked && pzi.cb_inspection.Checked
                && pzi.n_remaining.Value == 90 && pzi.n_default.Value == 365 && pzi.rb_b1.Checked && !pzi.cb_safeOpen0.Checked));
        }

        [Fact]
        public void ApplyWritesTheZi100Mr120AndMi100PagesAndReloadShowsWhatTheCentralStored()
        {
            Connect();
            var zi = Manager(255);
            app.Ui(() => zi.B_Config.Checked = true);
            var pzi = Pane<Zi100_UI>(zi);
            // Waiting for the stored 90 makes sure the page has loaded, so the load cannot
            // overwrite the edits that follow.
            Assert.True(app.WaitFor(() => pzi.n_remaining.Value == 90));
            app.Ui(() =>
            {
                pzi.cb_dins[2].Value = 19;
                // A code the list does not name is kept as it is.
                pzi.cb_dins[3].Value = 9;
                pzi.n_remaining.Value = 100;
                pzi.rb_b2.Checked = true;
                zi.bApply.PerformClick();
            });
            Assert.True(app.WaitFor(() => zi.l_result.Text == L10n.L("saved successfully")));
            app.Ui(() =>
            {
                // Scrambling the fields locally before Reload means the later match holds only for
                // values read back from the central.
                pzi.cb_dins[2].Value = 0;
                pzi.cb_dins[3].Value = 0;
                pzi.n_remaining.Value = 1;
                pzi.rb_nothing.Checked = true;
                zi.bReload.PerformClick();
            });
            // cb_dins[3] shows Din2str(9) after the reload, so the unnamed code 9 survived the
            // round trip.
            Assert.True(app.WaitFor(() => pzi.cb_dins[2].Value == 19 && pzi.cb_dins[3].Text == ComboPrio.Din2str(9) && pzi.n_remaining.Value == 100 && pzi.rb_b2.Checked && !pzi.rb_b1.Checked));

            var mr = Manager(11);
            app.Ui(() => mr.B_Config.Checked = true);
            var pmr = Pane<MR120UI>(mr);
            Assert.True(app.WaitFor(() => pmr.n_autoclose.Value == 60));
            app.Ui(() =>
            {
                pmr.n_autoclose.Text = "15";
                // An open delay of 0 reads back as "OFF (s)".
                pmr.n_open_delay.Text = "0";
                // Alarm group 5 ticked in its box.
                pmr.ListView1.Items[4].Checked = true;
                mr.bApply.PerformClick();
            });
            Assert.True(app.WaitFor(() => mr.l_result.Text == L10n.L("saved successfully")));
            app.Ui(() =>
            {
                pmr.n_autoclose.Value = 1;
                pmr.ListView1.Items[4].Checked = false;
                mr.bReload.PerformClick();
            });
            // Mask 0x11 has bits 0 and 4 set: group 1 from mshev.txt plus group 5 from Items[4],
            // listed as "1, 5".
            Assert.True(app.WaitFor(() => pmr.n_autoclose.Text == "15 min" && pmr.n_open_delay.Text == "OFF (s)" && pmr.n_open_drive_s.Value == 30
                && ((Mr120)mr.m).alarm_groups_mask == 0x11 && pmr.ListView1.Items[4].Checked && pmr.l_agroups.Text == "1, 5"));

            // Relay 1 of the MI100 follows module 11; unticked in the MR120 module list.
            var mi = Manager(12);
            app.Ui(() => mi.B_Config.Checked = true);
            var pmi = Pane<Mi100UI>(mi);
            // Finds module 11's line among the ZpmCombined lists of the MI100 page by its "11
            // MR120" caption.
            ListViewItem Module11() => pmi.Panel1.Controls.OfType<ZpmCombined>().SelectMany(z => z.lv.Items.Cast<ListViewItem>()).First(i => i.Text.StartsWith("11 MR120"));
            Assert.True(app.WaitFor(() => ((Mi100)mi.m).fl_config_loaded && Module11().Checked));
            app.Ui(() =>
            {
                Module11().Checked = false;
                mi.bApply.PerformClick();
            });
            Assert.True(app.WaitFor(() => mi.l_result.Text == L10n.L("saved successfully")));
            app.Ui(() =>
            {
                Module11().Checked = true;
                mi.bReload.PerformClick();
            });
            // bmap[11] of relay 1 is false, so the untick was stored and the reload discarded the
            // local re-tick.
            Assert.True(app.WaitFor(() => ((Mi100)mi.m).fl_config_loaded && !((Mi100)mi.m).mi_config[0].mrconf.bmap[11] && !Module11().Checked));
        }

        [Fact]
        public void StatisticsAndBusShowTheCountersAndResetThem()
        {
            Connect();
            var mm = Manager(255);
            app.Ui(() => mm.b_stats.Checked = true);
            // MmStats serves both the statistics and the bus views. Runmode picks the internal one
            // here.
            var stats = app.Ui(() => mm.Panel1.Controls.OfType<MmStats>().First(p => p.Runmode == MmStats.Mode.intern));
            Func<string[]> values = () => stats.lv_stats.Items.Cast<ListViewItem>().Select(i => Row(i)[1]).ToArray();
            Assert.True(app.WaitFor(() => values().SequenceEqual(new[] { "4", "2", "7", "1", "0", "0", "3", "0", "0", "0", "0" })));
            Assert.Equal(L10n.L("signal") + " H", app.Ui(() => Row(stats.lv_stats.Items[0])[0]));
            app.Ui(() => stats.b_reset.PerformClick());
            // Zero after the reset, and zero again after the reload, which shows the central
            // cleared its own counters.
            Assert.True(app.WaitFor(() => values().Length == 11 && values().All(v => v == "0")));
            app.Ui(() => mm.bReload.PerformClick());
            Assert.True(app.WaitFor(() => values().Length == 11 && values().All(v => v == "0")));

            app.Ui(() => mm.B_Bus.Checked = true);
            var bus = app.Ui(() => mm.Panel1.Controls.OfType<MmStats>().First(p => p.Runmode == MmStats.Mode.bus));
            Func<uint[]> counters = () => bus.lv_stats.Items.Cast<ListViewItem>().Select(i => uint.Parse(Row(i)[1])).ToArray();
            // Five bus counters. The first is already past 15230 and the third is 3, as stored in
            // the data file.
            Assert.True(app.WaitFor(() => counters().Length == 5 && counters()[0] > 15230 && counters()[2] == 3));
            app.Ui(() => bus.b_reset.PerformClick());
            Assert.True(app.WaitFor(() => counters().Length == 5 && counters().All(v => v == 0)));
            app.Ui(() => mm.bReload.PerformClick());
            // The first counter keeps running after the reset, so after the reload it only has to
            // be small, while the third stays 0.
            Assert.True(app.WaitFor(() => counters().Length == 5 && counters()[0] < 100 && counters()[2] == 0));
        }

        [Fact]
        public void DiagnosticsShowsTheEventHistory()
        {
            Connect();
            var mm = Manager(255);
            app.Ui(() => mm.bDiagnose.Checked = true);
            var diag = Pane<MmDiag>(mm);
            // Five entries in lv_flags, two in lv_eflags, and the label opens with the count 5.
            Assert.True(app.WaitFor(() => diag.lv_flags.Items.Count == 5 && diag.lv_eflags.Items.Count == 2 && diag.Label1.Text.StartsWith("5 ")));
            // Oldest first, each as the change from the one before.
            Assert.Equal("+ZI_H ", app.Ui(() => Row(diag.lv_flags.Items[0])[1]));
            Assert.Equal("+ZI_ALARM ", app.Ui(() => Row(diag.lv_flags.Items[1])[1]));
        }

        [Fact]
        public void AccessesShowsTheRecords()
        {
            Connect();
            var mm = Manager(255);
            app.Ui(() => mm.bAccess.Checked = true);
            var acc = Pane<MmAccess>(mm);
            Assert.True(app.WaitFor(() => acc.dgv.Rows.Count == 1 && acc.dgv.Rows[0].Cells["_user"].Value + "" == "4711"
                && acc.dgv.Rows[0].Cells["_count"].Value + "" == "6"));
        }

        [Fact]
        public void ExtraIdentifiesRestartsAndReleasesAModule()
        {
            Connect();
            var m = Module(11);
            var mm = Manager(11);
            app.Ui(() => mm.B_Extra.Checked = true);
            var extra = Pane<MmExtra>(mm);

            // The identify answer is a packet no request waits for: the panel's unassociated handler gets it.
            var unassociated = new List<MshevPacket>();
            // The handler is kept so it can be restored. The name check makes sure it is the
            // panel's own ProcessUnassociated and not a wrapper left by another test.
            var handler = Panel.mshevio.uassoc_handler;
            Assert.Equal(nameof(MshevUI.ProcessUnassociated), handler.Method.Name);
            // The wrapper records each packet and then forwards it, so the panel still handles the
            // identify answer.
            Panel.mshevio.uassoc_handler = p => { unassociated.Add(p); handler(p); };
            try
            {
                app.Ui(() => extra.b_idon.PerformClick());
                Assert.True(app.WaitFor(() => unassociated.Any(p => p.From == 11 && p.Cmd == 0x65)));
            }
            finally
            {
                // Restored in finally, so a failed wait does not leave the wrapper on the shared
                // panel.
                Panel.mshevio.uassoc_handler = handler;
            }

            // The Generic page read the uptime when the manager opened.
            Assert.True(app.WaitFor(() => m.uptime > 16 * 3600));
            app.Ui(() =>
            {
                extra.b_restart.PerformClick();
                // The uptime is requested in the same UI call as the restart. Less than 16 * 60 =
                // 960 s then shows the module started again.
                m.ReloadUptime();
            });
            Assert.True(app.WaitFor(() => m.uptime < 16 * 60));

            app.Ui(() =>
            {
                extra.cb_ack.Checked = true;
                extra.b_release.PerformClick();
            });
            // Release with acknowledgement disposes the manager and removes module 11 from the
            // panel, the central's nodemap and the grid (4 rows become 3).
            Assert.True(app.WaitFor(() => mm.IsDisposed && Panel.ModuleFind(11) == null && !Panel.zi.nodemap[11] && Modules().Count == 3));
        }

        [Fact]
        public void PlusAddsAnUnregisteredModuleAtAFreeAddress()
        {
            Connect();
            var add = Dialog<AddModule>(() => Panel.b_AddModules.PerformClick());
            app.Ui(() => add.bDiscover.PerformClick());
            // Discovery found an SI100 1.3 and proposes the free address 0.
            Assert.True(app.WaitFor(() => add.bAdd.Enabled && add.l_found.Text.StartsWith("SI100 1.3") && add.n_address.Value == 0));
            app.Ui(() => add.bAdd.PerformClick());
            // The new module is registered at 0 under the central's name for it, making 5 rows.
            Assert.True(app.WaitFor(() => Panel.ModuleFind(0) is Si100 s && s.name == "NEU-SI" && Modules().Count == 5));

            // The next one, at an address already taken: the central refuses and Add stays offered.
            app.Ui(() => add.bDiscover.PerformClick());
            Assert.True(app.WaitFor(() => add.bAdd.Enabled && add.l_found.Text.StartsWith("MR120 1.6") && add.n_address.Value == 1));
            app.Ui(() =>
            {
                // Address 10 already holds the SI100 from mshev.txt.
                add.n_address.Value = 10;
                add.bAdd.PerformClick();
            });
            Assert.True(app.WaitFor(() => add.lStatus.Text == L10n.L("Registration failed") && add.bAdd.Enabled));
            // The refused registration leaves the existing SI100 at address 10 untouched.
            Assert.IsType<Si100>(Module(10));
        }

        [Fact]
        public void ShiftPlusConfiguresAnMshev10Kit()
        {
            Connect();
            var kit = Settled(() =>
            {
                var f = new AddModuleMshev10();
                f.Show();
                return f;
            });
            app.Ui(() => kit.bConfigure.PerformClick());
            Assert.True(app.WaitFor(() => kit.tb_log.Text.Contains(L10n.L("All done.")), 15000));
            // The kit adds an SI100 at 0 and an MR120 at 1, so the count goes from 4 to 6.
            Assert.True(app.WaitFor(() => Panel.ModuleFind(0) is Si100 && Panel.ModuleFind(1) is Mr120 && Modules().Count == 6));
        }

        [Fact]
        public void CtrlAltPlusScansBySerialRangeAndRegisters()
        {
            Connect();
            // A closed manager of the central no longer follows its events (the scan's INFO replies).
            var mm = Manager(255);
            app.Ui(() => mm.Close());
            var scan = Settled(() =>
            {
                var f = new AddModules();
                f.Show();
                return f;
            });
            app.Ui(() => scan.bDiscover.PerformClick());
            // Each found line with all its columns, sorted ordinally. The last column is the
            // address given, "-" until the module is registered.
            Func<string[]> found = () => scan.lv_found.Items.Cast<ListViewItem>().Select(i => string.Join(" ", Row(i))).OrderBy(s => s, StringComparer.Ordinal).ToArray();
            // Waits up to 30 s for both finds and for bDiscover to be enabled again.
            Assert.True(app.WaitFor(() => scan.bDiscover.Enabled && found().SequenceEqual(new[] { "MR120 1.6 00:C3:00:57 -", "SI100 1.3 00:B2:00:42 -" }), 30000),
                string.Join("|", app.Ui(found)));
            app.Ui(() =>
            {
                scan.b_toggle.PerformClick();
                scan.bAdd.PerformClick();
            });
            // After adding, the MR120 holds address 1 and the SI100 address 0.
            Assert.True(app.WaitFor(() => found().SequenceEqual(new[] { "MR120 1.6 00:C3:00:57 1", "SI100 1.3 00:B2:00:42 0" })));
            Assert.True(app.WaitFor(() => Panel.ModuleFind(0) is Si100 && Panel.ModuleFind(1) is Mr120 && Modules().Count == 6));
        }

        [Fact]
        public void TheCentralsNodeMapIsEditedAndWritten()
        {
            Connect();
            var mm = Manager(255);
            app.Ui(() => mm.B_Config.Checked = true);
            var pzi = Pane<Zi100_UI>(mm);
            var nodes = Dialog<NodesZi100>(() => pzi.b_nodes.PerformClick());
            // Items are indexed by address: 12 is registered and 20 is not. bUpdate stays disabled
            // until something changes.
            Assert.True(app.Ui(() => nodes.lv_nodes.Items[12].Checked && !nodes.lv_nodes.Items[20].Checked && !nodes.bUpdate.Enabled));
            app.Ui(() =>
            {
                nodes.lv_nodes.Items[12].Checked = false;
                nodes.lv_nodes.Items[20].Checked = true;
                nodes.cbAck.Checked = true;
                nodes.bUpdate.PerformClick();
            });
            // The panel follows the new map at once: module 12 is gone and module 20 is present.
            Assert.True(app.WaitFor(() => nodes.l_result.Text == L10n.L("saved successfully") && Panel.ModuleFind(12) == null && Panel.ModuleFind(20) != null));
            // Read back from the central.
            var zi = Panel.zi;
            app.Ui(() =>
            {
                // Starting from 128 cleared entries means the checks can pass only on what
                // ReloadNodes reads back.
                zi.nodemap = new bool[128];
                zi.ReloadNodes();
            });
            Assert.True(app.WaitFor(() => zi.nodemap[10] && zi.nodemap[11] && !zi.nodemap[12] && zi.nodemap[20]));
        }

        [Fact]
        public void APacketIsFramedWithItsLengthAndCrcAndReassembledFromPieces()
        {
            // X-25 of "123456789" is 0x906E; Crc16ccit returns it byte-swapped, stored low byte first.
            Assert.Equal(0x6E90, Checksum.Crc16ccit(Encoding.ASCII.GetBytes("123456789"), 9));
            // The frame layout follows from the assertion below: destination, source 0xFE, data
            // length, command, CRC low byte, CRC high byte, then the data.
            var raw = new MshevPacket(11, 0xE0, new byte[] { 0x02 }).Raw;
            var zero = (byte[])raw.Clone();
            // The CRC covers the frame with its own two bytes zeroed, so bytes 4 and 5 are cleared
            // to recompute it the same way.
            zero[4] = zero[5] = 0;
            ushort crc = Checksum.Crc16ccit(zero, (ushort)zero.Length);
            Assert.Equal(new byte[] { 11, 0xFE, 1, 0xE0, (byte)crc, (byte)(crc >> 8), 2 }, raw);

            // A retransmitted reply (cfg bit 7) in two reads, the second also holding the start of the
            // next frame; fed as MshevIO.DispatchRx does.
            var reply = new MshevPacket(0xFE, 11, 0xE0, new byte[] { 1, 2, 3, 4 }).Raw;
            // Index 2 is the length byte. Its bit 7 is set after framing.
            reply[2] |= 0x80;
            var rx = new MshevPacket();
            // MSHEV_Rx takes bytes from input through ref. The loop calls it while bytes remain
            // and it still wants more, returns the last result, and leaves the unconsumed bytes in
            // input.
            MshevPacket.RXRET Feed(ref byte[] input)
            {
                var ret = MshevPacket.RXRET.cont;
                while (input.Length > 0 && (ret = rx.MSHEV_Rx(ref input)) == MshevPacket.RXRET.cont) { }
                return ret;
            }
            // The reply is 10 bytes (6 of header, 4 of data). The first 7 hold the header and one
            // data byte, which is not enough.
            var piece = reply.Take(7).ToArray();
            Assert.Equal(MshevPacket.RXRET.cont, Feed(ref piece));
            // The remaining 3 data bytes, plus the first two bytes of the following frame.
            var rest = reply.Skip(7).Concat(new byte[] { 0xFE, 12 }).ToArray();
            Assert.Equal(MshevPacket.RXRET.complete, Feed(ref rest));
            // Bytes past the end of the frame are left for the next packet.
            Assert.Equal(new byte[] { 0xFE, 12 }, rest);
            Assert.True(rx.fl_retransmit);
            Assert.Equal((11, 0xE0, 4), (rx.From, rx.Cmd, rx.CmdDataLength));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, rx.CmdData);

            // The next frame goes on from those two bytes; the read that ends its header also ends
            // the frame and holds one byte more.
            var next = new MshevPacket(0xFE, 12, 0xE0, new byte[] { 5 }).Raw;
            rx = new MshevPacket();
            piece = next.Take(2).ToArray();
            Assert.Equal(MshevPacket.RXRET.cont, Feed(ref piece));
            // The next frame is 7 bytes. After its first 2 come the other 5 plus one extra byte.
            rest = next.Skip(2).Concat(new byte[] { 0xFE }).ToArray();
            Assert.Equal(MshevPacket.RXRET.complete, Feed(ref rest));
            Assert.Equal(new byte[] { 0xFE }, rest);
            Assert.Equal(new byte[] { 5 }, rx.CmdData);

            // Index 7 is the second data byte. Flipping one of its bits makes the CRC check fail.
            reply[7] ^= 1;
            rx = new MshevPacket();
            Assert.Equal(MshevPacket.RXRET.broken, Feed(ref reply));
        }

        [Fact]
        public void ARequestIsSentUpToThreeTimesBeforeItsCallbackGetsTheTimeOut()
        {
            Connect();
            // The panel's close without logout: polling stops, the link stays up.
            app.Ui(() => Panel.OnClose(false));
            // Sends on the UI thread and waits up to 5 s for the callback. The packet passed in
            // may be a time-out reply rather than an answer.
            MshevPacket Request(byte dst, byte cmd, byte[] d)
            {
                MshevPacket reply = null;
                app.Ui(() => Panel.mshevio.send(new MshevPacket(dst, cmd, d, r => reply = r)));
                Assert.True(app.WaitFor(() => reply != null, 5000));
                return reply;
            }
            // The central counts every frame it receives, for any address.
            uint Received() => Misc.Ba2le32(Request(0xFF, 0xE0, new byte[] { 0xB0 }).CmdData, 0);

            // A poll reply still on its way when the panel closed is taken by the first request.
            Received();
            // The counter is read after the first call, so only the frames below are counted.
            uint before = Received();
            var sw = Stopwatch.StartNew();
            // Address 100 has no module. After three tries the callback gets Cmd 0xFF, and the
            // elapsed time must cover three reply time-outs, less 50 ms of slack.
            Assert.Equal(0xFF, Request(100, 0x01, null).Cmd);
            Assert.True(sw.ElapsedMilliseconds >= 3 * MshevIO.REPLY_TIMEOUT_MS - 50);
            // No module with this serial: the central's remote time-out, repeated as well.
            Assert.Equal(0x91, Request(0xFF, 0x42, new byte[] { 0xEF, 0xBE, 0xAD, 0xDE, 0xFF }).Cmd);
            // The first sync of an untyped module goes out once.
            app.Ui(() => new MshevModule { address = 101 }.ReloadFlags());
            // Counted frames: 3 to address 100, 3 for the serial request, 1 sync, and 1 for this
            // counting request itself.
            Assert.Equal(3u + 3 + 1 + 1, Received() - before);
        }

        [Fact]
        public void AnUntypedModuleTakesTheTypeItsFirstSyncReplyReveals()
        {
            var m = new MshevModule { address = 11 };
            var seen = new List<MshevEvent.Update>();
            m.EventLoaded += (s, e) => seen.Add(e.code);
            // A 0xFF packet, the time-out reply seen above, leaves the type unknown and
            // fl_type_invalid clear.
            m.HandleSync(new MshevPacket(0xFE, 0xFF, null));
            Assert.Null(m.ChangeType);
            Assert.False(m.fl_type_invalid);

            // A reply from 11 with data 0x41, 0x00, 0x02 yields an MR120 with flags 0x41 and vent
            // group 2. It is offered through ChangeType, and the old object is marked invalid.
            m.HandleSync(new MshevPacket(0xFE, 11, 0x04, new byte[] { 0x41, 0x00, 0x02 }));
            var mr = Assert.IsType<Mr120>(m.ChangeType);
            Assert.True(m.fl_type_invalid);
            Assert.Equal((11, false, 0x41ul, (byte)2), (mr.address, mr.Timeout, mr.flags, mr.vent_group));
            Assert.Equal(MshevEvent.Update.FLAGS, Assert.Single(seen));
        }
    }
}
