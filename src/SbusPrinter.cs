/*
 * Renders a configuration report as an A4 PDF by drawing with PdfSharp's XGraphics directly. The
 * cursor X/Y is kept in millimetres and converted to points only when drawing, through wx/wy. Each
 * call to shiftY advances Y and opens a new page past 250 mm, and every new page redraws the
 * caption, logo, header and footer. Callers set strCaption/strHeader, call first_page before any
 * drawing (e stays null until then), then heading/print_* as needed, then finish_print and Save.
 * print_cat also stores every printed item's serialized value in the document info dictionary,
 * under a key prefix chosen by set_product.
 */
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using XGraphics = PdfSharp.Drawing.XGraphics;

namespace DranoZa
{
    /// <summary>
    /// Class for pdf Generation
    /// </summary>
    public class SbusPrinter
    {
        /// <summary>
        /// Deleted after a successful save when not null.
        /// </summary>
        private readonly string tmpFile;
        /// <summary>
        /// Counts pages created by new_page, used for its log message.
        /// </summary>
        int pageno;
        /// <summary>
        /// Starts empty; pages are added only by new_page.
        /// </summary>
        readonly PdfDocument document;
        PdfPage page;
        /// <summary>
        /// Graphics of the current page, replaced on every page break.
        /// </summary>
        XGraphics e;
        /// <summary>
        /// Left margin and current baseline in millimetres, converted by wx/wy when drawing.
        /// </summary>
        int X;
        int Y;
        /// <summary>
        /// Millimetres from X to the value column in print_cat.
        /// </summary>
        const int VALUE_INDENT = 90;
        /// <summary>
        /// bizarre conversion function from distance in mm to points for pdf. Due to the sketchy method
        /// of using a direct XGraphics interface (instead of an MigraDoc)
        /// the 72dpi indpendent coordinates have to be converted by hand.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        int wx(float x) => Convert.ToInt32((x * 595) / 210);
        /// <summary>
        /// same for vertical axis
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        int wy(float x) => Convert.ToInt32((x * 842) / 297);

        /// <summary>
        /// Caption, headings, table headers, body text and the italic placeholder for unset values.
        /// </summary>
        readonly XFont S1 = new XFont("Verdana", 18, XFontStyleEx.Bold);
        readonly XFont S2 = new XFont("Verdana", 15, XFontStyleEx.Regular);
        readonly XFont BS6 = new XFont("Verdana", 10, XFontStyleEx.Bold);
        readonly XFont S7 = new XFont("Verdana", 9, XFontStyleEx.Regular);
        readonly XFont S7I = new XFont("Verdana", 9, XFontStyleEx.Italic);
        internal string strHeader = "";
        internal string strCaption = "";
        /// <summary>
        /// Start of every info dictionary key written by print_cat; set_product inserts the product
        /// address.
        /// </summary>
        string strPrefix = "/:";

        private TProduct product; // we only place here the product for setting the custom key values

        /// <summary>
        /// The fonts above need the font resolver before the first instance is made.
        /// </summary>
        static SbusPrinter() => PdfFonts.Use();

        /// <summary>
        /// Constructor: initialize the PDF generator.
        /// </summary>
        public SbusPrinter()
        {
            document = new PdfDocument();
        }
        /// <summary>
        /// Write out the fist page.
        /// </summary>
        internal void first_page()
        {
            // Reset so the first new_page logs page 1; the extra 10 mm applies to the first page
            // only.
            pageno = 0;
            new_page();
            Y += 10;
        }

