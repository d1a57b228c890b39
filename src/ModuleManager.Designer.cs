using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using System.Drawing;
namespace DranoZa
{
    [DesignerGenerated()]
    public class ModuleManager : RelocalizableForm
    {
        internal RedRadioButton B_Config;
        internal RedRadioButton B_Bus;
        internal RedRadioButton B_Close;
        internal RedRadioButton B_Generic;
        internal RedRadioButton B_Extra;
        internal Panel Panel1;
        internal Button bReload;
        internal Button bApply;
        internal RedRadioButton b_stats;
        internal Label l_status;
        internal Label l_result;
        internal RedRadioButton bDiagnose;
        internal RedRadioButton bAccess;

        protected override void Relocalize()
        {
            B_Generic.Text = L10n.L("Generic");
            B_Extra.Text = L10n.L("Extra");
            B_Close.Text = L10n.L("_Close");
            B_Bus.Text = L10n.L("Bus");
            b_stats.Text = L10n.L("Statistics");
            bApply.Text = L10n.L("Apply");
            B_Config.Text = L10n.L("Configuration");
            bDiagnose.Text = L10n.L("Diagnostics");
            bAccess.Text = L10n.L("Accesses");
        }

        private readonly MmStats w_stats = new MmStats();
        private readonly MmStats w_bus = new MmStats();
        private readonly MmExtra w_extra = new MmExtra();
        private readonly mm_generic w_generic = new mm_generic();
        private readonly Zi100_UI w_config_zi = new Zi100_UI();
        private readonly Mi100UI w_config_mi = new Mi100UI();
        private readonly MR120UI w_config_mr = new MR120UI();
        private readonly Si100UI w_config_si = new Si100UI();
        private readonly MmDiag w_diag = new MmDiag();
        private readonly MmAccess w_access = new MmAccess();
        public MshevModule m;
        private MmPane _active_pane;

        private MmPane ActivePane
        {
            get
            {
                return _active_pane;
            }

            set
            {
                l_status.Text = "";
                l_result.Text = "";
                l_status_timer.Stop();
                l_result_timer.Stop();

                if (_active_pane != null) _active_pane.HideMe();
                _active_pane = value;
                if (_active_pane != null)
                {
                    value.set_mm(this);
                    value.Reload();
                    value.BringToTop();
                    _active_pane.ShowMe();
                    bReload.Visible = (_active_pane.ButtonProperties & 2) != 0;
                    bApply.Visible = (_active_pane.ButtonProperties & 1) != 0;
                }
            }
        }

        private readonly Timer l_status_timer = new Timer() { Interval = 3000 };
        private readonly Timer l_result_timer = new Timer() { Interval = 3000 };

        public ModuleManager(MshevModule _m)
        {
            l_status_timer.Tick += LStatusTimerTick;
            l_result_timer.Tick += LResultTimerTick;
            m = _m;
            m.EventLoaded += MUpdateLoaded;
            m.EventSaved += MUpdateSaved;
            UpdateWindowCaption();
            InitializeComponent();
        }

        public void UpdateWindowCaption()
        {
            Text = (m.fl_name_loaded ? m.name : "?") + "/" + m.TypeName + " " + (m.Timeout ? L10n.L("module inaccessible") : L10n.L("module accessible"));
        }

        private void UpdateTimeout()
        {
            UpdateWindowCaption();
        }

        private void B_Generisch_CheckedChanged(object sender, EventArgs e)
        {
            if (B_Generic.Checked)
                ActivePane = w_generic;
        }

        private void B_Bus_CheckedChanged(object sender, EventArgs e)
        {
            if (B_Bus.Checked)
                ActivePane = w_bus;
        }

