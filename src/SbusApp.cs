using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DranoZa
{
    /// <summary>
    /// The parameter screen of one product (bus or text device): its categories and variables as
    /// MultiGrid rows, the editors they open, the status of the product's transfers, and the
    /// actions that belong to one product (write, print, firmware).
    /// </summary>
    public class SbusApp : RelocalizableUserControl
    {
        const int AUTOREFRESH_MS = 2000;

        public TProduct current_product;
        /// <summary>
        /// Set when the user applied another variant; the write that follows ends in a reconnect,
        /// which reads the new product and clears the flag.
        /// </summary>
        public bool fl_running_variant_change;
        public EditorScalar EScalar = new EditorScalar();
        public EditorReset EReset = new EditorReset();
        public EditorCondition ECondition = new EditorCondition();
        public EditorConditionMSHEV EConditionMSHEV = new EditorConditionMSHEV();
        public EditorCat ECat = new EditorCat();

        private System.ComponentModel.IContainer components;
        internal MultiGrid.RootGrid grid;
        internal Panel pTop;
        internal Panel pStatus;
        internal FlowLayoutPanel pButtons;
        internal Label lProduct;
        internal Label lWarning;
        internal Label lPending;
        internal Label lInfo;
        internal RedButton bTransfer;
        internal RedButton bFirmware;
        internal RedButton bPrint;
        internal ProgressBar progress;
        internal ToolTip ToolTip1;
        private readonly Timer refresh_timer = new Timer() { Interval = AUTOREFRESH_MS };

        private ProductIO attached_io;
        private MultiGrid.VarBase edit_row;
        /// <summary>The variables of the running text transfer.</summary>
        private Dt[] transferred = new Dt[0];
        private bool fl_locked;

        public SbusApp()
        {
            InitializeComponent();
            Dt.EventUserChanged += OnUserChanged;
            refresh_timer.Tick += RefreshTick;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grid = new MultiGrid.RootGrid();
            this.pTop = new Panel();
            this.pStatus = new Panel();
            this.pButtons = new FlowLayoutPanel();
            this.lProduct = new Label();
            this.lWarning = new Label();
            this.lPending = new Label();
            this.lInfo = new Label();
            this.bTransfer = new RedButton();
            this.bFirmware = new RedButton();
            this.bPrint = new RedButton();
            this.progress = new ProgressBar();
            this.ToolTip1 = new ToolTip(this.components);
            this.SuspendLayout();

            this.grid.AutoScroll = true;
            this.grid.BackColor = Color.White;
            this.grid.Dock = DockStyle.Fill;
            this.grid.SelectionChanged += this.GridSelectionChanged;

            this.lProduct.AutoSize = true;
            this.lProduct.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.lProduct.Location = new Point(8, 6);
            this.lWarning.AutoSize = true;
            this.lWarning.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lWarning.ForeColor = Color.Red;
            this.lWarning.Location = new Point(10, 36);
            this.lPending.AutoSize = true;
            this.lPending.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic);
            this.lPending.Margin = new Padding(3, 18, 3, 3);
            foreach (RedButton b in new[] { this.bTransfer, this.bFirmware, this.bPrint })
            {
                b.BackColor = Color.Red;
                b.ForeColor = Color.White;
                b.Font = new Font("Microsoft Sans Serif", 12F);
                b.Size = new Size(150, 44);
                b.UseVisualStyleBackColor = false;
            }
            this.bTransfer.Click += this.BTransfer_Click;
            this.bFirmware.Click += this.BFirmware_Click;
            this.bPrint.Click += this.BPrint_Click;
            this.pButtons.AutoSize = true;
            this.pButtons.Dock = DockStyle.Right;
            this.pButtons.WrapContents = false;
            this.pButtons.Controls.AddRange(new Control[] { this.lPending, this.bTransfer, this.bFirmware, this.bPrint });
            this.pTop.Controls.Add(this.pButtons);
            this.pTop.Controls.Add(this.lProduct);
            this.pTop.Controls.Add(this.lWarning);
            this.pTop.Dock = DockStyle.Top;
            this.pTop.Height = 56;

            this.lInfo.Dock = DockStyle.Fill;
            this.lInfo.TextAlign = ContentAlignment.MiddleLeft;
            this.progress.Dock = DockStyle.Right;
            this.progress.Width = 200;
            this.progress.Visible = false;
            this.pStatus.Controls.Add(this.lInfo);
            this.pStatus.Controls.Add(this.progress);
            this.pStatus.Dock = DockStyle.Bottom;
            this.pStatus.Height = 26;

            // The grid is added first so that it fills what the two bars leave.
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pTop);
            this.Controls.Add(this.pStatus);
            this.Name = "SbusApp";
            this.Size = new Size(992, 409);
            this.ResumeLayout(false);
        }

        protected override void Relocalize()
        {
            bTransfer.Text = L10n.L("transmit data");
            bFirmware.Text = L10n.L("update firmware");
            bPrint.Text = L10n.L("Print");
            ToolTip1.SetToolTip(bTransfer, L10n.L("transmit data to the device"));
            ToolTip1.SetToolTip(bFirmware, L10n.L("Warning: You are about to flash a new firmware onto your Device. Save the current configuration before flashing. So you can check if it flashed correctly."));
            ToolTip1.SetToolTip(bPrint, L10n.L("print current data"));
            UpdateButtons();
        }

        /// <summary>
        /// Shows p on top. current_product is set first, since loaded values report to it. A bus
        /// product whose tables are not known yet is downloaded here.
        /// </summary>
        public void Go(TProduct p)
        {
            CloseEditor();
            Detach();
            current_product = p;
            if (!G.UC_Main.CheckAdapterCompatibility(p))
                return;

            attached_io = p.io;
            p.io.EventInfo += OnInfo;
            p.io.EventProgress += OnProgress;
            p.io.EventUILock += OnUILock;
            p.io.EventAllLoaded += OnAllLoaded;
            p.io.EventAddVar += OnAddVar;
            p.io.EventLoadVar += OnLoadVar;
            p.io.EventProg += OnProg;
            p.io.EventProgDone += OnProgDone;
            transferred = new Dt[0];
            fl_locked = false;
            grid.Enabled = true;

            BringToTop();
            lProduct.Text = p.LongName;
            lWarning.Text = p.Warning ?? "";
            lInfo.Text = "";
            progress.Visible = false;
            BuildGrid();
            UpdateButtons();

            Pio_SBus sio = p.io as Pio_SBus;
            if (sio != null && sio.master_descriptors.Count == 0)
                p.io.DownloadAll();
            refresh_timer.Start();
        }

        private void Detach()
        {
            if (attached_io == null)
                return;
            attached_io.EventInfo -= OnInfo;
            attached_io.EventProgress -= OnProgress;
            attached_io.EventUILock -= OnUILock;
            attached_io.EventAllLoaded -= OnAllLoaded;
            attached_io.EventAddVar -= OnAddVar;
            attached_io.EventLoadVar -= OnLoadVar;
            attached_io.EventProg -= OnProg;
            attached_io.EventProgDone -= OnProgDone;
            attached_io = null;
        }

        private void BuildGrid()
        {
            // The shared editors leave the old rows before those are disposed.
            foreach (EditorGeneric e in new EditorGeneric[] { EScalar, EReset, ECondition, EConditionMSHEV, ECat })
                e.Parent?.Controls.Remove(e);
            List<Control> old = grid.Controls.Cast<Control>().ToList();
            grid.SuspendLayout();
            grid.Clear();
            foreach (Control c in old)
                c.Dispose();
            foreach (Dt d in current_product.Config.GetSortedItems())
                AddRow(grid, d);
            // A text readout brought every value, so its parameters open at once; a bus product's
            // categories wait for the user, since some rows cannot paint before their value came.
            if (current_product.io.FlOldSchool && current_product.cat_param?.row is MultiGrid.Group g)
                g.Collapsed = false;
            grid.ResumeLayout();
        }

        private void AddRow(MultiGrid.Grid parent, Dt d)
        {
            MultiGrid.Grid row = d.GetGridControl();
            d.row = row;
            MultiGrid.VarBase vb = row as MultiGrid.VarBase;
            if (vb != null)
                vb.EventWantEdit += (y) => WantEdit(vb, y);
            parent.Add(row, d.sortprio);
            DtCat cat = d as DtCat;
            if (cat == null)
            {
                // Rows read their value; one that arrives later updates its row itself.
                if (d.loaded)
                    d.UpdateUI();
                return;
            }
            foreach (Dt c in cat.GetSortedItems())
                AddRow(row, c);
        }

        /// <summary>
        /// Outside edit mode TProduct made every entry read-only, so no editor opens then, and
        /// none while the product's UI is locked.
        /// </summary>
        private void WantEdit(MultiGrid.VarBase row, bool y)
        {
            if (!y)
            {
                if (row == edit_row)
                    CloseEditor();
                return;
            }
            if (fl_locked || !row.myVar.IsProgrammable)
                return;
            CloseEditor();
            edit_row = row;
            row.EditMode = true;
        }

        private void CloseEditor()
        {
            if (edit_row == null)
                return;
            MultiGrid.VarBase r = edit_row;
            edit_row = null;
            r.EditMode = false;
        }

        private void GridSelectionChanged(bool flImperative)
        {
            if (edit_row != null && grid.SelectedRow != edit_row)
                CloseEditor();
        }

        /// <summary>
        /// Changed or pending (restored defaults are marked pending), programmable variables the
        /// user sees: what a write sends.
        /// </summary>
        internal Dt[] PendingVars()
        {
            if (current_product == null)
                return new Dt[0];
            return current_product.flat_list.Where(v => (v.IsDirty || v.prgstate == ProductIO.PRGSTATE.PENDING) && v.IsProgrammable && v.Displayed).ToArray();
        }

        /// <summary>
        /// An applied edit: a bus product writes it at once, a text product marks it until the
        /// write button sends all of them. A category (restore defaults) stands for every changed
        /// variable. Read-only entries are never written.
        /// </summary>
        private void OnUserChanged(Dt d)
        {
            if (current_product == null || !d.IsProgrammable
                || !(current_product.flat_list.Contains(d) || current_product.flat_cats.Contains(d)))
                return;
            Dt[] vars = d is DtCat ? PendingVars() : (d.IsDirty ? new[] { d } : new Dt[0]);
            if (d is DtVariant && d.IsDirty)
                fl_running_variant_change = true;
            CloseEditor();
            if (vars.Length > 0)
                current_product.io.Save(vars);
            d.UpdateUI();
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool fl_text = current_product != null && current_product.io.FlOldSchool;
            int n = fl_text ? PendingVars().Length : 0;
            bTransfer.Visible = fl_text;
            bFirmware.Visible = fl_text;
            bTransfer.Enabled = n > 0 && !fl_locked;
            bFirmware.Enabled = !fl_locked;
            bPrint.Enabled = current_product != null && !fl_locked;
            lPending.Visible = n > 0;
            lPending.Text = n + " " + L10n.L(n == 1 ? "parameter to update" : "parameters to update");
        }

        private void BTransfer_Click(object sender, EventArgs e)
        {
            Dt[] vars = PendingVars();
            if (vars.Length == 0)
                return;
            CloseEditor();
            transferred = vars;
            lInfo.Text = L10n.Lu("transmit data");
            current_product.io.Transfer(vars);
        }

        private void BPrint_Click(object sender, EventArgs e)
        {
            new SbusPrinterSingle(current_product).ShowDialog();
        }

        private void BFirmware_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog() { Title = L10n.L("update firmware"), Filter = "Intel HEX (*.hex)|*.hex|*.*|*.*" })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                    StartFlashing(dlg.FileName);
            }
        }

        /// <summary>Sends the firmware file through the text device's bootloader.</summary>
        internal void StartFlashing(string path)
        {
            CloseEditor();
            lInfo.Text = L10n.L("Flashing a new firmware is going to start. Make sure to not disconnect the cable during the flashing process!");
            OnProgress(0);
            G.UC_Main.fw_flash.Start_flashing(path);
        }

        /// <summary>Flashing progress; called from the receiving thread.</summary>
        public void OnProgressEvent(int percent)
        {
            Misc.InvokeAction1<int>(OnProgress, percent);
        }

        private void OnInfo(string m)
        {
            lInfo.Text = m;
        }

        /// <summary>-1 hides the progress bar.</summary>
        private void OnProgress(int percent)
        {
            progress.Visible = percent >= 0;
            if (percent >= 0)
                progress.Value = Math.Min(percent, 100);
        }

        private void OnUILock(bool l)
        {
            fl_locked = l;
            if (l)
                CloseEditor();
            grid.Enabled = !l;
            UpdateButtons();
        }

        private void OnAllLoaded()
        {
            foreach (Dt d in current_product.flat_list)
            {
                if (d.loaded)
                    d.UpdateUI();
            }
            UpdateButtons();
        }

        /// <summary>A variable the device added to a dynamic category gets its row here.</summary>
        private void OnAddVar(Dt v)
        {
            if (v.row == null && v.cat?.row != null)
                AddRow(v.cat.row, v);
        }

        private void OnLoadVar(Dt v)
        {
            (v.cat?.row as MultiGrid.Group)?.ChildUpdated();
            v.row?.Invalidate();
        }

        private void OnProg(Dt v, ProductIO.PRGSTATE s)
        {
            v.UpdateUI();
            UpdateButtons();
            // A bus write has no end of transfer: the stored variant itself starts the reconnect.
            if (s == ProductIO.PRGSTATE.SUCCESS && v is DtVariant && !current_product.io.FlOldSchool)
                ReloadAfterVariantChange();
        }

        /// <summary>
        /// End of a text write. The device may end the dialogue normally although it refused a
        /// value, so every variable of the transfer must have been stored for success.
        /// </summary>
        private void OnProgDone(ProductIO.PRGEND code)
        {
            if (code == ProductIO.PRGEND.NEUTRAL)
                return;
            bool ok = code == ProductIO.PRGEND.OK;
            foreach (Dt v in transferred)
            {
                if (v.prgstate == ProductIO.PRGSTATE.SUCCESS)
                    continue;
                ok = false;
                v.prgstate = ProductIO.PRGSTATE.FAILED;
                v.UpdateUI();
            }
            transferred = new Dt[0];
            OnUILock(false);
            lInfo.Text = ok ? L10n.Lu("updated successfully") : L10n.L("Error / Please repeat the transfer");
            if (ok)
                ReloadAfterVariantChange();
        }

        private void ReloadAfterVariantChange()
        {
            if (fl_running_variant_change)
                G.io.ClickConnect();
        }

        /// <summary>
        /// While a bus product is shown, the tables behind its expanded autorefresh categories and
        /// its real-time variables are read again.
        /// </summary>
        private void RefreshTick(object sender, EventArgs e)
        {
            ProductSbus p = current_product as ProductSbus;
            if (p == null || !Enabled || !Visible || fl_locked || PortController.Default.CurrentMode != PortController.DeviceMode.CONNECTED)
                return;
            List<VarDesc> rq = new List<VarDesc>();
            if (p.rt_vars != null)
                rq.AddRange(p.rt_vars);
            foreach (DtCat c in p.flat_cats)
            {
                MultiGrid.Group g = c.row as MultiGrid.Group;
                if (!c.autorefresh || g == null || g.Collapsed)
                    continue;
                foreach (Dt v in c.list)
                {
                    if (v.loaded && v.machineTable != 0 && !rq.Exists(r => (ushort)r.table == v.machineTable))
                        rq.Add(new VarDesc((Sl.SLDATA)v.machineTable, Sl.SLPTR.ALL));
                }
            }
            if (rq.Count > 0)
                p.io.DownloadCustom(rq, true);
        }
    }
}
