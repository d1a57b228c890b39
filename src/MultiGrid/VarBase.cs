/*
 * A Grid-derived base row bound to one Dt variable. The Dt constructor subscribes to the
 * variable's load event, so each load calls UpdateVar, which by default asks the current product's
 * io to load the variable. Mouse enter and leave toggle hover shading and the edit symbol. A click
 * while the row is selected and the symbol is shown raises EventWantEdit(true). The protected Draw
 * methods paint the background, caption, write state, state icon and default hint, and the
 * EditMode setter hides the symbol.
 */
using System;

using System.Windows.Forms;
using System.Drawing;


namespace DranoZa.MultiGrid
{
  // base class for all variables in a collection

  public class VarBase : Grid
  {
    /// <summary>
    /// Only the Dt constructor sets this field. SortName and DrawBasics allow null, but the mouse
    /// handlers and DrawPrgState read it without a check.
    /// </summary>
    public Dt myVar;

    /// <summary>
    /// Holds the last height applied, so AdjustHeight can tell when parents need a repaint.
    /// </summary>
    protected int lastHeight;


    public delegate void wantEditEventHandler(bool y);
    public event wantEditEventHandler EventWantEdit;
    protected void RaiseWantEdit(bool flYes)
    {
      // The event is null while nothing is subscribed, hence the check.
      if (EventWantEdit != null) EventWantEdit(flYes);
    }

    protected bool flHover;
    protected bool fl_edit;
    private bool _flDrawEditSymbol = false;
    protected bool FlDrawEditSymbol
    {
      get
      {
        return _flDrawEditSymbol;
      }
      set
      {
        // Returning early on an equal value avoids a repaint on every mouse move between enter and
        // leave.
        if (_flDrawEditSymbol == value) return; // nothing

        _flDrawEditSymbol = value;
        this.Invalidate();
      }
    }


    /// <summary>
    /// For example, with lastHeight 40 and a visible row, h = 55 sets the height and repaints the
    /// row and its parents; a second call with 55 only reassigns Height.
    /// </summary>
    protected void AdjustHeight(int h)
    {
      if (!Visible)
      {
        // Recording the height while hidden means a later visible call with the same height does
        // not repaint the parents.
        lastHeight = h;
        Height = h;
      }
      else // visible
      {
        Height = h;
        if (h != lastHeight) // height changed
        {
          lastHeight = h;
          InvalidateMeAndParents();
        }
      }
    }

    public override string SortName
    {
      get
      {
        if (myVar != null) return myVar.FullName;
        else return "<null>";
      }
    }

    public bool drawName = true;
    protected bool flEditable = true;

    public VarBase()
    {
    }
    public VarBase(Dt _var)
    {
      myVar = _var;
      myVar.EventVarLoaded += OnVarLoaded;
      DoubleBuffered = true;
      // Initial visibility follows the variable's Displayed flag.
      Visible = _var.Displayed;
    }

    public virtual void UpdateVar()
    {
      // Without a current product the request is skipped, and the row keeps its old data.
      if (G.iSBusApp.current_product != null)
      {
        G.iSBusApp.current_product.io.RaiseLoadVar(myVar);
      }
    }

    private void OnVarLoaded()
    {
      UpdateVar(); // read the actual data of this var
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      Microsoft.VisualBasic.Devices.Keyboard keyboard = new Microsoft.VisualBasic.Devices.Keyboard();
      if (keyboard.CtrlKeyDown)
      {
        // The key is logged in decimal and as the low 16 bits in four hex digits, e.g. 300 gives
        // "0x012C".
        Logger.Msg("var " + myVar.nkey.ToString() + "/0x" + ((UInt16)myVar.nkey).ToString("X4") + " clicked, textvalue " + myVar.TextValue, Logger.LogLevel.NOSAVE);
      }

      // The symbol is shown only while the mouse is over a programmable variable outside edit
      // mode, so all three conditions must hold.
      if (flEditable && FlDrawEditSymbol && (Selected))
      {
        RaiseWantEdit(true);
      }
      base.OnMouseClick(e);
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);

      if (!flHover)
      {
        flHover = true;
        Invalidate();
      }