        private void B_Config_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RedRadioButton)sender).Checked)
                return;
            switch (m.Type)
            {
                case MshevModule.ModuleCode.MI100:
                    {
                        ActivePane = w_config_mi;
                        break;
                    }

                case MshevModule.ModuleCode.MR120:
                    {
                        ActivePane = w_config_mr;
                        break;
                    }

                case MshevModule.ModuleCode.SI100:
                    {
                        ActivePane = w_config_si;
                        break;
                    }

                case MshevModule.ModuleCode.ZI100:
                    {
                        ActivePane = w_config_zi;
                        break;
                    }
            }
        }

        private void B_Extra_CheckedChanged(object sender, EventArgs e)
        {
            ActivePane = w_extra;
        }

        private void B_Close_CheckedChanged(object sender, EventArgs e)
        {
            Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            w_bus.Runmode = MmStats.Mode.bus;
            w_stats.Runmode = MmStats.Mode.intern;

            Panel1.Controls.Add(w_generic);
            Panel1.Controls.Add(w_stats);
            Panel1.Controls.Add(w_bus);
            Panel1.Controls.Add(w_extra);
            Panel1.Controls.Add(w_config_mi);
            Panel1.Controls.Add(w_config_mr);
            Panel1.Controls.Add(w_config_si);
            Panel1.Controls.Add(w_config_zi);
            Panel1.Controls.Add(w_diag);
            Panel1.Controls.Add(w_access);

            w_generic.Dock = DockStyle.Fill;
            w_stats.Dock = DockStyle.Fill;
            w_bus.Dock = DockStyle.Fill;
            w_extra.Dock = DockStyle.Fill;
            w_config_mi.Dock = DockStyle.Fill;
            w_config_mr.Dock = DockStyle.Fill;
            w_config_si.Dock = DockStyle.Fill;
            w_config_zi.Dock = DockStyle.Fill;
            w_diag.Dock = DockStyle.Fill;
            w_access.Dock = DockStyle.Fill;

            B_Generic.Checked = true;
            if (m.Type == MshevModule.ModuleCode.unknown)
            {
                b_stats.Enabled = false;
                B_Config.Enabled = false;
            }
            else
            {
                b_stats.Enabled = true;
                B_Config.Enabled = true;
            }

            UpdateTimeout();
        }

        private void LStatusTimerTick(object sender, EventArgs args)
        {
            l_status.Text = "";
            l_status_timer.Stop();
        }

        private void LResultTimerTick(object sender, EventArgs args)
        {
            l_result.Text = "";
            l_result_timer.Stop();
        }

        public void SetStatusText(string text)
        {
            l_result.Text = "";
            l_result_timer.Stop();
            l_status.Text = text;
            l_status.ForeColor = System.Drawing.Color.DarkBlue;
            l_status_timer.Stop();
            l_status_timer.Start();
        }

        private void SetResultText(string text, System.Drawing.Color color)
        {
            l_status.ForeColor = System.Drawing.Color.DarkGray;
            l_result.Text = text;
            l_result.ForeColor = color;
            l_result_timer.Stop();
            l_result_timer.Start();
        }

        private void MUpdateLoaded(MshevModule m, MshevEvent mev)
        {
            switch (mev.code)
            {
                case MshevEvent.Update.CONFIG:
                    {
                        if (mev.result)
                            SetResultText(L10n.L("configuration loaded"), System.Drawing.Color.DarkBlue);
                        else
                            SetResultText(L10n.L("configuration failed to load"), System.Drawing.Color.DarkRed);

                        break;
                    }

                case MshevEvent.Update.NAME:
                    {
                        if (mev.result)
                            SetResultText(L10n.L("status loaded"), System.Drawing.Color.DarkBlue);
                        else
                            SetResultText(L10n.L("status failed to load"), System.Drawing.Color.DarkBlue);

                        break;
                    }

                case MshevEvent.Update.TIMEOUT:
                    {
                        UpdateTimeout();
                        break;
                    }
            }
        }

        private void MUpdateSaved(MshevModule m, MshevEvent mev)
        {
            switch (mev.code)
            {
                case MshevEvent.Update.NAME:
                case MshevEvent.Update.CONFIG:
                    {
                        if (mev.result)
                            SetResultText(L10n.L("saved successfully"), System.Drawing.Color.DarkBlue);
                        else
                            SetResultText(L10n.L("save failed"), System.Drawing.Color.Red);

                        break;
                    }
            }
        }

        private void ReloadClick(object sender, EventArgs e)
        {
            if (ActivePane != null)
                ActivePane.Reload();
        }

        private void ApplyClick(object sender, EventArgs e)
        {
            if (ActivePane != null)
                ActivePane.Apply();
        }

        private void RbStats_CheckedChanged(object sender, EventArgs e)
        {
            ActivePane = w_stats;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            ActivePane = null;
            m.EventLoaded -= MUpdateLoaded;
            m.EventSaved -= MUpdateSaved;
            m = null;
        }

        private void BDiagnose_CheckedChanged(object sender, EventArgs e)
        {
            ActivePane = w_diag;
        }

        private void BAccess_CheckedChanged(object sender, EventArgs e)
        {
            ActivePane = w_access;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            bAccess = new RedRadioButton();
            bDiagnose = new RedRadioButton();
            l_result = new Label();
            l_status = new Label();
            b_stats = new RedRadioButton();
            bApply = new Button();
            bReload = new Button();
            Panel1 = new Panel();
            B_Extra = new RedRadioButton();
            B_Generic = new RedRadioButton();
            B_Close = new RedRadioButton();
            B_Config = new RedRadioButton();
            B_Bus = new RedRadioButton();
            SuspendLayout();
            //
            // bAccess
            //
            bAccess.Appearance = Appearance.Button;
            bAccess.BackColor = Color.Red;
            bAccess.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            bAccess.ForeColor = Color.White;
            bAccess.Location = new Point(12, 295);
            bAccess.Name = "bAccess";
            bAccess.Size = new Size(150, 35);
            bAccess.TabIndex = 18;
            bAccess.Text = "Zugänge";
            bAccess.UseVisualStyleBackColor = false;
            bAccess.CheckedChanged += BAccess_CheckedChanged;
            //
            // bDiagnose
            //
            bDiagnose.Appearance = Appearance.Button;
            bDiagnose.BackColor = Color.Red;
            bDiagnose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            bDiagnose.ForeColor = Color.White;
            bDiagnose.Location = new Point(12, 254);
            bDiagnose.Name = "bDiagnose";
            bDiagnose.Size = new Size(150, 35);
            bDiagnose.TabIndex = 17;
            bDiagnose.Text = "Diagnose";
            bDiagnose.UseVisualStyleBackColor = false;
            bDiagnose.CheckedChanged += BDiagnose_CheckedChanged;
            //
            // l_result
            //
            l_result.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            l_result.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            l_result.Location = new Point(175, 462);
            l_result.Name = "l_result";
            l_result.Size = new Size(320, 20);
            l_result.TabIndex = 16;
            //
            // l_status
            //
            l_status.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            l_status.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            l_status.Location = new Point(175, 440);
            l_status.Name = "l_status";
            l_status.Size = new Size(320, 22);
            l_status.TabIndex = 15;
            //
            // b_stats
            //
            b_stats.Appearance = Appearance.Button;
            b_stats.BackColor = Color.Red;
            b_stats.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            b_stats.ForeColor = Color.White;
            b_stats.Location = new Point(12, 53);
            b_stats.Name = "b_stats";
            b_stats.Size = new Size(150, 35);
            b_stats.TabIndex = 13;
            b_stats.Text = "Statistik";
            b_stats.UseVisualStyleBackColor = false;
            b_stats.CheckedChanged += RbStats_CheckedChanged;
            //
            // bApply
            //
            bApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bApply.BackColor = Color.Red;
            bApply.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            bApply.ForeColor = Color.White;
            bApply.Location = new Point(615, 440);
            bApply.Name = "bApply";
            bApply.Size = new Size(120, 35);
            bApply.TabIndex = 12;
            bApply.Text = "Apply";
            bApply.UseVisualStyleBackColor = false;
            bApply.Click += ApplyClick;
            //
            // bReload
            //
            bReload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bReload.BackColor = Color.Red;
            bReload.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            bReload.ForeColor = Color.White;
            bReload.Location = new Point(741, 440);
            bReload.Name = "bReload";
            bReload.Size = new Size(54, 35);
            bReload.TabIndex = 11;
            bReload.Text = "↻";
            bReload.UseVisualStyleBackColor = false;
            bReload.Click += ReloadClick;
            //
            // Panel1
            //
            Panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Panel1.BackColor = Color.White;
            Panel1.BorderStyle = BorderStyle.Fixed3D;
            Panel1.Location = new Point(168, 8);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(627, 426);
            Panel1.TabIndex = 5;
            //
            // B_Extra
            //
            B_Extra.Appearance = Appearance.Button;
            B_Extra.BackColor = Color.Red;
            B_Extra.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            B_Extra.ForeColor = Color.White;
            B_Extra.Location = new Point(12, 135);
            B_Extra.Name = "B_Extra";
            B_Extra.Size = new Size(150, 35);
            B_Extra.TabIndex = 3;
            B_Extra.Text = "Spezielles";
            B_Extra.UseVisualStyleBackColor = false;
            B_Extra.CheckedChanged += B_Extra_CheckedChanged;
            //
            // B_Generic
            //
            B_Generic.Appearance = Appearance.Button;
            B_Generic.BackColor = Color.Red;
            B_Generic.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            B_Generic.ForeColor = Color.White;
            B_Generic.Location = new Point(12, 12);
            B_Generic.Name = "B_Generic";
            B_Generic.Size = new Size(150, 35);
            B_Generic.TabIndex = 0;
            B_Generic.Text = "Generisch";
            B_Generic.UseVisualStyleBackColor = false;
            B_Generic.CheckedChanged += B_Generisch_CheckedChanged;
            //
            // B_Close
            //
            B_Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            B_Close.Appearance = Appearance.Button;
            B_Close.BackColor = Color.Red;
            B_Close.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            B_Close.ForeColor = Color.White;
            B_Close.Location = new Point(12, 440);
            B_Close.Name = "B_Close";
            B_Close.Size = new Size(150, 35);
            B_Close.TabIndex = 10;
            B_Close.Text = "Schließen";
            B_Close.UseVisualStyleBackColor = false;
            B_Close.CheckedChanged += B_Close_CheckedChanged;
            //
            // B_Config
            //
            B_Config.Appearance = Appearance.Button;
            B_Config.BackColor = Color.Red;
            B_Config.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            B_Config.ForeColor = Color.White;
            B_Config.Location = new Point(12, 94);
            B_Config.Name = "B_Config";
            B_Config.Size = new Size(150, 35);
            B_Config.TabIndex = 2;
            B_Config.Text = "Konfiguration";
            B_Config.UseVisualStyleBackColor = false;
            B_Config.CheckedChanged += B_Config_CheckedChanged;
            //
            // B_Bus
            //
            B_Bus.Appearance = Appearance.Button;
            B_Bus.BackColor = Color.Red;
            B_Bus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            B_Bus.ForeColor = Color.White;
            B_Bus.Location = new Point(12, 176);
            B_Bus.Name = "B_Bus";
            B_Bus.Size = new Size(150, 35);
            B_Bus.TabIndex = 1;
            B_Bus.Text = "Bus";
            B_Bus.UseVisualStyleBackColor = false;
            B_Bus.CheckedChanged += B_Bus_CheckedChanged;
            //
            // ModuleManager
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Lavender;
            ClientSize = new Size(807, 487);
            Controls.Add(bAccess);
            Controls.Add(bDiagnose);
            Controls.Add(l_result);
            Controls.Add(l_status);
            Controls.Add(b_stats);
            Controls.Add(bApply);
            Controls.Add(bReload);
            Controls.Add(Panel1);
            Controls.Add(B_Extra);
            Controls.Add(B_Generic);
            Controls.Add(B_Close);
            Controls.Add(B_Config);
            Controls.Add(B_Bus);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "module_manager";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += OnFormClosing;
            Load += OnLoad;
            ResumeLayout(false);
        }
    }
}
