/*
 * Represents a document link that opens either a web address or a local PDF through the shell. The
 * constructor fixes the final target once, and Run later checks that a local file exists before
 * launching it, shows an alert when it does not, and ignores any launch error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DranoZa
{
    public class DtDoc : Dt
    {
        private readonly string final_link;
        public bool fl_local;
        internal string docName;

        public override MultiGrid.Grid GetGridControl()
        {
            return new MultiGrid.GridLink(this);
        }

        public DtDoc(string name, string link = null) : base(Sl.SLPTR._NOTHING)
        {
            this.docName = name;
            if (name.Contains("http://"))
            {
                this.fl_local = false;
                this.final_link = name;
            }
            else
            {
                this.fl_local = true;
                // The language code is upper-cased and appended, so the name "Manual" with
                // language "en" opens StartupPath\BA\ManualEN.pdf.
                this.final_link = Application.StartupPath + "\\BA\\" + name + L10n.GetLanguage().ToUpper() + ".pdf";
            }
            this.loaded = true;
        }

        public void Run()
        {
            try
            {
                if (this.fl_local)
                {
                    if (!File.Exists(this.final_link))
                    {
                        AlertBox.Write(
						    L10n.L("File not found.") 
							+ "\r\n\r\n" + this.final_link);
                        return;
                    }

                    Process.Start(this.final_link);
                }
                else
                {
                    Process.Start(this.final_link);
                }
            }
            catch (Exception) { }
        }
    }
}
