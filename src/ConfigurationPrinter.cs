/*
 * Builds a PDF report listing every module's identity and configuration, after first making sure
 * each module's name, info and configuration have been loaded. The Generate button fetches the
 * module list and calls CheckThis, which requests whatever is still missing for the module at
 * current_index and returns. The module's EventLoaded callback then re-enters CheckThis until
 * every module is complete. A save dialog is then shown through ModalDialog, and DialogDone
 * remembers the folder and calls GeneratePdf, which lays out pages in millimetres via Wx/Wy and
 * NewPage and adds page numbers at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Management;
using System.Timers;
using System.IO;
using System.IO.Ports;
using System.ComponentModel.Design;
using System.Reflection;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Shapes;
using Microsoft.VisualBasic;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;


namespace DranoZa
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ConfigurationPrinter : RelocalizableForm
    {

        protected override void Relocalize()
        {
            Text = L10n.L("Report Generator");
            this.bGenerate.Text = L10n.L("Generate");
            this.cbOpen.Text = L10n.L("open the PDF");
            this.lHeader.Text = L10n.Lu("header");
        }

        // The fonts below need the font resolver before the first instance is made.
        static ConfigurationPrinter() => PdfFonts.Use();

        // start of font section
        private readonly XFont S1 = new XFont("Verdana", 18, XFontStyleEx.Bold);
        /// <summary>
        /// S1 is used for the page title, S2 for section headings, BS6 for column headings, S7 for
        /// table rows and footer text, and S8 for configuration key/value lines.
        /// </summary>
        private readonly XFont S2 = new XFont("Verdana", 15, XFontStyleEx.Regular);
        private readonly XFont BS6 = new XFont("Verdana", 10, XFontStyleEx.Bold);
        private readonly XFont S7 = new XFont("Verdana", 9, XFontStyleEx.Regular);
        private readonly XFont S8 = new XFont("Verdana", 8, XFontStyleEx.Regular);



        // end of font section
        private MshevModule[] modules;
        /// <summary>
        /// Index into modules that CheckThis is working on; it is reset to 0 by the button click
        /// and again once loading has finished.
        /// </summary>
        private int current_index = 0;
        /// <summary>
        /// The one module whose EventLoaded is currently subscribed, kept so the handler can be
        /// detached before moving on or when the form closes.
        /// </summary>
        private MshevModule checked_module = null;


        /// <summary>
        /// Counts pages only for the progress log; GeneratePdf resets it before the first NewPage.
        /// </summary>
        private int pageno = 0;
        /// <summary>
        /// Set true by NewPage and back to false once content has been placed.
        /// </summary>
        private bool fl_emptyPage;

        private PdfDocument document;
        private PdfPage page;
        /// <summary>
        /// Drawing surface of the current page; NewPage replaces it, and EnumeratePages disposes it
        /// after the last page is drawn.
        /// </summary>
        private XGraphics e;

        /// <summary>
        /// Current position in millimetres from the page's top-left corner; Y is where the next
        /// line of text goes.
        /// </summary>
        private int X;
        private int Y;

        /// <summary>
        /// Path returned by Print.DrawPdf, handed back on every page and deleted after a successful
        /// save.
        /// </summary>
        private string tmpFile;

        /// <summary>
        /// Holds the save-dialog wrapper while it is open; DialogDone clears it.
        /// </summary>
        public ModalDialog mdWrapper;

        /// <summary>
        /// Converts millimetres to PDF points across an A4 width of 595 points, e.g. 20 mm gives 20
        /// × 595 / 210 ≈ 56.7 points.
        /// </summary>
        private double Wx(double x) // page width is 210mm
        {
            return x * 595d / 210d;
        }

        /// <summary>
        /// Same conversion for height, 842 points over 297 mm, e.g. the footer at 273 mm lands at
        /// about 774 points.
        /// </summary>
        private double Wy(double x) // page height is 297mm
        {
            return x * 842 / 297d;
        }

        /// <summary>
        /// Disposes the previous page's graphics, adds an A4 page and draws the title, logo,
        /// optional header text and the version, contact and date footer, leaving Y at 35 mm where
        /// body content starts.
        /// </summary>
        private void NewPage()
        {
            if (!(e == null))
            {
                e.Dispose();
                e = null;
            }
            X = 20;
            Y = 20;


            fl_emptyPage = true;

            pageno += 1;
            Write("Printing page " + pageno.ToString());
            page = document.AddPage();
            page.Size = PdfSharp.PageSize.A4;

            e = XGraphics.FromPdfPage(page);

            e.DrawString("M-SHEV", S1, XBrushes.Black, Wx(X), Wy(Y));
            // The user's header text sits 5 mm below the title line.
            Y += 5;

            // Logo placed at 145 mm across and 8 mm down, 50.6 mm wide; tmpFile is passed in and
            // the returned path is kept for the next page.
            tmpFile = Print.DrawPdf(Resources.prinomex_logo, tmpFile, e, (int)Wx(145), (int)Wy(8), (int)Wx(50.6), (int)Wy(18.3707006369427));

            if (!string.IsNullOrEmpty(tb_header.Text))
                e.DrawString(tb_header.Text, S7, XBrushes.Black, Wx(X), Wy(Y));

            var center_text = new XStringFormat
            {
                LineAlignment = XLineAlignment.Center,
                Alignment = XStringAlignment.Near
            };


            e.DrawString(Misc.GetAppVersionFull(), S7, XBrushes.Black, Wx(25), Wy(273)); // Link-SW und Version
            e.DrawString("www.vendor.example", S7, XBrushes.Black, Wx(80), Wy(273));
            e.DrawString("info@vendor.example", S7, XBrushes.Black, Wx(80), Wy(277));    // Kontaktadresse des Herstellers
            // The date is drawn into a fixed rectangle using center_text, so it is centred
            // vertically and left-aligned.
            e.DrawString(L10n.L("Date") + ": " + DateAndTime.Now.ToString(), S7, XBrushes.Black, new XRect(Wx(147), Wy(273), 196.8503937007874d, 19.68503937007874d), center_text);
            // Body content always starts at 35 mm, whatever Y reached while drawing the header.
            Y = 35;

        }
        /// <summary>
        /// Runs after all content is drawn because the total page count is only known then; it
        /// reopens each page to stamp "Page n/total" at 25 mm, 277 mm, next to the contact line.
        /// </summary>
        private void EnumeratePages()
        {
            if (!(e == null))
            {
                e.Dispose();
            }
            int no = 0;
            foreach (PdfPage p in document.Pages)
            {
                no += 1;

                XGraphics gg = XGraphics.FromPdfPage(p);


                gg.DrawString(L10n.L("Page") + " " + no.ToString() + "/" + document.Pages.Count.ToString(), S7, XBrushes.Black, Wx(25), Wy(277));  // Seitenzahl

                gg.Dispose();
            }
        }

        /// <summary>
        /// Draws an overview table of all modules, then one block per module with its key/value
        /// configuration. It saves, deletes the logo temp file, optionally opens the PDF and closes
        /// the form; on an IOException it shows an alert and leaves the form open.
        /// </summary>
        private void GeneratePdf(string filename)
        {
            Write("Generating the document");

            document = new PdfDocument();

            pageno = 0;
            NewPage();

            e.DrawString(L10n.L("Configuration Overview"), S2, XBrushes.Black, Wx(X), Wy(Y));
            Y += 10;


            e.DrawString(L10n.L("Address"), BS6, XBrushes.Black, Wx(X + 3), Wy(Y));
            e.DrawString(L10n.L("Type"), BS6, XBrushes.Black, Wx(X + 30), Wy(Y));
            e.DrawString("SW", BS6, XBrushes.Black, Wx(X + 50), Wy(Y));
            e.DrawString(L10n.L("_Serial Number"), BS6, XBrushes.Black, Wx(X + 70), Wy(Y));
            e.DrawString(L10n.L("Name"), BS6, XBrushes.Black, Wx(X + 120), Wy(Y));
            Y += 6;

            foreach (var m in modules)
            {
                e.DrawString(m.address.ToString(), S7, XBrushes.Black, Wx(X + 3), Wy(Y));
                e.DrawString(m.TypeName, S7, XBrushes.Black, Wx(X + 30), Wy(Y));
                e.DrawString(m.SoftwareVersion, S7, XBrushes.Black, Wx(X + 50), Wy(Y));
                e.DrawString(m.Serial, S7, XBrushes.Black, Wx(X + 70), Wy(Y));
                e.DrawString(m.name, S7, XBrushes.Black, Wx(X + 120), Wy(Y));
                Y += 4;
            }

            Y += 10;

            e.DrawString(L10n.L("Module Configurations"), S2, XBrushes.Black, Wx(X), Wy(Y));
            Y += 10;

            // Cleared here so the first configuration block is also checked against the page end,
            // even though NewPage set the flag on page one.
            fl_emptyPage = false;
            current_index = 0;
            foreach (var m in modules)
            {
                var cfg = m.DumpConfig();
                if (!fl_emptyPage)
                {
                    // A block needs 4 mm per entry plus 10 mm; if it would end below 250 mm a new
                    // page starts, e.g. Y = 200 with 12 entries gives 200 + 48 + 10 = 258, so the
                    // block moves to the next page.
                    if (Y + (cfg.list.Count * 4) + 10 > 250)
                        NewPage();
                }

                e.DrawString(L10n.L("Address"), BS6, XBrushes.Black, Wx(X + 3), Wy(Y));
                e.DrawString(L10n.L("Type"), BS6, XBrushes.Black, Wx(X + 30), Wy(Y));
                e.DrawString("SW", BS6, XBrushes.Black, Wx(X + 50), Wy(Y));
                e.DrawString(L10n.L("_Serial Number"), BS6, XBrushes.Black, Wx(X + 70), Wy(Y));
                e.DrawString(L10n.L("Name"), BS6, XBrushes.Black, Wx(X + 120), Wy(Y));

                Y += 4;

                e.DrawString(m.address.ToString(), S7, XBrushes.Black, (int)Wx(X + 3), (int)Wy(Y));
                e.DrawString(m.TypeName, S7, XBrushes.Black, Wx(X + 30), Wy(Y));
                e.DrawString(m.SoftwareVersion, S7, XBrushes.Black, Wx(X + 50), Wy(Y));
                e.DrawString(m.Serial, S7, XBrushes.Black, Wx(X + 70), Wy(Y));
                e.DrawString(m.name, S7, XBrushes.Black, Wx(X + 120), Wy(Y));

                Y += 6;
                foreach (var v in cfg.list)
                {
                    var mz = e.MeasureString(v.key, S8);
                    e.DrawString(v.key, S8, XBrushes.Black, Wx(X + 6), Wy(Y));
                    uint dist = 0u;
                    // The value column depends on the key's measured width, both in points: under
                    // 40 mm the value goes at X + 50 mm, under 60 mm at X + 70 mm, otherwise at X
                    // + 120 mm.
                    if (mz.Width < Wx(40d))
                        dist = 50u;
                    else if (mz.Width < Wx(60d))
                        dist = 70u;
                    else
                        dist = 120u;
                    e.DrawString(v.val, S8, XBrushes.Black, Wx(X + (dist / 1d)), Wy(Y));

                    Y += 4;
                }
                Y += 10;
                fl_emptyPage = false;
            }
            // Page numbers must be stamped before Save so they are in the written file.
            EnumeratePages();


            try
            {
                document.Save(filename);
                Write("File " + filename + " written.");

                // The temp file is removed only after a successful save; if Save throws, it is
                // left in place.
                if (tmpFile != null)
                {
                    File.Delete(tmpFile);
                }
            }
            catch (IOException ioex)
            {
                AlertBox.Write(L10n.L("Failed saving the PDF file.") + "\r\n\r\n" + ioex.Message);
                return;
            }


            if (cbOpen.Checked == true)
            {
                Misc.OpenFile(filename);
            }

            Close();
        }

        /// <summary>
        /// Appends a line to the read-only log and scrolls so the newest line stays visible.
        /// </summary>
        private void Write(string s)
        {
            tb_log.AppendText(s + "\r\n");
            tb_log.ScrollToCaret();
        }



        /// <summary>
        /// Any name, config or info update re-enters CheckThis, which checks the current module's
        /// flags again; other event codes are ignored.
        /// </summary>
        private void ModuleEventHandler(MshevModule sender, MshevEvent e)
        {

            switch (e.code)
            {
                case MshevEvent.Update.NAME:
                case MshevEvent.Update.CONFIG:
                case MshevEvent.Update.INFO:
                    {
                        CheckThis();
                        break;
                    }
            }

        }


        /// <summary>
        /// Each call moves the single EventLoaded subscription to the current module, requests the
        /// first missing item and returns to wait for the event. A module with all three flags set
        /// is skipped in the same call. Once the array is exhausted, or is empty, the handler is
        /// detached and the save dialog is offered.
        /// </summary>
        private void CheckThis()
        {
            while (current_index <= modules.GetUpperBound(0)) // geht eventuell nicht ohne verify_config zuvor
            {

                // Detaching before re-subscribing keeps one handler per module, so repeated calls
                // for the same module don't stack handlers and run CheckThis several times per
                // event.
                if (checked_module is object)
                    checked_module.EventLoaded -= ModuleEventHandler;

                checked_module = modules[current_index];

                checked_module.EventLoaded += ModuleEventHandler;

                if (modules[current_index].fl_name_loaded == false)
                {
                    Write(modules[current_index].address.ToString() + ": Requesting name");
                    modules[current_index].ReloadName();
                    return;
                }
                if (modules[current_index].fl_info_loaded == false)
                {
                    Write(modules[current_index].address.ToString() + ": Requesting serial");
                    modules[current_index].ReloadInfo();
                    return;
                }
                if (modules[current_index].fl_config_loaded == false)
                {
                    Write(modules[current_index].address.ToString() + ": Requesting config");
                    modules[current_index].ReloadConfig();
                    return;
                }

                current_index += 1;
            }

            if (checked_module is object)
                checked_module.EventLoaded -= ModuleEventHandler;
            checked_module = null;

            // Default file name is the header text plus "-", or "MSHEV-" when the header is empty,
            // followed by a short timestamp, passed through InvalidPath.Dateiname.
            current_index = 0;
            SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = "pdf|*.pdf",
                FileName = InvalidPath.Dateiname((tb_header.Text.Length > 0 ? tb_header.Text + "-" : "MSHEV-") + Misc.GetShorttimestamp(DateAndTime.Now), "")
            };

            // The remembered folder is used only if it still exists.
            if (!string.IsNullOrEmpty(Settings.Default.pdfPfad) && Directory.Exists(Settings.Default.pdfPfad))
                sfd.InitialDirectory = Settings.Default.pdfPfad;

            // The form stays disabled while the dialog is open; DialogDone enables it again
            // whatever the result.
            Enabled = false;

            mdWrapper = new ModalDialog();
            mdWrapper.DialogEvent += FetchSFD;
            mdWrapper.ShowDialog(sfd);
        }

        private void DialogDone(ModalDialog d)
        {
            mdWrapper = null;
            Enabled = true;

            if (d.result != DialogResult.OK)
            {
                Write("Operation cancelled!");
                return;
            }

            var sfd = (SaveFileDialog)d.f;

            // Remembers the chosen folder as the starting directory for the next report.
            Settings.Default.pdfPfad = System.IO.Path.GetDirectoryName(sfd.FileName);
            Settings.Default.Save();

            GeneratePdf(sfd.FileName);
        }

        /// <summary>
        /// DialogEvent handler; it passes the finished dialog to DialogDone through
        /// Misc.InvokeAction1.
        /// </summary>
        private void FetchSFD(ModalDialog dialog)
        {
            Misc.InvokeAction1(DialogDone, dialog);
        }



        /// <summary>
        /// Detaching here stops later module events from calling CheckThis on a closed form.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (checked_module is object)
                checked_module.EventLoaded -= ModuleEventHandler;
            checked_module = null;
        }


        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }


        /// <summary>
        /// Handler of the Generate button; it takes a fresh module list, clears the log and starts
        /// loading from the first module.
        /// </summary>
        private void BDiscover_Click(object sender, EventArgs e)
        {
            modules = G.UC_P_MSHEV.GetModules();

            tb_log.Text = "";
            current_index = 0;
            CheckThis();
        }

    }



}
