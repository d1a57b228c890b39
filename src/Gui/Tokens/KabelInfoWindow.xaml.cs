/*
 * Read-only window showing the status of a cable. The first constructor fills the caption labels
 * from the translated strings passed in, then asks PortController.Default.Port for the remaining
 * tokens, the cable expiry date and the golden token expiry date, and writes them into the value
 * labels. The golden token date is shown only when it lies at least one whole day ahead. The
 * second constructor only loads the XAML layout and sets no label.
 */
using FTD2XX_NET;
using System;
using System.Windows;

namespace DranoZa.Gui.Tokens
{
    /// <summary>
    /// Interaction logic for KabelInfo.xaml
    /// View of current cable status, when no cmd link is open
    /// </summary>
    public partial class KabelInfo : Window
    {
        public KabelInfo(string TranslatedUeberschrift, string SerialNumberCable , string TranslatedGoldenToken, string TranslatedSerialnumber,string TranslatedAblaufDatum)
        {
            InitializeComponent();
            HeadlineLbl.Content = TranslatedUeberschrift;
            KabelAblaufDatum2Lbl.Content = TranslatedAblaufDatum;
            GoldenTokenAblaufDatum2Lbl.Content = TranslatedGoldenToken;
            Serialnumber2Lbl.Content = TranslatedSerialnumber;

            int RemainingTokens = 0;
            // Both dates start at the current time and are passed by ref, so GetKabelInfo can
            // replace them. If it does not replace them, the current date is what gets displayed.
            DateTime KabelAblaufDatum = DateTime.Now;
            DateTime GoldenTokenAblaufDatum = DateTime.Now;
            PortController.Default.Port.GetKabelInfo(ref RemainingTokens, ref KabelAblaufDatum, ref GoldenTokenAblaufDatum);

            KabelAblaufDatumLbl.Content = KabelAblaufDatum.ToShortDateString();

            DateTime now = DateTime.Now;
            // TimeSpan.Days keeps only the whole-day part, truncated toward zero. An expiry 20
            // hours away gives 0 and takes the same branch as a date already past.
            int result = GoldenTokenAblaufDatum.Subtract(now).Days;
            if (result >0)
            {
                GoldenTokenAblaufDatumLbl.Content =  GoldenTokenAblaufDatum.ToShortDateString();
            }
            else
            {
                GoldenTokenAblaufDatum2Lbl.Visibility = System.Windows.Visibility.Hidden;
            } 
            RemainingTokensLbl.Content = RemainingTokens.ToString();
            SerialnumberLbl.Content = SerialNumberCable;

        }

        public KabelInfo(string TranslatedUeberschrift, string SerialNumberCable, FTD2XX_NET.FTDI myFTDI)
        {
            InitializeComponent();
        }
    }
}