        /// <summary>
        /// write a string to the pagedocument, restricted to a specific border
        /// and which takes care of line changes when going out of the border.
        /// </summary>
        /// <param name="font">the font description to use</param>
        /// <param name="linespace">the expectable y size the font uses at least</param>
        /// <param name="indent">the horizontal indentation form the left border</param>
        /// <param name="border">maximum distance from the left border and where we made a linebreak</param>
        /// <param name="line">the text to write out</param>
        internal void drawString(XFont font, int linespace, int indent, int border, string line)
        {
            int n1;
            // Each newline-separated line is laid out separately and starts on a new baseline.
            string[] lines = line.Split(Convert.ToChar("\n"));
            int index;
            for (index = 0; index < lines.Length; index++)
            {
                line = lines[index];
                // Widths are compared in points: the measured width plus the left edge must stay
                // left of the border. For example, X=20 and indent=90 start at wx(110)=312.
                if (e.MeasureString(line, font).Width + wx(X + indent) < wx(border))
                {
                    e.DrawString(line, font, XBrushes.Black, wx(X + indent), wy(Y));
                    shiftY(linespace);
                }
                else
                {
                    // Word wrap. For the start word n0, n1 grows until words n0..n1 reach the
                    // border, and words n0..n1-1 are drawn. With "a bb ccc", where "a bb" fits and
                    // "a bb ccc" does not, n1 stops at 2, "a bb" is drawn and the next run starts
                    // at "ccc". When everything left fits, n1 ends at parts.Length and the loop
                    // finishes.
                    string[] parts = line.Split(' ');
                    for (int n0 = 0; n0 < parts.Length; n0 = n1)
                    {
                        for (n1 = n0; n1 <= parts.Length - 1; n1++)
                        {
                            if (e.MeasureString(string.Join(" ", parts, n0, n1 - n0 + 1), font).Width + wx(X + indent) >= wx(border))
                            {
                                break;
                            }
                        }

                        uint howmuch = Convert.ToUInt32(n1 - n0);
                        // A single word wider than the space is drawn anyway, overflowing the
                        // border, and the loop moves one word on so it cannot spin forever.
                        if (howmuch == 0U)
                        {
                            Logger.Msg("warning: x overflow");
                            howmuch = 1u;
                            n1 = n0 + 1;
                        }

                        e.DrawString(string.Join(" ", parts, n0, Convert.ToInt32(howmuch)), font, XBrushes.Black, wx(X + indent), wy(Y));
                        // Every drawn line goes through shiftY, so long text can break across
                        // pages.
                        shiftY(linespace);
                    }
                }
            }
        }

