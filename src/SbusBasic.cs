using System;
using System.Collections.Generic;

namespace DranoZa
{
    /// <summary>
    /// The SBus screen: the device or the bus behind the handshake, with its nodes.
    /// </summary>
    public class SbusBasic : RelocalizableUserControl
    {
        public Dictionary<byte, ProductSbus> working_nodes = new Dictionary<byte, ProductSbus>();
        public List<byte> scan_addresses = new List<byte>();
        public bool flPendingPrint;
        public event Action PrintConfigurationReady;
        public event Action<int, int> PrintConfigurationProgress;

        public void Connect(SlinkPacket pkt) => throw new NotImplementedException();
        public P_4_base get_node(byte addr) => throw new NotImplementedException();
        public P_4_base lookup_node(string name) => throw new NotImplementedException();
        public string addr_to_name(byte addr) => throw new NotImplementedException();
        public string vb_caption(byte addr, byte idx) => throw new NotImplementedException();
        public string decode_button_name(byte a, byte b, byte c) => throw new NotImplementedException();
        public string decode_button_and_command(byte a, byte b, byte c) => throw new NotImplementedException();
        public bool HasUniqueName(TProduct p) => throw new NotImplementedException();
        public bool is_unique_name(TProduct p, ushort idx) => throw new NotImplementedException();
        public void onNodeAdded(byte addr) => throw new NotImplementedException();
        public void onNodeRemoved(byte addr) => throw new NotImplementedException();
        public void RequestPrintConfig() => throw new NotImplementedException();
    }
}
