/*
 * A Grid-derived row control, 25 pixels high, that paints a caption built by vb_caption from its
 * address and index. A row made from an origin copies the origin's index and address, shows a
 * priority, and sets the origin's FlOverline so that the origin repaints in the overline font.
 * Toggling the thermo flag or setting FlOverline triggers a repaint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DranoZa.MultiGrid
{
  // custom-created VB. with custom settings
  public class VB : Grid
  {
    internal bool _flOverline;

    internal bool flShowPrio;
    internal VB origin;

    internal byte bIndex;
    internal byte bAddr;
    internal int bPrio;
    internal bool bThermo;

    readonly int ITEM_HEIGHT = 25;

    public VB()
    {
      Height = ITEM_HEIGHT;
      BackColor = Color.White;
    }

    /// <summary>
    /// A null origin leaves index and address at zero but still shows the given priority.
    /// </summary>
    public VB(VB _origin, int startPrio) : this()
    {
      origin = _origin;
      if (origin != null) origin.FlOverline = true;
      flShowPrio = true;
      bPrio = startPrio;

      if (origin != null)
      {
        bIndex = origin.bIndex;
        bAddr = origin.bAddr;
      }
    }

    public VB(byte _index, byte _address, byte _prio = 0) : this()
    {
      bIndex = _index;
      bAddr = _address;
      bPrio = _prio;
    }

    internal void ToggleThermo()
    {
      bThermo = !bThermo;
      Invalidate();
    }

    internal bool FlOverline
    {
      get
      {
        return _flOverline;
      }
      set
      {
        _flOverline = value;
        Invalidate();
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      SolidBrush brush = new SolidBrush(BackColor);
      // The fill stops one pixel short of the bottom, leaving that row for the grey separator
      // drawn at the end of OnPaint.
      e.Graphics.FillRectangle(Selected ? SystemBrushes.MenuHighlight : brush, 0, 0, Width, Height - 1);

      if (flShowPrio)
      {
        // The priority is shown 1-based: bPrio 0 prints as "1", or as "1T" when bThermo is set.
        e.Graphics.DrawString((bPrio + 1).ToString() + (bThermo ? "T" : ""), G.smallFont, Selected ? new SolidBrush(SystemColors.HighlightText) : Brushes.Black, 5, 3);
        e.Graphics.DrawString(G.iSbusBasic.vb_caption(bAddr, bIndex), G.normalFont, Selected ? new SolidBrush(SystemColors.HighlightText) : Brushes.Black, 20, 3);
      }
      else
      {
        e.Graphics.DrawString(G.iSbusBasic.vb_caption(bAddr, bIndex), FlOverline ? G.overlineFont : G.normalFont, Selected ? new SolidBrush(SystemColors.HighlightText) : Brushes.Black, 10, 3);
      }
      e.Graphics.FillRectangle(Brushes.LightGray, 0, Height - 1, Width, 1);
    }


  }
}