      // After EditMode is set, the symbol stays hidden until the mouse enters the row again
      // outside edit mode.
      if (flEditable && myVar.IsProgrammable && !FlDrawEditSymbol && !fl_edit)
      {
        FlDrawEditSymbol = true;  // repaint
      }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);

      if (flHover)
      {
        flHover = false;
        Invalidate();
      }

      if (flEditable && FlDrawEditSymbol)
      {
        FlDrawEditSymbol = false;
      }
    }

    protected void DrawBasics(Graphics gr)
    {
      SolidBrush brush = new SolidBrush(flHover ? G.ColorHover : BackColor);
      // The selection brush overrides the hover colour.
      gr.FillRectangle(Selected ? G.BrushItemSelected : brush, 0, 0, Width, Height - 1);

      // Draw edit sign
      if (flEditable)
      {
        DrawEditSymbol(gr);
      }

      // Draw caption
      if (drawName)
      {
        // Draw name
        gr.DrawString(SortName, G.normalFont, Brushes.Black, 10, 10);

        // Draw write state
        string st = null;
        if (myVar != null)
        {
          // "read-only" takes precedence over the programming state when the variable is not
          // programmable but its category is; UPDATING and other states draw no text.
          if (!myVar.IsProgrammable && (myVar.cat != null) && myVar.cat.IsProgrammable)
          {
            st = "read-only";
          }
          else switch (myVar.prgstate)
            {
              case ProductIO.PRGSTATE.FAILED:
                st = "update failed";
                break;
              case ProductIO.PRGSTATE.PENDING:
                st = "update pending";
                break;
              case ProductIO.PRGSTATE.SUCCESS:
                st = "stored successfully";
                break;
            }
        }
        if (st != null) gr.DrawString(L10n.L(st), G.smallItalicFont, Brushes.DarkSlateGray, 15, 25);
      }
    }

    protected void DrawEditSymbol(Graphics gr)
    {
      if (FlDrawEditSymbol)
      {
        // The symbol is drawn 24x24 at 20% opacity, ending at 40% of the width; a width of 500
        // puts it at x 176.
        gr.DrawImage(Misc.ChangeOpacity(Resources.edit_symbol, .2f), (float)Width * 0.4f - 24, 8, 24, 24);
      }
    }

    protected void DrawPrgState(Graphics gr)
    {
      // A recently changed variable gets a light-blue triangle in the top-left corner.
      if (myVar.last_change)
      {
        gr.FillPolygon(new SolidBrush(Color.LightBlue), new[]
        {
           new Point(0, 0), new Point(0, 10), new Point(10, 0)
        });
      }

      Image img;
      switch (myVar.prgstate)
      {
        case ProductIO.PRGSTATE.FAILED:
          img = Resources.ico_fail;
          break;
        case ProductIO.PRGSTATE.SUCCESS:
          img = Resources.ico_ok;
          break;
        case ProductIO.PRGSTATE.UPDATING:
          img = Resources.ico_transfer;
          break;
        case ProductIO.PRGSTATE.PENDING:
          img = Resources.ico_pending;
          break;
        default:
          img = null;
          break;
      }
      if (img != null)
      {
        // The icon is right-aligned 10 pixels in; a width of 400 and an icon 16 wide give x 374.
        gr.DrawImage(img, Width - img.Width - 10, 10, img.Width, img.Height);
      }
    }

    protected void DrawDefaultDiffers(Graphics gr, Dt var)
    {
      // A variable without a default gets no hint at all.
      if (!var.HasDefault) return;

      if (var.DefaultDiffers())
      {
        // The text starts at 10 plus two-thirds of the width, e.g. x 210 for a width of 300.
        gr.DrawString(L10n.L("default differs"), G.italicFont, Brushes.DarkSlateGray, 10 + Width / 1.5f, 10);
      }
      else
      {
        gr.DrawString(L10n.L("this is default value"), G.italicFont, Brushes.DarkSlateGray, 10 + Width / 1.5f, 10);
      }
    }

    public virtual bool EditMode
    {
      // The property is write-only, and setting either value hides the edit symbol.
      set
      {
        fl_edit = value;
        FlDrawEditSymbol = false;
      }
    }

  }
}
