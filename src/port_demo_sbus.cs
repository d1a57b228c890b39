/*
 * Simulates an SBus device. A lone 'x' byte is answered with "b". Any other input is taken as a
 * frame whose first and last bytes are dropped before it is parsed as a SlinkPacket. Handshake,
 * CONF_COMM and TYPE_CONF requests get fixed replies, framed by SayPacket and returned through
 * G.io.DispatchRx. An unmatched command or operation is logged and Tx returns 0.
 */
using static DranoZa.Misc;
using static DranoZa.Sl2;

using Microsoft.VisualBasic;

namespace DranoZa
{
    public class Port_Demo_Sbus : Port_Basic
    {
        public override string DriverName => "Demo Sbus";

        void Say(byte[] b)
        {
            Misc.InvokeAction1<byte[]>(G.io.DispatchRx, b, false);
        }

        void SayPacket(byte[] b)
        {
            // Frame layout: a length byte, the payload, then a checksum in the last slot computed
            // over the b.Length + 1 bytes before it. A 3-byte payload gives a 5-byte frame: length
            // 3 at index 0, payload at 1 to 3, checksum at index 4.
            byte[] pkt = new byte[b.Length + 2];
            pkt[0] = (byte) b.Length;
            Ba2ba(b, 0, pkt, 1, b.Length);
            pkt[Information.UBound(pkt, 1)] = Checksum.Lrc(pkt, b.Length + 1);
            Say(pkt);
        }

        public override int Tx(byte[] a)
        {
            if (a.Length == 1 && a[0] == 'x')
            {
                Say(Str2ba("b"));
                return 1;
            }

            // Anything shorter than two bytes cannot hold a payload between length and checksum,
            // so it is rejected.
            if (a.Length < 2)
            {
                Logger.Msg("invalid packet " + Misc.Hexdump(a), Logger.LogLevel.NOSAVE);
                return 0;
            }

            Logger.Msg(Misc.Hexdump(a), Logger.LogLevel.NOSAVE);

            // Keeps the bytes from index 1 through the second-to-last, dropping the leading length
            // byte and the trailing checksum.
            SlinkPacket pkt = new SlinkPacket(Ba2ba(a, 1, a.Length - 2));
            SlinkPacket replyPkt = null;

            switch (pkt.Cmd)
            {
                case (int) Sl.CMD.MLINK_HANDSHAKE:
                    replyPkt = new SlinkPacket(
                        (byte) Sl2.NODE.BROADCAST, 
                        (byte) Sl.CMD.MLINK_HANDSHAKE,
                        BaConcat(Le16mkba(1), Le16mkba(1), Le16mkba(1), Le16mkba(4660), Le32mkba(20171010)), null, null);
                    break;

                case (int) Sl.CMD.MLINK_CONF_COMM:
                    // A CONF_COMM request with no data gets its own fixed reply. Otherwise the
                    // first two data bytes, read little-endian, select operation 0 or CONFSTR.
                    if (pkt.Length == 0)
                    {
                        replyPkt = new SlinkPacket(
                            (byte) Sl2.NODE.BROADCAST, 
                            (byte) Sl.CMD.MLINK_CONF_COMM, BaConcat(Le16mkba(4112), Le16mkba(0)), null, null);
                        break;
                    }

                    Sl.SLDATA op;
                    op = (Sl.SLDATA) Ba2le16(pkt.Data, 0);
                    switch ((int) op)
                    {
                        case 0:
                            replyPkt = new SlinkPacket((byte) Sl2.NODE.BROADCAST, 
                                (byte) Sl.CMD.MLINK_CONF_COMM, BaConcat(Le16mkba(71), Le16mkba(512)), null, null);
                            break;

                        case (int) Sl.SLDATA.CONFSTR:
                            replyPkt = new SlinkPacket((byte) Sl2.NODE.BROADCAST, 
                                (byte) Sl.CMD.MLINK_CONF_COMM, Le16mkba(65296), null, null);
                            break;
                    }
                    break;

                case (int) Sl.CMD.MLINK_TYPE_CONF:
                    // For TYPE_CONF, operation 0 gets a single 0xff byte, and CONFSTR gets a
                    // space-separated list of demo names.
                    op = (Sl.SLDATA) Ba2le16(pkt.Data, 0);
                    switch ((int) op)
                    {
                        case 0:
                            replyPkt = new SlinkPacket((byte) Sl2.NODE.BROADCAST, 
                                (byte) Sl.CMD.MLINK_TYPE_CONF, new byte[]{ 0xff }, null, null);
                            break;

                        case (int) Sl.SLDATA.CONFSTR:
                            replyPkt = new SlinkPacket((byte) Sl2.NODE.BROADCAST, 
                                (byte) Sl.CMD.MLINK_TYPE_CONF, Str2ba("demo1 demo2 demo3 demo4 demo5 demo6 demo7 demo8 demo9 demo10 demo11 demo12 demo13 demo14 demo15 demo16"), null, null);
                            break;
                    }
                    break;
            }

            // replyPkt stays null for any command or operation not matched above.
            if (replyPkt == null)
            {
                Logger.Msg("uncatched " + Misc.Hexdump(a), Logger.LogLevel.NOSAVE);
                return 0;
            }

            SayPacket(replyPkt.Raw);
           
            // The return value is the reply's length, not the length of the input that was sent.
            return replyPkt.Raw.Length;
        }
    }
}
