/*
 * Declares P/Invoke bindings into the FTD2XX.DLL library, with the numeric constants and the
 * struct their arguments need. Every imported function returns an int status that callers compare
 * with the FT_ status codes. A device is opened with FT_Open, which writes an int handle through
 * its ref argument. That handle is then passed to the read, write, configuration, status and
 * EEPROM calls until FT_Close releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace DranoZa
{
    /// <summary>
    /// SetLastError = true on each import means Marshal.GetLastWin32Error can be read right after a
    /// failed call. ExactSpelling stops the runtime from searching for A/W suffixed names.
    /// </summary>
    internal static class SafeNativeMethods
    {
        // Define some symbolic constants to allow us to use meaningful
        // names in function arguments

        public const int FT_OK = 0;
        /// <summary>
        /// Status codes returned by the imports; zero (FT_OK) is success and any listed nonzero
        /// value names the failure.
        /// </summary>
        public const int FT_INVALID_HANDLE = 1;
        public const int FT_DEVICE_NOT_FOUND = 2;
        public const int FT_DEVICE_NOT_OPENED = 3;
        public const int FT_IO_ERROR = 4;
        public const int FT_INSUFFICIENT_RESOURCES = 5;
        public const int FT_INVALID_PARAMETER = 6;
        public const int FT_INVALID_BAUD_RATE = 7;

        // FT_Purge constants

        public const int FT_PURGE_RX = 1;
        /// <summary>
        /// Purge masks are separate bits, so (uint)(FT_PURGE_RX | FT_PURGE_TX) = 3 clears both
        /// queues in one FT_Purge call; the cast is needed because these are int and FT_Purge takes
        /// uint.
        /// </summary>
        public const int FT_PURGE_TX = 2;

        // Flow Control Constants
        public const byte FT_FLOW_NONE = 0x0;
        /// <summary>
        /// FT_SetFlowControl takes an int, so these uint values must be cast when passed.
        /// </summary>
        public const uint FT_FLOW_RTS_CTS = 0x100;
        public const uint FT_FLOW_DTR_DSR = 0x200;
        public const uint FT_FLOW_XON_XOFF = 0x400;

        // Event Flags
        public const uint FT_EVENT_RXCHAR = 1;
        /// <summary>
        /// Event bits can be OR'd, e.g. FT_EVENT_RXCHAR | FT_EVENT_MODEM_STATUS = 3, to form the
        /// mask for FT_SetEventNotification or to test the events word from FT_GetStatus.
        /// </summary>
        public const uint FT_EVENT_MODEM_STATUS = 2;
        public const uint FT_EVENT_LINE_STATUS = 4;

        /// <summary>
        /// Flags are single high or low bits, so they can be OR'd into the dwFlags argument of the
        /// list and open calls without overlapping.
        /// </summary>
        public const uint FT_OPEN_BY_SERIAL_NUMBER = 0x00000001;
        public const uint FT_OPEN_BY_DESCRIPTION = 0x00000002;
        public const uint FT_LIST_BY_NUMBER_ONLY = 0x80000000;
        public const uint FT_LIST_BY_INDEX = 0x40000000;
        public const uint FT_LIST_ALL = 0x20000000;

        public const byte FT_BITS_8 = (byte)8;
        public const byte FT_BITS_7 = (byte)7;
        /// <summary>
        /// Stop-bit values are codes, not counts: one stop bit is 0 and two is 2.
        /// </summary>
        public const byte FT_STOP_BITS_1 = (byte)0;
        public const byte FT_STOP_BITS_2 = (byte)2;
        public const byte FT_PARITY_NONE = (byte)0;
        public const byte FT_PARITY_ODD = (byte)1;
        public const byte FT_PARITY_EVEN = (byte)2;
        public const byte FT_PARITY_MARK = (byte)3;
        /// <summary>
        /// Unlike the other parity codes this one is uint, so it must be cast to byte to pass as
        /// byParity.
        /// </summary>
        public const uint FT_PARITY_SPACE = (uint)4;

        /// <summary>
        /// On success the device handle is written into lngHandle; keep it for every later call.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_Open", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_Open(int intDeviceNumber, ref int lngHandle);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_Close", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_Close(int lngHandle);

        /// <summary>
        /// Byte arrays are passed as pointers to their first element, so the driver fills
        /// lpszBuffer in place. lngBytesReturned reports how many bytes arrived and can be fewer
        /// than lngBufferSize, so use it rather than the array length.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_Read", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_Read(int lngHandle, byte[] lpszBuffer, int lngBufferSize, ref int lngBytesReturned);

        /// <summary>
        /// lngBytesWritten reports how many of the lngBufferSize bytes were accepted.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_Write", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_Write(int lngHandle, byte[] lpszBuffer, int lngBufferSize, ref int lngBytesWritten);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetBaudRate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetBaudRate(int lngHandle, int lngBaudRate);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetDataCharacteristics", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetDataCharacteristics(int lngHandle, byte byWordLength, byte byStopBits, byte byParity);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetFlowControl", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetFlowControl(int lngHandle, int intFlowControl, byte byXonChar, byte byXoffChar);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_ResetDevice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_ResetDevice(int lngHandle);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetDtr", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetDtr(int lngHandle);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_ClrDtr", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_ClrDtr(int lngHandle);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetRts", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetRts(int lngHandle);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_ClrRts", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_ClrRts(int lngHandle);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_GetModemStatus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_GetModemStatus(int lngHandle, ref int lngModemStatus);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_Purge", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_Purge(int lngHandle, uint lngMask);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_GetStatus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_GetStatus(int lngHandle, ref int lngRxBytes, ref int lngTxBytes, ref int lngEventsDWord);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_GetQueueStatus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_GetQueueStatus(int lngHandle, ref int lngRxBytes);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_GetEventStatus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_GetEventStatus(int lngHandle, ref int lngEventsDWord);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetChars", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetChars(int lngHandle, byte byEventChar, byte byEventCharEnabled, byte byErrorChar, byte byErrorCharEnabled);

        /// <summary>
        /// These timeouts bound how long FT_Read and FT_Write block before returning with a partial
        /// count.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetTimeouts", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetTimeouts(int lngHandle, int lngReadTimeout, int lngWriteTimeout);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetBreakOn", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetBreakOn(int lngHandle);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetBreakOff", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetBreakOff(int lngHandle);

        /// <summary>
        /// A SafeHandle is marshalled as its underlying OS handle, so a wait handle's
        /// SafeWaitHandle can be passed here to be signalled for events in lngEventMask.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_SetEventNotification", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_SetEventNotification(int lngHandle, uint lngEventMask, System.Runtime.InteropServices.SafeHandle lngFunctionPointer);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_GetLibraryVersion", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_GetLibraryVersion(ref uint nrVersion);

        /// <summary>
        /// Takes arg1 by value, for use with flags that pass an index or other input in the first
        /// argument.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_ListDevices", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_ListDevices(int arg1, byte[] arg2, uint dwFlags);

        /// <summary>
        /// Binds the same native FT_ListDevices entry point under another name, but with arg1 by
        /// ref so the driver can write a count back, as with FT_LIST_BY_NUMBER_ONLY.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_ListDevices", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_GetNumDevices(ref int arg1, byte[] arg2, uint dwFlags);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_GetDeviceInfo", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int FT_GetDeviceInfo(long lngHandle, ref long lngFT_Type, ref int lngID, byte[] pucSerialNumber, byte[] pucDescription, ref byte pvDummy);

        /// <summary>
        /// The struct is passed by ref, so the driver reads it for programming and fills it on
        /// FT_EE_Read.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_EE_Program", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_EE_Program(int lngHandle, ref FT_PROGRAM_DATA lpData);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_EE_Read", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_EE_Read(int lngHandle, ref FT_PROGRAM_DATA lpData);

        /// <summary>
        /// Reports the user-area size in lpdwSize; size the buffers for FT_EE_UAWrite and
        /// FT_EE_UARead from this value.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_EE_UASize", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_EE_UASize(int lngHandle, ref int lpdwSize);

        [DllImport("FTD2XX.DLL", EntryPoint = "FT_EE_UAWrite", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_EE_UAWrite(int lngHandle, byte[] pucData, int dwDataLen);

        /// <summary>
        /// lpdwBytesRead gives the number of bytes actually copied into pucData.
        /// </summary>
        [DllImport("FTD2XX.DLL", EntryPoint = "FT_EE_UARead", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FT_EE_UARead(int lngHandle, byte[] pucData, int dwDataLen, ref int lpdwBytesRead);
        /// <summary>
        /// Marshalled with the default sequential layout, so field order and field types set the
        /// native memory layout that FT_EE_Program and FT_EE_Read see. Reordering or retyping a
        /// field changes that layout.
        /// </summary>
        public struct FT_PROGRAM_DATA
        {
            public int VendorId;
            public int ProductId;
            public long Manufacturer;
            public long ManufacturerId;
            public long Description;
            public long SerialNumber;
            public int MaxPower;
            public int PnP;
            public int SelfPowered;
            public int RemoteWakeup;
            /// <summary>
            /// bool fields marshal by default as 4-byte Win32 BOOL values, not single bytes.
            /// </summary>
            public bool Rev4;
            public bool IsoIn;
            public bool IsoOut;
            public bool PullDownEnable;
            public bool SerNumEnable;
            public bool USBVersionEnable;
            public int USBVersion;
        }
    }
}
