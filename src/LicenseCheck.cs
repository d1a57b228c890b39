/*
 * Validates and stores a product serial. SerialCheck uses the character at index 15 of the serial
 * to pick a layout, gathers two groups of serial characters, and turns each group into a number
 * with FromBase. It then splits the decimal digits into dates, a customer number, a checksum and a
 * version digit, and sets one flag per field plus a single result code. SML_Check decrypts the
 * license file named by FN into the same fields, SaveFile writes them back in the same
 * pipe-separated order, and CheckFile runs a file read, a boot-date lookup and SerialCheck in that
 * order. All these methods share the public fields and result, so the method run last decides
 * result. The update methods push token, serial and remaining-time values to the main window
 * labels through Misc.InvokeAction0.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Media;

namespace DranoZa
{
    /// <summary>
    /// Holds license state as public fields that the check, load and save methods read and
    /// overwrite in place. The UI code reads this state back through G.XLN.
    /// </summary>
    public class LicenseCheck
    {
        /// <summary>
        /// Serial text. SerialCheck reads characters at index 15 and at every index in the variant
        /// tables, which go up to 28, so it needs at least 29 characters; a shorter serial ends in
        /// result Broken.
        /// </summary>
        public string sn = "";
        /// <summary>
        /// OLE Automation date value, as produced by DateTime.ToOADate; it is stored as the second
        /// field of the license file.
        /// </summary>
        public double startDate = 0.0;
        public bool startDate_OK = false;
        public bool expiryDate_OK = false;
        public double instDate = 0.0;
        public double bootDate = 0.0;
        public int customerNr = 0;
        public bool customerNr_OK = false;
        public int appVersion = 0;
        public bool appVersion_OK = false;
        public long checksum = 0L;
        public bool checksum_OK = false;
        public bool firstStart = false;
        public bool TokenAufladungsnachrichtErfolgt = false;
        /// <summary>
        /// The deadline that getGoldenTokenRemaining counts down to; updateTokens sets it.
        /// </summary>
        public DateTime GoldenTokenDatum = DateTime.Now;
        public ResultValue result;
        public DateTime expiryDate;
        public bool newSN = false;
        public string mySerialNumber = "";
        /// <summary>
        /// Remaining license time as a TimeSpan, not a date; getExpiryDate returns it and the
        /// labels show its whole days.
        /// </summary>
        public TimeSpan myDuration = TimeSpan.Zero;
        internal DateTime BootDate;
        /// <summary>
        /// SML_Check and SaveFile set this instance's Key and IV from the two arrays below, and
        /// SaveFile passes them to EncryptString. EncryptString and DecryptString each build their
        /// own RijndaelManaged for the actual transform.
        /// </summary>
        internal RijndaelManaged myRijndael = new RijndaelManaged();
        /// <summary>
        /// 32-byte key and 16-byte IV. The IV length matches the 128-bit block size of
        /// RijndaelManaged. The same pair must be used to read and to write the license file.
        /// </summary>
        private readonly byte[] Key = new byte[32];
        private readonly byte[] Vektor = new byte[16];
        public short myToken = 0;
        /// <summary>
        /// Layout table rebuilt by InitVariantList before every SerialCheck.
        /// </summary>
        private readonly List<Variant> list = new List<Variant>();
        public bool goldenTokenActive;

        /// <summary>
        /// Returns a masked serial made from its first and last dash-separated parts; e.g.
        /// "AB-1-2-3-CD" becomes "AB-xxxxx-xxxxx-xxxxx-CD".
        /// </summary>
        public string GetSerial()
        {
            var Psplit = this.sn.Split('-');
            if (Psplit.Length == 0)
            {
                return "?";
            }

            // With no dash the split has one element, so that element appears as both the first
            // and the last part.
            return Psplit[0] + "-xxxxx-xxxxx-xxxxx-" + Psplit[Psplit.Length - 1];
        }

        /// <summary>
        /// Returns the whole days left until GoldenTokenDatum plus a localized unit. TimeSpan.Days
        /// truncates, so 1.9 days left gives "1"; under one full day, or a past date, gives an
        /// empty string.
        /// </summary>
        internal string getGoldenTokenRemaining()
        {
            if (GoldenTokenDatum.Subtract(DateTime.Now).Days > 0)
            {
                return GoldenTokenDatum.Subtract(DateTime.Now).Days.ToString() + " " + L10n.L("days");
            }
            else
                return "";
        }

        /// <summary>
        /// "D4" pads to four digits: 7 becomes "0007", and -5 becomes "-0005".
        /// </summary>
        internal string getTokens()
        {
            return myToken.ToString("D4");
        }

        internal TimeSpan getExpiryDate()
        {
            return myDuration;
        }

        /// <summary>
        /// Stores a new remaining time and flags the main window only when the value actually
        /// changes, so repeated calls with the same span cause no UI work.
        /// </summary>
        internal void updateExpiryDate(TimeSpan sp)
        {
            if (myDuration != sp)
            {
                myDuration = sp;
                Misc.InvokeAction0(delegate
                 {
                     G.UC_Main.SetUpdatemark(2);
                 });
            }
        }

        internal string getCableSerial()
        {
            return mySerialNumber;
        }

        internal int getTokensInt()
        {
            return myToken;
        }

        /// <summary>
        /// Records the token count, cable serial and golden-token deadline, then refreshes both
        /// labels through G.XLN. The refresh reads state through G.XLN rather than this instance.
        /// </summary>
        internal void updateTokens(short tokens, string SerialNumber, DateTime GoldenTokenDate)
        {
            GoldenTokenDatum = GoldenTokenDate;
            myToken = tokens;
            mySerialNumber = SerialNumber;
            // The low-token notice appears at most once per instance. The flag is set before the
            // modal box opens, so a later call made while it is showing does not open a second
            // one.
            if (!TokenAufladungsnachrichtErfolgt)
            {
                if (tokens < 10)
                {
                    string msg;
                    string title;
                    MessageBoxButtons buttons;
                    msg = L10n.L("You have less than 10 Tokens avaliable.") + "\n\r" + L10n.L("For more token please visit https://tokens.vendor.example");
                    title = L10n.L("Information");
                    buttons = MessageBoxButtons.OK;
                    TokenAufladungsnachrichtErfolgt = true;
                    System.Windows.Forms.MessageBox.Show(msg, title, buttons);
                }
            }

            // Golden-token mode shows the countdown in gold. Otherwise the label shows whole days
            // of myDuration in white, with negative spans shown as 0 days; e.g. -3 days displays
            // "0 days".
            Misc.InvokeAction0(delegate
            {
                G.UC_Main.newexpiring.Text = G.XLN.getTokens();
                if (G.XLN.goldenTokenActive)
                {
                    G.UC_Main.CableInfoLbl.Text = G.XLN.getGoldenTokenRemaining();
                    G.UC_Main.CableInfoLbl.ForeColor = System.Drawing.Color.Gold;
                }
                else
                {
                    if (G.XLN.getExpiryDate().Days >= 0)
                    {
                        G.UC_Main.CableInfoLbl.Text = G.XLN.getExpiryDate().Days.ToString() + " " + L10n.L("days");
                    }
                    else
                    {
                        G.UC_Main.CableInfoLbl.Text = "0 " + L10n.L("days");
                    }
                    G.UC_Main.CableInfoLbl.ForeColor = System.Drawing.Color.White;
                }
            });
        }

        /// <summary>
        /// Same once-only low-token notice as the overload above, but it keeps the serial and
        /// golden-token date and refreshes only the token label.
        /// </summary>
        internal void updateTokens(short tokens)
        {
            myToken = tokens;

            if (!TokenAufladungsnachrichtErfolgt)
            {
                if (tokens < 10)
                {
                    string msg;
                    string title;
                    MessageBoxButtons buttons;
                    msg = L10n.L("You have less than 10 Tokens avaliable.") + "\n\r" + L10n.L("For more token please visit https://tokens.vendor.example");
                    title = L10n.L("Information");
                    buttons = MessageBoxButtons.OK;
                    TokenAufladungsnachrichtErfolgt = true;
                    System.Windows.Forms.MessageBox.Show(msg, title, buttons);
                }
            }

            Misc.InvokeAction0(delegate
            {
                G.UC_Main.newexpiring.Text = G.XLN.getTokens();
            });
        }

        private void InitVariantList()
        {
            // Clearing first keeps repeated SerialCheck calls from adding duplicate entries; the
            // loop below would otherwise append characters once for each matching copy.
            list.Clear();

            list.Add(new Variant('0', new int[] { 7, 10, 24, 3, 6, 18, 22, 13, 21, 12, 2, 26 }, new int[] { 20, 1, 28, 0, 16, 19, 25, 9, 4, 14, 8, 27 }));
            list.Add(new Variant('1', new int[] { 2, 24, 26, 14, 3, 8, 16, 22, 19, 10, 13, 9 }, new int[] { 28, 12, 1, 4, 20, 7, 25, 0, 21, 6, 27, 18 }));
            list.Add(new Variant('2', new int[] { 7, 10, 25, 27, 3, 22, 0, 13, 26, 4, 1, 16 }, new int[] { 21, 18, 28, 20, 24, 6, 9, 19, 12, 2, 14, 8 }));
            list.Add(new Variant('3', new int[] { 20, 7, 2, 6, 19, 10, 3, 16, 13, 9, 25, 1 }, new int[] { 4, 0, 26, 14, 8, 27, 21, 24, 28, 22, 18, 12 }));
            list.Add(new Variant('4', new int[] { 9, 24, 19, 16, 6, 2, 22, 1, 7, 14, 25, 4 }, new int[] { 13, 8, 21, 10, 3, 26, 20, 27, 18, 12, 28, 0 }));
            list.Add(new Variant('5', new int[] { 21, 1, 18, 20, 3, 27, 24, 0, 22, 14, 6, 16 }, new int[] { 13, 10, 26, 8, 19, 2, 4, 25, 12, 7, 28, 9 }));
            list.Add(new Variant('6', new int[] { 20, 25, 18, 21, 24, 27, 8, 6, 3, 22, 12, 26 }, new int[] { 7, 28, 4, 19, 9, 14, 0, 13, 16, 2, 10, 1 }));
            list.Add(new Variant('7', new int[] { 25, 27, 14, 0, 7, 19, 8, 22, 1, 24, 6, 18 }, new int[] { 12, 28, 13, 26, 10, 4, 20, 2, 16, 21, 3, 9 }));
            list.Add(new Variant('8', new int[] { 16, 28, 14, 2, 8, 6, 26, 18, 7, 1, 12, 20 }, new int[] { 10, 13, 21, 25, 0, 24, 3, 27, 4, 9, 19, 22 }));
            list.Add(new Variant('9', new int[] { 22, 2, 4, 10, 26, 16, 8, 0, 6, 24, 19, 13 }, new int[] { 20, 27, 21, 12, 14, 9, 18, 25, 28, 3, 7, 1 }));
            list.Add(new Variant('A', new int[] { 21, 7, 16, 0, 24, 14, 1, 27, 10, 13, 22, 6 }, new int[] { 19, 8, 20, 25, 28, 3, 18, 12, 9, 26, 4, 2 }));
            list.Add(new Variant('B', new int[] { 28, 2, 19, 7, 3, 14, 10, 24, 4, 22, 27, 21 }, new int[] { 6, 20, 26, 0, 16, 25, 1, 9, 13, 18, 12, 8 }));
            list.Add(new Variant('C', new int[] { 1, 21, 13, 9, 19, 7, 2, 24, 10, 28, 26, 20 }, new int[] { 14, 8, 25, 22, 3, 0, 12, 27, 16, 4, 18, 6 }));
            list.Add(new Variant('D', new int[] { 25, 18, 13, 21, 19, 6, 4, 0, 12, 22, 7, 2 }, new int[] { 1, 10, 24, 3, 8, 14, 16, 20, 26, 28, 9, 27 }));
            list.Add(new Variant('E', new int[] { 16, 8, 22, 18, 10, 20, 2, 14, 7, 13, 19, 25 }, new int[] { 6, 28, 24, 9, 12, 0, 21, 3, 26, 1, 4, 27 }));
            list.Add(new Variant('F', new int[] { 4, 7, 12, 22, 3, 28, 19, 14, 10, 27, 6, 26 }, new int[] { 13, 20, 25, 16, 24, 8, 21, 1, 18, 9, 0, 2 }));
            list.Add(new Variant('G', new int[] { 2, 10, 25, 1, 6, 18, 7, 20, 4, 24, 22, 27 }, new int[] { 16, 3, 9, 21, 8, 12, 0, 26, 28, 13, 19, 14 }));
            list.Add(new Variant('H', new int[] { 20, 9, 1, 13, 19, 14, 28, 22, 3, 6, 26, 16 }, new int[] { 24, 4, 25, 27, 12, 8, 21, 18, 7, 10, 2, 0 }));
            list.Add(new Variant('J', new int[] { 14, 28, 7, 19, 8, 10, 1, 25, 6, 4, 20, 27 }, new int[] { 22, 3, 26, 9, 21, 18, 13, 0, 12, 24, 2, 16 }));
            list.Add(new Variant('K', new int[] { 18, 25, 28, 9, 21, 24, 12, 19, 27, 10, 1, 14 }, new int[] { 3, 22, 16, 8, 2, 7, 13, 26, 6, 20, 4, 0 }));
            list.Add(new Variant('L', new int[] { 28, 12, 20, 25, 4, 19, 14, 6, 3, 9, 24, 13 }, new int[] { 16, 0, 10, 21, 1, 8, 2, 22, 26, 7, 18, 27 }));
            list.Add(new Variant('M', new int[] { 27, 10, 6, 2, 26, 14, 8, 1, 21, 19, 3, 18 }, new int[] { 20, 24, 22, 7, 28, 13, 9, 25, 0, 4, 12, 16 }));
            list.Add(new Variant('N', new int[] { 22, 6, 3, 27, 19, 21, 16, 18, 7, 2, 9, 13 }, new int[] { 25, 10, 24, 12, 0, 14, 4, 1, 8, 26, 20, 28 }));
            list.Add(new Variant('P', new int[] { 14, 10, 6, 16, 20, 12, 19, 8, 2, 7, 24, 4 }, new int[] { 13, 27, 9, 18, 22, 1, 21, 28, 3, 26, 0, 25 }));
            list.Add(new Variant('Q', new int[] { 12, 25, 4, 19, 22, 18, 9, 6, 13, 27, 20, 7 }, new int[] { 3, 24, 26, 21, 8, 14, 2, 16, 28, 1, 10, 0 }));
            list.Add(new Variant('R', new int[] { 9, 12, 16, 2, 19, 7, 14, 1, 13, 4, 28, 3 }, new int[] { 25, 10, 22, 24, 21, 0, 8, 20, 18, 26, 6, 27 }));
            list.Add(new Variant('S', new int[] { 3, 12, 10, 27, 18, 14, 0, 19, 4, 20, 6, 22 }, new int[] { 28, 16, 13, 1, 9, 25, 2, 8, 26, 21, 24, 7 }));
            list.Add(new Variant('T', new int[] { 4, 21, 6, 2, 18, 27, 0, 24, 10, 8, 12, 3 }, new int[] { 9, 25, 19, 26, 20, 16, 14, 7, 22, 13, 28, 1 }));
            list.Add(new Variant('U', new int[] { 24, 22, 25, 3, 6, 13, 27, 0, 14, 19, 1, 4 }, new int[] { 9, 26, 16, 12, 2, 10, 7, 20, 8, 21, 28, 18 }));
            list.Add(new Variant('V', new int[] { 18, 16, 21, 24, 4, 1, 9, 2, 13, 20, 14, 27 }, new int[] { 19, 3, 6, 8, 12, 25, 7, 26, 22, 0, 10, 28 }));
        }

        public void SetSerial(string snr)
        {
            sn = snr;
        }
        public void SetCustomerNr(int cnr)
        {
            customerNr = cnr;
        }

        /// <summary>
        /// Decodes sn and sets every *_OK flag, the derived fields and result. Any exception, such
        /// as a short serial, a non-digit length prefix or an unknown label, leaves result as
        /// Broken.
        /// </summary>
        internal void SerialCheck()
        {
            InitVariantList();

            int cNumber;
            DateTime mTime;
            DateTime pDate;
            long tSum;
            int dTime;
            string cDate;
            string mDate;
            string tage;
            string cm;
            string s;
            long md;
            string pr_text = "";
            long pr;
            string mea;

            string crm = "";

            try
            {
                // The character at index 15 selects the layout; if no variant has this label, both
                // groups stay empty and the parsing below throws.
                char searchlabel = sn.Substring(15, 1)[0];

                foreach (Variant V in list)
                {
                    if (V.varLabel == searchlabel)
                    {
                        // Characters are appended in list order, not serial order, so the list
                        // order defines the digit order passed to FromBase.
                        foreach (int a in V.L_AD)
                        {
                            crm += sn.Substring(a, 1);
                        }
                        foreach (int a in V.L_PR)
                        {
                            pr_text += sn.Substring(a, 1);
                        }
                    }
                }

                // Each 12-character group becomes a base-34 number, and its decimal digits carry
                // length-prefixed fields.
                md = FromBase(34, crm);
                pr = FromBase(34, pr_text);
                crm = md.ToString();
                mea = pr.ToString();

                // crm holds three fields, each led by a one-digit length. E.g.
                // "2"+"45"+"3"+"123"+"5"+"45000" gives cDate "45", tage "123" and mDate "45000";
                // the offsets tLen+1, tLen+cLen+2 and tLen+cLen+3 step over each prefix digit.
                int tLen = Convert.ToInt16(crm.Substring(0, 1));
                cDate = crm.Substring(1, tLen);
                int cLen = Convert.ToInt16(crm.Substring(tLen + 1, 1));
                tage = crm.Substring(tLen + 2, cLen);
                int dLen = Convert.ToInt16(crm.Substring(tLen + cLen + 2, 1));
                mDate = crm.Substring(tLen + cLen + 3, dLen);

                //  length of the customernumber (char)
                //  position 2 bis cnlen ist die Kundennummer
                int cnlen = (mea[0]) - 48;
                // A leading digit gives the width of the count cn, bi is the next cn digits, and
                // cm is the last digit. E.g. "2"+"12"+twelve digits+"7" gives cn 12 and cm "7".
                // The start of bi uses the digit count of cn, which equals cnlen unless the field
                // has leading zeros.
                var cn = Convert.ToInt32(mea.Substring(1, cnlen));
                var bi = mea.Substring(cn.ToString().Length + 1,cn);
                cm = mea.Substring(mea.Length - 1);

                // The customer number digits are reversed: tage "123" becomes s "321", so cNumber
                // is 321.
                s = "";
                foreach (var ch in tage)
                    s = s.Insert(0, ch.ToString());

                // Both date fields are OLE Automation day counts. The expiry date is the start
                // date plus one year and 14 days, and it must equal the embedded cDate exactly.
                pDate = DateTime.FromOADate(Convert.ToDouble(mDate));
                mTime = DateTime.FromOADate(Convert.ToDouble(cDate));
                DateTime eDate = pDate.AddYears(1);
                eDate = eDate.AddDays(14);
                dTime = Convert.ToInt32(cm);
                tSum = Convert.ToInt64(bi);
                cNumber = Convert.ToInt32(s);
                // The version used in the checksum and the version test comes from the running
                // assembly's major version. cm must equal it for appVersion_OK.
                dTime = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
                expiryDate = eDate;
                startDate = pDate.ToOADate();
                startDate_OK = pDate <= DateAndTime.Today ? true : false;
                expiryDate_OK = eDate == mTime ? true : false;
                customerNr = cNumber;
                customerNr_OK = cNumber == customerNr;
                checksum = tSum;
                // The cast truncates only mTime's OA value to whole days; the product with pDate's
                // fractional OA value, times cNumber, plus the version is compared as a double
                // against tSum.
                checksum_OK = ((long)mTime.ToOADate() * pDate.ToOADate() * cNumber + dTime) == tSum;
                appVersion = dTime;
                appVersion_OK = dTime == Convert.ToInt32(cm);
                // Each later check overwrites result when it fails, so the last failing check
                // wins. An expiry on or before today gives TIMEOUT, which takes priority over
                // RANGE, which takes priority over CHECKSUM (a version mismatch).
                result = ResultValue.OK;
                result = appVersion_OK ? result : ResultValue.CHECKSUM;
                result = checksum_OK ? result : ResultValue.RANGE;
                result = startDate_OK ? result : ResultValue.RANGE;
                result = expiryDate_OK ? result : ResultValue.RANGE;
                result = customerNr_OK ? result : ResultValue.RANGE;
                result = expiryDate > DateAndTime.Today.Date ? result : ResultValue.TIMEOUT;
            }
            catch (Exception)
            {
                result = ResultValue.Broken;
            }
        }

        /// <summary>
        /// Converts a base-34 string where 0-9 map to 0-9, A-H to 10-17, J-N to 18-22 and codes
        /// from P upward to code minus 57 (P=23 ... Z=33). E.g. "1A" gives 1*34+10 = 44.
        /// </summary>
        public long FromBase(int baseSize, string value)
        {
            long sum = 0;
            var valArr = new List<int>();
            foreach (var ch in value)
            {
                // I, O, lowercase-free punctuation below 'P' other than digits and the listed
                // letters add nothing to valArr. That leaves charArr shorter than value, and the
                // indexing below then throws.
                var x = Strings.Asc(ch);
                if (x >= 48 & x <= 57)
                {
                    valArr.Add(x - 48);
                }
                else if (x >= 65 & x <= 72)
                {
                    valArr.Add(x - 55);
                }
                else if (x >= 74 & x <= 78)
                {
                    valArr.Add(x - 56);
                }
                else if (x >= 80)
                {
                    valArr.Add(x - 57);
                }
            }

            int[] charArr = valArr.ToArray();
            int k = value.Length - 1;
            int j = 0;
            while (k > -1)
            {
                // Digits are weighted most significant first: the j-th accepted digit is
                // multiplied by baseSize to the power (length-1-j).
                sum = sum + charArr[j] * (k > 0 ? Convert.ToInt64(Math.Pow(baseSize, k)) : 1);
                k -= 1;
                j += 1;
            }

            return sum;
        }

        internal string FN
        {
            get
            {
                // License file path inside the application's ini directory, shared by SML_Check
                // and SaveFile.
                return G.IniDir + "\\License2.sml";
            }
        }

        /// <summary>
        /// Loads the encrypted license file into the public fields. It sets result to SML_OK only
        /// when the file opens, decrypts and splits into exactly eight parseable fields; every
        /// other outcome gives SML_decrypt_fail.
        /// </summary>
        internal void SML_Check()
        {
            myRijndael.Key = Key;
            myRijndael.IV = Vektor;

            byte[] Fbytes = null;
            string[] res;
            try
            {
                using (BinaryReader binReader = new BinaryReader(File.Open(FN, FileMode.Open, FileAccess.Read)))
                {
                    byte[] flag = new byte[4];
                    // Only a non-empty file is read into Fbytes. An empty file leaves it null, so
                    // DecryptString throws and the catch below reports a decrypt failure.
                    if (binReader.Read(flag, 0, 3) != 0)
                    {
                        binReader.BaseStream.Seek(0L, SeekOrigin.Begin);
                        Fbytes = binReader.ReadBytes((int)binReader.BaseStream.Length);
                    }
                }
            }
            catch (Exception)
            {
                result = ResultValue.SML_decrypt_fail;
                return;
            }
            try
            {
                // A wrong key or damaged bytes throw during decryption and are reported the same
                // way as a missing file.
                res = (DecryptString(Fbytes, Key, Vektor)).Split('|');
            }
            catch (Exception)
            {
                result = ResultValue.SML_decrypt_fail;
                return;
            }
            try
            {
                // The fields are in SaveFile's order: serial, start, install, boot, customer,
                // version, checksum, first-start flag. A '|' inside the serial changes the count
                // and fails this check. The numbers are parsed with the current culture, matching
                // the ToString calls that wrote them.
                if (res.Length == 8)
                {
                    sn = res[0];
                    startDate = Convert.ToDouble(res[1]);
                    instDate = Convert.ToDouble(res[2]);
                    bootDate = Convert.ToDouble(res[3]);
                    customerNr = Convert.ToInt32(res[4]);
                    appVersion = Convert.ToInt32(res[5]);
                    checksum = Convert.ToInt64(res[6]);
                    firstStart = Convert.ToBoolean(res[7]);
                    result = ResultValue.SML_OK;
                }
                else
                {
                    result = ResultValue.SML_decrypt_fail;
                }
            }
            catch 
            {
                result = ResultValue.SML_decrypt_fail;
            }
        }


        /// <summary>
        /// Loads the file and then validates the loaded serial. If the load fails, result keeps the
        /// SML code; otherwise SerialCheck replaces it.
        /// </summary>
        internal void CheckFile()
        {
            SML_Check();
            if (result != ResultValue.SML_OK)
            {
                return;
            }

            string lastBootUpTime = string.Empty;
            try
            {
                // WMI LastBootUpTime is a CIM datetime string that begins with yyyyMMdd, so the
                // first eight characters give the boot day.
                ManagementObjectSearcher lastBoot = new ManagementObjectSearcher(new SelectQuery("Win32_operatingsystem"));

                foreach (ManagementObject l in lastBoot.Get())
                {
                    lastBootUpTime = l["LastBootUpTime"].ToString();
                }

                string rawDatum = lastBootUpTime.Substring(0, 8);
                string jj = rawDatum.Substring(0, 4);
                string mm = rawDatum.Substring(4, 2);
                string dd = rawDatum.Substring(6);
                BootDate = new DateTime(Convert.ToInt32(jj), Convert.ToInt32(mm), Convert.ToInt32(dd));
            }
            catch (Exception)
            {
                // If the WMI query or the parse fails, the current date and time, including time
                // of day, stand in for the boot date.
                BootDate = DateAndTime.Now;
            }

            SerialCheck();
        }

        /// <summary>
        /// Writes the current fields to the license file in the order SML_Check expects. Install
        /// and boot dates are both reset to the boot date found here.
        /// </summary>
        public void SaveFile()
        {

            string lastBootUpTime = string.Empty;
            try
            {
                ManagementObjectSearcher lastBoot = new ManagementObjectSearcher(new SelectQuery("Win32_operatingsystem"));

                foreach (ManagementObject l in lastBoot.Get())
                {
                    lastBootUpTime = l["LastBootUpTime"].ToString();
                }

                string rawDatum = lastBootUpTime.Substring(0, 8);
                string jj = rawDatum.Substring(0, 4);
                string mm = rawDatum.Substring(4, 2);
                string dd = rawDatum.Substring(6);
                BootDate = new DateTime(Convert.ToInt32(jj), Convert.ToInt32(mm), Convert.ToInt32(dd));
            }
            catch (Exception)
            {
                BootDate = DateAndTime.Now;
            }


            myRijndael.Key = Key;
            myRijndael.IV = Vektor;

            instDate = BootDate.ToOADate();
            bootDate = BootDate.ToOADate();
            // The pipe-joined record always contains seven separators, so EncryptString never
            // receives an empty string; numbers use current-culture formatting.
            string toFile = sn + "|" + startDate.ToString() + "|" + instDate.ToString() + "|" + bootDate.ToString() + "|" + customerNr.ToString() + "|" + appVersion.ToString() + "|" + checksum.ToString() + "|" + firstStart.ToString();
            // Encryption runs outside the try below, so its exceptions reach the caller instead of
            // the log.
            var data = EncryptString(toFile, myRijndael.Key, myRijndael.IV);
            try
            {
                // FileMode.Create truncates an existing file, so the old license content is
                // replaced, not appended to.
                BinaryWriter binWriter = new BinaryWriter(File.Open(FN, FileMode.Create, FileAccess.Write));
                binWriter.BaseStream.Seek(0L, SeekOrigin.Begin);
                foreach (byte b in data)
                {
                    binWriter.Write(b);
                }

                binWriter.Close();
            }
            catch (Exception)
            {
                Logger.Msg("write error", Logger.LogLevel.NOSAVE);
            }
        }

        /// <summary>
        /// Startup gate on the shared instance G.XLN. After a decrypt failure it shows the
        /// confirmation dialog and ends the process unless the dialog returns OK.
        /// </summary>
        public static void Perform()
        {
            G.XLN.SML_Check();
            if (G.XLN.result == ResultValue.OK)
            {
                return;
            }
            else
            {
                if (G.XLN.result == ResultValue.SML_decrypt_fail)
                {
                    if (new ConfirmLicense().ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        // Exit code 0 is used even though the license was not accepted.
                        Environment.Exit(0);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Encrypts UTF-8 text with RijndaelManaged using its default CBC mode and PKCS7 padding,
        /// and returns the cipher bytes.
        /// </summary>
        internal byte[] EncryptString(string plainText, byte[] Key, byte[] IV)
        {
            // Check arguments.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (Key == null || Key.Length == 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length == 0)
                throw new ArgumentNullException("IV");

            RijndaelManaged rijAlg = null;
            MemoryStream memoryStream = null;
            // Create an RijndaelManaged object
            try
            {
                rijAlg = new RijndaelManaged()
                {
                    Key = Key,
                    IV = IV
                };

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                memoryStream = new MemoryStream();
                // Create the streams used for encryption.
                {
                    // Disposing the writer and the CryptoStream flushes the final padded block
                    // into memoryStream. ToArray is called afterwards, and it still works on the
                    // closed stream.
                    using (var csEncrypt = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))

                    {
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                    }
                }
            }
            finally
            {
                if (rijAlg != null)
                    rijAlg.Clear();
            }

            // Return the encrypted bytes from the memory stream.
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Reverses EncryptString with the same key and IV. Padding or key mismatches surface as
        /// exceptions thrown from ReadToEnd, which callers catch.
        /// </summary>
        internal string DecryptString(byte[] cipherText, byte[] Key, byte[] IV)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length == 0)
                throw new ArgumentNullException("cipherText");
            if (Key == null || Key.Length == 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length == 0)
                throw new ArgumentNullException("IV");

            // Declare the RijndaelManaged object
            // used to decrypt the data.
            RijndaelManaged rijAlg = null;

            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;

            try
            {
                // Create a RijndaelManaged object
                // with the specified key and IV.
                rijAlg = new RijndaelManaged()
                {
                    Key = Key,
                    IV = IV
                };

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    // The reader decodes the decrypted bytes, by default as UTF-8, to match the
                    // StreamWriter used for encryption.
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            finally
            {
                // Clear releases the algorithm's key material whether decryption succeeded or
                // threw.
                if (rijAlg != null)
                    // Clear the RijndaelManaged object.
                    rijAlg.Clear();
            }

            return plaintext;
        }
    }

    /// <summary>
    /// One serial layout: the label found at serial index 15 and two index lists into the serial.
    /// </summary>
    internal class Variant
    {
        public List<int> L_AD;
        public List<int> L_PR;
        public char varLabel;

        /// <summary>
        /// The arrays are copied into new lists, so later changes to the source arrays do not
        /// affect this entry.
        /// </summary>
        public Variant(char v, int[] l1, int[] l2)
        {
            L_AD = new List<int>(l1);
            L_PR = new List<int>(l2);
            varLabel = v;
        }
    }

}
