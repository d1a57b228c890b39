/*
 * Shared application singletons, colors and fonts, reachable from anywhere through static fields.
 * They are created in declaration order when G is first used, so BrushItemSelected can use
 * ColorItemSelected, which is declared before it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DranoZa
{
	/// <summary>
	/// Contains all global variables.
	/// </summary>
	public static class G
	{
		public static MainForm UC_Main;
		public static Products UC_Connect = new Products();
		public static Start UC_Intro = new Start();
		public static LogWindow UC_Log = new LogWindow();
		public static MshevUI UC_P_MSHEV = new MshevUI();

		public static SbusBasic iSbusBasic = new SbusBasic();
		public static SbusApp iSBusApp = new SbusApp();
		public static TextIO textio = new TextIO();
		/// <summary>
		/// The one shared Sl2 link, constructed with the Sl2.CRC._8_LRC option.
		/// </summary>
		public static Sl2 SBusIO = new Sl2(Sl2.CRC._8_LRC);
		public static Detector io = new Detector();

		/// <summary>
		/// Bus address constants: a valid range of 1 to 128, plus 0xff and 0 as special addresses.
		/// </summary>
		public const byte M2_MIN_ADDR = 1;
		public const byte M2_MAX_ADDR = 128;
		public const byte M2_VENT_WILDCARD = 0xff;
		public const byte M2_VENT_LOCAL_MODULE = 0;

		public static Color ColorItemSelected = Color.LightBlue;
		public static SolidBrush BrushItemSelected = new SolidBrush(ColorItemSelected);
		public static Brush BrushItemNotSet = Brushes.SlateGray;
		public static Color ColorItemNormal = Color.White;
		public static Color ColorHover = Color.LemonChiffon;

		public static Font headingFont = new Font("Helvetica", 14);
		public static Font normalFont = new Font("Helvetica", 12);
		public static Font overlineFont = new Font("Helvetica", 12, FontStyle.Strikeout);
		public static Font boldFont = new Font("Helvetica", 12, FontStyle.Bold);
		public static Font underlineFont = new Font("Helvetica", 12, FontStyle.Underline);
		public static Font italicFont = new Font("Helvetica", 12, FontStyle.Italic);
		public static Font smallFont = new Font("Helvetica", 8);
		public static Font microFont = new Font("Helvetica", 6);
		public static Font smallBoldFont = new Font("Helvetica", 8, FontStyle.Bold);
		public static Font smallItalicFont = new Font("Helvetica", 8, FontStyle.Italic);

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string IniDir;

		public static LicenseCheck XLN = new LicenseCheck();
	};
}
