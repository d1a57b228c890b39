/*
 * Redeems a voucher code against a web service and credits the result to a cable.
 * TextBox_TextChanged formats the code as the user types it. Button_Accept_Click sends the code
 * and the serial number as a "pruefen" request and deserializes the JSON reply into TokenAnswer.
 * For CODEOK it writes either a token count or a number of golden token months to the cable,
 * directly to the FTDI EEPROM user area when the constructor got an FTDI handle and otherwise
 * through PortController.Default.Port. An "abbuchen" request for the same code is sent only after
 * that write reports success.
 */
using FTD2XX_NET;
using Newtonsoft.Json;
using DranoZa;
using System;
using System.Globalization;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

namespace DranoZa.Gui.Tokens
{
    /// <summary>
    /// Shape of the JSON reply, filled by JsonConvert, which matches keys to these property names
    /// without regard to case. token holds either an integer count or a month count marked with M.
    /// </summary>
    public class TokenAnswer
    {
        public string message { get; set; }

        public int messageid { get; set; }
        public string token { get; set; }
    }

    /// <summary>
    /// This Class takes a code and checks with a central database to add tokens 
    /// </summary>
    public partial class CodeEinloesen : Window
    {
        // Used to transport MessageIds from the backend request.
        public enum MessageIds
        {
            /// <summary>
            /// These values must equal the integers the service sends in messageid, because
            /// Button_Accept_Click switches on the raw int and casts each member back to int.
            /// </summary>
            PWFALSE = 0,
            CODEOK = 1,
            CODEUSED = 2,
            CODEUNKNOWN = 3,
            TRANSFEROK = 4,
            UNKNOWN = 5
        };

        #region member vars
        /// <summary>
        /// Receives the status of each EEPROM call made by AddCableTokens and _AddGoldenToken; each
        /// call overwrites it.
        /// </summary>
        private FTDI.FT_STATUS ftStat;
        /// <summary>
        /// Set only by the three-argument constructor. When it is null, Button_Accept_Click sends
        /// all writes through PortController.Default.Port instead.
        /// </summary>
        private FTDI fTDI;

        /// <summary>
        /// Count taken from the last CODEOK reply that was not a golden token. It is reset to 0
        /// when writing that count to the cable fails.
        /// </summary>
        public int Tokens
        {
            get { return _Tokens; }
            set { _Tokens = value; }
        }
        private int _Tokens;

        /// <summary>
        /// Sent as the sn query parameter with every request built by BuildCodeUrl.
        /// </summary>
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }
        private string _SerialNumber;

        /// <summary>
        /// Base address of the service. BuildCodeUrl appends action, code and sn with "&amp;", so
        /// this string must already contain the start of a query.
        /// </summary>
        private string url = "https://tokenservice.example/gettoken.php?pw=YOUR_PASSWORD";
        #endregion


        #region Code Execution


        /// <summary>
        /// Initializes a new instance of the <see cref="CodeEinloesen"/> class.
        /// </summary>
        /// <param name="TranslatedUeberschrift">The translated ueberschrift.</param>
        /// <param name="SerialNumberCable">The serial number cable.</param>
        public CodeEinloesen(string TranslatedUeberschrift, string SerialNumberCable)
        {
            InitializeComponent();
            HeadlineLbl.Content = TranslatedUeberschrift;
            SerialNumber = SerialNumberCable;
            validitaetLbl.Content = "";
            AcceptLbl.Content = L10n.L("Accept");
            CancelLbl.Content = L10n.L("Cancel");
        }

        /// <summary>
        /// Same setup as the two-argument constructor, and it also keeps the FTDI handle so that
        /// credits are written straight into its EEPROM user area.
        /// </summary>
        public CodeEinloesen(string TranslatedUeberschrift, string SerialNumberCable, FTDI myFTDI)
        {
            InitializeComponent();
            HeadlineLbl.Content = TranslatedUeberschrift;
            SerialNumber = SerialNumberCable;
            validitaetLbl.Content = "";
            AcceptLbl.Content = L10n.L("Accept");
            CancelLbl.Content = L10n.L("Cancel");
            fTDI = myFTDI;
        }

