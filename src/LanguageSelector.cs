/*
 * Lets the user pick the interface language from a four-entry drop-down and saves the choice in
 * the application settings. CultureToIndex and IndexToCulture map combo positions to culture names
 * and back; both must match the order of the Items list in InitializeComponent. Index 0 and any
 * culture not listed mean German, so "it-IT" selects "deutsch", and index 0 saves "de-DE".
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa;

[DesignerGenerated()]
public class LanguageSelector : RelocalizableUserControl
{
    internal GroupBox GB_Sprache;
    internal ComboBox cbLanguage;

    protected override void Relocalize()
    {
        GB_Sprache.Text = L10n.L("language");
        cbLanguage.SelectedIndex = CultureToIndex(L10n.GetLanguageLong());
    }

    private int CultureToIndex(string iCulture)
    {
        switch (iCulture ?? "")
        {
            case "en-US":
                {
                    return 1;
                }

            case "fr-FR":
                {
                    return 2;
                }

            case "pl-PL":
                {
                    return 3;
                }

            default:
                {
                    return 0;
                }
        }
    }

    private string IndexToCulture(int idx)
    {
        switch (idx)
        {
            case 1:
                {
                    return "en-US";
                }

            case 2:
                {
                    return "fr-FR";
                }

            case 3:
                {
                    return "pl-PL";
                }

            default:
                {
                    return "de-DE";
                }
        }
    }

    private void Language_Selector_Load(object sender, EventArgs e)
    {
        cbLanguage.SelectedIndex = CultureToIndex(L10n.GetLanguageLong());
    }

    private void CbLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Setting SelectedIndex from Load or Relocalize also raises this event; the focus test
        // skips those programmatic changes, so only a choice the user makes is written to settings
        // and applied through L10n.SetLanguage.
        if (!cbLanguage.Focused)
            return;

        Settings.Default.culture = IndexToCulture(cbLanguage.SelectedIndex);
        L10n.SetLanguage(Settings.Default.culture);
        Settings.Default.Save();
    }

    public LanguageSelector() : base()
    {
        InitializeComponent();
    }

    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        GB_Sprache = new GroupBox();
        cbLanguage = new ComboBox();
        GB_Sprache.SuspendLayout();
        SuspendLayout();
        // 
        // GB_Sprache
        // 
        GB_Sprache.Controls.Add(cbLanguage);
        GB_Sprache.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        GB_Sprache.Location = new Point(3, 3);
        GB_Sprache.Name = "GB_Sprache";
        GB_Sprache.Size = new Size(107, 60);
        GB_Sprache.TabIndex = 2;
        GB_Sprache.TabStop = false;
        GB_Sprache.Text = "Sprache";

        // cbLanguage
        // 
        cbLanguage.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
        cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
        cbLanguage.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        cbLanguage.FormattingEnabled = true;
        cbLanguage.Items.AddRange(new object[] { "deutsch", "english", "français", "polski" });
        cbLanguage.Location = new Point(6, 25);
        cbLanguage.Name = "cbLanguage";
        cbLanguage.Size = new Size(95, 28);
        cbLanguage.TabIndex = 0;
        this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.CbLanguage_SelectedIndexChanged);
        this.Load += new System.EventHandler(this.Language_Selector_Load);

        // LanguageSelector
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(GB_Sprache);
        Name = "LanguageSelector";
        Size = new Size(115, 66);
        GB_Sprache.ResumeLayout(false);
        ResumeLayout(false);
    }
}
