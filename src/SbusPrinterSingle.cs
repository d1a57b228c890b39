/*
 * Dialog that prints a report for one product. On load it lists the product's printable top-level
 * categories with checkboxes, pre-checking four category IDs. Generate writes the caption and
 * header, keys the metadata to the product, and prints the checked categories in list order. It
 * then saves and optionally opens the file.
 */
using Microsoft.VisualBasic;
using System;
using System.IO;
using System.Windows.Forms;

namespace DranoZa
{
    public partial class SbusPrinterSingle : RelocalizableForm
    {
        /// <summary>
        /// May be null; both Load and Generate then return without doing anything.
        /// </summary>
        readonly TProduct product;
        public SbusPrinterSingle(TProduct prod)
        {
            product = prod;
            InitializeComponent();
        }

        /// <summary>
        /// Unrounded float versions of the millimetre-to-point conversion. For example,
        /// wx(105)=297.5, and unwx inverts it.
        /// </summary>
        float unwx(float wx) => wx * 210f / 595f;

        float wx(float x) => x * 595f / 210f;
        float wy(float x) => x * 842f / 297f;

        protected override void Relocalize()
        {
            Text = L10n.L("Report Generator");
            bGenerate.Text = L10n.L("Generate");
            cbOpen.Text = L10n.L("open the PDF");
            lHeader.Text = L10n.Lu("header");
        }

        /// <summary>
        /// Generate pdf document
        /// </summary>
        /// <param name="filename"></param>
        void generate_pdf(string filename)
        {

            SbusPrinter pr = new SbusPrinter();
            pr.strHeader = tb_header.Text;
            pr.strCaption = product.LongName;
            pr.first_page();
            // Called before print_cat so each item's metadata key carries this product's address.
            pr.set_product(product);

            foreach (ListViewItem it in lvCats.Items)
            {
                if (it.Checked)
                {
                    DtCat cat = (DtCat)it.Tag;
                    pr.print_cat(cat);
                }
            }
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


        private void bGenerate_Click(object sender, EventArgs e)
        {
            if (product == null) return;
            SaveFileDialog spd = new SaveFileDialog() { Filter = "pdf|*.pdf" };
            // Spaces in the product name become underscores and slashes become hyphens.
            spd.FileName = InvalidPath.Dateiname(
                (tb_header.Text.Length > 0 ? tb_header.Text + "-" : "") + product.ShortName.Replace(" ", "_").Replace("/", "-") + "-" + Misc.GetShorttimestamp(DateAndTime.Now),
                "");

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

            Settings.Default.pdfPfad = Path.GetDirectoryName(spd.FileName);
            Settings.Default.Save();

            generate_pdf(spd.FileName);
        }

        private void Sbus_printer_Load(object sender, EventArgs e)
        {
            if (product == null) return;
            lvCats.Items.Clear();
            // Top-level items that are not categories are logged and skipped; unprintable
            // categories are skipped silently.
            foreach (Dt it in product.Config.GetSortedItems())
            {
                if(! (it is DtCat))
                {
                    Logger.Msg("warning: " + it.VarName + " not a category");
                    continue;
                }
                if (!((DtCat)it).printable)
                {
                    continue;
                }
                ListViewItem lvi = new ListViewItem(it.VarName);
                lvCats.Items.Add(lvi);
                // The Tag holds the DtCat that generate_pdf casts back and prints.
                lvi.Tag = it;
                // Only these four category IDs start checked; all others start unchecked.
                switch(((DtCat)it).catId)
                {
                    case CATID.general:
                    case CATID.PRODUCT:
                    case CATID.networkmap:
                    case CATID.psa:
                        lvi.Checked = true;
                        break;
                }
            }
        }
    }
}
