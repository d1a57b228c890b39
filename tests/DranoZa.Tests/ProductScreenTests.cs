/*
 * Drives the product screen of the running app from connect to write. A connect goes either
 * through a demo port or through port index 0, which reads the device's answers from the text file
 * named in the DRANOZA_TEXT_DEVICE environment variable. Helpers wait until a new product object
 * appears on the enabled screen. They read its values with FindVarPlain and open row editors by
 * invoking protected mouse handlers through reflection. They type on the NumPad and transfer
 * pending changes, then wait for the info label. xUnit makes a new instance for each test, and
 * Dispose disconnects, returns to the intro and port 0, clears the variable and deletes the
 * temporary files, because all tests share one app.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DranoZa.MultiGrid;
using Xunit;
using PTR = Sl.SLPTR;

namespace DranoZa.Tests
{
    /// <summary>The product screen with the demo port and the cable's text device stand-in.</summary>
    [Collection("app")]
    public class ProductScreenTests : IDisposable
    {
        readonly AppFixture app;
        /// <summary>
        /// Readout files for an actuator and for a panel, used as the device's answers.
        /// </summary>
        static readonly string Actuator = Path.Combine(Data.Dir, "text_actuator.txt");
        static readonly string Panel = Path.Combine(Data.Dir, "text_panel.txt");
        /// <summary>
        /// A single left click at (5,5), passed to the protected handlers that Call invokes.
        /// </summary>
        static readonly MouseEventArgs Left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
        /// <summary>
        /// Files made by Temp, deleted in Dispose.
        /// </summary>
        readonly System.Collections.Generic.List<string> temps = new System.Collections.Generic.List<string>();
        SbusApp Screen => G.iSBusApp;

        public ProductScreenTests(AppFixture app)
        {
            this.app = app;
            // Set again before every test, since the constructor runs once per test.
            G.XLN.TokenAufladungsnachrichtErfolgt = true;
        }

        public void Dispose()
        {
            // UI state is reset on the UI thread first; the port is closed and the variable
            // cleared only afterwards, outside that call.
            app.Ui(() =>
            {
                G.io.Disconnect();
                G.textio.Bearbeitungsmodus = false;
                G.UC_Intro.BringToTop();
                PortController.Default.SwitchIndex(0);
            });
            PortController.Default.Port.Close();
            Environment.SetEnvironmentVariable("DRANOZA_TEXT_DEVICE", null);
            temps.ForEach(File.Delete);
        }

        void Open(string file, bool edit)
        {
            // Edit mode is set before the connect so that the readout's rows are built for it.
            G.textio.Bearbeitungsmodus = edit;
            // The variable is set and the port closed before connecting, so the following connect
            // opens the port afresh with the file now named.
            Environment.SetEnvironmentVariable("DRANOZA_TEXT_DEVICE", file);
            app.Ui(() => PortController.Default.SwitchIndex(0));
            PortController.Default.Port.Close();
            app.Ui(() => G.io.ClickConnect());
        }

        TProduct Connect(string file, bool edit = false)
        {
            // The product is compared by reference, so the old one is taken before the connect to
            // tell the fresh readout apart.
            var before = Screen.current_product;
            Open(file, edit);
            return Shown(before);
        }

        /// <summary>Waits until the readout's product is on the screen.</summary>
        TProduct Shown(TProduct before)
        {
            // WaitFor returns false on timeout, which fails the test here instead of leaving it
            // hanging.
            Assert.True(app.WaitFor(() => Screen.current_product != before && Screen.Enabled));
            return Screen.current_product;
        }

        /// <summary>A new readout of the connected device.</summary>
        TProduct Read()
        {
            // Connecting again on an already connected port yields a new product object with the
            // device's current values.
            var before = Screen.current_product;
            app.Ui(() => G.io.ClickConnect());
            return Shown(before);
        }

        string Temp(params string[] lines)
        {
            // GetTempFileName creates an empty file, which the given lines then overwrite.
            var f = Path.GetTempFileName();
            temps.Add(f);
            File.WriteAllLines(f, lines);
            return f;
        }

        /// <summary>
        /// The cast to DtNumber throws for a non-numeric value. occ picks one occurrence of a key
        /// that appears more than once; the panel's SIG_RA is read with occ 1.
        /// </summary>
        static double Num(TProduct p, PTR k, int occ = 0) => ((DtNumber)p.FindVarPlain(k, occ)).current_value;

        /// <summary>
        /// The method is looked up by name and by the runtime type of the event args, e.g.
        /// OnMouseClick(MouseEventArgs), so the event fires as from real input.
        /// </summary>
        static void Call(Control c, string on, EventArgs e) =>
            typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        /// <summary>Opens the row's editor as the user does: hover, click to select, click the edit symbol.</summary>
        void Edit(Dt v) => app.Ui(() =>
        {
            // Every enclosing Group is expanded, from the row's own category outward, so the row
            // is visible; the loop stops at a null category or at a row that is not a Group.
            for (var c = v.cat; c?.row is Group g; c = c.cat)
                g.Collapsed = false;
            Call(v.row, "OnMouseEnter", EventArgs.Empty);
            Call(v.row, "OnMouseClick", Left);
            Call(v.row, "OnMouseClick", Left);
        });

        /// <summary>Types on the open editor's keypad, enters and applies.</summary>
        void Keypad(string keys)
        {
            // BeginInvoke posts the click without waiting for its handler to return, so the test
            // thread can go on to look for the keypad while it is open.
            app.Form.BeginInvoke((Action)(() => Screen.EScalar.bKeyboard.PerformClick()));
            NumPad pad = null;
            // The pad is assigned inside the predicate, so it holds the visible keypad once the
            // wait succeeds.
            Assert.True(app.WaitFor(() => (pad = Application.OpenForms.OfType<NumPad>().FirstOrDefault()) != null && pad.Visible));
            app.Ui(() =>
            {
                var digits = new[] { pad.B0, pad.B1, pad.B2, pad.B3, pad.B4, pad.B5, pad.B6, pad.B7, pad.B8, pad.B9 };
                foreach (char k in keys + "\n")
                {
                    // Only digits and ',' are valid keys. '5' - '0' gives index 5, so B5; the '\n'
                    // appended to the keys presses enter to end the entry.
                    var b = k == '\n' ? pad.B_enter : k == ',' ? pad.B_komma : digits[k - '0'];
                    Call(b, "OnMouseDown", Left);
                    Call(b, "OnMouseUp", Left);
                }
            });
            // The keypad hides after enter, and only then is Apply clicked to pass the value to
            // the row.
            Assert.True(app.WaitFor(() => !pad.Visible));
            app.Ui(() => Screen.EScalar.bApply.PerformClick());
        }

        void Write(string result)
        {
            app.Ui(() => Screen.bTransfer.PerformClick());
            // The label must equal the expected text exactly; any other result times out.
            Assert.True(app.WaitFor(() => Screen.lInfo.Text == result));
        }

        [Fact]
        public void DemoPortShowsTheEaK50ScreenWithItsReadout()
        {
            // Index 2 is "Demo EA-K-50/750" in the port list.
            app.Ui(() => PortController.Default.SwitchIndex(2));
            var p = Read();
            Assert.IsType<P_850_00B3>(p);
            Assert.EndsWith("EA-K-50/750", app.Ui(() => Screen.lProduct.Text));
            Assert.Equal(1.4, Num(p, PTR.IOPEN));
            Assert.Equal(L10n.L("close"), p.FindVarPlain(PTR.LASTOP).TextValue);
            Assert.Equal(2, Num(p, PTR.STAT_CLOSE_STOP));
            // Each value is a row in its category's group on the screen.
            foreach (var k in new[] { PTR.IOPEN, PTR.LASTOP, PTR.STAT_CLOSE_STOP })
                Assert.Same(p.FindVarPlain(k).cat.row, p.FindVarPlain(k).row.Parent);
            // The parameter category's group is a top-level row of the grid.
            Assert.True(app.Ui(() => Screen.grid.Rows.Contains(p.cat_param.row)));
        }

        [Fact]
        public void CableReadoutsOfAnActuatorAndAPanelShowProductAndValues()
        {
            var a = Connect(Actuator);
            Assert.IsType<P_820_179>(a);
            Assert.Equal(a.LongName, app.Ui(() => Screen.lProduct.Text));
            Assert.Equal(1.6, Num(a, PTR.IOPEN));
            Assert.Equal(1192, Num(a, PTR.STAT_OPEN));
            Assert.Equal(2, Num(a, PTR.DELAYOPEN_S));

            var p = Connect(Panel);
            Assert.IsType<P_3_5>(p);
            Assert.Equal("SP 300/600", app.Ui(() => Screen.lProduct.Text));
            Assert.Equal(365, Num(p, PTR.INSPECTION_DAYS));
            // The panel's second SIG_RA occurrence is read.
            Assert.Equal(2, Num(p, PTR.SIG_RA, 1));
            Assert.Same(p.FindVarPlain(PTR.INSPECTION_DAYS).cat.row, p.FindVarPlain(PTR.INSPECTION_DAYS).row.Parent);
        }

        [Fact]
        public void TheConnectButtonDisconnectsAndTheIntroReturns()
        {
            Connect(Actuator);
            // Passing false makes the form's connect button disconnect.
            app.Ui(() => app.Form.ClickConnect(false));
            Assert.Equal(PortController.DeviceMode.DISCONNECTED, PortController.Default.CurrentMode);
            Assert.True(app.Ui(() => G.UC_Intro.Enabled && !Screen.Enabled));
        }

        [Fact]
        public void UnknownDeviceIsNotSupportedAndTheIntroReturns()
        {
            Open(Path.Combine(Data.Dir, "text_unknown.txt"), false);
            AlertBox box = null;
            // The connect fails with an AlertBox instead of showing a product.
            Assert.True(app.WaitFor(() => (box = Application.OpenForms.OfType<AlertBox>().FirstOrDefault()) != null));
            Assert.Equal(L10n.L("This device is not supported"), box.message);
            app.Ui(() => box.Close());
            Assert.True(app.WaitFor(() => G.UC_Intro.Enabled && !Screen.Enabled));
            Assert.Equal(PortController.DeviceMode.DISCONNECTED, PortController.Default.CurrentMode);
        }

        [Fact]
        public void EditModeChangesWithTheKeypadAndAResetAreWrittenAndReadBack()
        {
            var p = Connect(Panel, true);
            Dt days = p.FindVarPlain(PTR.INSPECTION_DAYS), gap = p.FindVarPlain(PTR.GAPVENTTIME_S), insp = p.FindVarPlain(PTR.INSPECTION);
            Edit(days);
            Keypad("30");
            Edit(gap);
            Keypad("5");
            Edit(insp);
            app.Ui(() =>
            {
                // Setting the default and applying is the reset, read back as 0 below.
                Screen.EScalar.bSetDefault.PerformClick();
                Screen.EScalar.bApply.PerformClick();
            });
            Assert.All(new[] { days, gap, insp }, v => Assert.Equal(ProductIO.PRGSTATE.PENDING, v.prgstate));
            // The pending label starts with the count of the three changed values.
            Assert.StartsWith("3 ", app.Ui(() => Screen.lPending.Text));

            Write(L10n.Lu("updated successfully"));
            Assert.All(new[] { days, gap, insp }, v => Assert.Equal(ProductIO.PRGSTATE.SUCCESS, v.prgstate));
            p = Read();
            Assert.Equal(30, Num(p, PTR.INSPECTION_DAYS));
            Assert.Equal(5, Num(p, PTR.GAPVENTTIME_S));
            Assert.Equal(0, Num(p, PTR.INSPECTION));
        }

        [Fact]
        public void OutsideEditModeNoEditorOpensAndNothingIsWritten()
        {
            // No edit flag is passed, so edit mode stays off.
            var p = Connect(Temp("Produkt: 955", "Vari: 177", "Iauf: 12", "Vatime: 3"));
            var delay = p.FindVarPlain(PTR.DELAYOPEN_S);
            Edit(delay);
            app.Ui(() =>
            {
                // RaiseWantEdit is invoked directly on a value row and on a category row, asking
                // for an editor without going through clicks.
                var want = typeof(VarBase).GetMethod("RaiseWantEdit", BindingFlags.NonPublic | BindingFlags.Instance);
                want.Invoke(delay.row, new object[] { true });
                want.Invoke(p.cat_param.row, new object[] { true });
                // Even a change that reaches the screen is not taken for writing.
                delay.NewTextValue = "9";
                delay.RaiseUserChanged();
            });
            // Neither editor was attached to the screen.
            Assert.Null(Screen.EScalar.Parent);
            Assert.Null(Screen.ECat.Parent);
            Assert.False(((Slider)p.FindVarPlain(PTR.IOPEN).row).track.Enabled);
            Assert.NotEqual(ProductIO.PRGSTATE.PENDING, delay.prgstate);
            Assert.False(app.Ui(() => Screen.bTransfer.Enabled));
        }

        [Fact]
        public void SliderSetsACurrentInEditMode()
        {
            var p = Connect(Temp("Produkt: 955", "Vari: 177", "Iauf: 12"), true);
            var iopen = (DtNumber)p.FindVarPlain(PTR.IOPEN);
            var row = Assert.IsType<Slider>(iopen.row);
            // Iauf 12 appears on the track as 12 tenths.
            Assert.Equal(12, app.Ui(() => row.track.Value));
            app.Ui(() =>
            {
                row.track.Value = 9;
                Call(row.track, "OnMouseUp", Left);
            });
            // 9 tenths on the track become 0.9 A.
            Assert.Equal(0.9, iopen.new_current_value, 3);
            Assert.Equal(ProductIO.PRGSTATE.PENDING, iopen.prgstate);
            Assert.True(app.Ui(() => Screen.bTransfer.Enabled));
        }

        [Fact]
        public void PanelMonitorShowsTheLinesSentAfterTheReadout()
        {
            var p = (P_3_5)Connect(Panel);
            var monitor = (GridMonitor)p.var_monitor.row;
            // The monitor first shows every line sent after the readout, joined with CRLF.
            Assert.True(app.WaitFor(() => monitor.TextBox1.Text == "Betriebsbereit\r\nNetz: OK\r\nUbatt: 27.3 V\r\nLinie 1: Ruhe\r\nLinie 2: Ruhe\r\nMotorlinie M1: ZU"));
            // An empty line ends a message; the next one replaces it.
            Assert.True(app.WaitFor(() => monitor.TextBox1.Text == "Reset Linie 1\r\nMotorlinie M1: ZU"));
        }

        [Fact]
        public void FlashingAfterADamagedRecordStopsAndANewStartEndsWithSuccess()
        {
            Connect(Actuator);
            // The first file differs from the good one only in the last byte of its second record,
            // and it brings up an "Error" window.
            app.Ui(() => Screen.StartFlashing(Temp(":0400000001020304F2", ":0400040005060708DF", ":00000001FF")));
            Form error = null;
            Assert.True(app.WaitFor(() => (error = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Error")) != null));
            // Close runs on the window's own thread.
            error.Invoke((Action)error.Close);
            // A new flash starts only after the previous one is over.
            Assert.True(app.WaitFor(() => !G.textio.flash_started));

            var hex = Temp(":0400000001020304F2", ":0400040005060708DE", ":00000001FF");
            app.Ui(() => Screen.StartFlashing(hex));
            Form box = null;
            Assert.True(app.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == L10n.L("Success"))) != null));
            Assert.Equal(100, app.Ui(() => Screen.progress.Value));
            Assert.Equal(100, G.textio.percentage);
            box.Invoke((Action)box.Close);
            Assert.True(app.WaitFor(() => !G.textio.flash_started));

            // The end record left the bootloader: flashing the good file again asks for it anew.
            app.Ui(() => Screen.StartFlashing(hex));
            box = null;
            Assert.True(app.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == L10n.L("Success"))) != null));
            Assert.Equal(100, G.textio.percentage);
            box.Invoke((Action)box.Close);
            Assert.True(app.WaitFor(() => !G.textio.flash_started));
        }

        [Fact]
        public void KeysAreReadWhateverTheirCaseAndCurrentsAreScaledBothWays()
        {
            // Mixed-case keys, a line without a colon, a non-numeric value and an unknown key. The
            // readout still loads; STROKEMAX stays unset.
            var p = Connect(Temp("Produkt: 820", "VARI: 179", "IAUF: 12", "vzatime: 7", "vzzuak: 1",
                "Antrieb in Fahrtrichtung AUF abgeschaltet!", "Hubmax: viel", "Unbekannt: 5"), true);
            Assert.IsType<P_820_179>(p);
            // The device counts tenths of an ampere: 12 is read as 1200 mA, shown as 1.2 A.
            Assert.Equal(1.2, Num(p, PTR.IOPEN), 3);
            Assert.Equal(7, Num(p, PTR.DELAYOPEN_S));
            // "vzzuak" is the close delay's switch, as "vzztime" is its time.
            Assert.Equal(L10n.L("ON"), p.FindVarPlain(PTR.BOOL_DELAYCLOSE).TextValue);
            Assert.False(p.FindVarPlain(PTR.BOOL_DELAYOPEN).IsSet);
            Assert.Equal(L10n.L("open"), p.FindVarPlain(PTR.LASTOP).TextValue);
            Assert.False(p.FindVarPlain(PTR.STROKEMAX).IsSet);

            // 1.4 A is written back in tenths (14) under the device's own spelling of the key.
            Edit(p.FindVarPlain(PTR.IOPEN));
            app.Ui(() =>
            {
                // The value is typed into the editor's field directly instead of using the keypad.
                Screen.EScalar.cb_input.Text = "1.4";
                Screen.EScalar.bApply.PerformClick();
            });
            Write(L10n.Lu("updated successfully"));
            Assert.Equal(1.4, Num(Read(), PTR.IOPEN), 3);
        }

        [Fact]
        public void AValueTheDeviceRefusesFailsTheWrite()
        {
            var p = Connect(Actuator, true);
            var vz = p.FindVarPlain(PTR.DELAYCLOSE_S);
            // The device the write reaches has no line "Vztime" and answers "nicht gespeichert".
            PortController.Default.Port.Close();
            Environment.SetEnvironmentVariable("DRANOZA_TEXT_DEVICE", Temp(File.ReadAllLines(Actuator).Where(l => !l.StartsWith("Vztime")).ToArray()));
            Edit(vz);
            app.Ui(() =>
            {
                Screen.EScalar.cb_input.Text = "3";
                Screen.EScalar.bApply.PerformClick();
            });
            Write(L10n.L("Error / Please repeat the transfer"));
            Assert.Equal(ProductIO.PRGSTATE.FAILED, vz.prgstate);
            // The failed value stays dirty and the transfer button stays enabled, so the write can
            // be repeated.
            Assert.True(vz.IsDirty);
            Assert.True(app.Ui(() => Screen.bTransfer.Enabled));
        }
    }
}
