/*
 * Dialog that builds one combined report for all working bus nodes. On load it subscribes to
 * progress and ready events and requests the configurations; the Generate button is enabled only
 * once the data are reported ready. The report holds an overview table, then one page per node
 * with its product heading and the product and parameter categories. The subscriptions are removed
 * when the form closes.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DranoZa
{
    public partial class SbusPrinterIntegral : RelocalizableForm
    {
        /// <summary>
        /// Kept so FormClosing can unsubscribe from the same instance it subscribed to.
        /// </summary>
        SbusBasic sBasic;

        public SbusPrinterIntegral()
        {
            InitializeComponent();
        }

        protected override void Relocalize()
        {
            Text = L10n.L("Report Generator");
            bGenerate.Text = L10n.L("Generate");
            cbOpen.Text = L10n.L("open the PDF");
            lHeader.Text = L10n.Lu("header");
        }

        void generate_integral_pdf(string filename)
        {
            SbusPrinter pr = new SbusPrinter() { strCaption = "M-SHEV", strHeader = tb_header.Text };
            pr.first_page();

            var nodes = new List<byte>();
            // The broadcast node is listed first and is looked up in working_nodes like the
            // others.
            nodes.Add((byte)Sl2.NODE.BROADCAST);

            // Ascending scan that adds only the addresses present in working_nodes.
            for (byte j = G.M2_MIN_ADDR; j <= G.M2_MAX_ADDR; j++)
                if (G.iSbusBasic.working_nodes.ContainsKey(j))
                    nodes.Add(j);

            pr.print_overview(nodes.ToArray());
            // Module configurations start on a fresh page after the overview.
            pr.new_page();
            pr.heading(L10n.L("Module Configurations"));
            var flFirst = true;
            foreach (byte act_node in nodes)
            {
                var product = G.iSbusBasic.working_nodes[act_node];
                // The first module continues below the heading; each later one starts a new page.
                if (flFirst) flFirst = false; else pr.new_page();
                pr.print_product_heading(product);
                // Set before print_cat so the metadata keys carry this node's address.
                pr.set_product(product);
                pr.print_cat(product.cat_product);
                pr.print_cat(product.cat_param);
            }
            // Page numbers are stamped before saving, so they appear in the file.
            pr.finish_print();

            try
            {
                pr.Save(filename);
                Logger.Msg("File " + filename + " written.");
            }
            catch (IOException ex)
            {
                AlertBox.Write(L10n.L("Failed saving the PDF file.") + "\r\n\r\n" + ex.Message);
                return;
            }

            if (cbOpen.Checked)
            {
                Misc.OpenFile(filename);
            }
            Close();
        }
        void shortLog(string msg) => tbLog.AppendText(msg + "\r\n");
        private void bGenerate_Click(object sender, EventArgs e)
        {
            SaveFileDialog spd = new SaveFileDialog();
            spd.Filter = "pdf|*.pdf";
            // Default name is the header text, if any, plus a hyphen, then a timestamp.
            spd.FileName = InvalidPath.Dateiname((tb_header.Text.Length > 0 ? tb_header.Text + "-" : "") + Misc.GetShorttimestamp(DateAndTime.Now), "");
            // The last-used folder is offered only if it still exists.
            if (!string.IsNullOrEmpty(Settings.Default.pdfPfad))
            {
                if (Directory.Exists(Settings.Default.pdfPfad))
                {
                    spd.InitialDirectory = Settings.Default.pdfPfad;
                }
            }
            if (spd.ShowDialog(this) != DialogResult.OK)
            {
                Logger.Msg("Operation cancelled!");
                return;
            }
            // Remembers the chosen folder for the next report.
            Settings.Default.pdfPfad = Path.GetDirectoryName(spd.FileName);
            Settings.Default.Save();

            generate_integral_pdf(spd.FileName);
        }

        void confReady()
        {
            Misc.InvokeAction0(() =>
            {
                shortLog(L10n.L("data ready"));
                bGenerate.Enabled = true;
            }, false);
        }
        void confProgress(int v, int max)
        {
            Misc.InvokeAction0(() =>
            {
                ProgressBar1.Maximum = max;
                ProgressBar1.Value = v;
            }, false);
        }
        private void SbusPrinterIntegral_Load(object sender, EventArgs e)
        {
            sBasic = G.iSbusBasic;
            // Subscribed before the request so no ready or progress event is missed.
            sBasic.PrintConfigurationReady += confReady;
            sBasic.PrintConfigurationProgress += confProgress;
            shortLog(L10n.L("requesting configurations"));
            sBasic.RequestPrintConfig();
        }

        private void SbusPrinterIntegral_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The event handlers are detached here before sBasic is set to null.
            G.iSbusBasic.flPendingPrint = false;
            // sBasic is assigned only in Load, so it is null if Load never ran.
            if (sBasic != null)
            {
                sBasic.PrintConfigurationReady -= confReady;
                sBasic.PrintConfigurationProgress -= confProgress;
            }
            sBasic = null;
        }
    }
}
