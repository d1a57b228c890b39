/*
 * Changes the font of grids and lists, either to an absolute size or in one-point steps, driven by
 * Ctrl plus the mouse wheel or Ctrl plus numpad plus and minus.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DranoZa
{
    public class TableZoomer
    {

        public static void UpdateSizeAbs(ListView lv, int nsize)
        {
            // Sizes outside 5 to 40 are ignored, which stops the steps at those bounds.
            if (nsize < 5 || nsize > 40)
                return;
            lv.Font = new Font(lv.Font.OriginalFontName, nsize, lv.Font.Style);
        }

        public static void UpdateSizeAbs(DataGridView grid, int nsize)
        {
            if (nsize < 5 || nsize > 40)
                return;
            grid.Font = new Font(grid.Font.OriginalFontName, nsize, grid.Font.Style);
            grid.DefaultCellStyle.Font = grid.Font;
            // Existing rows are resized to the new font height plus 5 pixels.
            foreach (DataGridViewRow r in grid.Rows) r.Height = grid.Font.Height + 5;
        }

        static void UpdateSize(DataGridView grid, int diff)
        {
            // The current size is truncated before the step, so 9.75 plus 1 becomes 10.
            UpdateSizeAbs(grid, (int)grid.Font.Size + diff);
        }

        public static void MouseWheel(object lv, int delta)
        {
            Microsoft.VisualBasic.Devices.Keyboard keyb = new Microsoft.VisualBasic.Devices.Keyboard();
            if (!keyb.CtrlKeyDown)
                return;

            // lv must be a DataGridView or the cast throws; a zero delta does nothing.
            if (System.Math.Sign(delta) > 0)
                UpdateSize((DataGridView)lv, 1);
            else if (System.Math.Sign(delta) < 0)
                UpdateSize((DataGridView)lv, -1);
        }

        public static void KeyDown(DataGridView grid, KeyEventArgs e)
        {
            if (!e.Control) return;
            if (e.KeyCode == Keys.Add)
            {
                UpdateSize(grid, 1);
                // Stops the keystroke from reaching the grid.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Subtract)
            {
                UpdateSize(grid, -1);
                e.SuppressKeyPress = true;
            }
        }
    }
}