        /// <summary>
        /// Adds the cable tokens.
        /// </summary>
        /// <param name="Aufladung">The aufladung.</param>
        /// <param name="myFTDI">The my FTDI.</param>
        /// <returns><c>true</c> if successful;<c>false</c> otherwise.</returns>
        private bool AddCableTokens(int Aufladung, FTDI myFTDI)
        {
            // Reads the whole user area and takes its first two bytes as an Int16 token balance in
            // BitConverter byte order. It adds Aufladung to that balance and writes the result
            // back. Example: bytes 0A 00 hold 10, and adding 5 gives 15, written as 0F 00. A null
            // handle returns false, and so does any exception, such as a user area shorter than
            // two bytes.
            try
            {
                byte[] UserBalken;
                Int32 Anzahl = 0;

                UInt32 ftUserAreaSize = 0;
                UInt32 nBytesRead = 0;


                if (myFTDI != null)
                {
                    // The user area size is asked for first so that the read buffer matches the
                    // EEPROM user area.
                    ftStat = myFTDI.EEUserAreaSize(ref (ftUserAreaSize));
                    UserBalken = new Byte[ftUserAreaSize];
                    ftStat = myFTDI.EEReadUserArea(UserBalken, ref (nBytesRead));
                    Anzahl = (Int32)(nBytesRead);

                }
                else
                {
                    return false;
                }

                // add:

                Int16 iAufladung = BitConverter.ToInt16(UserBalken, 0);
                // The sum is cast to Int16, and C# arithmetic is unchecked by default, so a total
                // above 32767 wraps around to a negative value.
                iAufladung += (Int16)Aufladung;


                byte[] valueBytesArray = new byte[Anzahl];
                valueBytesArray = BitConverter.GetBytes(iAufladung);

                Array.Copy(valueBytesArray, UserBalken, 2);
                ftStat = myFTDI.EEWriteUserArea(valueBytesArray);


                // Reached only when none of the EEPROM calls above threw, and it receives the new
                // balance.
                G.XLN.updateTokens(iAufladung);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Adds the golden token.
        /// </summary>
        /// <param name="myFTDI">The my FTDI.</param>
        /// <param name="Months">The months.</param>
        /// <returns><c>true</c> if successful;<c>false</c> otherwise.</returns>
        private bool _AddGoldenToken(FTDI myFTDI, byte Months)
        {
            // User area layout used here: bytes 2 and 3 hold the day and month of the cable expiry
            // date, and bytes 4 to 5 hold its Int16 year. Bytes 8 to 11 hold the subscription date
            // in the same form, and byte 7 is a state value that this method sets to 2. The
            // subscription date becomes today plus Months, while the cable expiry date becomes its
            // stored value plus Months. The whole buffer is then written back in one call.
            try
            {
                byte[] UserBalken;

                UInt32 nBytesRead = 0;
                UInt32 ftUserAreaSize = 0;


                if (myFTDI != null)
                {
                    ftStat = myFTDI.EEUserAreaSize(ref (ftUserAreaSize));
                    UserBalken = new Byte[ftUserAreaSize];
                    ftStat = myFTDI.EEReadUserArea(UserBalken, ref (nBytesRead));
                }
                else
                {
                    return false;
                }



                // Builds a day.month.year string. For example, day 15, month 3 and year Y give
                // "15.3.Y", which the de-DE culture reads as day 15 of March.
                String DatumZeitText = UserBalken[2] + "." + UserBalken[3] + "." + BitConverter.ToInt16(UserBalken, 4);
                DateTime DatumZeit;

                try
                {
                    DatumZeit = DateTime.Parse(DatumZeitText, new System.Globalization.CultureInfo("de-DE"));
                }
                catch (Exception)
                {
                    // A stored value that is not a valid date, such as day 0, is replaced by a
                    // fixed base date so that the months can still be added.
                    DatumZeitText = "1.1.2001";
                    DatumZeit = DateTime.Parse(DatumZeitText, new System.Globalization.CultureInfo("de-DE"));
                }


                DateTime now = DateTime.Now;

                // AddMonths clamps to the last valid day of the target month, so 31 January plus
                // one month gives 28 or 29 February.
                now = now.AddMonths(Months);
                DatumZeit = DatumZeit.AddMonths(Months);

                byte[] Wert = new byte[4];

                // user abo Ablaufzeit = now
                Wert[0] = (byte)(now.Day);
                Wert[1] = (byte)(now.Month);
                // Only the low two of the four year bytes are copied, which matches the Int16 year
                // read from offset 4.
                byte[] bytes = BitConverter.GetBytes(now.Year);
                Array.Copy(bytes, 0, Wert, 2, 2);
                // Wert is refilled for the cable date right after this line, so this copy into the
                // buffer must happen first.
                Array.Copy(Wert, 0, UserBalken, 8, Wert.Length);

                // Kabelablaufdatum
                Wert[0] = (byte)(DatumZeit.Day);
                Wert[1] = (byte)(DatumZeit.Month);
                bytes = BitConverter.GetBytes(DatumZeit.Year);
                Array.Copy(bytes, 0, Wert, 2, 2);
                Array.Copy(Wert, 0, UserBalken, 2, Wert.Length);

                // tokenstate
                UserBalken[7] = 2;


                // schreiben
                ftStat = myFTDI.EEWriteUserArea(UserBalken);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Text Box for editing the code.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Text can raise TextChanged again. The re-entrant call then finds the text
            // already in upper case with its dashes in place and changes nothing. Example: typing
            // "abcdef" gives "ABCDE-F", and the twelfth character gets a dash inserted at index
            // 11, giving the pattern XXXXX-XXXXX-X.
            CodeTextbox.Text = CodeTextbox.Text.ToUpper();
            if (CodeTextbox.Text.Length > 5 && CodeTextbox.Text[5] != '-')
            {
                CodeTextbox.Text = CodeTextbox.Text.Insert(5, "-");
            }
            if (CodeTextbox.Text.Length > 11 && CodeTextbox.Text[11] != '-')
            {
                CodeTextbox.Text = CodeTextbox.Text.Insert(11, "-");
            }
            // Replacing the text moves the caret, so it is put back at the end so that typing
            // continues after an inserted dash.
            CodeTextbox.CaretIndex = CodeTextbox.Text.Length;
        }

        /// <summary>
        /// Builds the webservice request for the given action with the entered code and the cable serial number.
        /// </summary>
        /// <param name="action">The action.</param>
        private string BuildCodeUrl(string action)
        {
            // Code and serial number are URL-escaped, and a null value is sent as an empty
            // parameter.
            return url + "&action=" + action
                + "&code=" + Uri.EscapeDataString(CodeTextbox.Text ?? "")
                + "&sn=" + Uri.EscapeDataString(this.SerialNumber ?? "");
        }

        /// <summary>
        /// code completed. Use the code and check against a webservice.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private async void Button_Accept_Click(object sender, RoutedEventArgs e)
        {// asynchrone Funktion wegen await! 
            // One client serves the check request and the later abbuchen request. It is disposed
            // at the end of the method and in the branch for a null reply.
            var client = new HttpClient();
            string codeUrl = BuildCodeUrl("pruefen");

            try
            {
                var response = await client.GetAsync(codeUrl);
                // A non-success HTTP status throws HttpRequestException, and the catch at the end
                // shows it as a connection error.
                response.EnsureSuccessStatusCode();
                // Use the result!
                var responseBody = await response.Content.ReadAsStringAsync();

                //Deserialize:
                TokenAnswer TA = JsonConvert.DeserializeObject<TokenAnswer>(responseBody);

                // JsonConvert returns null for an empty body, and that case is reported as error
                // 2.
                if (TA == null)
                {
                    validitaetLbl.Content = L10n.L("Error") + " 2";
                    client.Dispose();
                    return;
                }


                // control messaqge ids on client end
                switch (TA.messageid)
                {
                    case (int)MessageIds.CODEOK:
                        // A token containing M is a golden token counted in months: "M6" becomes 6
                        // once the M is removed. If the rest is not a byte, TryParse leaves
                        // goldenToken at 0.
                        if (TA.token.Contains("M"))
                        {
                            //golden token
                            byte goldenToken = 0;
                            byte.TryParse(TA.token.Replace("M", ""), out goldenToken);

                            if (fTDI != null)
                            {
                                if (_AddGoldenToken(fTDI, goldenToken))
                                {
                                    // The service is asked to book the code only after the cable
                                    // was credited. If the write fails, no abbuchen request is
                                    // sent.
                                    codeUrl = BuildCodeUrl("abbuchen");
                                    var response1 = await client.GetAsync(codeUrl);
                                    response1.EnsureSuccessStatusCode();
                                    var responseBody1 = await response1.Content.ReadAsStringAsync();

                                    validitaetLbl.Content = goldenToken.ToString() + L10n.L("Months redeemed");
                                }
                                else
                                {
                                    validitaetLbl.Content = L10n.L("Error") + " 1";
                                    Tokens = 0;
                                }
                            }
                            else
                            {
                                // Without a direct FTDI handle, the port controller does the
                                // golden token write instead.
                                if (PortController.Default.Port.AddGoldenToken(goldenToken))
                                {
                                    codeUrl = BuildCodeUrl("abbuchen");
                                    var response2 = await client.GetAsync(codeUrl);
                                    response2.EnsureSuccessStatusCode();
                                    var responseBody2 = await response2.Content.ReadAsStringAsync();

                                    validitaetLbl.Content = goldenToken.ToString() + L10n.L("Months redeemed");
                                }
                                else
                                {
                                    validitaetLbl.Content = L10n.L("Error") + " 1";
                                    Tokens = 0;
                                }
                            }
                        }
                        else
                        {
                            // Tokens keeps this count for the caller unless the cable write below
                            // fails.
                            Tokens = Convert.ToInt32(TA.token);

                            if (fTDI != null)
                            {
                                if (AddCableTokens(Tokens, fTDI)) // add Token and confirm access to db only when done.
                                {
                                    codeUrl = BuildCodeUrl("abbuchen");
                                    var response1 = await client.GetAsync(codeUrl);
                                    response1.EnsureSuccessStatusCode();
                                    var responseBody1 = await response1.Content.ReadAsStringAsync();

                                    validitaetLbl.Content = Tokens.ToString() + " " + L10n.L("Token redeemed");
                                }
                                else
                                {
                                    validitaetLbl.Content = L10n.L("Error") + " 1";
                                    Tokens = 0;
                                }
                            }
                            else
                            {
                                if (PortController.Default.Port.AddKableTokens(Tokens)) // add Token and confirm access to db only when done.
                                {
                                    codeUrl = BuildCodeUrl("abbuchen");
                                    var response2 = await client.GetAsync(codeUrl);
                                    response2.EnsureSuccessStatusCode();
                                    var responseBody2 = await response2.Content.ReadAsStringAsync();

                                    validitaetLbl.Content = Tokens.ToString() + " " + L10n.L("Token redeemed");
                                }
                                else
                                {
                                    validitaetLbl.Content = L10n.L("Error") + " 1";
                                    Tokens = 0;
                                }
                            }

                        }
                        break;
                    // This case and the ones below only set a message and write nothing to the
                    // cable.
                    case (int)MessageIds.CODEUNKNOWN:
                        // Code nicht vorhanden
                        validitaetLbl.Content = L10n.L("Code not valid");
                        break;


                    case (int)MessageIds.CODEUSED:
                        // code benutzt
                        validitaetLbl.Content = L10n.L("Code already used");
                        break;

                    // A rejected service password shows the same error 2 text as an unknown
                    // failure.
                    case (int)MessageIds.PWFALSE:
                    case (int)MessageIds.UNKNOWN:
                        // Unbekannter fehler
                        validitaetLbl.Content = L10n.L("Error") + " 2";
                        break;

                    // TRANSFEROK and any id not listed leave the label as it was.
                    case (int)MessageIds.TRANSFEROK:
                    default:
                        break;
                }
            }
            catch (HttpRequestException ex)
            {
                // Connection failures and non-success status codes are written to the console and
                // shown as a connection error. The window stays open, so the user can press accept
                // again.
                Console.WriteLine("\nException Caught!");
                Console.WriteLine("Message :{0} ", ex.Message);
                validitaetLbl.Content = L10n.L("Connection Error");
            }
            client.Dispose();
        }
        #endregion

        /// <summary>
        /// Closes without setting DialogResult, and Tokens keeps whatever the last redeem attempt
        /// left in it.
        /// </summary>
        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
