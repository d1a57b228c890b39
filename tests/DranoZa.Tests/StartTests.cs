/*
 * Checks the app's state right after start: the intro is visible and enabled while the product
 * screen is disabled, the five ports are listed in this order with USB as the current port, and
 * the main window sits at its restored position.
 */
using System.Drawing;
using Xunit;

namespace DranoZa.Tests
{
    [Collection("app")]
    public class StartTests
    {
        readonly AppFixture app;

        public StartTests(AppFixture app) => this.app = app;

        [Fact]
        public void MainFormStartsOnTheIntroWithThePortsListed()
        {
            Assert.True(app.Ui(() => G.UC_Intro.Visible && G.UC_Intro.Enabled));
            Assert.False(app.Ui(() => G.iSBusApp.Enabled));
            var names = app.Ui(() => PortController.Default.available_ports.ConvertAll(p => p.DriverName));
            Assert.Equal(new[] { "USB", "BT 100/200", "Demo EA-K-50/750", "Demo Sbus", "Debug" }, names);
            Assert.IsType<Port_Usb>(PortController.Default.Port);
        }

        [Fact]
        public void TheSavedPositionIsRestored()
        {
            // The point must match the location in the settings the app starts with.
            Assert.Equal(new Point(210, 130), app.Ui(() => app.Form.Location));
        }
    }
}
