using PdfSharp.Fonts;
using System;
using System.IO;

namespace DranoZa
{
    /// <summary>
    /// Font resolver for PDFsharp: every family the printers name is drawn with DejaVu Sans.
    /// Under Windows the system fonts are used instead.
    /// </summary>
    public class PdfFonts : IFontResolver
    {
        static readonly PdfFonts resolver = new PdfFonts();

        /// <summary>
        /// Must run before the first XFont is created. Calling it again is harmless, since the
        /// same settings are given each time.
        /// </summary>
        internal static void Use()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            else
                GlobalFontSettings.FontResolver = resolver;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            // Example: bold italic gives DejaVuSans-BoldOblique.
            return new FontResolverInfo("DejaVuSans" + (bold || italic ? "-" : "") + (bold ? "Bold" : "") + (italic ? "Oblique" : ""));
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + faceName + ".ttf");
        }
    }
}
