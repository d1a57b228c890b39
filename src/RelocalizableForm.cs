/*
 * The base form for the application. It re-runs Relocalize on load and on each language change. It
 * also routes key presses to its enabled, visible relocalizable child controls before handling
 * them itself. KeyPreview lets the form see keys first. Each child is offered the key in
 * depth-first order, and the first child that returns true stops the routing. Escape closes the
 * form only if no child handles it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DranoZa
{
    public class RelocalizableForm : Form
    {
        private void LanguageEvent()
        {
            Relocalize();
        }

        protected override void OnLoad(EventArgs e)
        {
            // An exception from the base load is logged and swallowed, so Relocalize still runs.
            try
            {
                base.OnLoad(e);
            }
            catch(Exception ex)
            {
                Logger.Msg(ex.Message, Logger.LogLevel.NOSAVE);
            }
            Relocalize();
        }

        protected virtual void Relocalize()
        {
        }

        /// <summary>
        /// Recurses depth-first, in Controls order. A disabled or hidden control is skipped
        /// together with all of its children, so siblings disabled by BringToTop are never offered
        /// keys.
        /// </summary>
        public void GetChildren(Control container, List<RelocalizableUserControl> _list)
        {
            foreach (Control child in container.Controls)
            {
                if (child.Enabled && child.Visible)
                {
                    // test  if child is UC, get the reference
                    if (child is RelocalizableUserControl)
                        _list.Add((RelocalizableUserControl)child);

                    if (child.HasChildren)
                        GetChildren(child, _list);
                }
            }
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            List<RelocalizableUserControl> children = new List<RelocalizableUserControl>();
            GetChildren(this, children);
            foreach (Control c in children)
            {
                if (c is RelocalizableUserControl)
                {
                    RelocalizableUserControl rc = (RelocalizableUserControl)c;
                    // The first child that returns true consumes the key, which also stops the
                    // Escape check below.
                    if (rc.HandleKeyDown(e))
                        return;
                }
            }
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            List<RelocalizableUserControl> children = new List<RelocalizableUserControl>();
            GetChildren(this, children);
            foreach (Control c in children)
            {
                if (c is RelocalizableUserControl)
                {
                    RelocalizableUserControl rc = (RelocalizableUserControl)c;
                    if (rc.HandleKeyUp(e))
                        return;
                }
            }
        }

        public RelocalizableForm()
        {
            this.KeyUp += new KeyEventHandler(Form1_KeyUp);
            this.KeyDown += new KeyEventHandler(Form1_KeyDown);
            L10n.Default.LanguageEvent += new L10n.LanguageEventEventHandler(LanguageEvent);
            // Needed so the form's KeyDown and KeyUp handlers get keys before the focused child
            // control does.
            Icon = Resources.prinomex_icon;
            KeyPreview = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                L10n.Default.LanguageEvent -= new L10n.LanguageEventEventHandler(LanguageEvent);
            base.Dispose(disposing);
        }
    }
}
