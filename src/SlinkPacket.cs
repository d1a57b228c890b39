namespace DranoZa
{
    public class SlinkPacket
    {
        // if there is less bytes in the raw packet it won't be
        // possible to extract command AND adress from it
        private const int MINIMAL_PACKET_LENGTH = 2;

        // an async packet response can be added as a callback
        // the returned packet will be either the response or
        // a special timeout packet
        public delegate void sl2callback(SlinkPacket pkt);
        public sl2callback callback = null;

        // After the response has been received this field contains
        // the request packet that originated the response.
        public SlinkPacket rqPacket = null;

        /// <summary>
        /// The command is cut to its low byte; arg is cloned, so later changes by the caller do not
        /// affect the packet.
        /// </summary>
        public SlinkPacket(byte addr, int cmd, byte[] arg = null, sl2callback cback = null, object assoc = null)
        {
            _dst_addr = addr;
            _cmd      = (byte)cmd;
            _assoc    = assoc;
            if(arg != null)
                Data  = (byte[])arg.Clone();
            else
                Data  = null;
            callback  = cback;
        }

        public SlinkPacket(byte[] raw)
        {
            // A body too short for address and command becomes a marker packet with addr and cmd
            // 0xfe and empty data.
            if(raw.Length < MINIMAL_PACKET_LENGTH)
            {
                // invalid packet
                _dst_addr = 0xfe;
                _cmd      = 0xfe;
                Data      = new byte[] { };
                return;
            }
            _dst_addr = raw[0];
            _cmd      = raw[1];

            Data = new byte[raw.Length - MINIMAL_PACKET_LENGTH];
            Misc.Ba2ba(raw, 2, Data, 0, Data.Length);
        }

        public byte[] Data { get; }
        /// <summary>
        /// Built fresh on every read as [addr][cmd][data...], with no length byte or checksum.
        /// </summary>
        public byte[] Raw
        {
            get
            {
                //   adrr  cmd
                int datalength = 0;
                if(Data != null) datalength = Data.Length;
                //           packet itself + Data
                var raw = new byte[MINIMAL_PACKET_LENGTH + datalength];
                raw[0]  = _dst_addr;
                raw[1]  = (byte)Cmd;
                if(Data != null)
                    Misc.Ba2ba(Data, 0, raw, MINIMAL_PACKET_LENGTH, Data.Length);
                return raw;
            }
        }

        private readonly byte _cmd;
        private readonly byte _dst_addr;

        // Store SL2 device adress here.
        public int Addr => _dst_addr;

        // Store SL2 command here.
        public int Cmd => _cmd;

        // Store associated object here.
        internal object _assoc;
        /// <summary>
        /// Set by Sl2 on a reply from the request's Assoc, so the callback sees the requester's
        /// object.
        /// </summary>
        public object Assoc => _assoc;

        public int Length
        {
            get
            {
                if(Data != null) return Data.Length;
                else return 0;
            }
        }

        /// <summary>
        /// Number of resends after the first send; Sl2 reads it when the packet leaves the queue.
        /// </summary>
        protected internal byte max_retries = 3;

        // Check the SL2 command.
        // Log error if unmatched; with fl_error_ack an error/timeout reply (0x7e) is expected and
        // not logged.
        public bool CheckCmd(Sl.SLCMD c, bool fl_verbose = true, bool fl_error_ack = false)
        {
            // Cmd is 0x7e for timeout and give-up packets, so a callback expecting another command
            // sees a mismatch here.
            if(Cmd != (int)c)
            {
                if(fl_verbose && !(fl_error_ack && Cmd == (int)Sl.SLCMD.IOERROR))
                    Logger.Msg("invalid packet command " + Misc.Hexdump(Raw) + " (" + c.ToString("X") + " expected)\r\n"
                               + "in response to: " +
                               ((rqPacket != null) ? Misc.Hexdump(rqPacket.Raw) : "no query"));
                return false;
            }
            return true;
        }
    }
}
