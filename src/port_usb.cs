/*
 * Drives the USB cable through the FTDI D2XX wrapper and keeps the licence data in line with the
 * cable's EEPROM user area. Open takes the first device and starts a background thread that polls
 * for received bytes every 5 ms and hands them to G.io.DispatchRx. It then pushes tokens, serial
 * and dates to G.XLN. Token and golden-token changes read the whole user area, patch a few bytes
 * and write it back, then push the new state again only if the write succeeded. Close stops the
 * thread before closing the device.
 */
using System;
using System.Threading;
using FTD2XX_NET;

namespace DranoZa
{
    /// <summary>
    /// The USB cable (FTDI). Its EEPROM user area holds the cable's tokens and dates: bytes 0-1
    /// tokens (Int16), 2 day, 3 month, 4-5 year of the cable's expiry, 7 token state (2 = golden
    /// token), 8 day, 9 month, 10-11 year of the golden token's expiry.
    /// </summary>
    public class Port_Usb : Port_Basic
    {
        const byte GOLDEN_TOKEN = 2;
        /// <summary>
        /// D2XX purge mask bit for the transmit buffer; 1 would purge the receive side.
        /// </summary>
        const uint FT_PURGE_TX = 2;

        readonly FTDI ftdi = new FTDI();
        Thread rxThread;
        /// <summary>
        /// Volatile so that RxLoop sees the false that Close writes from another thread.
        /// </summary>
        volatile bool running;

        public override string DriverName => "USB";

        public override PortController.PortStatus Status
        {
            get
            {
                uint count = 0;
                return ftdi.GetNumberOfDevices(ref count) == FTDI.FT_STATUS.FT_OK && count > 0
                    ? PortController.PortStatus.SL_OK : PortController.PortStatus.SL_NOT_FOUND;
            }
        }

        public override string ActiveAdapterName() => L10n.L("Adapter") + " USB";

        public override bool Open()
        {
            // A second Open reports success without opening again or starting a second thread.
            if (ftdi.IsOpen)
                return true;
            if (ftdi.OpenByIndex(0) != FTDI.FT_STATUS.FT_OK)
                return false;
            running = true;
            rxThread = new Thread(RxLoop) { IsBackground = true, Name = "USB rx" };
            rxThread.Start();
            UpdateCableInfo();
            return true;
        }

        public override void Close()
        {
            running = false;
            // With running false, the loop exits after its current read or 5 ms sleep. Join waits
            // at most 500 ms before the device is closed.
            rxThread?.Join(500);
            rxThread = null;
            ftdi.Close();
        }

        public override void Deinitialize() => Close();

        public override bool SetSpeed(int brate) => ftdi.SetBaudRate((uint)brate) == FTDI.FT_STATUS.FT_OK;

        public override int Tx(byte[] a)
        {
            uint written = 0;
            return ftdi.Write(a, a.Length, ref written) == FTDI.FT_STATUS.FT_OK ? (int)written : 0;
        }

        public override void FlushTx() => ftdi.Purge(FT_PURGE_TX);

        void RxLoop()
        {
            while (running)
            {
                uint avail = 0;
                if (ftdi.GetRxBytesAvailable(ref avail) != FTDI.FT_STATUS.FT_OK || avail == 0)
                {
                    Thread.Sleep(5);
                    continue;
                }
                byte[] buf = new byte[avail];
                uint read = 0;
                ftdi.Read(buf, avail, ref read);
                // Trims the buffer to the bytes actually read: 10 available but 7 read gives a
                // 7-byte array.
                Array.Resize(ref buf, (int)read);
                if (read > 0)
                    G.io.DispatchRx(buf);
            }
        }

        byte[] ReadUserArea()
        {
            uint size = 0, read = 0;
            ftdi.EEUserAreaSize(ref size);
            byte[] ua = new byte[size];
            ftdi.EEReadUserArea(ua, ref read);
            return ua;
        }

        /// <summary>
        /// A blank user area has day, month and year 0, which DateTime rejects, so it reads as
        /// DateTime.MinValue.
        /// </summary>
        static DateTime ReadDate(byte[] ua, int at)
        {
            try
            {
                return new DateTime(BitConverter.ToInt16(ua, at + 2), ua[at + 1], ua[at]);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }

        static void WriteDate(byte[] ua, int at, DateTime d)
        {
            ua[at] = (byte)d.Day;
            ua[at + 1] = (byte)d.Month;
            Array.Copy(BitConverter.GetBytes((short)d.Year), 0, ua, at + 2, 2);
        }

        /// <summary>Hands the cable's tokens, serial number and dates to the licence data.</summary>
        void UpdateCableInfo()
        {
            byte[] ua = ReadUserArea();
            DateTime golden = ReadDate(ua, 8);
            ftdi.GetSerialNumber(out string serial);
            // Active only with state byte 2 and a future expiry. A blank area, whose date reads as
            // MinValue, never counts.
            G.XLN.goldenTokenActive = ua[7] == GOLDEN_TOKEN && golden > DateTime.Now;
            // Passes the time left, which is negative once the expiry has passed.
            G.XLN.updateExpiryDate(ReadDate(ua, 2) - DateTime.Now);
            G.XLN.updateTokens(BitConverter.ToInt16(ua, 0), serial, golden);
        }

        public override void GetKabelInfo(ref int Token, ref DateTime KabelAblaufDatum, ref DateTime GoldenTokenAblaufdatum)
        {
            byte[] ua = ReadUserArea();
            Token = BitConverter.ToInt16(ua, 0);
            KabelAblaufDatum = ReadDate(ua, 2);
            GoldenTokenAblaufdatum = ReadDate(ua, 8);
        }

        public override bool SubtractKableTokens(int kosten) => AddKableTokens(-kosten);

        /// <summary>A negative amount takes tokens off; the cable never goes below zero.</summary>
        public override bool AddKableTokens(int Aufladung)
        {
            byte[] ua = ReadUserArea();
            // Summed as an int so overflow shows before the cast: 32767 plus 1 gives 32768, which
            // is refused, and nothing is written. A result below zero is refused the same way.
            int tokens = BitConverter.ToInt16(ua, 0) + Aufladung;
            if (tokens < 0 || tokens > short.MaxValue)
                return false;
            Array.Copy(BitConverter.GetBytes((short)tokens), ua, 2);
            if (ftdi.EEWriteUserArea(ua) != FTDI.FT_STATUS.FT_OK)
                return false;
            UpdateCableInfo();
            return true;
        }

        /// <summary>
        /// A golden token runs from now for the given months and extends the cable's expiry by
        /// the same months.
        /// </summary>
        public override bool AddGoldenToken(byte Months)
        {
            byte[] ua = ReadUserArea();
            DateTime expiry = ReadDate(ua, 2);
            if (expiry == DateTime.MinValue)
                expiry = new DateTime(2001, 1, 1);
            // The cable's expiry extends from its old value, while the golden expiry below starts
            // from now and replaces any earlier one. For example, 3 months added to an expiry
            // already passed still count from that past date.
            WriteDate(ua, 2, expiry.AddMonths(Months));
            WriteDate(ua, 8, DateTime.Now.AddMonths(Months));
            ua[7] = GOLDEN_TOKEN;
            if (ftdi.EEWriteUserArea(ua) != FTDI.FT_STATUS.FT_OK)
                return false;
            UpdateCableInfo();
            return true;
        }
    }
}