        /// <summary>
        /// subfunction called also internally when line feed needs also a pagebreak.
        /// </summary>
        internal void new_page()
        {
            // The previous page's graphics is released before the next page's is opened.
            if (e != null)
            {
                e.Dispose();
                e = null;
            }
            // The cursor moves to 20 mm from the left and 25 mm from the top.
            X = 20;
            Y = 25;
            pageno++;
            Logger.Msg("Printing page " + pageno.ToString());
            page = document.AddPage();
            page.Size = PageSize.A4;
            e = XGraphics.FromPdfPage(page);
            if (!string.IsNullOrEmpty(strCaption))
            {
                // The caption wraps at 145 mm so it stays left of the logo drawn at 145 mm.
                drawString(S1, 0x8, 0, 145, strCaption);
            }

            // Logo box placed 8 mm from the top, about 50.6 × 18.4 mm.
            Print.DrawPdf(Resources.prinomex_logo, null, e, wx(145f), wy(8f), wx(50.6f), wy(18.3707f));
            if (!string.IsNullOrEmpty(strHeader))
            {
                drawString(S7, 0x5, 0, 200, strHeader);
            }

            shiftY(5);
            XStringFormat format = new XStringFormat()
            {
                LineAlignment = XLineAlignment.Center,
                Alignment = XStringAlignment.Near
            };
            // The footer sits at 273–277 mm, below the 250 mm break limit, so body text never
            // reaches it.
            e.DrawString(Misc.GetAppVersionFull(), S7, XBrushes.Black, wx(25f), wy(273f));
            e.DrawString("www.vendor.example", S7, XBrushes.Black, wx(80f), wy(273f));
            e.DrawString("info@vendor.example", S7, XBrushes.Black, wx(80f), wy(277f));
            // The date is centred vertically in a fixed box starting at 147 mm.
            e.DrawString(L10n.L("Date") + ": " + DateAndTime.Now.ToString(), S7, XBrushes.Black, new XRect(wx(147f), wy(273f), 196.8503937007874, 19.68503937007874), format);
        }
        /// <summary>
        /// function to be called to finish document
        /// </summary>
        internal void finish_print()
        {
            // Closes the last page's graphics before the pages are reopened below.
            e?.Dispose();

            // The page total is known only now, so numbering is a second pass over all pages.
            // Pages added after this call get no number.
            int pageno = 0;
            foreach (PdfPage page in document.Pages)
            {
                pageno++;
                XGraphics E = XGraphics.FromPdfPage(page);
                // Drawn at 277 mm, under the version string.
                E.DrawString(L10n.L("Page") + " " + pageno.ToString() + "/" + document.Pages.Count.ToString(), S7, XBrushes.Black, wx(25f), wy(277f));
                E.Dispose();
            }
        }
        /// <summary>
        /// Save the created pdf document
        /// </summary>
        /// <param name="fname"></param>
        internal void Save(string fname)
        {
            try
            {
                // Errors are logged here and not passed on to the caller.
                document.Save(fname);
                if (tmpFile != null)
                {
                    File.Delete(tmpFile);
                }
            }
            catch (Exception ex)
            {
                Logger.Msg("save failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Recursive. A nested category's heading is prefixed with its parent's name, and its keys
        /// with the parent's catId.
        /// </summary>
        internal void print_cat(DtCat cat, string cat_prefix = "", string cat_bare_prefix = "")
        {
            // parameter cat_prefix: shows full readable category path
            // parameter cat_bare_prefix: shows catIDs only as path for identifying device categoy context
            Y += 5;

            // Y is moved directly, not via shiftY, so no page-break check happens before this
            // heading.
            e.DrawString(cat_prefix + cat.FullName, S2, XBrushes.Black, wx(X + 3), wy(Y));
            Y += 5;

            foreach (Dt it in cat.GetSortedItems())
            {
                // Items that are not loaded or not Displayed are skipped, including whole
                // subcategories.
                if (it.loaded && it.Displayed)
                {
                    if (it is DtCat)
                    {
                        print_cat((DtCat)it, cat.FullName + "/", cat.catId.ToString() + "/");
                    }
                    else
                    {
                        e.DrawString(it.FullName, S7, XBrushes.Black, wx(X + 5), wy(Y));
                        XSize sz = e.MeasureString(it.FullName, S7);

                        // A light grey leader line is drawn only when the name ends at least 6 mm
                        // before the value column. It runs from 3 mm after the name to 3 mm before
                        // the values.
                        if (wx(X + 5) + sz.Width < wx(X + VALUE_INDENT) - wx(6))
                        {
                            e.DrawLine(new XPen(XColors.LightGray, 0.5), wx(X + 5 + 3) + sz.Width, wy(Y), wx(X + VALUE_INDENT - 3), wy(Y));
                        }

                        // Written for every printed item, set or not. With address 5, category 3
                        // and item foo, the key is "/5:3/foo", and a child category 7 gives
                        // "/5:3/7/foo".
                        document.Info.Elements.SetValue(strPrefix + cat_bare_prefix + cat.catId.ToString() + "/" + it.SerializedName, new PdfString(it.SerializedValue));
                        if (!it.IsSet)
                        {
                            e.DrawString("< " + L10n.L(it.notSet_string) + " >", S7I, XBrushes.LightGray, wx(X + VALUE_INDENT), wy(Y));
                            shiftY(4);
                        }
                        else
                        {
                            // Values wrap between 90 mm past X and 200 mm, with a 4 mm line
                            // spacing; the unit follows when GetUnit is not null.
                            drawString(S7, 4, VALUE_INDENT, 200, it.TextValue + (it.GetUnit() != null ? (" " + it.GetUnit()) : ""));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each node must be a key of working_nodes. Rows advance through shiftY, so a long list
        /// breaks pages, but the column headings are not repeated.
        /// </summary>
        internal void print_overview(byte[] nodes)
        {
            heading(L10n.L("Configuration Overview"));
            e
                .DrawString(L10n.L("Name"), BS6, XBrushes.Black, wx(X + 3), wy(Y));
            e
                .DrawString(L10n.L("Type"), BS6, XBrushes.Black, wx(X + 30), wy(Y));
            e
                .DrawString("SW", BS6, XBrushes.Black, wx(X + 50), wy(Y));
            e
                .DrawString(L10n.L("_Serial Number"), BS6, XBrushes.Black, wx(X + 70), wy(Y));
            e
                .DrawString(L10n.L("Address"), BS6, XBrushes.Black, wx(X + 110), wy(Y));

            Y += 6;
            foreach (byte node in nodes)
            {
                ProductSbus prod = G.iSbusBasic.working_nodes[node];
                e.DrawString(prod.ModuleName(), S7, XBrushes.Black, wx(X + 3), wy(Y));
                e.DrawString(prod.ShortName, S7, XBrushes.Black, wx(X + 30), wy(Y));
                e.DrawString(prod.var_sw_version.TextValue, S7, XBrushes.Black, wx(X + 50), wy(Y));
                e.DrawString(prod.var_serial.TextValue, S7, XBrushes.Black, wx(X + 70), wy(Y));
                e.DrawString(prod.address.ToString(), S7, XBrushes.Black, wx(X + 110), wy(Y));
                shiftY(4);
            }
        }
        /// <summary>
        /// Same columns as print_overview, for a single module: a heading row, then a value row 4
        /// mm below.
        /// </summary>
        internal void print_product_heading(ProductSbus m1)
        {
            e.DrawString(L10n.L("Name"), BS6, XBrushes.Black, wx(X + 3), wy(Y));
            e.DrawString(L10n.L("Type"), BS6, XBrushes.Black, wx(X + 30), wy(Y));
            e.DrawString("SW", BS6, XBrushes.Black, wx(X + 50), wy(Y));
            e.DrawString(L10n.L("_Serial Number"), BS6, XBrushes.Black, wx(X + 70), wy(Y));
            e.DrawString(L10n.L("Address"), BS6, XBrushes.Black, wx(X + 110), wy(Y));
            Y += 4;
            e.DrawString(m1.ModuleName(), S7, XBrushes.Black, wx(X + 3), wy(Y));
            e.DrawString(m1.ShortName, S7, XBrushes.Black, wx(X + 30), wy(Y));
            e.DrawString(m1.var_sw_version.TextValue, S7, XBrushes.Black, wx(X + 50), wy(Y));
            e.DrawString(m1.var_serial.TextValue, S7, XBrushes.Black, wx(X + 70), wy(Y));
            e.DrawString(m1.address.ToString(), S7, XBrushes.Black, wx(X + 110), wy(Y));
            shiftY(6);
        }

        internal void heading(string str)
        {
            e.DrawString(str, S2, XBrushes.Black, wx(X), wy(Y));
            shiftY(10);
        }

        internal void shiftY(int ydiff)
        {
            Y += ydiff;
            // With Y=248, shiftY(4) gives 252, which starts a new page and resets Y to 25 before
            // the header moves it further.
            if (Y > 250)
            {
                new_page();
            }
        }

        /// <summary>
        /// Call before print_cat so item keys carry this product's address. A null product restores
        /// the "/:" prefix.
        /// </summary>
        internal void set_product(TProduct pf)
        {
            product = pf;
            if (product == null)
            {
                strPrefix = "/:";
                return;
            }

            // With address 12, the keys are "/12:MAJOR", "/12:MINOR" and "/12:NAME".
            strPrefix = "/" + product.address.ToString() + ":";
            document.Info.Elements.SetValue(strPrefix + "MAJOR", new PdfString(product.Major.ToString()));
            document.Info.Elements.SetValue(strPrefix + "MINOR", new PdfString(product.Minor.ToString()));
            document.Info.Elements.SetValue(strPrefix + "NAME", new PdfString(product.ModuleName()));
        }
    }
}
