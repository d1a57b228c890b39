using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DranoZa
{
    [DesignerGenerated()]
    public class Start_About : RelocalizableUserControl
    {
        internal Button B_newLicense;
        internal TextBox TB_AB;
        internal TextBox TB_Date;
        internal Label L_date;
        internal Label L_Key;
        internal Label L_user;
        internal TextBox TB_SN;
        internal TextBox TB_Info;
        internal Label L_Lizenzinfo;
        internal Label L_Lizenz;
        internal TextBox TB_Lizenz;
        internal RedButton bSupported;
        internal TextBox tbSupported;
        internal ProgressBar ProgressBar1;
        internal TextBox tbChangelog;
        internal Label lChangelog;

        protected override void Relocalize()
        {
            L_Lizenz.Text = L10n.L("License Agreement");

            string seconds;

            try
            {
                var afi = new System.IO.FileInfo(Application.ExecutablePath);
                seconds = afi.LastWriteTime.ToString("yyyy-MM-dd");
            }
            catch (System.Exception)
            {
                seconds = "";
            }

            TB_Info.Text = Misc.GetAppName() + " " + Application.ProductVersion + " " + seconds;
            tbChangelog.Clear();
            tbChangelog.Text = Misc.GetResourceText("Changelog").Replace("\n", "\r\n");

            L_user.Text = L10n.L("user name");
            L_Key.Text = L10n.L("license key");
            L_date.Text = L10n.L("expiry") + ": ";
            L_Lizenzinfo.Text = L10n.L("License Information");
            B_newLicense.Text = L10n.L("new license key");
            bSupported.Text = L10n.L("Supported Devices");

            TB_SN.Text = G.XLN.GetSerial();
            TB_AB.Text = G.XLN.customerNr.ToString();
            TB_Date.Text = G.XLN.expiryDate.ToShortDateString();

            TB_Lizenz.Text = Misc.GetResourceText("License").Replace("\n", "\r\n");
        }

        private void BNewLicense_Click(object sender, System.EventArgs e)
        {
            var f = new Activation();
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                TB_AB.Text = G.XLN.customerNr.ToString();
                TB_SN.Text = G.XLN.GetSerial();
                TB_Date.Text = G.XLN.expiryDate.ToShortDateString();
            }
        }

        private void BSupported_Click(object sender, System.EventArgs e)
        {
            bSupported.Enabled = false;
            var kb = new Microsoft.VisualBasic.Devices.Keyboard();
            var longlist = kb.ShiftKeyDown;

            System.Type[] types;
            try
            {
                types = System.Reflection.Assembly.GetExecutingAssembly().GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException ex)
            {
                // Types that cannot load (the WPF dialogs under Mono) are left out; the rest are listed.
                types = System.Array.FindAll(ex.Types, t => t != null);
            }
            var resultlist = new System.Collections.Generic.Dictionary<uint, System.Collections.Generic.List<string>>();

            ProgressBar1.Maximum = Microsoft.VisualBasic.Information.UBound(types, 1) + 1;
            int k = 0;
            foreach (System.Type type in types)
            {
                k += 1;
                ProgressBar1.Value = k;
                if (System.Text.RegularExpressions.Regex.IsMatch(type.Name, @"^P_\d+_\d+$"))
                {
                    try
                    {
                        var ientry = new System.Collections.Generic.List<string>();

                        TProduct product = (TProduct)System.Activator.CreateInstance(type);
                        if (!longlist)
                        {
                            ientry.Add(product.LongName);
                        }
                        else
                        {
                            string head = product.Major.ToString("X4") + ":" + product.Minor.ToString("X4") + " " + product.Major.ToString() + ":" + product.Minor.ToString() + " " + product.LongName;
                            ientry.Add(head);
                            string u = "";
                            for (int j = 0, loopTo = head.Length - 1; j <= loopTo; j++)
                                u += "=";
                            ientry.Add(u);

                            product.InitProduct(null);

                            foreach (Dt dt in product.flat_list)
                            {
                                if (dt.IsProgrammable)
                                {
                                    var sublist = new System.Collections.Generic.List<string>() { dt.FullNameWithUnit };
                                    if (dt.HasDefault)
                                    {
                                        sublist.Add("default: " + dt.DefaultValue);
                                    }

                                    if (dt is DtNumber && ((DtNumber)dt).has_minmax)
                                    {
                                        var dn = (DtNumber)dt;
                                        sublist.Add("min: " + dn.Min.ToString() + " max: " + dn.Max.ToString());
                                    }
                                    else if (dt is DtList)
                                    {
                                        var lali = new System.Collections.Generic.List<string>();
                                        var dl = dt as DtList;
                                        foreach (uint val in dl.content.Keys)
                                            lali.Add(val.ToString() + "/" + dl.content[val]);
                                        sublist.Add("list: " + string.Join(", ", lali.ToArray()));
                                    }

                                    ientry.Add(string.Join("; ", sublist.ToArray()));
                                }
                            }

                            ientry.Add("");
                        }

                        resultlist.Add((uint)(product.Major << 16 | product.Minor), ientry);

                        product = null;
                    }
                    catch (System.Exception ex)
                    {
                        Logger.Msg("product " + type.Name + " exception: " + ex.Message, Logger.LogLevel.NOSAVE);
                    }
                }
            }

            if (longlist)
            {
                var slist = new System.Collections.Generic.List<uint>();
                slist.AddRange(resultlist.Keys);
                slist.Sort();
                tbSupported.ResetText();
                foreach (var val in slist)
                    tbSupported.AppendText(string.Join("\r\n", resultlist[val].ToArray()) + "\r\n");
            }
            else
            {
                var slist = new System.Collections.Generic.List<string>();
                foreach (System.Collections.Generic.List<string> val in resultlist.Values)
                    slist.AddRange(val);
                slist.Sort();
                tbSupported.Lines = slist.ToArray();
            }
        }

        private void Start_About_Load(object sender, System.EventArgs e)
        {
            TB_Info.BackColor = TB_Info.BackColor; // workaround for readonly white field
        }

        public Start_About()
        {
            InitializeComponent();
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ProgressBar1 = new ProgressBar();
            tbSupported = new TextBox();
            TB_Lizenz = new TextBox();
            L_Lizenz = new Label();
            B_newLicense = new Button();
            L_Lizenzinfo = new Label();
            TB_AB = new TextBox();
            TB_Info = new TextBox();
            TB_Date = new TextBox();
            L_date = new Label();
            L_Key = new Label();
            L_user = new Label();
            TB_SN = new TextBox();
            tbChangelog = new TextBox();
            lChangelog = new Label();
            bSupported = new RedButton();
            SuspendLayout();
            //
            // ProgressBar1
            //
            ProgressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ProgressBar1.Location = new Point(165, 579);
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.Size = new Size(745, 46);
            ProgressBar1.Style = ProgressBarStyle.Continuous;
            ProgressBar1.TabIndex = 43;
            //
            // tbSupported
            //
            tbSupported.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbSupported.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbSupported.Location = new Point(163, 634);
            tbSupported.Multiline = true;
            tbSupported.Name = "tbSupported";
            tbSupported.ReadOnly = true;
            tbSupported.ScrollBars = ScrollBars.Vertical;
            tbSupported.Size = new Size(747, 129);
            tbSupported.TabIndex = 42;
            //
            // TB_Lizenz
            //
            TB_Lizenz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TB_Lizenz.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_Lizenz.Location = new Point(3, 400);
            TB_Lizenz.Multiline = true;
            TB_Lizenz.Name = "TB_Lizenz";
            TB_Lizenz.ReadOnly = true;
            TB_Lizenz.ScrollBars = ScrollBars.Vertical;
            TB_Lizenz.Size = new Size(907, 173);
            TB_Lizenz.TabIndex = 40;
            //
            // L_Lizenz
            //
            L_Lizenz.BackColor = Color.White;
            L_Lizenz.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            L_Lizenz.ForeColor = Color.Red;
            L_Lizenz.Location = new Point(3, 372);
            L_Lizenz.Name = "L_Lizenz";
            L_Lizenz.Size = new Size(606, 25);
            L_Lizenz.TabIndex = 39;
            L_Lizenz.Text = "Lizenzvereinbarung";
            L_Lizenz.TextAlign = ContentAlignment.MiddleLeft;
            //
            // B_newLicense
            //
            B_newLicense.BackColor = Color.Red;
            B_newLicense.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            B_newLicense.ForeColor = Color.White;
            B_newLicense.Location = new Point(505, 304);
            B_newLicense.Name = "B_newLicense";
            B_newLicense.Size = new Size(160, 55);
            B_newLicense.TabIndex = 0;
            B_newLicense.Text = "neuen Lizenzschlüssel eingeben";
            B_newLicense.UseVisualStyleBackColor = false;
            B_newLicense.Click += BNewLicense_Click;
            //
            // L_Lizenzinfo
            //
            L_Lizenzinfo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            L_Lizenzinfo.ForeColor = Color.Red;
            L_Lizenzinfo.Location = new Point(3, 238);
            L_Lizenzinfo.Name = "L_Lizenzinfo";
            L_Lizenzinfo.Size = new Size(377, 23);
            L_Lizenzinfo.TabIndex = 18;
            L_Lizenzinfo.Text = "Lizenzinformationen";
            L_Lizenzinfo.TextAlign = ContentAlignment.MiddleLeft;
            //
            // TB_AB
            //
            TB_AB.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_AB.Location = new Point(147, 269);
            TB_AB.Name = "TB_AB";
            TB_AB.ReadOnly = true;
            TB_AB.Size = new Size(60, 26);
            TB_AB.TabIndex = 36;
            //
            // TB_Info
            //
            TB_Info.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TB_Info.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_Info.ForeColor = Color.Red;
            TB_Info.Location = new Point(3, 3);
            TB_Info.Name = "TB_Info";
            TB_Info.ReadOnly = true;
            TB_Info.Size = new Size(907, 29);
            TB_Info.TabIndex = 17;
            //
            // TB_Date
            //
            TB_Date.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_Date.Location = new Point(147, 339);
            TB_Date.Name = "TB_Date";
            TB_Date.ReadOnly = true;
            TB_Date.Size = new Size(130, 26);
            TB_Date.TabIndex = 35;
            //
            // L_date
            //
            L_date.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            L_date.Location = new Point(3, 341);
            L_date.Name = "L_date";
            L_date.Size = new Size(138, 24);
            L_date.TabIndex = 34;
            L_date.Text = "gültig bis";
            L_date.TextAlign = ContentAlignment.TopRight;
            //
            // L_Key
            //
            L_Key.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            L_Key.Location = new Point(3, 306);
            L_Key.Name = "L_Key";
            L_Key.Size = new Size(138, 24);
            L_Key.TabIndex = 33;
            L_Key.Text = "Lizenzschlüssel";
            L_Key.TextAlign = ContentAlignment.TopRight;
            //
            // L_user
            //
            L_user.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            L_user.Location = new Point(3, 271);
            L_user.Name = "L_user";
            L_user.Size = new Size(138, 24);
            L_user.TabIndex = 32;
            L_user.Text = "Benutzername";
            L_user.TextAlign = ContentAlignment.TopRight;
            //
            // TB_SN
            //
            TB_SN.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TB_SN.Location = new Point(147, 304);
            TB_SN.Name = "TB_SN";
            TB_SN.ReadOnly = true;
            TB_SN.Size = new Size(330, 26);
            TB_SN.TabIndex = 27;
            //
            // tbChangelog
            //
            tbChangelog.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbChangelog.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbChangelog.Location = new Point(3, 67);
            tbChangelog.Multiline = true;
            tbChangelog.Name = "tbChangelog";
            tbChangelog.ReadOnly = true;
            tbChangelog.ScrollBars = ScrollBars.Both;
            tbChangelog.Size = new Size(907, 151);
            tbChangelog.TabIndex = 44;
            //
            // lChangelog
            //
            lChangelog.AutoSize = true;
            lChangelog.BackColor = Color.White;
            lChangelog.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lChangelog.ForeColor = Color.Red;
            lChangelog.Location = new Point(3, 44);
            lChangelog.Name = "lChangelog";
            lChangelog.Size = new Size(95, 20);
            lChangelog.TabIndex = 45;
            lChangelog.Text = "Changelog";
            lChangelog.TextAlign = ContentAlignment.MiddleLeft;
            //
            // bSupported
            //
            bSupported.BackColor = Color.Red;
            bSupported.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bSupported.ForeColor = Color.White;
            bSupported.Location = new Point(3, 579);
            bSupported.Name = "bSupported";
            bSupported.Size = new Size(150, 89);
            bSupported.TabIndex = 41;
            bSupported.Text = "RedButton1";
            bSupported.UseVisualStyleBackColor = false;
            bSupported.Click += BSupported_Click;
            //
            // Start_About
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.White;
            Controls.Add(lChangelog);
            Controls.Add(tbChangelog);
            Controls.Add(ProgressBar1);
            Controls.Add(tbSupported);
            Controls.Add(bSupported);
            Controls.Add(TB_Lizenz);
            Controls.Add(L_Lizenz);
            Controls.Add(B_newLicense);
            Controls.Add(L_Lizenzinfo);
            Controls.Add(TB_AB);
            Controls.Add(TB_Info);
            Controls.Add(TB_Date);
            Controls.Add(L_date);
            Controls.Add(L_Key);
            Controls.Add(L_user);
            Controls.Add(TB_SN);
            Name = "Start_About";
            Size = new Size(913, 766);
            Load += Start_About_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
