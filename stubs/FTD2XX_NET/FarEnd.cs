// Stand-in for the device at the far end of the USB cable. Which device answers is chosen by an
// environment variable when the cable is opened; with none set, nothing answers.
//   DRANOZA_TEXT_DEVICE  = readout file  -> TextDevice   (text-protocol actuator or SHEV panel)
//   DRANOZA_SBUS_DEVICE  = data file     -> SbusDevice   (SBus device or bus master with nodes)
//   DRANOZA_MSHEV_DEVICE = data file     -> MshevCentral (MSHEV central ZI100 with modules)
using System;

namespace FTD2XX_NET
{
    public abstract class FarEnd : IDisposable
    {
        Action<byte[]> sink;

        internal void Attach(Action<byte[]> received) => sink = received;

        /// <summary>Puts bytes on the wire towards the program.</summary>
        protected void Send(byte[] data) => sink?.Invoke(data);

        /// <summary>Takes bytes the program wrote to the cable.</summary>
        public abstract void Receive(byte[] data);

        public virtual void Dispose() { }

        internal static FarEnd Create()
        {
            string file;
            if (!string.IsNullOrEmpty(file = Environment.GetEnvironmentVariable("DRANOZA_TEXT_DEVICE")))
                return new TextDevice(file);
            if (!string.IsNullOrEmpty(file = Environment.GetEnvironmentVariable("DRANOZA_SBUS_DEVICE")))
                return new SbusDevice(file);
            if (!string.IsNullOrEmpty(file = Environment.GetEnvironmentVariable("DRANOZA_MSHEV_DEVICE")))
                return new MshevCentral(file);
            return null;
        }
    }
}
