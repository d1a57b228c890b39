/*
 * Static helpers used across the program: conversions between byte arrays and strings,
 * little-endian integers and bit maps, byte-array slicing and comparison, serial-number and time
 * formatting, hex dumps, marshalling calls onto the UI thread of the first open form, and small
 * UI, resource and math utilities. The methods hold no shared state and each works only on its
 * arguments, Application state and the helpers it calls. Integers are little-endian throughout,
 * and every packed bit map puts bit 0 of each byte first, so the nodemap and bitmap helpers agree
 * on one layout.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using static System.Math;

namespace DranoZa
{
    public class Misc
    {
        /// <summary>
        /// Decodes a zero-terminated byte string with the system default code page. The terminator
        /// search starts at index 0, not at ofs, so the text ends at the first zero anywhere in the
        /// array: 41 42 00 43 gives "AB".
        /// </summary>
        public static string Ba2str(byte[] ba, int ofs = 0, int len = -1)
        {
            // A leading zero gives an empty string whatever ofs is.
            if (ba[0] == 0)
            {
                return "";
            }
            int pos = Array.IndexOf(ba, (byte)0);
            // Resize replaces only the local reference, so the caller's array keeps its length.
            // Position 0 has already returned above, and with no zero (pos -1) the whole array is
            // decoded.
            if (pos > 0)
            {
                Array.Resize(ref ba, pos);
            }

            // With len left at -1, decoding takes everything from ofs up to the terminator.
            if (len == -1)
            {
                len = ba.Length - ofs;
            }


            return Encoding.Default.GetString(ba, ofs, len);
        }

        public static byte[] Str2ba(string s)
        {
            return Encoding.Default.GetBytes(s);
        }

        // Functions which translates bytes into different data types
        public static uint Ba2le32(byte[] ba, int offset = 0)
        {
            // Reads four bytes at offset as a little-endian unsigned value: 01 02 03 04 gives
            // 0x04030201. The caller must leave four bytes after offset.
            byte v1 = ba[0 + offset];
            uint v2 = (uint)ba[1 + offset];
            uint v3 = (uint)ba[2 + offset];
            uint v4 = (uint)ba[3 + offset];
            return (uint)((long)((ulong)(v1 + v2 * 256U + v3 * 65536U) + (ulong)(v4 * 16777216U)));
        }
        public static ushort Ba2le16(byte[] ba, int offset = 0)
        {
            // Two bytes, low byte first: 34 12 gives 0x1234.
            byte v1 = ba[0 + offset];
            ushort v2 = (ushort)ba[1 + offset];
            return (ushort)((int)v1 + (int)v2 * 256);
        }

        public static byte[] Le16mkba(ushort v)
        {
            byte[] toRet = new byte[2];
            Le16toba(v, toRet, 0);
            return toRet;
        }

        public static byte[] Le32mkba(uint v)
        {
            byte[] toRet = new byte[4];
            Le32toba(v, toRet, 0);
            return toRet;
        }

        /// <summary>
        /// Writes the low byte first, so 0x1234 becomes 34 12 at offset and offset+1.
        /// </summary>
        public static void Le16toba(ushort v, byte[] ba, int offset)
        {
            ba[offset] = (byte)(v % 256U);
            ba[1 + offset] = (byte)(v / 256U);
        }

        public static void Le32toba(uint v, byte[] ba, int offset = 0)
        {
            // Each line takes one byte of v from low to high, so 0x01020304 is stored as 04 03 02
            // 01.
            ba[offset] = (byte)(v % 256U);
            ba[1 + offset] = (byte)(v / 256U % 256U);
            ba[2 + offset] = (byte)(v / 65536U % 256U);
            ba[3 + offset] = (byte)(v / 16777216U % 256U);
        }

        /// <summary>
        /// Joins the arrays in argument order into a new array. Null entries are skipped, so no
        /// arguments or only nulls give an empty array.
        /// </summary>
        public static byte[] BaConcat(params byte[][] barg)
        {
            byte[] res = new byte[0];
            int k = 0;
            foreach (byte[] ba in barg)
            {
                if (ba != null)
                {
                    Array.Resize(ref res, res.Length + ba.Length);
                    for (int i = 0; i <= Information.UBound(ba, 1); i++)
                    {
                        res[k] = ba[i];
                        k += 1;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Expands the bytes from offset to the end of ba into a new bool array of eight entries
        /// per byte, replacing the caller's array. Bits go least significant first: byte 0x05
        /// yields true, false, true, then five false.
        /// </summary>
        public static void LoadNodemap(ref bool[] nodemap, byte[] ba, int offset = 0)
        {
            int bitCnt = 0;
            int len = ba.Length - offset;
            nodemap = new bool[len * 8];
            for (int i = 0; i <= len - 1; i++)
            {
                byte c = ba[offset + i];
                for (int bit = 0; bit <= 7; bit++)
                {
                    nodemap[bitCnt] = Convert.ToBoolean(c & (1 << bit));
                    bitCnt += 1;
                }
            }
        }

        /// <summary>
        /// Inverse of LoadNodemap: clears every byte from offset to the end of ba, then sets bit
        /// i&amp;7 of byte offset+(i&gt;&gt;3) for each true entry. ba must hold at least
        /// (nodemap.Length+7)/8 bytes past offset.
        /// </summary>
        public static void SaveNodemap(ref bool[] nodemap, byte[] ba, int offset = 0)
        {
            for (int i = offset; i <= ba.Length - 1; i++)
            {
                ba[i] = 0;
            }

            for (int i = 0; i < nodemap.Length; i++)
            {
                if (nodemap[i])
                {
                    ba[offset + (i >> 3)] = (byte)(ba[offset + (i >> 3)] | (1 << (i & 7)));
                }
            }
        }

        public static byte[] Nodemap2ba(ref bool[] nodemap)
        {
            // Addition binds tighter than the shift, so the length is (n+7)>>3, rounded up: 10
            // entries need 2 bytes.
            byte[] ba = new byte[nodemap.Length + 7 >> 3];

            for (int I = 0; I <= ba.Length - 1; I++)
            {
                ba[I] = 0;
            }

            for (int I = 0; I < nodemap.Length; I++)
            {
                if (nodemap[I])
                {
                    ba[I >> 3] = (byte)(ba[I >> 3] | (1 << (I & 7)));
                }
            }
            return ba;
        }

        /// <summary>
        /// Tests one bit in a packed map with the same layout: bit 10 is mask 0x04 in byte 1. A
        /// null map, or one too short for the bit, logs a message and counts as not set.
        /// </summary>
        public static bool IsNodemapSet(byte[] nodemap, int bitnr)
        {
            if (nodemap == null)
            {
                Logger.Msg("nodemap void", Logger.LogLevel.NOSAVE);
                return false;
            }

            if (nodemap.Length <= bitnr >> 3)
            {
                Logger.Msg("nodemap too short", Logger.LogLevel.NOSAVE);
                return false;
            }

            return (nodemap[bitnr >> 3] & (1 << (bitnr & 7))) != 0;
        }

        // /Functions which translate bytes into datatypes

        public static void SetBitmap(byte[] ba, int bitnr, int offset = 0)
        {
            // Sets one bit with no bounds check: bit 10 at offset 3 ORs 0x04 into byte 4.
            ba[offset + (bitnr >> 3)] = (byte)(ba[offset + (bitnr >> 3)] | (1 << (bitnr & 7)));
        }

        /// <summary>
        /// Returns true when the arrays differ in length or in any byte, and false when they are
        /// equal. This is the reverse of an equality test.
        /// </summary>
        public static bool BaCmp(byte[] a1, byte[] a2)
        {
            if (a1.Length != a2.Length)
            {
                return true;
            }
            else
            {
                for (int i = 0; i <= Information.UBound(a1, 1); i++)
                {
                    if (a1[i] != a2[i])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the inclusive range fidx..lidx into a new array; fidx 2 and lidx 4 give three
        /// bytes.
        /// </summary>
        public static byte[] Ba2ba(byte[] src, int fidx, int lidx)
        {
            byte[] dst = new byte[(lidx - fidx) + 1];
            for (int i = fidx; i <= lidx; i++)
            {
                dst[i - fidx] = src[i];
            }
            return dst;
        }

        /// <summary>
        /// Moves the inclusive range fidx..lidx to the front and shrinks the caller's array to it.
        /// Copying front to back works because each target index is at or below its source.
        /// </summary>
        public static void BaSlice(ref byte[] arr, int fidx, int lidx)
        {
            for (int i = fidx; i <= lidx; i++)
            {
                arr[i - fidx] = arr[i];
            }

            Array.Resize(ref arr, (lidx - fidx) + 1);
        }

        /// <summary>
        /// Copies count bytes one at a time; a zero or negative count copies nothing.
        /// </summary>
        public static void BaCopy(byte[] dst, int didx, byte[] src, int sidx, int count)
        {
            while (count > 0)
            {
                dst[didx] = src[sidx];
                didx += 1;
                sidx += 1;
                count -= 1;
            }
        }

        /// <summary>
        /// Counts the bytes that match from the two offsets before the first difference, up to len.
        /// Comparing 01 02 03 with 01 02 09 gives 2.
        /// </summary>
        public static int BaInccmp(ref byte[] a1, int off1, ref byte[] a2, int off2, int len)
        {
            int i;
            int res = 0;
            for (i = 0; i < len; i++)
                if (a1[i + off1] == a2[i + off2])
                    res++;
                else
                    break;
            return res;
        }

        public static void Ba2ba(byte[] source, int soffset, byte[] dest, int doffset, int len)
        {
            for (int i = 0; i <= len - 1; i++)
            {
                dest[i + doffset] = source[i + soffset];
            }
        }

        /// <summary>
        /// Copies all of source into dest starting at offset; dest needs source.Length bytes from
        /// there.
        /// </summary>
        public static void Ba2ba(byte[] source, byte[] dest, int offset)
        {
            for (int i = 0; i <= Information.UBound(source, 1); i++)
            {
                dest[i + offset] = source[i];
            }
        }

        public static byte[] Sn2ba(string serial)
        {
            // Removes the dashes that Ba2sn inserts, then encodes the rest.
            return Str2ba(serial.Replace("-", ""));
        }

        /// <summary>
        /// Reads a fixed 25 bytes and groups them in fives with dashes: ABCDEFGHIJKLMNOPQRSTUVWXY
        /// becomes ABCDE-FGHIJ-KLMNO-PQRST-UVWXY. With hide set, characters 5 to 19 (the three
        /// middle groups) become asterisks.
        /// </summary>
        public static string Ba2sn(byte[] basn, int offset, bool hide = false)
        {
            string sn = Encoding.Default.GetString(basn, offset, 25);
            string retsn = "";
            for (int i = 0; i <= sn.Length - 1; i++)
            {
                if (hide && i >= 5 && i < 20)
                {
                    retsn = retsn + "*";
                }

                else
                {
                    retsn = retsn + sn[i];
                }

                // A dash follows every fifth character except the last, so the result has no
                // trailing dash.
                if (i > 0 && i < sn.Length - 1 && (i + 1) % 5 == 0)
                {
                    retsn = retsn + "-";
                }
            }
            return retsn;
        }

        /// <summary>
        /// Adds the seconds to the 1970 base with no time-zone conversion and formats
        /// year-month-day hour:minute:second. The hour is not padded, so 3600 seconds prints hour
        /// 1, not 01.
        /// </summary>
        public static string Epoch2str(uint epoch)
        {
            DateTime d = default;
            try
            {
                // If DateAdd throws, d keeps DateTime's default value, and that value is formatted
                // instead.
                d = DateAndTime.DateAdd("s", epoch, DateAndTime.DateSerial(1970, 1, 1));
            }
            catch (Exception)
            {
            }
            return d.Year.ToString() + "-" + d.Month.ToString("D2") + "-" + d.Day.ToString("D2") + " " + d.Hour.ToString() + ":" + d.Minute.ToString("D2") + ":" + d.Second.ToString("D2");
        }

        public static uint Date2epoch(DateTime d)
        {
            // Seconds since 1970-01-01 00:00 with no time-zone adjustment of d, truncated to a
            // whole number.
            return (uint)((d - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds);
        }

        public static string GetTimestamp(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string GetShorttimestamp(DateTime d)
        {
            // T is not a format specifier, so it is copied literally between the date and time
            // digits, giving thirteen characters.
            return d.ToString("yyyyMMddTHHmm");
        }

        /// <summary>
        /// Runs the action on the UI thread of the first open form, using the blocking Invoke when
        /// called from another thread. With no open form the call is dropped, unless
        /// ThrowMainFormMissingError is set; then indexing the empty form collection throws.
        /// </summary>
        public static void InvokeAction2<T, T1>(Action<T, T1> anAction, T Arg, T1 Arg1, bool ThrowMainFormMissingError = false)
        {
            if (!ThrowMainFormMissingError & Application.OpenForms.Count == 0)
            {
                return;
            }
            var frm = Application.OpenForms[0];
            if (frm.InvokeRequired)
            {
                frm.Invoke(anAction, Arg, Arg1);
                return;
            }
            else
            {
                anAction(Arg, Arg1);
                return;
            }
        }

        /// <summary>
        /// Same marshalling as InvokeAction2, with one argument.
        /// </summary>
        public static void InvokeAction1<T>(Action<T> anAction, T Arg, bool ThrowMainFormMissingError = false)
        {
            if (!ThrowMainFormMissingError & Application.OpenForms.Count == 0)
            {
                return;
            }
            Form frm = Application.OpenForms[0];
            if (frm.InvokeRequired)
            {
                frm.Invoke(anAction, Arg);
                return;
            }
            else
            {
                anAction(Arg);
                return;
            }
        }

        /// <summary>
        /// Zero-argument form; ProductIO raises its load, add and done events through it so
        /// handlers run on the UI thread.
        /// </summary>
        public static void InvokeAction0(Action anAction, bool ThrowMainFormMissingError = false)
        {
            if (!ThrowMainFormMissingError & Application.OpenForms.Count == 0)
            {
                return;
            }
            if (Application.OpenForms[0].InvokeRequired)
            {
                Application.OpenForms[0].Invoke(anAction);
            }
            else
            {
                anAction();
            }
        }

        public static void StarteAM980()
        {
        }

        /// <summary>
        /// Opens a written file in the system's viewer. Where none can be started, the failure is
        /// logged and the caller goes on as after an open.
        /// </summary>
        public static void OpenFile(string filename)
        {
            try
            {
                System.Diagnostics.Process.Start(filename);
            }
            catch (Exception ex)
            {
                Logger.Msg("failed opening " + filename + ": " + ex.Message, Logger.LogLevel.NOSAVE);
            }
        }

        /// <summary>
        /// Formats the first len bytes as two-digit uppercase hex, each followed by a space, so 0A
        /// FF gives "0A FF " with a trailing space. len must not exceed ba.Length.
        /// </summary>
        public static string Hexdump(byte[] ba, int len)
        {
            string hex = "";
            for (int i = 0; i <= len - 1; i++)
            {
                hex = hex + ba[i].ToString("X2") + " ";
            }
            return hex;
        }

        public static string Hexdump(byte[] ba)
        {
            // A null array gives a placeholder text instead of an exception.
            if (ba == null)
            {
                return "<nothing>";
            }

            string hex = "";
            foreach (byte b in ba)
            {
                hex = hex + b.ToString("X2") + " ";
            }
            return hex;
        }

        /// <summary>
        /// Keeps printable ASCII 32 to 126 as characters and escapes every other byte as \xNN, so a
        /// carriage return appears as \x0D.
        /// </summary>
        public static string Strdump(byte[] ba)
        {
            string hex = "";
            foreach (byte b in ba)
            {
                if (b < 32 | b >= 127)
                {
                    hex = hex + "\\x" + b.ToString("X2");
                }
                else
                {
                    hex = hex + Convert.ToChar(b);
                }
            }
            return hex;
        }

        public static string Strdump(string input)
        {
            // The string is encoded with the default code page first, so characters outside it are
            // dumped as the bytes that encoding produces.
            return Strdump(Str2ba(input));
        }

        public static string GetAppVersionShort()
        {
            String[] vers = Application.ProductVersion.Split('.');
            Array.Resize(ref vers, 3);
            return string.Join(".", vers);
        }

        public static string GetAppName()
        {
            return "DRANOZA Software";
        }

        public static string GetAppVersion()
        {
            return GetAppVersionShort();
        }

        public static string GetAppVersionFull()
        {
            return GetAppName() + " " + GetAppVersion();
        }

        /// <summary>
        /// Parses colon-separated hex bytes into one value, most significant first: 01:02:03:04
        /// gives 0x01020304. Each part is cut to its low byte, and parts beyond four shift the
        /// earliest ones out. Any unparsable part returns false and leaves ser unchanged.
        /// </summary>
        public static bool Text2serial(string s, ref uint ser)
        {
            string[] hexs = s.Split(':');
            uint sum = 0;
            foreach (string w in hexs)
            {
                try
                {
                    byte v = (byte)Convert.ToInt16(w, 16);
                    sum = ((sum << 8) + v);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            ser = sum;
            return true;
        }

        /// <summary>
        /// Inverse of Text2serial: eight hex digits split into four colon-separated pairs, so
        /// 0x01020304 gives 01:02:03:04.
        /// </summary>
        public static string Serial2text(UInt32 ser)
        {
            var wk = ser.ToString("X8");
            string[] ret = new string[4];
            for (int i = 0; i <= 3; i++)
            {
                ret[i] = wk.Substring(i * 2, 2); // all hex,need no special separation
            }
            return string.Join(":", ret);
        }

        public static string Bool2str(bool b)
        {
            if (!b)
                return L10n.L("no");
            return L10n.L("yes");
        }

        /// <summary>
        /// Draws img onto a new bitmap of the same size with the alpha channel scaled by
        /// opacityvalue, so 0.5 halves the alpha of every pixel. The caller owns the returned
        /// bitmap.
        /// </summary>
        public static Bitmap ChangeOpacity(Image img, float opacityvalue)
        {
            Bitmap bmp = new Bitmap(img.Width, img.Height); // Determines the size of the resulting image
            Graphics graphics = Graphics.FromImage(bmp);
            // Create a ColorMatrix and change Opacity
            ColorMatrix colormatrix = new ColorMatrix();
            colormatrix.Matrix33 = opacityvalue;

            // Create ImageAttributes
            ImageAttributes imgAttribute = new ImageAttributes();
            imgAttribute.SetColorMatrix(colormatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            graphics.DrawImage(img, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttribute);
            graphics.Dispose(); // releases all resources used by this Graphics
            return bmp;
        }

        /// <summary>
        /// Enum values with no name come back unlocalized as SL_ plus four hex digits; an unnamed
        /// 0x12 gives SL_0012. Named values are looked up in L10n under SL_ plus the name.
        /// </summary>
        public static string SlptrToString(Sl.SLPTR nkey)
        {
            if (!Enum.IsDefined(typeof(Sl.SLPTR), nkey))
                return "SL_" + Convert.ToInt32(nkey).ToString("X4");
            return L10n.L("SL_" + nkey.ToString());
        }

        /// <summary>
        /// Clamps the argument into [-1, 1] before Asin, which would otherwise return NaN, and logs
        /// each clamp.
        /// </summary>
        public static double SafeAsin(double core)
        {
            if (core > 1)
            {
                Logger.Msg("core > 1", Logger.LogLevel.NOSAVE);
                core = 1;
            }

            if (core < -1)
            {
                Logger.Msg("core < -1", Logger.LogLevel.NOSAVE);
                core = -1;
            }
            return Math.Asin(core);
        }

        /// <summary>
        /// Looks up fname with the current language suffix and falls back to the _en entry when
        /// that is missing or empty. The English lookup may itself return null, which is passed on;
        /// only an exception leads to the log message and an empty string.
        /// </summary>
        public static string GetResourceText(string fname)
        {
            try
            {
                var rm = new ResourceManager("DranoZa.Resources", Assembly.GetExecutingAssembly());
                string s;
                s = rm.GetString(fname + "_" + L10n.GetLanguage());
                if ((s != null) && !s.Equals(""))
                {
                    return s;
                }
                else
                {
                    return rm.GetString(fname + "_en");
                }
            }
            catch (Exception)
            {
            }
            Logger.Msg("failed to read " + fname, Logger.LogLevel.NOSAVE);

            return "";
        }

        /// <summary>
        /// Moves src into dst while keeping its place on screen. src.Location is taken as relative
        /// to window, converted to screen coordinates and then to dst's client coordinates; this
        /// has to happen before Parent changes.
        /// </summary>
        public static void ReassignControl(Control window, Control src, Control dst)
        {
            src.Location = dst.PointToClient(window.PointToScreen(src.Location));
            src.Parent = dst;
        }
    }
}
