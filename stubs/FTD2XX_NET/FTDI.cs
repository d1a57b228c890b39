// Stand-in for FTDI's managed D2XX wrapper (FTD2XX_NET.dll) and the USB cable it drives.
// It stands for exactly one cable with a fixed serial number and an EEPROM user area that starts
// unpaid (no tokens, no valid expiry date). Only the members that DranoZa calls are here.
// What the program writes goes to the device stand-in at the cable's far end (see FarEnd.cs);
// what that device sends back is read with Read/GetRxBytesAvailable.
using System;
using System.Collections.Generic;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,
            FT_OTHER_ERROR = 17
        }

        /// <summary>Serial number of the one cable this stand-in models.</summary>
        public const string CableSerial = "FTDZ0001";

        const uint UserAreaSize = 64;

        // The cable's EEPROM user area outlives an open/close, like the real one; it starts blank.
        static readonly byte[] userArea = new byte[UserAreaSize];

        readonly Queue<byte> rx = new Queue<byte>();
        FarEnd device;

        public bool IsOpen { get; private set; }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = 1;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByIndex(uint index)
        {
            if (index != 0)
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            lock (rx) rx.Clear();
            device = FarEnd.Create();
            device?.Attach(Received);
            IsOpen = true;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            IsOpen = false;
            device?.Dispose();
            device = null;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetSerialNumber(out string serial)
        {
            serial = CableSerial;
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetBaudRate(uint baud)
        {
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            return baud == 0 ? FT_STATUS.FT_INVALID_BAUD_RATE : FT_STATUS.FT_OK;
        }

        public FT_STATUS Write(byte[] data, int count, ref uint written)
        {
            written = 0;
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            var chunk = new byte[count];
            Array.Copy(data, chunk, count);
            written = (uint)count;
            device?.Receive(chunk);
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint count)
        {
            lock (rx) count = (uint)rx.Count;
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS Read(byte[] buffer, uint count, ref uint read)
        {
            read = 0;
            if (!IsOpen) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            lock (rx)
                while (read < count && rx.Count > 0)
                    buffer[read++] = rx.Dequeue();
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Mask bit 1 drops what waits in the receive buffer; the transmit side (bit 2) is never
        /// buffered here.
        /// </summary>
        public FT_STATUS Purge(uint mask)
        {
            if ((mask & 1) != 0)
                lock (rx) rx.Clear();
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS EEUserAreaSize(ref uint size)
        {
            size = UserAreaSize;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS EEReadUserArea(byte[] buffer, ref uint read)
        {
            lock (userArea)
            {
                read = (uint)Math.Min(buffer.Length, userArea.Length);
                Array.Copy(userArea, buffer, read);
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS EEWriteUserArea(byte[] buffer)
        {
            if (buffer.Length > userArea.Length)
                return FT_STATUS.FT_INVALID_PARAMETER;
            lock (userArea) Array.Copy(buffer, userArea, buffer.Length);
            return FT_STATUS.FT_OK;
        }

        void Received(byte[] data)
        {
            lock (rx)
                foreach (var b in data) rx.Enqueue(b);
        }
    }
}
