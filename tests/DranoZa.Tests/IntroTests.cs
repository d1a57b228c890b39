/*
 * Tests of the intro screen: the welcome, help and info pages, the supported-devices list, the
 * activation dialog, the licence file, the update and remote-support buttons, and the hidden log
 * window and log file. All tests share the fixture's running main form. They touch controls only
 * through app.Ui, which runs on the UI thread, and use WaitFor where a result arrives later. Hold
 * sets modifier keys that click handlers read. Tests that change shared state (edit mode, the
 * licence file, G.XLN, the cached About page, the Shift, Ctrl and Alt key state) put it back in
 * finally blocks, so later tests start from the same state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace DranoZa.Tests
{
    /// <summary>
    /// Membership in the "app" collection gives this class the single AppFixture instance, so every
    /// test drives the same form.
    /// </summary>
    [Collection("app")]
    public class IntroTests
    {
        readonly AppFixture app;

        public IntroTests(AppFixture app) => this.app = app;

        /// <summary>Holds or releases keys in Mono's X11 key state, which Control.ModifierKeys reads.</summary>
        static void Hold(bool down, params Keys[] keys)
        {
            // Reads Mono's internal X11 keyboard object and its key state table through
            // reflection. That table is indexed by the Keys value, and 0x80 is the byte written
            // for a held key. This works only where that backend type exists.
            var kb = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var table = (byte[])kb.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kb);
            foreach (var k in keys) table[(int)k] = (byte)(down ? 0x80 : 0);
        }

        /// <summary>
        /// Clicks the chosen intro button on the UI thread and returns the same G.UC_Intro, so
        /// callers can reach the page the click switched to.
        /// </summary>
        Start Intro(Func<Start, Button> button)
        {
            app.Ui(() => { G.UC_Intro.BringToTop(); button(G.UC_Intro).PerformClick(); });
            return G.UC_Intro;
        }

        /// <summary>
        /// Single fails the test if the panel holds no welcome page or more than one.
        /// </summary>
        Start_Welcome Welcome => app.Ui(() => G.UC_Intro.Panel1.Controls.OfType<Start_Welcome>().Single());

        string LogText => app.Ui(() => G.UC_Log.TB.Text);

        [Fact]
        public void HomeShowsTheWelcomePageWithNameAndVersion()
        {
            // Help is opened first, so Home must switch away from another page; the Enabled checks
            // then show that the help page was deactivated.
            Intro(s => s.RB_Help);
            Intro(s => s.bHome);
            var w = Welcome;
            Assert.True(app.Ui(() => w.Enabled && !G.UC_Intro.UC_Help.Enabled));
            Assert.Contains(Misc.GetAppName(), app.Ui(() => w.lWelcome.Text));
            Assert.Contains(Misc.GetAppVersion(), app.Ui(() => w.lVersion.Text));
        }

        [Fact]
        public void HelpShowsTheIndexTextWithoutMarkup()
        {
            var s = Intro(i => i.RB_Help);
            var html = app.Ui(() => Misc.GetResourceText("index"));
            var text = app.Ui(() => s.UC_Help.Enabled && s.UC_Help.TB_Text.Visible ? s.UC_Help.TB_Text.Text : "");
            // Takes the first h1 text and the first bold list item from the raw HTML resource and
            // expects both in the shown text, with the list item's entities decoded; no tag or
            // style text may remain.
            Assert.Contains(Regex.Match(html, "<h1>(.*?)</h1>").Groups[1].Value, text);
            Assert.Contains(System.Net.WebUtility.HtmlDecode(Regex.Match(html, "<li><b>(.*?)</b>").Groups[1].Value), text);
            Assert.DoesNotContain("<", text);
            Assert.DoesNotContain("font-family", text);
        }

        [Fact]
        public void InfoShowsLicenceTextChangelogAndVersion()
        {
            var a = Intro(s => s.RB_Info).UC_About;
            Assert.True(app.Ui(() => a.Enabled && a.Visible));
            // CR is stripped on both sides, so a resource with LF endings still equals a text box
            // with CR LF.
            Assert.Equal(app.Ui(() => Misc.GetResourceText("License")).Replace("\r", ""), app.Ui(() => a.TB_Lizenz.Text).Replace("\r", ""));
            Assert.Equal(app.Ui(() => Misc.GetResourceText("Changelog")).Replace("\r", ""), app.Ui(() => a.tbChangelog.Text).Replace("\r", ""));
            Assert.Contains(typeof(MainForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, app.Ui(() => a.TB_Info.Text));
            Assert.Equal(app.Ui(() => G.XLN.GetSerial()), app.Ui(() => a.TB_SN.Text));
        }

        /// <summary>
        /// Clicks the supported-devices button with Shift held or released as asked. Shift is
        /// always released afterwards, so later tests do not see a stuck key. The result is split
        /// on either line ending.
        /// </summary>
        string[] Supported(bool shift)
        {
            var a = Intro(s => s.RB_Info).UC_About;
            Hold(shift, Keys.ShiftKey);
            try
            {
                // The button stays disabled after one run; each test starts it again.
                app.Ui(() => { a.bSupported.Enabled = true; a.bSupported.PerformClick(); });
            }
            finally
            {
                Hold(false, Keys.ShiftKey);
            }
            return app.Ui(() => a.tbSupported.Text).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
        }

        [Fact]
        public void SupportedDevicesListsTheProductClassesSorted()
        {
            var lines = Supported(false);
            Assert.Contains(new P_820_177().LongName, lines);
            Assert.Contains(new P_4_1().LongName, lines);
            // The list must already be in current-culture order; no "===" line may appear without
            // Shift.
            Assert.Equal(lines.OrderBy(l => l, StringComparer.CurrentCulture), lines);
            Assert.DoesNotContain(lines, l => l.StartsWith("==="));
        }

        [Fact]
        public void SupportedDevicesWithShiftListParametersDefaultsAndRangesInEditMode()
        {
            // Edit mode lives on the shared G.textio, so it is switched off again even if the
            // click fails.
            G.textio.Bearbeitungsmodus = true;
            string[] lines;
            try
            {
                lines = Supported(true);
            }
            finally
            {
                G.textio.Bearbeitungsmodus = false;
            }
            // The product's heading line must appear exactly in this form. Its block starts two
            // lines below the heading and ends at the first empty line.
            var head = Array.IndexOf(lines, "0334:00B1 820:177 " + new P_820_177().LongName);
            Assert.True(head >= 0);
            var block = lines.Skip(head + 2).TakeWhile(l => l != "").ToArray();
            Assert.Contains(block, l => l.Contains("default: 0") && l.Contains("min: 0 max: 255"));
            Assert.Contains(block, l => l.Contains("list: 0/"));
        }

        Activation OpenActivation()
        {
            var a = Intro(s => s.RB_Info).UC_About;
            // BeginInvoke queues the click and returns at once, so the test thread is not held
            // while the click handler runs; the test then waits for a visible Activation form.
            app.Form.BeginInvoke(new Action(() => a.B_newLicense.PerformClick()));
            Assert.True(app.WaitFor(() => Application.OpenForms.OfType<Activation>().Any(f => f.Visible)));
            return app.Ui(() => Application.OpenForms.OfType<Activation>().First());
        }

        [Fact]
        public void ActivationKeepsOkDisabledForEmptyMalformedAndRefusedKeysAndSavesNothing()
        {
            // The licence file's write time and the G.XLN instance are recorded first, to show
            // that cancelling changes neither.
            var fn = app.Ui(() => G.XLN.FN);
            var before = File.Exists(fn) ? File.GetLastWriteTimeUtc(fn) : DateTime.MinValue;
            var xln = G.XLN;
            var f = OpenActivation();
            try
            {
                var invalid = app.Ui(() => L10n.L("This license is not valid. Please check your entries and try again."));
                Assert.False(app.Ui(() => f.OK_Button.Enabled));
                Assert.Equal(app.Ui(() => L10n.L("Please enter the license information you received with your software")), app.Ui(() => f.L_info2.Text));
                // well-formed: five digits and five groups of five key characters
                app.Ui(() => { f.TB_AB.Text = "12345"; f.sn1.Text = "12345"; f.sn2.Text = "67890"; f.sn3.Text = "ABCDE"; f.sn4.Text = "FGHJK"; f.sn5.Text = "LMNPQ"; });
                Assert.Equal(invalid, app.Ui(() => f.TB_validity.Text));
                Assert.False(app.Ui(() => f.OK_Button.Enabled));
                // malformed: a group too short, then a character keys do not use
                app.Ui(() => f.sn5.Text = "LMN");
                // A group that is too short leaves the verdict text empty, unlike a full-length
                // key that is refused.
                Assert.Equal("", app.Ui(() => f.TB_validity.Text));
                Assert.False(app.Ui(() => f.OK_Button.Enabled));
                app.Ui(() => f.sn5.Text = "LMNOI");
                Assert.Equal(invalid, app.Ui(() => f.TB_validity.Text));
                Assert.False(app.Ui(() => f.OK_Button.Enabled));
            }
            finally
            {
                app.Ui(() => f.Cancel_Button.PerformClick());
            }
            Assert.True(app.WaitFor(() => !f.Visible));
            Assert.Same(xln, G.XLN);
            Assert.Equal(before, File.Exists(fn) ? File.GetLastWriteTimeUtc(fn) : DateTime.MinValue);
        }

        [Fact]
        public void KeyCheckRefusesAWellFormedKeyWhoseChecksumItCannotConfirm()
        {
            // A key made only of letter groups with customer number 12345 must fail the checksum
            // check and not give OK.
            var l = new LicenseCheck();
            l.SetCustomerNr(12345);
            l.SetSerial("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE");
            l.SerialCheck();
            Assert.False(l.checksum_OK);
            Assert.NotEqual(ResultValue.OK, l.result);
        }

        [Fact]
        public void LicenceFileRoundTripAndTheInfoPageShowsWhatWasReadBack()
        {
            var fn = app.Ui(() => G.XLN.FN);
            // The current licence file bytes are kept, so the finally block can restore the file
            // or delete it if there was none.
            var old = File.Exists(fn) ? File.ReadAllBytes(fn) : null;
            var xln = G.XLN;
            try
            {
                var w = new LicenseCheck() { startDate = 45000.5, appVersion = 1, checksum = 987654321, firstStart = true };
                w.SetCustomerNr(54321);
                w.SetSerial("12345-67890-ABCDE-FGHJK-LMNPQ");
                w.SaveFile();

                var r = new LicenseCheck();
                r.SML_Check();
                Assert.Equal(ResultValue.SML_OK, r.result);
                // The fields are compared as arrays, so one assertion covers all of them; instDate
                // is a double and is compared to five decimal places.
                Assert.Equal(new object[] { w.sn, w.startDate, w.customerNr, w.appVersion, w.checksum, w.firstStart },
                             new object[] { r.sn, r.startDate, r.customerNr, r.appVersion, r.checksum, r.firstStart });
                Assert.Equal(w.instDate, r.instDate, 5);

                // as at start: read back and check the key again, which this key does not pass
                r = new LicenseCheck();
                // CheckFile reads the file and checks the key as at start; this key reads back but
                // does not pass.
                r.CheckFile();
                Assert.NotEqual(ResultValue.OK, r.result);
                Assert.Equal(w.sn, r.sn);

                // Installs the read-back licence and drops the cached About page, so the next Info
                // click builds a new page from it.
                app.Ui(() => { G.XLN = r; G.UC_Intro.UC_About?.Dispose(); G.UC_Intro.UC_About = null; });
                var a = Intro(s => s.RB_Info).UC_About;
                // The info page masks the middle three key groups and shows only the first and
                // last.
                Assert.Equal("12345-xxxxx-xxxxx-xxxxx-LMNPQ", app.Ui(() => a.TB_SN.Text));
                Assert.Equal("54321", app.Ui(() => a.TB_AB.Text));

                // Three bytes that are not a valid licence file must make SML_Check report a
                // decryption failure.
                File.WriteAllBytes(fn, new byte[] { 1, 2, 3 });
                r = new LicenseCheck();
                r.SML_Check();
                Assert.Equal(ResultValue.SML_decrypt_fail, r.result);
            }
            finally
            {
                if (old != null) File.WriteAllBytes(fn, old); else File.Delete(fn);
                // The original G.XLN returns and the About page is dropped again, so later tests
                // build it from the real licence.
                app.Ui(() => { G.XLN = xln; G.UC_Intro.UC_About?.Dispose(); G.UC_Intro.UC_About = null; });
            }
        }

        [Fact]
        public void UpdateCheckFailsWithoutNetworkAndSaysSo()
        {
            Intro(s => s.BUpdate);
            var w = Welcome;
            var fail = app.Ui(() => L10n.L("Unable to check for update"));
            // Up to 30 seconds are allowed for the check to fail and for the welcome page's update
            // label to show the failure text.
            Assert.True(app.WaitFor(() => w.lUpdate.Visible && w.lUpdate.Text == fail, 30000));
        }

        [Fact]
        public void RemoteSupportFailsToOpenTheAddressAndLogsIt()
        {
            // The log window is shown first, and the test waits until its text holds the failure
            // line.
            app.Ui(() => G.UC_Log.Show());
            Intro(s => s.bTV);
            Assert.True(app.WaitFor(() => G.UC_Log.TB.Text.Contains("failed downloading teamviewer")));
        }

        [Fact]
        public void CtrlAltClickOnTheLogoOpensTheLogWithTheSessionLinesClearAndPauseWork()
        {
            app.Ui(() => G.UC_Log.Hide());
            // OnClick is protected, so it is called through reflection to raise the logo's Click
            // without a mouse. A plain click must leave the log hidden; only a click with Ctrl and
            // Alt (Keys.Menu) held opens it.
            var click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            app.Ui(() => click.Invoke(app.Form.pLogo.pLogo, new object[] { EventArgs.Empty }));
            Assert.False(app.Ui(() => G.UC_Log.Visible));
            Hold(true, Keys.ControlKey, Keys.Menu);
            try
            {
                app.Ui(() => click.Invoke(app.Form.pLogo.pLogo, new object[] { EventArgs.Empty }));
            }
            finally
            {
                Hold(false, Keys.ControlKey, Keys.Menu);
            }
            Assert.True(app.WaitFor(() => G.UC_Log.Visible && G.UC_Log.TB.Text.Contains("--- starting up")));

            app.Ui(() => G.UC_Log.bClear.PerformClick());
            Assert.Equal("", LogText);
            app.Ui(() => G.UC_Log.cb_stopped.Checked = true);
            Logger.Msg("paused line");
            // let the log thread hand the line to the window before the pause ends
            var todo = (System.Collections.Generic.List<string>)typeof(LogWindow).GetField("todo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(G.UC_Log);
            Assert.True(app.WaitFor(() => todo.Count == 0));
            System.Threading.Thread.Sleep(200);
            app.Ui(() => G.UC_Log.cb_stopped.Checked = false);
            Logger.Msg("running line");
            Assert.True(app.WaitFor(() => G.UC_Log.TB.Text.Contains("running line")));
            // The line logged during the pause must stay out even after logging resumes.
            Assert.DoesNotContain("paused line", LogText);
            app.Ui(() => G.UC_Log.Hide());
        }

        [Fact]
        public void OnlySaveLinesReachTheLogFileBesideTheProgram()
        {
            // A fresh GUID makes the lines unique, so text left in the log file by earlier runs
            // cannot match.
            var id = Guid.NewGuid().ToString("N");
            Logger.Msg("save " + id, Logger.LogLevel.SAVE);
            Logger.Msg("nosave " + id, Logger.LogLevel.NOSAVE);
            var text = File.ReadAllText(Path.Combine(Application.StartupPath, "Logfile.txt"));
            Assert.Contains("save " + id, text);
            Assert.DoesNotContain("nosave " + id, text);
        }
    }
}
