/*
 * Simulates a text device from canned data, replying through G.io.DispatchRx. "x" answers with the
 * connect message and leaves programming mode. "111" sends the readout lines; "222" enters
 * programming mode; an empty line gets "nicht gespeichert". In programming mode, "27" leaves, "6"
 * gets a save reply, and other input gets "empfangene daten:". While detecting, the detector
 * answers "empfangene daten:" with an empty line and "nicht gespeichert" with "27", so such an
 * exchange leaves programming mode.
 */
using static DranoZa.Misc;
using static DranoZa.Sl2;
using System;
using System.Text;

namespace DranoZa
{
    public class Port_Demo : Port_Basic
    {
        bool fl_pgm_mode = false;

        /// <summary>
        /// Readout lines sent in order after "Speicher auslesen aktiv!", ending with "Ende".
        /// </summary>
        readonly string[] am850_179 = new string[]
        {
            "Produkt",
            "Produkt:850",
            "Softwareversion: 112",

            "Status",
            "Ist Hubposition Antrieb: 0",
            "Antrieb in Fahrtrichtung ZU abgeschaltet!",
            "Zykluszaehler",
            "Abschaltungen Fahrtrichtung AUF: 0",
            "Abschaltungen Fahrtrichtung ZU: 2",
            "Ansteuerungen AUF: 1",
            "Ansteuerungen ZU: 2",
            "Unterspannungsabschaltungen: 0",
            "Abschaltung AUF ueber Endschalter: 0",
            "Abschaltung ZU ueber Endschalter: 0",
            "Interruptabschaltungen: 0",
            "Drehzahlsensorausfaelle: 0",
            "Drehzahlabweichungen: 0",
            "Ueberlastabschaltungen: 0",
            "Tandemabschaltungen: 0",

            "Parameter",
            "Vari: 179",
            "Iauf: 14",
            "Izu: 14",
            "Iclose: 5",
            "Hubmax: 2422",
            "Hubist: 100",
            "Vauf: 5000",
            "Vzu: 5000",
            "Vclose: 500",
            "Sc: 320",
            "Scakt: 1",
            "F_kont: 1",
            "Ende",
        };

        int round = 0;

        public override string DriverName => "Demo EA-K-50/750";

        void Say (string s)
        {
            // Each reply is CRLF-terminated and handed to G.io.DispatchRx through
            // Misc.InvokeAction1.
            Misc.InvokeAction1<byte[]>(G.io.DispatchRx, Encoding.Default.GetBytes(s + "\r\n"), false);

        }
        public override int Tx(byte[] a)
        {
            string b = System.Text.Encoding.Default.GetString(a);
            // Only carriage returns are removed, so "x\r" matches "x".
            b = b.Replace("\r", "");
            switch (b)
            {
                case "x":
                    fl_pgm_mode = false;
                    Say("Verbindung hergestellt!");
                    break;
                case "111":
                    Say("Speicher auslesen aktiv!");
                    foreach (var line in am850_179)
                        Say(line);                   
                    break;

                case "222":
                    fl_pgm_mode = true;
                    Say("Programmierung aktiv!");
                    break;

                case "":
                    Say("nicht gespeichert");
                    break;

                default:
                    // Outside programming mode, unrecognised input gets no reply.
                    if (!fl_pgm_mode)
                        break;
                    switch (b)
                    {
                        case "27":
                            fl_pgm_mode = false;
                            break;

                        case "6":
                            Logger.Msg("round = " + round.ToString(), Logger.LogLevel.NOSAVE);
                            if (round == 2) round = 0;
                            if (round == 0)
                                Say("gespeichert:" );
                            else
                                Say("nicht gespeichert:");                                                     
                            break;

                        default:
                            Say("empfangene daten:");
                            break;
                    }
                    break;
            }
            return a.Length;
        }
    }


}
