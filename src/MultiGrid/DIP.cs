/*
 * Draws a green strip labelled "ON" holding one two-square switch for each bit position of the
 * variable's machine value, numbered from 1 underneath. The constructor fixes the position count
 * and a 50-pixel row height. UpdateVar invalidates so that OnPaint reruns. OnPaint reads each
 * position through GetBit, which logs a null or too-short array and treats that position as off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DranoZa.MultiGrid
{
    public class DIP : VarBase
    {
        /// <summary>
        /// Number of bit positions drawn; each takes POS_WIDTH pixels, so the strip is nrPos * 16 +
        /// 40 wide, e.g. 8 positions give 168 pixels.
        /// </summary>
        private readonly int nrPos;
        private const int POS_WIDTH = 16;

        public DIP(Dt _var, int _nrPos) : base(_var)
        {
            this.BackColor = Color.White;
            nrPos = _nrPos;
            this.Height = 50;
        }

        public override void UpdateVar()
        {
            base.UpdateVar();
            this.Invalidate();
        }

        private bool GetBit(byte[] val, int i)
        {
            // handle length mismatch, return 0
            if (val == null)
            {
                Logger.Msg("val is nothing, i = " + i.ToString(), Logger.LogLevel.NOSAVE);
                return false;
            }

            // Position i needs byte i >> 3, so the array must hold more than that many bytes; e.g.
            // i = 8 with a one-byte array is rejected and drawn as off.
            if (val.Length <= i >> 3)
            {
                Logger.Msg("val too short " + val.Length.ToString() + " " + (i >> 3).ToString() + " expected", Logger.LogLevel.NOSAVE);
                return false;
            }

            // Bits count from the least significant bit of byte 0: i >> 3 picks the byte and i & 7
            // the bit, so i = 10 tests bit 2 of val[1].
            return (val[i >> 3] & (1 << (i & 7))) == (1 << (i & 7));
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            byte[] act = myVar.MachineValue;
            DrawBasics(e.Graphics);

            // ON
            Int32 x = 10 + (Int32)(this.Width * 0.4f);
            e.Graphics.FillRectangle(Brushes.Green, x, 5, nrPos * POS_WIDTH + 30 + 10, 40);
            e.Graphics.DrawString("ON", G.smallFont, Brushes.White, x, 5);

            // Values
            x += 30;
            for (int i = 0; i <= nrPos - 1; i++)
            {
                // A set bit leaves the upper square white and fills the lower one dark green; a
                // clear bit swaps them.
                if (GetBit(act, i))
                {
                    e.Graphics.FillRectangle(Brushes.White, x, 10, 10, 10);
                    e.Graphics.FillRectangle(Brushes.DarkGreen, x, 20, 10, 10);
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.DarkGreen, x, 10, 10, 10);
                    e.Graphics.FillRectangle(Brushes.White, x, 20, 10, 10);
                }
                e.Graphics.DrawString((i + 1).ToString(), G.smallFont, Brushes.White, x, 30);

                x += POS_WIDTH;
            }

            e.Graphics.FillRectangle(Brushes.LightGray, 0, this.Height - 1, this.Width, this.Height - 1);

            DrawDefaultDiffers(e.Graphics, myVar);
        }
    }
}
