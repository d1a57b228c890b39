using System;
using System.Collections.Generic;

namespace DranoZa
{
    /// <summary>
    /// Owns the ports the program can use and the state of the device connection. Its events may
    /// fire off the UI thread.
    /// </summary>
    public class PortController
    {
        public enum ADAPTER_TYPE
        {
            UNIVERSAL,
            USB210
        }

        public enum DeviceMode
        {
            DISCONNECTED,
            DETECTING,
            CONNECTING,
            CONNECTED
        }

        public enum PortStatus
        {
            SL_OK,
            SL_NOT_FOUND
        }

        public static PortController Default { get; } = new PortController();

        public event EventHandler PortEvent;
        public event EventHandler DeviceEvent;

        public List<Port_Basic> available_ports { get; } = new List<Port_Basic>();

        public Port_Basic Port { get; private set; }

        public DeviceMode CurrentMode { get; private set; } = DeviceMode.DISCONNECTED;

        /// <summary>Lists the adapters, the USB cable first; the port combo shows them in this order.</summary>
        public void Initialize()
        {
            available_ports.Clear();
            available_ports.Add(new Port_Usb());
            available_ports.Add(new Port_Bluetooth());
            available_ports.Add(new Port_Demo());
            available_ports.Add(new Port_Demo_Sbus());
            available_ports.Add(new Port_Debug());
        }

        public void Deinitialize()
        {
            Port?.Deinitialize();
        }

        public void SwitchIndex(int i)
        {
            if (i < 0 || i >= available_ports.Count || available_ports[i] == Port)
                return;
            Port?.Deinitialize();
            Port = available_ports[i];
            Port.Initialize();
            PortEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only DISCONNECTED is accepted without a port that is ready.
        /// </summary>
        public bool ChangeDeviceMode(DeviceMode m)
        {
            if (m != DeviceMode.DISCONNECTED && (Port == null || Port.Status != PortStatus.SL_OK))
                return false;
            CurrentMode = m;
            DeviceEvent?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
