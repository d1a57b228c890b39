using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FTD2XX_NET;
using Xunit;

namespace DranoZa.Tests
{
    [Collection("app")]
    public class CableTests : IDisposable
    {
        readonly AppFixture app;
        readonly Port_Usb cable;

        public CableTests(AppFixture app)
        {
            this.app = app;
            G.XLN.TokenAufladungsnachrichtErfolgt = true;
            app.Ui(() => PortController.Default.SwitchIndex(0));
            // The cast assumes index 0 holds a Port_Usb and throws otherwise.
            cable = (Port_Usb)PortController.Default.Port;
            SetUserArea(new byte[64]);
        }

        public void Dispose()
        {
            app.Ui(() => G.io.Disconnect());
            cable.Close();
            Environment.SetEnvironmentVariable("DRANOZA_TEXT_DEVICE", null);
            SetUserArea(new byte[64]);
        }

        /// <summary>What the test itself puts on the cable's EEPROM.</summary>
        static void SetUserArea(byte[] ua) => new FTDI().EEWriteUserArea(ua);

        static byte[] UserArea()
        {
            var ua = new byte[64];
            uint read = 0;
            new FTDI().EEReadUserArea(ua, ref read);
            return ua;
        }

        [Fact]
        public void UnpaidCableShowsNoTokensAndNoDays()
        {
            // With the zeroed user area the cable has no tokens, so the main panel is expected to
            // show 0000 and a cable info that starts with the count 0.
            Assert.True(cable.Open());
            Assert.True(app.WaitFor(() => G.UC_Main.newexpiring.Text == "0000"));
            Assert.StartsWith("0 ", app.Ui(() => G.UC_Main.CableInfoLbl.Text));
            Assert.Equal(FTDI.CableSerial, G.XLN.getCableSerial());
        }

        [Fact]
        public void DetectionWithoutADeviceStaysOnTheIntroUntilDisconnected()
        {
            // No DRANOZA_TEXT_DEVICE is set here, so the test expects nothing to move the detector
            // on: after 1.5 s it is still DETECTING with the intro enabled, and only Disconnect
            // returns it to DISCONNECTED.
            app.Ui(() => { G.UC_Intro.BringToTop(); G.io.ClickConnect(); });
            Assert.Equal(PortController.DeviceMode.DETECTING, PortController.Default.CurrentMode);
            System.Threading.Thread.Sleep(1500);
            Assert.Equal(PortController.DeviceMode.DETECTING, PortController.Default.CurrentMode);
            Assert.True(app.Ui(() => G.UC_Intro.Enabled));
            app.Ui(() => G.io.Disconnect());
            Assert.Equal(PortController.DeviceMode.DISCONNECTED, PortController.Default.CurrentMode);
        }

        [Fact]
        public void ABluetoothPortThatCannotOpenEndsTheTryDisconnected()
        {
            app.Ui(() => { PortController.Default.SwitchIndex(1); G.UC_Intro.BringToTop(); });
            // BeginInvoke queues the click without waiting for it, so the test thread stays free
            // to find and fill in the Port_Selector the click brings up.
            app.Form.BeginInvoke((Action)(() => G.io.ClickConnect()));
            Port_Selector selector = null;
            Assert.True(app.WaitFor(() => (selector = Application.OpenForms.OfType<Port_Selector>().FirstOrDefault()) != null && selector.Visible));
            // A path that does not exist makes the open fail, which should show an AlertBox and
            // end in DISCONNECTED.
            app.Ui(() => { selector.tb_port.Text = "/dev/no_such_port"; selector.Button1.PerformClick(); });
            Assert.True(app.WaitFor(() => Application.OpenForms.OfType<AlertBox>().Any()));
            Assert.True(app.WaitFor(() => PortController.Default.CurrentMode == PortController.DeviceMode.DISCONNECTED));
            // Closing the alert and going back to index 0 leaves the port as the constructor of
            // the next test expects.
            app.Ui(() => { Application.OpenForms.OfType<AlertBox>().First().Close(); PortController.Default.SwitchIndex(0); });
        }

        [Fact]
        public void BytesReachTheFarEndAndItsAnswerReachesTheDetector()
        {
            Environment.SetEnvironmentVariable("DRANOZA_TEXT_DEVICE", Path.Combine(Data.Dir, "text_actuator.txt"));
            // Closing first means the far end is built afresh on the next open and reads the
            // readout file the variable now names.
            cable.Close();
            app.Ui(() => G.io.ClickConnect());
            // The 'x' reached the text device, whose greeting moved the detector on to the text driver.
            Assert.True(app.WaitFor(() => G.io.currentDevIO == G.textio));
            Assert.NotEqual(PortController.DeviceMode.DETECTING, PortController.Default.CurrentMode);
        }

        [Fact]
        public void TokensComeOffTheEepromOnlyWhenThereAreEnough()
        {
            // An empty area holds 0 tokens, so taking 1 fails. With 5 in byte 0, taking 2 leaves
            // 3. Taking 4 then fails and the count stays 3, so a refused subtraction writes
            // nothing back.
            Assert.False(cable.SubtractKableTokens(1));
            var ua = new byte[64];
            ua[0] = 5;
            SetUserArea(ua);
            Assert.True(cable.SubtractKableTokens(2));
            Assert.Equal(3, BitConverter.ToInt16(UserArea(), 0));
            Assert.False(cable.SubtractKableTokens(4));
            Assert.Equal(3, BitConverter.ToInt16(UserArea(), 0));
        }

        [Fact]
        public void CableInfoReadsBackTheDatesWritten()
        {
            var ua = new byte[64];
            // Layout written here: token count in bytes 0–1, then expiry as day, month and a
            // 16-bit year in bytes 2–5, and the golden date in the same form in bytes 8–11. That
            // gives 12 tokens, 31.12.2027 and 1.6.2027.
            ua[0] = 12;
            ua[2] = 31; ua[3] = 12; BitConverter.GetBytes((short)2027).CopyTo(ua, 4);
            ua[8] = 1; ua[9] = 6; BitConverter.GetBytes((short)2027).CopyTo(ua, 10);
            SetUserArea(ua);
            int tokens = 0;
            DateTime expiry = default, golden = default;
            cable.GetKabelInfo(ref tokens, ref expiry, ref golden);
            Assert.Equal(12, tokens);
            Assert.Equal(new DateTime(2027, 12, 31), expiry);
            Assert.Equal(new DateTime(2027, 6, 1), golden);
        }

        [Fact]
        public void AGoldenTokenRunsFromNowAndExtendsTheCable()
        {
            // Starting from a zeroed area, a 3-month golden token sets the golden date to today
            // plus three months. The test also expects expiry 1.4.2001 and byte 7 set to 2.
            Assert.True(cable.AddGoldenToken(3));
            int tokens = 0;
            DateTime expiry = default, golden = default;
            cable.GetKabelInfo(ref tokens, ref expiry, ref golden);
            Assert.Equal(DateTime.Now.AddMonths(3).Date, golden);
            Assert.Equal(new DateTime(2001, 4, 1), expiry);
            Assert.Equal(2, UserArea()[7]);
        }
    }
}
