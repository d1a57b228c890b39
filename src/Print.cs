/*
 * Draws image bytes onto a PdfSharp page. The bytes are written to a temporary file only when no
 * existing file is passed in, and that path is returned so later calls can reuse it. Errors are
 * swallowed, and the path, new or passed in, is still returned.
 */
using PdfSharp.Drawing;
using System;
using System.IO;

namespace DranoZa
{
    public class Print
    {
        internal static string DrawPdf(byte[] res, string tmpFile, XGraphics e, int x, int y, int wx, int wy)
        {
            try
            {
                XImage xi;
                if (tmpFile == null || !File.Exists(tmpFile))
                {
                    tmpFile = Path.GetTempFileName();
                    FileStream fs = new FileStream(tmpFile, FileMode.Create);
                    MemoryStream ms = new MemoryStream(res);
                    ms.WriteTo(fs);
                    ms.Close();
                    fs.Close();
                }
                xi = XImage.FromFile(tmpFile);
                e.DrawImage(xi, x, y, wx, wy);
            }
            catch (Exception)
            {
            }
            return tmpFile;
        }
    }
}
