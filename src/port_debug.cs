/*
 * Simulates a text device by replaying a file the user picks in Configure. Open succeeds only
 * while that file exists. Tx strips line endings and answers "x" with the connect message. "111"
 * gets a readout header, then each file line, then "Ende", all passed to G.io.DispatchRx during
 * the Tx call. Any other input gets no reply but is still reported as fully sent.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DranoZa
{
    public class Port_Debug : Port_Basic
    {
        string fname = "";

        public override PortController.PortStatus Status => PortController.PortStatus.SL_OK;

        public override string DriverName => "Debug";

        public override bool IsConfigurable() => true;

        void Say(string s)
        {
            // CRLF is appended so that a line-splitting receiver sees each reply as a terminated
            // line.
            G.io.DispatchRx(Encoding.Default.GetBytes(s + "\r\n"));
        }

        public override int Tx(byte[] a)
        {
            string b = System.Text.Encoding.Default.GetString(a);
            b = b.Replace("\r", "");
            // With both CR and LF removed, "x\r\n" and "x" select the same branch.
            b = b.Replace("\n", "");
            switch (b)
            {
                case "x":
                    Say("Verbindung hergestellt!");
                    break;
                case "111":
                    Logger.Msg("hm", Logger.LogLevel.NOSAVE);
                    Say("Speicher auslesen aktiv!");
                    StreamReader sr = new StreamReader(fname);
                    while (sr.Peek() != -1)
                    {
                        string line = sr.ReadLine();
                        Say(line);
                    }
                    Say("Ende");
                    sr.Close();
                    break;
            }
            return a.Length;
        }

        public override void Configure()
        {
            OpenFileDialog f = new OpenFileDialog();
            if (f.ShowDialog() != DialogResult.OK)
            {
                Logger.Msg("Operation cancelled!", Logger.LogLevel.NOSAVE);
                return;
            }
            fname = f.FileName;
        }

        public override bool Open() => File.Exists(fname);
    }
}
