/*
 * Shows the "index" help page from the application's resources and sends links to an external
 * handler. Reload writes the page into the embedded browser. If the browser yields no document,
 * Reload shows the page as plain text in a text box instead. Every navigation is cancelled:
 * about:blank is simply suppressed, and any other URL is passed to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa;

[DesignerGenerated()]
public class Start_Help : RelocalizableUserControl
{
    internal WebBrowser WebBrowser1;
    internal TextBox TB_Text;

    protected override void Relocalize()
    {
        Reload();
    }

    public void Reload()
    {
        WebBrowser1.Navigate("about:blank");
        if (WebBrowser1.Document == null)
        {
            // No browser engine (Mono has none here), so there is no document to write into: the
            // help text is shown without its markup in a text box over the browser.
            if (TB_Text == null)
            {
                TB_Text = new TextBox() { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White };
                Controls.Add(TB_Text);
                TB_Text.BringToFront();
            }
            // The head block is removed first so its title and style text do not appear. The
            // remaining tags are then stripped and entities decoded. Finally, the whitespace
            // around each line break is folded into one CRLF, so "a \n\n  b" becomes "a\r\nb".
            string s = Regex.Replace(Misc.GetResourceText("index"), "<head[^>]*>.*?</head>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", ""));
            TB_Text.Text = Regex.Replace(s.Trim(), @"\s*\n\s*", "\r\n");
            return;
        }
        WebBrowser1.Document.OpenNew(false);
        WebBrowser1.Document.Write(Misc.GetResourceText("index"));
        WebBrowser1.Refresh();
    }

    private void WebBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
        if ((e.Url.AbsoluteUri ?? "") == "about:blank")
        {
            e.Cancel = true;
            return;
        }

        Process.Start(e.Url.ToString());
        e.Cancel = true;
    }

    public Start_Help() : base()
    {
        InitializeComponent();
    }

    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        WebBrowser1 = new WebBrowser();
        SuspendLayout();
        // 
        // WebBrowser1
        // 
        WebBrowser1.Dock = DockStyle.Fill;
        WebBrowser1.IsWebBrowserContextMenuEnabled = false;
        WebBrowser1.Location = new Point(0, 0);
        WebBrowser1.MinimumSize = new Size(20, 20);
        WebBrowser1.Name = "WebBrowser1";
        WebBrowser1.ScriptErrorsSuppressed = true;
        WebBrowser1.Size = new Size(992, 409);
        WebBrowser1.TabIndex = 5;
        WebBrowser1.Url = new Uri("", UriKind.Relative);
        WebBrowser1.Navigating += WebBrowser1_Navigating;

        // Help
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        Controls.Add(WebBrowser1);
        Name = "Help";
        Size = new Size(992, 409);
        ResumeLayout(false);
    }
}
