using System.Drawing;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;


namespace DranoZa.MultiGrid
{
    /// <summary>
    /// Contains a single product (addr,text to be displayed)
    /// </summary>
    public class SelectorItem : Grid
    {
        private readonly int ITEM_HEIGHT = 25;

        internal bool _flOverline;
        internal bool flShowPrio;

        internal SelectorItem origin;
        internal int addr;

        public SelectorItem()
        {
            // Rows are 25 pixels high and the text is drawn at y = 3.
            Height = ITEM_HEIGHT;
            BackColor = System.Drawing.Color.White;
        }

        public SelectorItem(byte _addr) : this()
        {
            addr = _addr;
        }

        /// <summary>
        /// This constructor is used when selecting a product with a cable already connected.
        /// Since we do not know the initial address that the new product will get, to prevent any collision,
        /// we create this fake item that should not be considered as selectable (means in 0x3f range)
        /// </summary>
        /// <param name="_origin"></param>
        public SelectorItem(SelectorItem _origin) : this()
        {
            origin = _origin;
            addr = origin.addr;
            // The origin is marked overlined, so it is drawn in the overline font while this copy
            // carries the same address.
            _origin.FlOverline = true;
        }

        internal bool FlOverline
        {
            set { _flOverline = value; Invalidate();}
            get { return (_flOverline); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.SolidBrush aBrush = new System.Drawing.SolidBrush(BackColor);

            // The whole client area is filled first and the separator line is drawn afterwards on
            // the last pixel row.
            e.Graphics.FillRectangle(Selected ? SystemBrushes.MenuHighlight : aBrush, this.ClientRectangle);

            // The address is cast to byte for the name lookup, so values above 255 wrap around.
            e.Graphics.DrawString(G.iSbusBasic.addr_to_name((byte)addr), FlOverline ? G.overlineFont : G.normalFont,
                                  Selected ? new SolidBrush(SystemColors.HighlightText) : Brushes.Black, 10, 3);

            e.Graphics.FillRectangle(Brushes.LightGray, 0, Height - 1, Width, 1);

        }
    }
}
