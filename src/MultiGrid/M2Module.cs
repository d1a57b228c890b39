/*
 * Draws one row per bus module in the module grid, showing its address, name, icons, friendly name
 * and a note, and cross-highlights related rows when a row is selected. M2Module paints the row
 * and repaints when the module's name or index variable is loaded or saved. M2ModuleMR and
 * M2ModuleSI keep counters for the note text, and their selection handlers set selectMode and
 * selectionKeywords on other rows. Every row is reached through G.iSbusBasic.working_nodes and
 * cast from list_grid, so each working node's list_grid must be an M2Module, and each Minor 2
 * node's an M2ModuleSI. A selection handler first resets the rows it handles, then marks the
 * related ones and invalidates them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace DranoZa.MultiGrid
{
    /// <summary>
    ///   Parent class for modules that show up in the main.MultiGrid
    /// </summary>
    public class M2Module : Grid
    {
        /// <summary>
        /// Protocol object this row displays; the constructor sets it, and painting and selection
        /// code read it.
        /// </summary>
        protected internal P_4_base m = null;

        /// <summary>
        /// Row heights in pixels; SetHeight picks one from flCompact.
        /// </summary>
        protected const int MY_HEIGHT = 60;
        protected const int MY_COMPACT_HEIGHT = 15;
        protected const int ICONS_X = 180;
        protected const int ICONS_Y = 10;
        protected const int COMPACT_ICONS_X = 180;
        protected const int COMPACT_ICONS_Y = 1;
        /// <summary>
        /// With a selectMode set, a solid band runs from 0 to GRADIENT_X, then a gradient runs for
        /// GRADIENT_WIDTH pixels, ending at x 150.
        /// </summary>
        protected const int GRADIENT_X = 110;
        protected const int GRADIENT_WIDTH = 40;
        protected const int ICON_SIZEX = 119;
        /// <summary>
        /// Icon images are scaled by 0.3 in normal view and 0.1 in compact view, so an
        /// ICON_SIZEX-wide icon becomes 119 * 0.3 = 35.7 pixels.
        /// </summary>
        protected const float SCALE_FACTOR = 0.3f;
        protected const float COMPACT_SCALE_FACTOR = 0.1f;
        protected const int INFO_X = 432;
        protected const int COMPACT_INFO_X = 600;
        /// <summary>
        /// Alpha for the selected and hover backgrounds; the painter also uses 150 as the x where
        /// the plain background resumes after the gradient (110 + 40 = 150).
        /// </summary>
        protected const int ALPHA_CHANNEL = 150;

        /// <summary>
        /// Chooses the compact layout; changed through SetCompactView, which also resizes the row.
        /// </summary>
        protected bool flCompact = false;
        /// <summary>
        /// Kept so the constructor can subscribe to their load and save events.
        /// </summary>
        public DtString e_var_name;
        public DtInt e_var_idx;

        /// <summary>
        /// create a M2Module out of an M2Module matching the _m module
        /// </summary>
        /// <param name="_m"></param>
        public M2Module(P_4_base _m)
        {
            // Runs before m is set; flCompact is still false here, so the row starts at 60 pixels.
            SetHeight();
            BackColor = Color.White;
            m = _m;
            e_var_name = m.var_name;
            e_var_idx = m.var_idx;
            // Each load or save of the name or index triggers a repaint, since the friendly name
            // is drawn from var_name.
            e_var_name.EventVarLoaded += OnVarChanged;
            e_var_name.EventVarSaved += OnVarChanged;
            e_var_idx.EventVarLoaded += OnVarChanged;
            e_var_idx.EventVarSaved += OnVarChanged;
            // OnPaint redraws the whole row each time, so double buffering avoids visible flicker.
            DoubleBuffered = true;
        }

        /// <summary>
        /// refresh grid when variables change
        /// </summary>
        private void OnVarChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// Switches between the 15-pixel compact row and the 60-pixel normal row.
        /// </summary>
        public void SetCompactView(bool cv)
        {
            flCompact = cv;
            SetHeight();
        }

        /// <summary>
        /// Clears the selectMode and keywords of every working node's row and repaints each one;
        /// the subclasses call this when they lose selection.
        /// </summary>
        protected internal override void OnSelectedChanged()
        {
            foreach (var pp in G.iSbusBasic.working_nodes.Values)
            {
                // Throws InvalidCastException if any working node's list_grid is not an M2Module.
                var mm = (M2Module)((P_4_base)pp).list_grid;
                mm.selectionKeywords.Clear();
                mm.selectMode = ESelectMode.NONE;
                mm.Invalidate();
            }
        }

        /// <summary>
        /// Set by mouse enter and leave; it picks the hover background, but only when the row is
        /// not selected.
        /// </summary>
        private bool flHover = false;

        /// <summary>
        /// Colors the gradient and the keyword text in OnPaint; NONE skips the gradient entirely.
        /// </summary>
        protected internal ESelectMode selectMode;
        /// <summary>
        /// Filled by selection handlers, including those of other rows, and drawn joined with ", "
        /// through DrawStyledString.
        /// </summary>
        protected internal List<string> selectionKeywords = new List<string>();
        /// <summary>
        /// Text set by subclasses from their counters and drawn at the info position.
        /// </summary>
        protected internal string strNote = "";
        public enum ESelectMode
        {
            NONE,
            ALARM,
            VENT
        };

        private void SetHeight()
        {
            Height = flCompact ? MY_COMPACT_HEIGHT : MY_HEIGHT;
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);

            flHover = true;
            Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);

            flHover = false;
            Invalidate();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // first fill background color
            Color color_backgr;
            // Selection takes precedence over hover; both blend their color with alpha 150.
            if (Selected)
            {
                color_backgr = Color.FromArgb(ALPHA_CHANNEL, G.ColorItemSelected.R, G.ColorItemSelected.G, G.ColorItemSelected.B);
            }
            else if (flHover)
            {
                color_backgr = Color.FromArgb(ALPHA_CHANNEL, Color.LemonChiffon.R, Color.LemonChiffon.G, Color.LemonChiffon.B);
            }
            else
            {
                color_backgr = BackColor;
            }

            Color color_gradient = new Color();

            // ALARM and VENT are the only non-NONE values, so color_gradient is always set inside
            // this branch.
            if (selectMode != ESelectMode.NONE)
            {
                switch (selectMode)
                {
                    case ESelectMode.ALARM:
                        color_gradient = Color.LightSalmon;
                        break;
                    case ESelectMode.VENT:
                        color_gradient = Color.PowderBlue;
                        break;
                }

                // Draws three bands: solid mode color from 0 to 110, a left-to-right gradient into
                // the background over 110 to 150, then background from 150 to Width.
                e.Graphics.FillRectangle(new SolidBrush(color_gradient), 0, 0, GRADIENT_X, Height);

                Rectangle rec = new Rectangle(GRADIENT_X - 1, 0, GRADIENT_WIDTH, Height);
                e.Graphics.FillRectangle(new LinearGradientBrush(rec, color_gradient, color_backgr, 0f), GRADIENT_X, 0, GRADIENT_WIDTH, Height);
                e.Graphics.FillRectangle(new SolidBrush(color_backgr), ALPHA_CHANNEL, 0, Width - ALPHA_CHANNEL, Height);
            }
            else
                e.Graphics.FillRectangle(new SolidBrush(color_backgr), ClientRectangle);

            // A module whose name is not unique gets its name drawn in red with a " :-(" suffix.
            if(G.iSbusBasic.HasUniqueName(m))
            {
                if (flCompact)
                {
                    e.Graphics.DrawString(m.ModuleName(), G.smallFont, Brushes.Black, 20, 1);
                }
                else
                {
                    e.Graphics.DrawString(m.ModuleName(), G.normalFont, Brushes.Black, 20, 5);
                }
            }
            else
            {
                if (flCompact)
                {
                    e.Graphics.DrawString(m.ModuleName() + " :-(", G.smallFont, Brushes.Red, 20, 1);
                }
                else
                {
                    e.Graphics.DrawString(m.ModuleName() + " :-(", G.normalFont, Brushes.Red, 20, 5);
                }
            }

            // module address
            if (m.address <= G.M2_MAX_ADDR)
            {
                // Addresses above M2_MAX_ADDR are not drawn; three-digit addresses start at x 1
                // instead of 5 to stay left of the name at x 20.
                e.Graphics.DrawString(m.address.ToString(), G.smallFont, Brushes.Gray, m.address >= 100 ? 1 : 5, flCompact ? 1 : 5);
            }

            // let's mark MSHEV timeouts somehow
            if(m.Timeout)
            {
                // The question icon is drawn at 35.7 by 35.7, one scaled icon width; in compact
                // view its y is 10.
                if(flCompact)
                {
                    e.Graphics.DrawImage(Resources.mshev2_question, ICONS_X, 10, 35.7f, 35.7f);
                }
                else
                {
                    e.Graphics.DrawImage(Resources.mshev2_question, ICONS_X, ICONS_Y, 35.7f, 35.7f);
                }
            }

            // Icon: MAW/XMAW, FAS, ESPA/ZPA, SD, HE, MP, FB, TC, (ovd)
            var gfx = m.GetIcons();
            // GetIcons may return null, and then no icon strip is drawn.
            if (gfx != null)
            {
                if (flCompact)
                {
                    e.Graphics.DrawImage(gfx, ICONS_X, COMPACT_ICONS_Y, gfx.Width * COMPACT_SCALE_FACTOR, gfx.Height * COMPACT_SCALE_FACTOR);
                }
                else
                {
                    e.Graphics.DrawImage(gfx, ICONS_X, ICONS_Y, gfx.Width * SCALE_FACTOR, gfx.Height * SCALE_FACTOR);
                }
            }
            // Friendly name
            if (m.var_name.loaded && m.var_name.TextValue.Length > 0)
            {
                if (flCompact)
                {
                    e.Graphics.DrawString("‘" + m.var_name.TextValue + "’", G.italicFont, Brushes.Gray, 20, 1);
                }
                else
                {
                    e.Graphics.DrawString("‘" + m.var_name.TextValue + "’", G.italicFont, Brushes.Gray, 20, 36);
                }
            }

            // Keyword text uses a darker shade of the gradient color chosen for the same
            // selectMode.
            Brush brush;
            switch(selectMode)
            {
                case ESelectMode.ALARM:
                    brush = Brushes.Firebrick;
                    break;
                case ESelectMode.VENT:
                    brush = Brushes.SlateBlue;
                    break;
                default:
                    brush = Brushes.Black;
                    break;
            }

            // For example, keywords "_s1_nA" and "_s2T_nB" are drawn as the styled string "_s1_nA,
            // _s2T_nB".
            if (selectionKeywords.Count > 0)
            {
                if (flCompact)
                {
                    DrawStyledString(e.Graphics, String.Join(", ", selectionKeywords.ToArray()), brush, COMPACT_INFO_X);
                }
                else
                {
                    DrawStyledString(e.Graphics, String.Join(", ", selectionKeywords.ToArray()), brush, INFO_X);
                }
            }

            // The note starts at x 432 in both layouts, while compact keywords start at 600; in
            // normal view the note is at y 5 and the keywords at y 30.
            if (strNote.Length > 0)
            {
                if (flCompact)
                {
                    e.Graphics.DrawString(strNote, G.smallFont, Brushes.Gray, 432f, 1f);
                }
                else
                {
                    e.Graphics.DrawString(strNote, G.normalFont, Brushes.Gray, INFO_X, 5f);
                }
            }

            // horizontal separators
            e.Graphics.FillRectangle(Brushes.LightGray, 0, Height - 1, Width, 1);

        }

        /// <summary>
        /// Draws str at xpos, at y 1 in compact view or y 30 in normal view, then advances xpos by
        /// the measured width minus 4; for example, a width of 52.6 gives (int)48.6 = 48.
        /// </summary>
        private void AppendString(Graphics gfx, Font fn, Brush b, string str, ref int xpos)
        {
            gfx.DrawString(str, fn, b, xpos, flCompact ? 1 : 30);
            SizeF sz = gfx.MeasureString(str, fn);

            // strip because: no clue why it works...
            xpos += (int)(sz.Width - 4);
        }

        /// <summary>
        /// draws a string like "Zone 1_bx2__sC4x_n8_sxj" in a fancy way. :)
        /// </summary>
        private void DrawStyledString(Graphics gfx, string str, Brush b, int startx)
        {
            // "_b", "_n" and "_s" switch to the bold, normal and small font (small bold, small and
            // micro in compact view). Marker characters are dropped only when the font actually
            // changes. Trace "_s1_nA": "_s" sets small font, startsubpos 2; "_n" at i=3 makes i=5,
            // draws Substring(2, 1) = "1" in small; the tail "A" is drawn in normal.
            int ctx = startx;
            Font fn = G.normalFont;
            Font fnext = G.normalFont;

            int startsubpos = 0;
            for(int i=0;i<=str.Length-1;++i)
            {
                // block starts at _
                if(str.Substring(i, 1).Equals("_") && i < str.Length - 1)
                {
                    switch(str.Substring(i+1, 1))
                    {
                        case "b":
                            fnext = flCompact ? G.smallBoldFont : G.boldFont;
                            break;
                        case "n":
                            fnext = flCompact ? G.smallFont : G.normalFont;
                            break;
                        case "s":
                            fnext = flCompact ? G.microFont: G.smallFont;
                            break;
                    }
                    // Skips the letter, then the loop's ++i skips one more character, so the
                    // character right after a marker is never tested for "_".
                    i += 2;

                    // we just started a new block, indicated by the _

                    // only output if there is data and note a block switch
                    if (fn != fnext)
                    {
                        // An unknown letter after "_", or a marker for the font already in use,
                        // leaves fn equal to fnext, so startsubpos stays put and the marker text
                        // is drawn as is.
                        if (i > startsubpos + 2)
                        {
                            AppendString(gfx, fn, b, str.Substring(startsubpos, i - startsubpos - 2), ref ctx);
                        }
                        fn = fnext;
                        startsubpos = i;
                    }
                }
            }

            // When the string ends right after a marker, startsubpos equals Length and nothing is
            // drawn.
            if(startsubpos <= str.Length-1)
            {
                AppendString(gfx, fn, b, str.Substring(startsubpos), ref ctx);
            }
        }
    }

    /// <summary>
    /// Row for a Minor 3 module: the note counts alarm targets and vent sources, and selecting the
    /// row marks the modules its vent buttons point at.
    /// </summary>
    public class M2ModuleMR : M2Module
    {
        readonly P_4_3 mm;

        public DtAlarmMSHEV e_aMatrix0;
        public DtAlarmMSHEV e_aMatrix1;

        public DtBool e_var_analog_control;

        /// <summary>
        /// create a M2ModuleMR out of an M2Module matching the _m module
        /// </summary>
        /// <param name="_m"></param>
        public M2ModuleMR(P_4_base _m) : base(_m)
        {
            // Throws InvalidCastException unless the module is a P_4_3.
            mm = (P_4_3)m;
            e_aMatrix0 = mm.asimple;
            e_aMatrix1 = mm.aext;

            e_var_analog_control = mm.var_analog_control;

            // A button change recounts vent sources, a matrix change recounts SI targets and
            // refreshes SI rows, and an analog-control change only rebuilds the note.
            mm.vButtons.EventVarLoaded += OnVbuttonsChange;
            mm.vButtons.EventVarSaved += OnVbuttonsChange;

            e_aMatrix0.EventVarLoaded += OnAmatrixChange;
            e_aMatrix0.EventVarSaved += OnAmatrixChange;
            e_aMatrix1.EventVarLoaded += OnAmatrixChange;
            e_aMatrix1.EventVarSaved += OnAmatrixChange;

            e_var_analog_control.EventVarLoaded  += OnAnalogControlChange;
            e_var_analog_control.EventVarSaved  += OnAnalogControlChange;
        }

        /// <summary>
        /// Both stay 0 until the first load or save event fires.
        /// </summary>
        private int nrVentSources = 0;
        private int nr_si = 0;

        private void UpdateStrInfo()
        {
            // For example, nr_si 3 and 2 vent sources give "3x SI, 2x vent source"; with analog
            // control on, the second part is the localized "analog control".
            var nrsi = nr_si.ToString() + "x SI";
            var nrvent = mm.var_analog_control.native_value ? L10n.L("analog control") : nrVentSources.ToString() + "x " + L10n.L("vent source");

            strNote = String.Join(", ", new string[] { nrsi, nrvent });
        }

        void OnAnalogControlChange()
        {
            UpdateStrInfo();
        }

        /// <summary>
        /// vButtons holds three bytes per button: index, node, priority. Every slot with a non-zero
        /// index byte counts as a vent source.
        /// </summary>
        void OnVbuttonsChange()
        {
            // Scans all MaxButtons slots, whereas OnSelectedChanged stops at the first empty slot.
            nrVentSources = 0;
            for (int i = 0; i < mm.vButtons.MaxButtons; ++i)
            {
                if (mm.vButtons.MachineValue[3 * i] != 0)
                    ++nrVentSources;
            }

            UpdateStrInfo();
            Invalidate();
        }
        void OnAmatrixChange()
        {
            // Counts each address from M2_MIN_ADDR to M2_MAX_ADDR for which this module has an
            // alarm action.
            nr_si = 0;
            for (byte i=G.M2_MIN_ADDR;i<=G.M2_MAX_ADDR;++i)
                if(((P_4_3)m).HasAlarmAction(i))
                    ++nr_si;

            // note si nr change
            foreach (P_4_base pp in G.iSbusBasic.working_nodes.Values)
            {
                // SI rows count the MR modules that target them, so each Minor 2 row recounts; its
                // list_grid must be an M2ModuleSI.
                if (pp.Minor == 2)
                {
                    ((M2ModuleSI)pp.list_grid).RecalculateAlarmTargets();
                }
            }

            UpdateStrInfo();
            Invalidate();
        }

        /// <summary>
        /// The low seven bits of prio plus one give the number, and the high bit adds "T"; for
        /// example, prio 0x82 gives "_s3T_n" plus VbName(idx), shown as small "3T" then the name in
        /// normal font.
        /// </summary>
        string ToButtonName(P_4_base p, byte idx, byte prio)
        {
            return "_s" + ((prio & 0x7F) + 1).ToString() + ((prio & 0x80) == 0x80? "T":"") + "_n" + p.VbName(idx);
        }

        string ToButtonNameUnknown(byte address, byte idx, byte prio)
        {
            // For example, address 17, idx 4, prio 0 give "_s1_n??17/4".
            return "_s" + ((prio & 0x7F) + 1).ToString() + ((prio & 0x80) == 0x80 ? "T" : "") + "_n??" + address.ToString() + "/" + idx.ToString();
        }
        protected internal override void OnSelectedChanged()
        {
            // On deselection the base resets every row.
            if(!Selected)
            {
                base.OnSelectedChanged();
                return;
            }

            // Same object as the mm field, under a local name.
            P_4_3 mm = (P_4_3)m;

            // deselect globally
            foreach (var pp in G.iSbusBasic.working_nodes.Values)
            {
                var mg = (M2Module)((P_4_base)pp).list_grid;
                mg.selectMode = ESelectMode.NONE;
                mg.selectionKeywords.Clear();
                mg.Invalidate();
            }

            // loop over VButtons and select
            if (!mm.vButtons.loaded)
                return;

            // Stops at the first slot with index 0, so used slots must be packed at the front.
            for (int i = 0; i < mm.vButtons.MaxButtons; ++i)
            {
                // Each slot is three bytes: index, node, priority.
                var idx = mm.vButtons.MachineValue[3 * i];
                if (idx == 0)
                    break;

                var node = mm.vButtons.MachineValue[3 * i + 1];
                var prio = mm.vButtons.MachineValue[3 * i + 2];

                // Stays false when no working node has the button's node address, which leads to
                // the unknown-name keyword on this row.
                bool bFound = false;

                // my button?
                if (node == G.M2_VENT_LOCAL_MODULE)
                {
                    ((M2Module)m.list_grid).selectionKeywords.Add(ToButtonName(m, idx, prio));
                    bFound = true;
                }
                else
                {
                    // find module
                    foreach (P_4_base pp in G.iSbusBasic.working_nodes.Values)
                    {
                        // Every working node whose address matches gets the VENT mode and a
                        // keyword, so duplicate addresses are all marked.
                        var mg = (M2Module)pp.list_grid;
                        // all good
                        if (node == pp.address)
                        {
                            mg.selectMode = ESelectMode.VENT;
                            mg.selectionKeywords.Add(ToButtonName(pp, idx, prio));
                            mg.Invalidate();
                            bFound = true;
                        }
                    }
                }

                // not found? unititialized localstring is likely so just put in a ?? for now
                if (!bFound)
                {
                    ((M2Module)m.list_grid).selectionKeywords.Add(ToButtonNameUnknown(node, idx, prio));
                }
            }

            // Set last so this row also shows the VENT gradient; the reset loop above has already
            // invalidated the rows.
            selectMode = ESelectMode.VENT;
        }
    }

    /// <summary>
    /// Row for a Minor 2 module: the note counts group members and MR targets, and selecting the
    /// row marks the related SI and MR rows.
    /// </summary>
    public class M2ModuleSI : M2Module
    {
        /// <summary>
        /// Throws InvalidCastException in the constructor unless the module is a P_4_2.
        /// </summary>
        readonly P_4_2 mm;

        public DtBA e_aGroup;
        /// <summary>
        /// Number of Minor 3 modules whose alarm matrix targets this address;
        /// RecalculateAlarmTargets sets it, and MR rows call that method when their matrix changes.
        /// </summary>
        int nrAlarmTargets = 0;
        /// <summary>
        /// Empty until aGroup is first loaded or saved, so the note can read ", 2x MR" before then.
        /// </summary>
        string strNoteGroup = "";

        /// <summary>
        /// create a M2ModuleSI out of an M2Module matching the _m module
        /// </summary>
        /// <param name="_m"></param>
        public M2ModuleSI(P_4_base _m) : base(_m)
        {
            mm = (P_4_2)m;
            e_aGroup = mm.aGroup;

            e_aGroup.EventVarLoaded += On_aGroup_change;
            e_aGroup.EventVarSaved += On_aGroup_change;
        }

        void Update_strNote()
        {
            // For example, "3x SI, 2x MR".
            strNote = String.Join(", ", new string[] { strNoteGroup, nrAlarmTargets.ToString() + "x MR" });
        }
        void On_aGroup_change()
        {
            // Counts this module plus each other address whose bit, at index address - 1, is set
            // in the aGroup nodemap. Skipping the own address avoids counting it twice. For
            // example, own address 5 with bits for 3 and 5 set gives 2, written "2x SI".
            var nr = 1; // msg module always belongs to group

            for (int i = G.M2_MIN_ADDR; i <= G.M2_MAX_ADDR; ++i)
                if (i != m.address && Misc.IsNodemapSet(e_aGroup.MachineValue, i - 1))
                    ++nr;
            strNoteGroup = nr.ToString() + "x SI";

            Update_strNote();
            Invalidate();
        }

        protected internal void RecalculateAlarmTargets()
        {
            // Recounts from zero across all working nodes and rebuilds the note, but does not
            // invalidate the row.
            this.nrAlarmTargets = 0;

            foreach (P_4_base node in G.iSbusBasic.working_nodes.Values)
                if(node.Minor == 3 && ((P_4_3)node).HasAlarmAction(m.address))
                    ++nrAlarmTargets;

            Update_strNote();
        }


        protected internal override void OnSelectedChanged()
        {
            if (!Selected)
            {
                base.OnSelectedChanged();
                return;
            }

            // Own keywords are cleared once here; the loop then skips clearing them again, so any
            // "!" marks it adds stay.
            selectMode = ESelectMode.ALARM;
            ((M2Module)m.list_grid).selectionKeywords.Clear();

            foreach (P_4_base node in G.iSbusBasic.working_nodes.Values)
            {
                bool bSelected = false;
                var mg = (M2Module)node.list_grid;
                if (node != m)
                    mg.selectionKeywords.Clear();

                if (node == m)
                {
                    bSelected = true;
                }
                else if (node.Minor == 2)
                {
                    // Selected when the other SI lists this address in its group; "other" tells
                    // whether this module lists the other one.
                    bSelected = ((P_4_2)node).HasInAlarmGroup(m.address);

                    // mutual but different?
                    bool other = ((P_4_2)m).HasInAlarmGroup(node.address);
                    // One-sided membership adds "!" to the row that lacks the entry; if only this
                    // module lists the other, the other row is still marked.
                    if (bSelected && !other)
                        ((M2Module)m.list_grid).selectionKeywords.Add("!");
                    else if (other && !bSelected)
                    {
                        mg.selectionKeywords.Add("!");
                        bSelected = true;
                    }
                }
                else if (node.Minor == 3)
                {
                    // An MR row is marked when FindAlarmAction returns a non-empty text, and that
                    // text becomes its keyword.
                    var r = ((P_4_3)node).FindAlarmAction(m.address);
                    if (!String.IsNullOrEmpty(r))
                    {
                        mg.selectionKeywords.Add(r);
                        bSelected = true;
                    }
                }

                // Any node that is not this one, not an SI and not a matching MR ends up with
                // NONE.
                mg.selectMode = bSelected ? ESelectMode.ALARM : ESelectMode.NONE;
                mg.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // "Firemans Override" is shown in red only when both the feature and its variable are
            // true.
            if (mm.feat_firemansButton.native_value && mm.var_firemansButton.native_value)
            {
                if (flCompact)
                {
                    e.Graphics.DrawString(L10n.L("Firemans Override"), G.smallItalicFont, Brushes.Red, 50, 1);
                }
                else
                {
                    e.Graphics.DrawString(L10n.L("Firemans Override"), G.italicFont, Brushes.Red, 20, 21);
                }
            }

            // In normal view the column labels sit 35.7 pixels apart, one scaled icon width (119 *
            // 0.3).
            if (!flCompact)
            {
                e.Graphics.DrawString(L10n.L("HE"), G.smallFont, Brushes.Gray, 292.1f, 0);
                e.Graphics.DrawString(L10n.L("SD"), G.smallFont, Brushes.Gray, 327.8f, 0);
                e.Graphics.DrawString(L10n.L("FAS"), G.smallFont, Brushes.Gray, 363.5f, 0);
            }
        }
    }
    /// <summary>
    /// Row for a Minor 1 module; it adds an eco label to the base painting.
    /// </summary>
    public class M2ModuleZI : M2Module
    {
        readonly P_4_1 mm;

        /// <summary>
        /// create a M2ModuleZI out of an M2Module matching the _m module
        /// </summary>
        /// <param name="_m"></param>
        public M2ModuleZI(P_4_base _m) : base(_m)
        {
            mm = (P_4_1)m;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The label is drawn at (20, 21) in both views.
            if (mm.feat_eco.native_value)
                e.Graphics.DrawString(L10n.L("SL_FEAT_ECO_VERSION"), G.italicFont, Brushes.DarkBlue, 20, 21);
        }
    }
}
