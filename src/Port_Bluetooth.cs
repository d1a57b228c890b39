/*
 * A serial-port adapter for the Bluetooth driver. Open first asks the user to pick a COM port in a
 * selector dialog, then opens it at a fixed 9600 baud, 8N1, with 200 ms timeouts. Every chunk the
 * port receives goes to G.io.DispatchRx. Tx writes the whole buffer and returns its length, or 0
 * if the write throws.
 */
using System;
using System.IO.Ports;
using System.Windows;

namespace DranoZa
{
    public class Port_Bluetooth : Port_Basic
    {
        /// <summary>
        /// The same SerialPort is kept for every open, and Open returns early while it is open, so
        /// the selector dialog appears only when the port is closed.
        /// </summary>
        readonly SerialPort comport = new SerialPort();
        string port_name;

        public override void Deinitialize()
        {
            if (comport.IsOpen)
                comport.Close();
        }

        public override bool IsConfigurable() => true;
        
        string FindCOM()
        {
            Port_Selector comSelector = new Port_Selector();
            comSelector.ShowDialog();
            return comSelector.selected_port;
        }

        public override PortController.PortStatus Status => PortController.PortStatus.SL_OK;

        public override string DriverName => "BT 100/200";

        void Rx(object sender, SerialDataReceivedEventArgs args)
        {
            // At most 65 bytes are read per event. The array is then shrunk to the count actually
            // read, so DispatchRx sees only received bytes.
            byte[] packetBuf = new byte[65];
            int nrBytes = comport.Read(packetBuf, 0, packetBuf.Length);
            Array.Resize(ref packetBuf, nrBytes);
            G.io.DispatchRx(packetBuf);
        }

        public override int Tx(byte[] a)
        {
            try
            {
                comport.Write(a, 0, a.Length);
                return a.Length;
            } catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reports success only for 9600, the rate Open sets. The port itself is never
        /// reconfigured.
        /// </summary>
        public override bool SetSpeed(int brate) => brate == 9600;

        public override void Close() => comport.Close();

        public override bool Open()
        {
            if (comport.IsOpen) return true;

            port_name = FindCOM();
            // A cancelled or empty selection gives a null or empty name, so the method shows an
            // alert and fails without touching the port.
            if (string.IsNullOrEmpty(port_name))
            {
                AlertBox.Write("Bluetooth adapter not found!");
                return false;
            }
            comport.PortName = port_name;
            comport.DataBits = 8;
            comport.BaudRate = 9600;
            comport.Parity = Parity.None;
            comport.StopBits = StopBits.One;
            comport.ReadTimeout = 200;
            comport.WriteTimeout = 200;
            comport.Encoding = System.Text.Encoding.Default;
            
            try
            {
                comport.Open();
                // Bytes that arrived before the handler is attached are dropped.
                comport.DiscardInBuffer();
                // Removing the handler before adding it keeps Rx subscribed once, even when the
                // same SerialPort is reopened.
                comport.DataReceived -= new SerialDataReceivedEventHandler(Rx);
                comport.DataReceived += new SerialDataReceivedEventHandler(Rx);
            }
            catch (Exception ex)
            {
                AlertBox.Write("Cannot open serial port " + comport.PortName + ": " + ex.Message);
                return false;
            }
            return true;
        }
    }
}
