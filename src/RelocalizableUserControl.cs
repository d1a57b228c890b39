/*
 * The base user control for the application. It subscribes to language changes on load and
 * unsubscribes on dispose. It offers virtual key hooks that the owning RelocalizableForm calls,
 * and it can bring itself to the front while disabling its siblings.
 */
using System;
using System.Windows.Forms;

namespace DranoZa
{
    public class RelocalizableUserControl : UserControl
    {
        protected override void OnLoad(EventArgs e)
        {
            // Subscribes before the base load runs, then localizes once right away.
            L10n.Default.LanguageEvent += new L10n.LanguageEventEventHandler(Relocalize);
            base.OnLoad(e);
            Relocalize();
        }

        protected virtual void Relocalize()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // A disposed control no longer follows language changes.
            L10n.Default.LanguageEvent -= new L10n.LanguageEventEventHandler(Relocalize);
            base.Dispose(disposing);
        }

        // handle special user controls
        protected internal virtual bool HandleKeyDown(KeyEventArgs k)
        {
            // Returns true to consume the key and stop routing to later controls.
            return false;
        }

        // handle special user controls
        protected internal virtual bool HandleKeyUp(KeyEventArgs k)
        {
            return false;
        }

        /// <summary>
        /// This makes the control modal among its siblings: every other child of the parent is
        /// disabled. Nothing here re-enables them.
        /// </summary>
        protected internal void BringToTop()
        {
            Control parent = Parent;
            // With no parent, the control is only enabled and brought to front.
            if (parent != null)
            {
                foreach (Control c in parent.Controls)
                {
                    if (c != this)
                        c.Enabled = false;

                }
            }
            this.Enabled = true;
            this.BringToFront();
        }
    }
}
