/*
 * Checks the PDF printouts end to end. Each test connects either the demo port or the cable with a
 * fresh copy of a data file, and opens a printer form through a Print button. It then answers the
 * save dialog by reflection and extracts the PDF's text with pdftotext, matching names and values
 * line by line. Clicks go through BeginInvoke because they open modal dialogs, and Opened polls
 * OpenForms for the resulting window. Dispose closes every form but the main one, disconnects,
 * restores pdfPfad, and deletes the output folder and the data copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace DranoZa.Tests
{
    [Collection("app")]
    public class PrintTests : IDisposable
    {
        readonly AppFixture app;
        /// <summary>
        /// Each test's own output folder. It is deleted with its contents in Dispose, and
        /// NothingWritten expects it to stay empty.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "print" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The PDF folder setting as it was before the test. Dispose restores it, because saving a
        /// PDF changes it.
        /// </summary>
        readonly string pfad = Settings.Default.pdfPfad;
        /// <summary>
        /// Set by Cable, and null in tests that use only the demo port.
        /// </summary>
        string copy;

        public PrintTests(AppFixture app)
        {
            this.app = app;
            G.XLN.TokenAufladungsnachrichtErfolgt = true;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The list is taken on the UI thread first, then each form is closed in its own call.
            foreach (var f in app.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f != app.Form).ToList()))
                app.Ui(() => f.Close());
            // Switching back to port 0 and the intro screen leaves the same starting point for the
            // next test.
            app.Ui(() => { G.io.Disconnect(); G.UC_Intro.BringToTop(); PortController.Default.SwitchIndex(0); });
            PortController.Default.Port.Close();
            Environment.SetEnvironmentVariable("DRANOZA_SBUS_DEVICE", null);
            Environment.SetEnvironmentVariable("DRANOZA_MSHEV_DEVICE", null);
            Settings.Default.pdfPfad = pfad;
            Settings.Default.Save();
            Directory.Delete(dir, true);
            if (copy != null)
                File.Delete(copy);
        }

        /// <summary>The cable with a stand-in on a fresh copy of its data file.</summary>
        void Cable(string variable, string file)
        {
            // The GUID prefix makes the copy unique while keeping the data file's name at its end.
            copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + file);
            File.Copy(Path.Combine(Data.Dir, file), copy);
            Environment.SetEnvironmentVariable(variable, copy);
            app.Ui(() => PortController.Default.SwitchIndex(0));
            PortController.Default.Port.Close();
            app.Ui(() => G.io.ClickConnect());
        }

        /// <summary>The text actuator of the demo port, read as the product screen shows it.</summary>
        TProduct Demo()
        {
            // The previous product is kept, so the wait can tell when the demo's product has
            // replaced it.
            var before = G.iSBusApp.current_product;
            app.Ui(() => PortController.Default.SwitchIndex(2));
            app.Ui(() => G.io.ClickConnect());
            Assert.True(app.WaitFor(() => G.iSBusApp.current_product != before && G.iSBusApp.bPrint.Enabled));
            return G.iSBusApp.current_product;
        }

        /// <summary>Clicks without waiting, so the click's modal dialogs may stay open.</summary>
        void Click(Button b) => app.Form.BeginInvoke((Action)b.PerformClick);

        /// <summary>
        /// Waits up to 30 s for a visible form of T, narrowed to a runtime type name when type is
        /// given.
        /// </summary>
        T Opened<T>(string type = null) where T : Form
        {
            T f = null;
            Assert.True(app.WaitFor(() => (f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (type == null || x.GetType().Name == type))) != null, 30000),
                (type ?? typeof(T).Name) + " did not open");
            app.Settle();
            return f;
        }

        /// <summary>Types the file name into the save dialog and saves, or cancels when file is null;
        /// returns the folder the dialog started in.</summary>
        string Answer(string file)
        {
            var form = Opened<Form>("DialogForm");
            // Reads a private instance field by name, looked up on the form's own type or on
            // FileDialog. A private field declared in a base class is not found through a derived
            // type.
            var get = (Func<object, string, object>)((o, n) => (o is Form ? o.GetType() : typeof(FileDialog)).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o));
            var dlg = (SaveFileDialog)get(form, "owner");
            // Read before the click, this is the folder the dialog opened in.
            var start = dlg.InitialDirectory;
            // Runs on the dialog's thread, where its controls live.
            form.Invoke((Action)(() =>
            {
                if (file != null)
                    ((ComboBox)get(dlg, "fileNameComboBox")).Text = file;
                ((Button)get(dlg, file != null ? "openSaveButton" : "cancelButton")).PerformClick();
            }));
            app.Settle();
            return start;
        }

        /// <summary>Generates into file, which the printer closes on; returns the PDF's text.</summary>
        string Generate(Form printer, Button generate, string name)
        {
            // A full path, so the file lands in dir whatever folder the dialog started in.
            var file = Path.Combine(dir, name);
            Click(generate);
            Answer(file);
            Assert.True(app.WaitFor(() => printer.IsDisposed || !printer.Visible, 20000), "printer did not close");
            // A successful save remembers its folder in pdfPfad.
            Assert.Equal(dir, Settings.Default.pdfPfad);
            // -layout keeps columns, so a name and its value share one line for the regexes. "-"
            // sends the text to standard output, which is read to the end before WaitForExit.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            var text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            return text;
        }

        /// <summary>No file and no message: only the main form and the printer stay open.</summary>
        void NothingWritten(Form printer)
        {
            // Exactly two forms remain, the main one and the printer, and the printer is usable
            // again.
            Assert.True(app.WaitFor(() => Application.OpenForms.Count == 2 && printer.Visible && printer.Enabled));
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void ProductPrintHasTheNameAndTheParametersWithTheirValues()
        {
            var product = Demo();
            Click(G.iSBusApp.bPrint);
            var pr = Opened<SbusPrinterSingle>();
            // The parameters are not among the categories checked at first.
            app.Ui(() =>
            {
                pr.cbOpen.Checked = false;
                // Tag is compared by reference with cat_param. The |= leaves categories that were
                // already checked as they are.
                foreach (ListViewItem it in pr.lvCats.Items)
                    it.Checked |= it.Tag == product.cat_param;
            });
            var text = Generate(pr, pr.bGenerate, "product.pdf");

            Assert.Contains(product.LongName, text);
            // Only loaded items that are not category headers. NotEmpty stops the loop from
            // passing with nothing to check.
            var items = product.cat_param.GetSortedItems().Where(d => d.loaded && !(d is DtCat)).ToList();
            Assert.NotEmpty(items);
            foreach (var d in items)
                Assert.Matches("(?m)^ *" + Regex.Escape(d.FullName) + " +" + Regex.Escape(d.TextValue), text);
        }

        [Fact]
        public void CancelledProductPrintWritesNothingAndStartsInTheLastFolder()
        {
            // Set before printing, so the dialog must start in this folder.
            Settings.Default.pdfPfad = dir;
            Demo();
            Click(G.iSBusApp.bPrint);
            var pr = Opened<SbusPrinterSingle>();
            Click(pr.bGenerate);
            Assert.Equal(dir, Answer(null));
            NothingWritten(pr);
            Assert.Equal(dir, Settings.Default.pdfPfad);
        }

        [Fact]
        public void BusPrintHasEveryNode()
        {
            Cable("DRANOZA_SBUS_DEVICE", "mshev2_bus.txt");
            // Waits up to 15 s for the four nodes in the data file, each with var_idx loaded.
            Assert.True(app.WaitFor(() => G.iSbusBasic.working_nodes.Count == 4 && G.iSbusBasic.bPrint.Enabled
                && G.iSbusBasic.working_nodes.Values.All(n => ((P_4_base)n).var_idx.loaded), 15000));
            Click(G.iSbusBasic.bPrint);
            var pr = Opened<SbusPrinterIntegral>();
            // Generating waits until every node's configuration is read.
            Assert.True(app.WaitFor(() => pr.bGenerate.Enabled, 30000), app.Ui(() => pr.tbLog.Text));
            app.Ui(() => pr.cbOpen.Checked = false);
            var text = Generate(pr, pr.bGenerate, "bus.pdf");

            // Each node is in the overview and heads its own section, with its serial number.
            foreach (var n in G.iSbusBasic.working_nodes.Values)
            {
                Assert.NotEqual("", n.var_serial.TextValue);
                // Two matches per node: its overview line and its section heading, each ending in
                // the node's address.
                Assert.Equal(2, Regex.Matches(text, "(?m)^ *" + Regex.Escape(n.ModuleName()) + " +" + Regex.Escape(n.ShortName) + " .* " + Regex.Escape(n.var_serial.TextValue) + " +" + n.address + "$").Count);
            }
        }

        [Fact]
        public void PanelPrintHasEveryModuleConfigurationAndACancelWritesNothing()
        {
            Cable("DRANOZA_MSHEV_DEVICE", "mshev.txt");
            Assert.True(app.WaitFor(() => PortController.Default.CurrentMode == PortController.DeviceMode.CONNECTED && G.UC_P_MSHEV.GetModules().Length == 4
                && G.UC_P_MSHEV.GetModules().All(m => m.Type != 0 && m.fl_name_loaded), 20000));
            Click(G.UC_P_MSHEV.bPrint);
            var pr = Opened<ConfigurationPrinter>();
            app.Ui(() => pr.cbOpen.Checked = false);
            // The save dialog comes once every module's configuration is read.
            Click(pr.bGenerate);
            // Cancelled first, then the same printer generates again, which shows a cancel leaves
            // it usable.
            Answer(null);
            NothingWritten(pr);

            var text = Generate(pr, pr.bGenerate, "panel.pdf");
            foreach (var m in G.UC_P_MSHEV.GetModules())
            {
                // The module line has the address, the type, the serial and, at the line's end,
                // the name.
                Assert.Matches("(?m)^ *" + m.address + " +" + Regex.Escape(m.TypeName) + " .* " + Regex.Escape(m.Serial) + " +" + Regex.Escape(m.name) + "$", text);
                // Entries with an empty key or value are skipped, since they give nothing to
                // match.
                foreach (var v in m.DumpConfig().list.Where(v => v.key != "" && v.val != ""))
                    Assert.Matches("(?m)^ *" + Regex.Escape(v.key) + " +" + Regex.Escape(v.val), text);
            }
        }
    }
}
