/*
 * Registers a single module. A button sends one DISCOVER with no payload, and the reply is decoded
 * into serial, article and revision. The lowest bus address with no node in G.iSbusBasic is then
 * picked, and all three are passed to dm1.Prepare. Preload lets a caller fill dm1 from a known
 * product instead.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace DranoZa
{
	[DesignerGenerated()]
	public class SingleScanner : RelocalizableForm
	{
		public SingleScanner()
		{
			InitializeComponent();
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.bDiscover = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.dm1 = new DranoZa.DeviceManager();
            this.SuspendLayout();
            // 
            // bDiscover
            // 
            this.bDiscover.BackColor = System.Drawing.Color.Red;
            this.bDiscover.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDiscover.ForeColor = System.Drawing.Color.White;
            this.bDiscover.Location = new System.Drawing.Point(242, 7);
            this.bDiscover.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bDiscover.Name = "bDiscover";
            this.bDiscover.Size = new System.Drawing.Size(142, 50);
            this.bDiscover.TabIndex = 20;
            this.bDiscover.Text = "Discover";
            this.bDiscover.UseVisualStyleBackColor = false;
            this.bDiscover.Click += new System.EventHandler(this.B_discover_Click);
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 9);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(217, 50);
            this.Label1.TabIndex = 30;
            this.Label1.Text = "Schließen Sie ein nicht konfiguriertes Modul an.";
            // 
            // dm1
            // 
            this.dm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dm1.Location = new System.Drawing.Point(2, 64);
            this.dm1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dm1.Name = "dm1";
            this.dm1.Size = new System.Drawing.Size(391, 285);
            this.dm1.TabIndex = 31;
            // 
            // SingleScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 351);
            this.Controls.Add(this.dm1);
            this.Controls.Add(this.bDiscover);
            this.Controls.Add(this.Label1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SingleScanner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modul registrieren";
            this.ResumeLayout(false);

		}
		internal Button bDiscover;
        internal Label Label1;
        internal DeviceManager dm1;

        #region Code aus .vb v-fix-up
        protected override void Relocalize()
        {
            Label1.Text = L10n.L("Please, connect one unconfigured module.");
            bDiscover.Text = L10n.L("Discover");
            Text = L10n.L("Register a Single Module");
        }

        /// <summary>
        /// A null product leaves dm1 as it is.
        /// </summary>
        internal void Preload(TProduct p)
        {
            if (p == null)
            {
                return;
            }
            dm1.Prepare(p.ShortName, p.var_serial.TextValue, p.address);
        }

        private void B_discover_Click(System.Object sender, System.EventArgs e)
        {
            // Disabled so that only one DISCOVER is pending. The reply callback enables it again
            // on every path.
            bDiscover.Enabled = false;
            dm1.Reset();
            dm1.Llog(L10n.L("Searching") + "...");

            G.SBusIO.Send(
                new SlinkPacket(0, (byte)Sl.SLCMD.DISCOVER, null,
                    (rpkt) => // DISCOVER
                    {
                        bDiscover.Enabled = true;
                        // Unlike Scanner.GotDiscover, this branch does not check the reply length
                        // before reading 8 bytes.
                        if (rpkt.CheckCmd(Sl.SLCMD.DISCOVER, true) == false)
                        {
                            dm1.Llog(L10n.L("Nothing found"));
                            return;
                        }
                        dm1.Llog(L10n.L("Device found"));

                        uint sn = Misc.Ba2le32(rpkt.Data, 0);
                        UInt16 art = Misc.Ba2le16(rpkt.Data, 4);
                        UInt16 rev = Misc.Ba2le16(rpkt.Data, 6);

                        // Stops at the first address from G.M2_MIN_ADDR upward for which get_node
                        // returns null.
                        byte free_addr = G.M2_MIN_ADDR;
                        for (; free_addr <= G.M2_MAX_ADDR; free_addr++)
                        {
                            if (G.iSbusBasic.get_node(free_addr) == null)
                            {
                                break;
                            }
                        }

                        string strs = Misc.Serial2text(sn);
                        string strn = null;
                        var p = TProduct.Find(art, rev, false);
                        if (p == null)
                        {
                            strn = art.ToString("X4") + ":" + rev.ToString("X4");
                        }
                        else
                        {
                            strn = p.ShortName;
                        }
                        // A product not found in the table is shown as hex article:revision.
                        dm1.Prepare(strn, strs, free_addr);
                    },
                    null
                )
            );
        }
        #endregion
    }
}
