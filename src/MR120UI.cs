/*
 * Edits the configuration of an Mr120 module in a WinForms panel: ConfigUpdated copies the
 * module's fields into the controls when a CONFIG update arrives, and Apply copies them back and
 * calls WriteConfig. Alarm groups are a 32-bit mask shown as 32 tickable list items. Edits go to
 * tmp_alarm_groups_mask, which reaches the module only in Apply. RestoreAlarmGroup, RecomputeMask,
 * UpdateGlobalGroup and the global checkbox handler keep the list, the mask, the global box and
 * the summary label in step. Pmr_Load must fill the list before any restore indexes it.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;


using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;


namespace DranoZa
{
    [DesignerGenerated()]
    public class MR120UI : MmConfig
    {
        /// <summary>
        /// Working copy of the alarm group mask that the list and the global box edit; bit i stands
        /// for list item i, shown as group i+1.
        /// </summary>
        uint tmp_alarm_groups_mask;
        /// <summary>
        /// Starts false, so list ticks are ignored until RestoreAlarmGroup has run once; it is
        /// cleared during a restore so each restored tick does not rebuild the mask.
        /// </summary>
        bool fl_running;

        protected override void ConfigUpdated(MshevModule mthis, MshevEvent mev)
        {
            Mr120 mr = (Mr120)mthis;

            if (mev.code == MshevEvent.Update.CONFIG)
            {
                this.RestoreAlarmGroup();
                tb_vg.Text = mr.vent_group.ToString();

                n_open_drive_s.Value = mr.open_drive_s;
                n_open_delay.Value = mr.opendelay_s;
                n_autoclose.Value = mr.autoclose_min;
                cb_wetterstation.Checked = mr.fl_wts;
                cb_central.Checked = mr.fl_central;
                cb_ignore_global_wat.Checked = mr.fl_ignore_global_wat;
                cb_safeOpen0.Checked = mr.fl_safe_open0;
                cb_safeClose0.Checked = mr.fl_safe_close0;
                cb_safeOpen1.Checked = mr.fl_safe_open1;
                cb_safeClose1.Checked = mr.fl_safe_close1;
                cb_local0.Checked = mr.fl_local0;
                cb_local1.Checked = mr.fl_local1;


                // If both master flags were set, rb_b2 ends up checked, because it is set last and
                // radio buttons in one group box untick each other.
                rb_nothing.Checked = ((!mr.fl_master0) & (!mr.fl_master1));
                rb_b1.Checked = mr.fl_master0;
                rb_b2.Checked = mr.fl_master1;

                cb_ignore_group.Checked = mr.fl_ignore_group;
          

                // The restore at the top ran with the previous working mask; this second call
                // shows the global box and label for the newly loaded mask and reticks the list
                // from the module.
                this.tmp_alarm_groups_mask = mr.alarm_groups_mask;
                this.RestoreAlarmGroup();
            }
        }

        public override void Apply()
        {
            base.Apply();

            Mr120 mr = (Mr120)m;

            try
            {
                // TryParse yields 0 when it fails, so text such as "300" or "abc" stores vent
                // group 0, while "7" stores 7.
                byte.TryParse(tb_vg.Text, out mr.vent_group);
            }
            catch (Exception)
            {
            }

            mr.open_drive_s = (ushort)n_open_drive_s.Value;
            mr.opendelay_s = (ushort)n_open_delay.Value;
            mr.autoclose_min = (ushort)n_autoclose.Value;

            mr.fl_ignore_global_wat = cb_ignore_global_wat.Checked;
            mr.fl_central = cb_central.Checked;
            mr.fl_wts = cb_wetterstation.Checked;
            mr.fl_safe_open0 = cb_safeOpen0.Checked;
            mr.fl_safe_close0 = cb_safeClose0.Checked;
            mr.fl_safe_open1 = cb_safeOpen1.Checked;
            mr.fl_safe_close1 = cb_safeClose1.Checked;
            mr.fl_local0 = cb_local0.Checked;
            mr.fl_local1 = cb_local1.Checked;
            // rb_nothing has no field of its own; choosing it leaves both master flags false.
            mr.fl_master0 = this.rb_b1.Checked;
            mr.fl_master1 = this.rb_b2.Checked;
            mr.fl_ignore_group = cb_ignore_group.Checked;

            // Ticks in the alarm list reach the module only here, before WriteConfig.
            mr.alarm_groups_mask = this.tmp_alarm_groups_mask;
            m.WriteConfig();
        }

        public override void Reload()
        {
            base.Reload();
            m.ReloadConfig();
        }

        void UpdateGlobalGroup()
        {
            // A zero mask means no group is ticked. The global box is then ticked and locked, and
            // it is unlocked again only when a tick makes the mask nonzero.
            if (this.tmp_alarm_groups_mask == 0)
            {
                cb_global_alarm.Checked = true;
                cb_global_alarm.Enabled = false;
            }
            else
            {
                cb_global_alarm.Checked = false;
                cb_global_alarm.Enabled = true;
            }
            Mr120 mr = (Mr120)this.m;
            this.l_agroups.Text = mr.CustomAG(this.tmp_alarm_groups_mask);
        }

        void RestoreAlarmGroup()
        {
            Mr120 mr = (Mr120)this.m;
            fl_running = false;
            // Item i follows bit i of the module's stored mask, not the working copy. For example,
            // a mask of 5 ticks items 0 and 2, labelled "1" and "3".
            for (int i = 0; i <= 31; i++)
                this.ListView1.Items[i].Checked = (mr.alarm_groups_mask & (1 << i)) != 0;
            fl_running = true;
            this.UpdateGlobalGroup();
        }

        private void Pmr_Load(object sender, EventArgs e)
        {
            // Only the auto-close input is switched to minutes, matching autoclose_min.
            this.n_autoclose.unit = "min";
            this.ListView1.Items.Clear();
            // Labels run from 1 to 32, while the item index matches the bit position used by the
            // mask code.
            for (int i = 0; i <= 31; i++)
                this.ListView1.Items.Add((i + 1).ToString());

            // Replaces the designer texts with localized ones.
            Relocalize();
        }

        void RecomputeMask()
        {
            uint nmask = 0;
            // Item 31 sets bit 31: 1 << 31 is negative as an int, and the cast to uint gives
            // 0x80000000.
            for (int i = 0; i <= 31; i++)
                if (this.ListView1.Items[i].Checked)
                    nmask = nmask | (uint)(1 << i);
            this.tmp_alarm_groups_mask = nmask;
            this.UpdateGlobalGroup();
        }

        private void ListView1_Click(object sender, EventArgs e)
        {
            // Wired to ItemChecked, so this runs once for each item whose tick changes.
            if (this.fl_running)
                this.RecomputeMask();
        }

        void CbGlobalChecked(System.Object sender, System.EventArgs e)
        {
            // Only ticking does anything here. Unticking comes from UpdateGlobalGroup once a group
            // is ticked.
            if (cb_global_alarm.Checked)
            {
                cb_global_alarm.Enabled = false;
                // The mask is cleared before the items are unticked; each unticked item rebuilds
                // it from those still ticked, so the last one leaves it 0.
                this.tmp_alarm_groups_mask = 0;
                for (int i = 0; i <= 31; i++)
                    this.ListView1.Items[i].Checked = false;
                return;
            }
            return;
        }

        protected override void Relocalize()
        {
            this.gb_close.Text = L10n.L("__Close");
            this.gb_open.Text = L10n.L("_Open");
            this.gb_master.Text = L10n.L("Master Button");
            this.gbButtons.Text = L10n.L("Local Buttons");
            this.l_oduration.Text = L10n.L("gap ventilation");
            this.l_odelay.Text = L10n.L("delay");
            this.l_cauto.Text = L10n.L("auto close");
            this.cb_central.Text = L10n.L("perform ZI100 central ventilation commands");
            this.l_safe_close.Text = L10n.L("safe close only");
            this.l_safe_open.Text = L10n.L("safe open only");
            this.cb_safeOpen0.Text = L10n.L("button") + " 1";
            this.cb_safeClose0.Text = L10n.L("button") + " 1";
            this.cb_safeOpen1.Text = L10n.L("button") + " 2";
            this.cb_safeClose1.Text = L10n.L("button") + " 2";
            this.cb_ignore_global_wat.Text = L10n.L("ignore global retriggering setting");
            this.cb_wetterstation.Text = L10n.L("weather station");
            this.rb_nothing.Text = L10n.L("none");
            this.rb_b1.Text = L10n.L("button") + " 1";
            this.rb_b2.Text = L10n.L("button") + " 2";
            this.gbSecurity.Text = L10n.L("Security");
            this.gb_fernsteuerung.Text = L10n.L("Bus Commands");
            this.cb_ignore_group.Text = L10n.L("ignore remote MR120 vent group commands");
            this.l_localonly.Text = L10n.L("do not forward local vent commands");
            this.cb_global_alarm.Text = L10n.L("global");
            this.gb_alarmgroup.Text = L10n.L("Alarm Group");
            this.gb_ventgroup.Text = L10n.L("Vent Group");
        }

        public MR120UI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Besides the layout, this wires ItemChecked to ListView1_Click, CheckedChanged of the
        /// global box to CbGlobalChecked, and Load to Pmr_Load. The texts set here are replaced by
        /// Relocalize on load.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.cb_global_alarm = new System.Windows.Forms.CheckBox();
            this.ListView1 = new System.Windows.Forms.ListView();
            this.cb_ignore_group = new System.Windows.Forms.CheckBox();
            this.gbButtons = new System.Windows.Forms.GroupBox();
            this.l_localonly = new System.Windows.Forms.Label();
            this.cb_local1 = new System.Windows.Forms.CheckBox();
            this.gb_master = new System.Windows.Forms.GroupBox();
            this.rb_b2 = new System.Windows.Forms.RadioButton();
            this.rb_b1 = new System.Windows.Forms.RadioButton();
            this.rb_nothing = new System.Windows.Forms.RadioButton();
            this.cb_local0 = new System.Windows.Forms.CheckBox();
            this.gbSecurity = new System.Windows.Forms.GroupBox();
            this.l_safe_close = new System.Windows.Forms.Label();
            this.l_safe_open = new System.Windows.Forms.Label();
            this.cb_safeClose1 = new System.Windows.Forms.CheckBox();
            this.cb_safeClose0 = new System.Windows.Forms.CheckBox();
            this.cb_safeOpen1 = new System.Windows.Forms.CheckBox();
            this.cb_safeOpen0 = new System.Windows.Forms.CheckBox();
            this.gb_fernsteuerung = new System.Windows.Forms.GroupBox();
            this.cb_central = new System.Windows.Forms.CheckBox();
            this.gb_open = new System.Windows.Forms.GroupBox();
            this.l_odelay = new System.Windows.Forms.Label();
            this.cb_ignore_global_wat = new System.Windows.Forms.CheckBox();
            this.l_oduration = new System.Windows.Forms.Label();
            this.n_open_drive_s = new DranoZa.DurationInput();
            this.n_open_delay = new DranoZa.DurationInput();
            this.cb_wetterstation = new System.Windows.Forms.CheckBox();
            this.tb_vg = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.img_vgroup = new System.Windows.Forms.Panel();
            this.img_agroup = new System.Windows.Forms.Panel();
            this.gb_close = new System.Windows.Forms.GroupBox();
            this.n_autoclose = new DranoZa.DurationInput();
            this.l_cauto = new System.Windows.Forms.Label();
            this.l_agroups = new System.Windows.Forms.Label();
            this.gb_alarmgroup = new System.Windows.Forms.GroupBox();
            this.gb_ventgroup = new System.Windows.Forms.GroupBox();
            this.gbButtons.SuspendLayout();
            this.gb_master.SuspendLayout();
            this.gbSecurity.SuspendLayout();
            this.gb_fernsteuerung.SuspendLayout();
            this.gb_open.SuspendLayout();
            this.gb_close.SuspendLayout();
            this.gb_alarmgroup.SuspendLayout();
            this.gb_ventgroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_global_alarm
            // 
            this.cb_global_alarm.AutoSize = true;
            this.cb_global_alarm.Location = new System.Drawing.Point(64, 25);
            this.cb_global_alarm.Name = "cb_global_alarm";
            this.cb_global_alarm.Size = new System.Drawing.Size(70, 24);
            this.cb_global_alarm.TabIndex = 55;
            this.cb_global_alarm.Text = "global";
            this.cb_global_alarm.UseVisualStyleBackColor = true;
            this.cb_global_alarm.CheckedChanged += new System.EventHandler(this.CbGlobalChecked);
            // 
            // ListView1
            // 
            this.ListView1.CheckBoxes = true;
            this.ListView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListView1.Location = new System.Drawing.Point(64, 52);
            this.ListView1.MultiSelect = false;
            this.ListView1.Name = "ListView1";
            this.ListView1.ShowGroups = false;
            this.ListView1.Size = new System.Drawing.Size(212, 91);
            this.ListView1.TabIndex = 54;
            this.ListView1.UseCompatibleStateImageBehavior = false;
            this.ListView1.View = System.Windows.Forms.View.List;
            this.ListView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ListView1_Click);
            // 
            // cb_ignore_group
            // 
            this.cb_ignore_group.AutoSize = true;
            this.cb_ignore_group.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ignore_group.Location = new System.Drawing.Point(25, 61);
            this.cb_ignore_group.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cb_ignore_group.Name = "cb_ignore_group";
            this.cb_ignore_group.Size = new System.Drawing.Size(207, 24);
            this.cb_ignore_group.TabIndex = 52;
            this.cb_ignore_group.Text = "Fernsteuerung ignorieren";
            this.cb_ignore_group.UseVisualStyleBackColor = true;
            // 
            // gbButtons
            // 
            this.gbButtons.Controls.Add(this.l_localonly);
            this.gbButtons.Controls.Add(this.cb_local1);
            this.gbButtons.Controls.Add(this.gb_master);
            this.gbButtons.Controls.Add(this.cb_local0);
            this.gbButtons.Controls.Add(this.gbSecurity);
            this.gbButtons.Location = new System.Drawing.Point(9, 450);
            this.gbButtons.Name = "gbButtons";
            this.gbButtons.Size = new System.Drawing.Size(537, 256);
            this.gbButtons.TabIndex = 51;
            this.gbButtons.TabStop = false;
            this.gbButtons.Text = "Taster";
            // 
            // l_localonly
            // 
            this.l_localonly.AutoSize = true;
            this.l_localonly.Location = new System.Drawing.Point(22, 199);
            this.l_localonly.Name = "l_localonly";
            this.l_localonly.Size = new System.Drawing.Size(156, 20);
            this.l_localonly.TabIndex = 53;
            this.l_localonly.Text = "nur lokale Steuerung";
            // 
            // cb_local1
            // 
            this.cb_local1.AutoSize = true;
            this.cb_local1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_local1.Location = new System.Drawing.Point(412, 226);
            this.cb_local1.Name = "cb_local1";
            this.cb_local1.Size = new System.Drawing.Size(86, 24);
            this.cb_local1.TabIndex = 49;
            this.cb_local1.Text = "Taster 2";
            this.cb_local1.UseVisualStyleBackColor = true;
            // 
            // gb_master
            // 
            this.gb_master.Controls.Add(this.rb_b2);
            this.gb_master.Controls.Add(this.rb_b1);
            this.gb_master.Controls.Add(this.rb_nothing);
            this.gb_master.Location = new System.Drawing.Point(6, 115);
            this.gb_master.Name = "gb_master";
            this.gb_master.Size = new System.Drawing.Size(519, 61);
            this.gb_master.TabIndex = 43;
            this.gb_master.TabStop = false;
            this.gb_master.Text = "Mastertaster";
            // 
            // rb_b2
            // 
            this.rb_b2.AutoSize = true;
            this.rb_b2.Location = new System.Drawing.Point(406, 25);
            this.rb_b2.Name = "rb_b2";
            this.rb_b2.Size = new System.Drawing.Size(85, 24);
            this.rb_b2.TabIndex = 2;
            this.rb_b2.Text = "Taster 2";
            this.rb_b2.UseVisualStyleBackColor = true;
            // 
            // rb_b1
            // 
            this.rb_b1.AutoSize = true;
            this.rb_b1.Location = new System.Drawing.Point(211, 25);
            this.rb_b1.Name = "rb_b1";
            this.rb_b1.Size = new System.Drawing.Size(85, 24);
            this.rb_b1.TabIndex = 1;
            this.rb_b1.Text = "Taster 1";
            this.rb_b1.UseVisualStyleBackColor = true;
            // 
            // rb_nothing
            // 
            this.rb_nothing.AutoSize = true;
            this.rb_nothing.Location = new System.Drawing.Point(20, 25);
            this.rb_nothing.Name = "rb_nothing";
            this.rb_nothing.Size = new System.Drawing.Size(65, 24);
            this.rb_nothing.TabIndex = 0;
            this.rb_nothing.Text = "keine";
            this.rb_nothing.UseVisualStyleBackColor = true;
            // 
            // cb_local0
            // 
            this.cb_local0.AutoSize = true;
            this.cb_local0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_local0.Location = new System.Drawing.Point(217, 226);
            this.cb_local0.Name = "cb_local0";
            this.cb_local0.Size = new System.Drawing.Size(86, 24);
            this.cb_local0.TabIndex = 47;
            this.cb_local0.Text = "Taster 1";
            this.cb_local0.UseVisualStyleBackColor = true;
            // 
            // gbSecurity
            // 
            this.gbSecurity.Controls.Add(this.l_safe_close);
            this.gbSecurity.Controls.Add(this.l_safe_open);
            this.gbSecurity.Controls.Add(this.cb_safeClose1);
            this.gbSecurity.Controls.Add(this.cb_safeClose0);
            this.gbSecurity.Controls.Add(this.cb_safeOpen1);
            this.gbSecurity.Controls.Add(this.cb_safeOpen0);
            this.gbSecurity.Location = new System.Drawing.Point(6, 25);
            this.gbSecurity.Name = "gbSecurity";
            this.gbSecurity.Size = new System.Drawing.Size(519, 84);
            this.gbSecurity.TabIndex = 44;
            this.gbSecurity.TabStop = false;
            this.gbSecurity.Text = "Security";
            // 
            // l_safe_close
            // 
            this.l_safe_close.AutoSize = true;
            this.l_safe_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_safe_close.Location = new System.Drawing.Point(16, 52);
            this.l_safe_close.Name = "l_safe_close";
            this.l_safe_close.Size = new System.Drawing.Size(81, 20);
            this.l_safe_close.TabIndex = 12;
            this.l_safe_close.Text = "safe close";
            // 
            // l_safe_open
            // 
            this.l_safe_open.AutoSize = true;
            this.l_safe_open.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_safe_open.Location = new System.Drawing.Point(16, 22);
            this.l_safe_open.Name = "l_safe_open";
            this.l_safe_open.Size = new System.Drawing.Size(80, 20);
            this.l_safe_open.TabIndex = 11;
            this.l_safe_open.Text = "safe open";
            // 
            // cb_safeClose1
            // 
            this.cb_safeClose1.AutoSize = true;
            this.cb_safeClose1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_safeClose1.Location = new System.Drawing.Point(406, 51);
            this.cb_safeClose1.Name = "cb_safeClose1";
            this.cb_safeClose1.Size = new System.Drawing.Size(48, 24);
            this.cb_safeClose1.TabIndex = 10;
            this.cb_safeClose1.Text = "B2";
            this.cb_safeClose1.UseVisualStyleBackColor = true;
            // 
            // cb_safeClose0
            // 
            this.cb_safeClose0.AutoSize = true;
            this.cb_safeClose0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_safeClose0.Location = new System.Drawing.Point(281, 51);
            this.cb_safeClose0.Name = "cb_safeClose0";
            this.cb_safeClose0.Size = new System.Drawing.Size(48, 24);
            this.cb_safeClose0.TabIndex = 9;
            this.cb_safeClose0.Text = "B1";
            this.cb_safeClose0.UseVisualStyleBackColor = true;
            // 
            // cb_safeOpen1
            // 
            this.cb_safeOpen1.AutoSize = true;
            this.cb_safeOpen1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_safeOpen1.Location = new System.Drawing.Point(406, 21);
            this.cb_safeOpen1.Name = "cb_safeOpen1";
            this.cb_safeOpen1.Size = new System.Drawing.Size(48, 24);
            this.cb_safeOpen1.TabIndex = 8;
            this.cb_safeOpen1.Text = "B2";
            this.cb_safeOpen1.UseVisualStyleBackColor = true;
            // 
            // cb_safeOpen0
            // 
            this.cb_safeOpen0.AutoSize = true;
            this.cb_safeOpen0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_safeOpen0.Location = new System.Drawing.Point(281, 21);
            this.cb_safeOpen0.Name = "cb_safeOpen0";
            this.cb_safeOpen0.Size = new System.Drawing.Size(48, 24);
            this.cb_safeOpen0.TabIndex = 7;
            this.cb_safeOpen0.Text = "B1";
            this.cb_safeOpen0.UseVisualStyleBackColor = true;
            // 
            // gb_fernsteuerung
            // 
            this.gb_fernsteuerung.Controls.Add(this.cb_central);
            this.gb_fernsteuerung.Controls.Add(this.cb_ignore_group);
            this.gb_fernsteuerung.Location = new System.Drawing.Point(9, 712);
            this.gb_fernsteuerung.Name = "gb_fernsteuerung";
            this.gb_fernsteuerung.Size = new System.Drawing.Size(537, 102);
            this.gb_fernsteuerung.TabIndex = 51;
            this.gb_fernsteuerung.TabStop = false;
            this.gb_fernsteuerung.Text = "Fernsteuerung";
            // 
            // cb_central
            // 
            this.cb_central.AutoSize = true;
            this.cb_central.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_central.Location = new System.Drawing.Point(25, 27);
            this.cb_central.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cb_central.Name = "cb_central";
            this.cb_central.Size = new System.Drawing.Size(198, 24);
            this.cb_central.TabIndex = 25;
            this.cb_central.Text = "Zentrallüftung aktivieren";
            this.cb_central.UseVisualStyleBackColor = true;
            // 
            // gb_open
            // 
            this.gb_open.Controls.Add(this.l_odelay);
            this.gb_open.Controls.Add(this.cb_ignore_global_wat);
            this.gb_open.Controls.Add(this.l_oduration);
            this.gb_open.Controls.Add(this.n_open_drive_s);
            this.gb_open.Controls.Add(this.n_open_delay);
            this.gb_open.Location = new System.Drawing.Point(9, 242);
            this.gb_open.Name = "gb_open";
            this.gb_open.Size = new System.Drawing.Size(537, 130);
            this.gb_open.TabIndex = 41;
            this.gb_open.TabStop = false;
            this.gb_open.Text = "Auffahren";
            // 
            // l_odelay
            // 
            this.l_odelay.Location = new System.Drawing.Point(21, 63);
            this.l_odelay.Name = "l_odelay";
            this.l_odelay.Size = new System.Drawing.Size(166, 26);
            this.l_odelay.TabIndex = 38;
            this.l_odelay.Text = "Verzögerung";
            this.l_odelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cb_ignore_global_wat
            // 
            this.cb_ignore_global_wat.AutoSize = true;
            this.cb_ignore_global_wat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ignore_global_wat.Location = new System.Drawing.Point(25, 99);
            this.cb_ignore_global_wat.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cb_ignore_global_wat.Name = "cb_ignore_global_wat";
            this.cb_ignore_global_wat.Size = new System.Drawing.Size(254, 24);
            this.cb_ignore_global_wat.TabIndex = 27;
            this.cb_ignore_global_wat.Text = "ignore global retriggering setting";
            this.cb_ignore_global_wat.UseVisualStyleBackColor = true;
            // 
            // l_oduration
            // 
            this.l_oduration.Location = new System.Drawing.Point(36, 27);
            this.l_oduration.Name = "l_oduration";
            this.l_oduration.Size = new System.Drawing.Size(151, 26);
            this.l_oduration.TabIndex = 37;
            this.l_oduration.Text = "Gap vent";
            this.l_oduration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // n_open_drive_s
            // 
            this.n_open_drive_s.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.n_open_drive_s.Location = new System.Drawing.Point(196, 27);
            this.n_open_drive_s.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.n_open_drive_s.Name = "n_open_drive_s";
            this.n_open_drive_s.Size = new System.Drawing.Size(108, 26);
            this.n_open_drive_s.TabIndex = 34;
            this.n_open_drive_s.Text = "OFF (s)";
            this.n_open_drive_s.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.n_open_drive_s.Value = 0;
            // 
            // n_open_delay
            // 
            this.n_open_delay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.n_open_delay.Location = new System.Drawing.Point(194, 63);
            this.n_open_delay.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.n_open_delay.Name = "n_open_delay";
            this.n_open_delay.Size = new System.Drawing.Size(108, 26);
            this.n_open_delay.TabIndex = 17;
            this.n_open_delay.Text = "OFF (s)";
            this.n_open_delay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.n_open_delay.Value = 0;
            // 
            // cb_wetterstation
            // 
            this.cb_wetterstation.AutoSize = true;
            this.cb_wetterstation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_wetterstation.Location = new System.Drawing.Point(287, 30);
            this.cb_wetterstation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cb_wetterstation.Name = "cb_wetterstation";
            this.cb_wetterstation.Size = new System.Drawing.Size(124, 24);
            this.cb_wetterstation.TabIndex = 26;
            this.cb_wetterstation.Text = "Wetterstation";
            this.cb_wetterstation.UseVisualStyleBackColor = true;
            // 
            // tb_vg
            // 
            this.tb_vg.Location = new System.Drawing.Point(60, 27);
            this.tb_vg.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_vg.Name = "tb_vg";
            this.tb_vg.Size = new System.Drawing.Size(174, 26);
            this.tb_vg.TabIndex = 30;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(4, 0);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(86, 25);
            this.Label2.TabIndex = 28;
            this.Label2.Text = "MR120";
            // 
            // img_vgroup
            // 
            this.img_vgroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.img_vgroup.Location = new System.Drawing.Point(7, 27);
            this.img_vgroup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.img_vgroup.Name = "img_vgroup";
            this.img_vgroup.Size = new System.Drawing.Size(45, 46);
            this.img_vgroup.TabIndex = 9;
            // 
            // img_agroup
            // 
            this.img_agroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.img_agroup.Location = new System.Drawing.Point(12, 27);
            this.img_agroup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.img_agroup.Name = "img_agroup";
            this.img_agroup.Size = new System.Drawing.Size(45, 46);
            this.img_agroup.TabIndex = 8;
            // 
            // gb_close
            // 
            this.gb_close.Controls.Add(this.n_autoclose);
            this.gb_close.Controls.Add(this.l_cauto);
            this.gb_close.Controls.Add(this.cb_wetterstation);
            this.gb_close.Location = new System.Drawing.Point(9, 378);
            this.gb_close.Name = "gb_close";
            this.gb_close.Size = new System.Drawing.Size(537, 66);
            this.gb_close.TabIndex = 42;
            this.gb_close.TabStop = false;
            this.gb_close.Text = "Zufahren";
            // 
            // n_autoclose
            // 
            this.n_autoclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.n_autoclose.Location = new System.Drawing.Point(144, 28);
            this.n_autoclose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.n_autoclose.Name = "n_autoclose";
            this.n_autoclose.Size = new System.Drawing.Size(108, 26);
            this.n_autoclose.TabIndex = 36;
            this.n_autoclose.Text = "OFF (s)";
            this.n_autoclose.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.n_autoclose.Value = 0;
            // 
            // l_cauto
            // 
            this.l_cauto.Location = new System.Drawing.Point(6, 27);
            this.l_cauto.Name = "l_cauto";
            this.l_cauto.Size = new System.Drawing.Size(131, 26);
            this.l_cauto.TabIndex = 40;
            this.l_cauto.Text = "Auto-Zu";
            this.l_cauto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_agroups
            // 
            this.l_agroups.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.l_agroups.Location = new System.Drawing.Point(12, 146);
            this.l_agroups.Name = "l_agroups";
            this.l_agroups.Size = new System.Drawing.Size(264, 29);
            this.l_agroups.TabIndex = 56;
            this.l_agroups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gb_alarmgroup
            // 
            this.gb_alarmgroup.Controls.Add(this.cb_global_alarm);
            this.gb_alarmgroup.Controls.Add(this.l_agroups);
            this.gb_alarmgroup.Controls.Add(this.ListView1);
            this.gb_alarmgroup.Controls.Add(this.img_agroup);
            this.gb_alarmgroup.Location = new System.Drawing.Point(9, 45);
            this.gb_alarmgroup.Name = "gb_alarmgroup";
            this.gb_alarmgroup.Size = new System.Drawing.Size(285, 191);
            this.gb_alarmgroup.TabIndex = 57;
            this.gb_alarmgroup.TabStop = false;
            this.gb_alarmgroup.Text = "GroupBox1";
            // 
            // gb_ventgroup
            // 
            this.gb_ventgroup.Controls.Add(this.tb_vg);
            this.gb_ventgroup.Controls.Add(this.img_vgroup);
            this.gb_ventgroup.Location = new System.Drawing.Point(300, 45);
            this.gb_ventgroup.Name = "gb_ventgroup";
            this.gb_ventgroup.Size = new System.Drawing.Size(245, 89);
            this.gb_ventgroup.TabIndex = 58;
            this.gb_ventgroup.TabStop = false;
            this.gb_ventgroup.Text = "GroupBox2";
            // 
            // MR120UI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gb_ventgroup);
            this.Controls.Add(this.gb_alarmgroup);
            this.Controls.Add(this.gb_fernsteuerung);
            this.Controls.Add(this.gbButtons);
            this.Controls.Add(this.gb_open);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.gb_close);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "mr120_ui";
            this.Size = new System.Drawing.Size(552, 842);
            this.Load += new System.EventHandler(this.Pmr_Load);
            this.gbButtons.ResumeLayout(false);
            this.gbButtons.PerformLayout();
            this.gb_master.ResumeLayout(false);
            this.gb_master.PerformLayout();
            this.gbSecurity.ResumeLayout(false);
            this.gbSecurity.PerformLayout();
            this.gb_fernsteuerung.ResumeLayout(false);
            this.gb_fernsteuerung.PerformLayout();
            this.gb_open.ResumeLayout(false);
            this.gb_open.PerformLayout();
            this.gb_close.ResumeLayout(false);
            this.gb_close.PerformLayout();
            this.gb_alarmgroup.ResumeLayout(false);
            this.gb_alarmgroup.PerformLayout();
            this.gb_ventgroup.ResumeLayout(false);
            this.gb_ventgroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        internal DurationInput n_open_delay;
        internal CheckBox cb_central;
        internal CheckBox cb_ignore_global_wat;
        internal CheckBox cb_wetterstation;
        internal Panel img_vgroup;
        internal Panel img_agroup;
        internal Label Label2;
        internal TextBox tb_vg;
        internal DurationInput n_autoclose;
        internal Label l_oduration;
        internal Label l_odelay;
        internal Label l_cauto;
        internal GroupBox gb_open;
        internal GroupBox gb_close;
        internal DurationInput n_open_drive_s;
        internal GroupBox gb_master;
        internal RadioButton rb_b2;
        internal RadioButton rb_b1;
        internal RadioButton rb_nothing;
        internal GroupBox gbSecurity;
        internal Label l_safe_close;
        internal Label l_safe_open;
        internal CheckBox cb_safeClose1;
        internal CheckBox cb_safeClose0;
        internal CheckBox cb_safeOpen1;
        internal CheckBox cb_safeOpen0;
        internal GroupBox gbButtons;
        internal GroupBox gb_fernsteuerung;
        internal CheckBox cb_local1;
        internal CheckBox cb_local0;
        internal CheckBox cb_ignore_group;
        internal ListView ListView1;
        internal CheckBox cb_global_alarm;
        internal Label l_agroups;
        internal Label l_localonly;
        internal GroupBox gb_alarmgroup;
        internal GroupBox gb_ventgroup;
    }
}
