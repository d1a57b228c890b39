using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace DranoZa
{
    public sealed class Sl2 : IDevice
    {
        public const int SL2_HEADER_LENGTH = 1;

        private readonly object queueEmptyLock = new object();
        private readonly object rxLock = new object();
        /// <summary>
        /// Sized for a one-byte length field: 1 length byte + up to 255 body bytes + up to 2
        /// checksum bytes = 258, plus one spare byte.
        /// </summary>
        private readonly byte[] rxbody          = new byte[259];
        /// <summary>
        /// One-shot timer; restarted on every received fragment, so it only fires after a pause of
        /// GAP_MS with no new bytes.
        /// </summary>
        private readonly System.Timers.Timer gapTimer   = new System.Timers.Timer { Interval = GAP_MS,   AutoReset = false };
        /// <summary>
        /// One-shot timer armed on each send; RxPacket stops it, otherwise ReplyTimerElapsed
        /// triggers a resend.
        /// </summary>
        private readonly System.Timers.Timer replyTimer = new System.Timers.Timer { Interval = REPLY_MS, AutoReset = false };

        private readonly List<SlinkPacket> TxQueue     = new List<SlinkPacket>();
        private readonly object            currentPacketLock = new object();
        // Serialises reply handling between RxPacket and ReplyTimerElapsed.
        private readonly object            replyLock   = new object();

        // Wait until Tx queue is empty.
        public void WaitQueueEmpty()
        {
            try
            {
                lock(queueEmptyLock)
                {
                    if(TxQueue.Count == 0) return;
                    // Woken by the Pulse in PopTx when the queue is found empty; the Count check
                    // runs under the same lock so that pulse cannot be missed between check and
                    // wait.
                    Monitor.Wait(queueEmptyLock);
                }
            }
            catch(Exception) {}
        }

        public delegate void QueueEventHandler(int count);
        public event QueueEventHandler QueueEvent;

        // Call a command processing callback.
        // Processes pkt as a message to the currentPacket.
        // Resets 'currentPacket' to indicate that we're ready to send a new
        // packet.
        private void RunCb(SlinkPacket pkt)
        {
            SlinkPacket.sl2callback callback = null;
            // reset the current packet before calling the callback
            lock(currentPacketLock)
            {
                // Captured and cleared under the lock so that a new packet can be popped while the
                // callback runs outside the lock.
                callback       = currentPacket.callback;
                pkt._assoc     = currentPacket.Assoc;
                pkt.rqPacket   = currentPacket;
                currentPacket  = null;
            }

            if(callback != null)
            {
                try
                {
                    // Called outside currentPacketLock, so a callback that calls Send does not
                    // block on this lock.
                    Misc.InvokeAction1(new Action<SlinkPacket>(callback), pkt);
                }
                catch(Exception e)
                {
                    Logger.Msg("cb exception: " + e.Message);
                }
            }
            // Always runs after the callback, even if it threw, so the queue keeps draining.
            PopTx();
        }

        public enum CRC
        {
            UNDEF, _8_LRC, _16_CCIT
        }

        public enum NODE : byte
        {
            BROADCAST = 0xFF
        }
        private CRC crc_type;
        public byte crc_length;

        public Sl2(CRC method = CRC._8_LRC)
        {
            gapTimer.Elapsed   += new ElapsedEventHandler(GapTimerElapsed);
            replyTimer.Elapsed += new ElapsedEventHandler(ReplyTimerElapsed);
            // Must run after the timer handlers are hooked up; it sets crc_length, which every
            // frame build and parse depends on.
            Restart(method);
        }

        // Initiate sending out a SL2 packet in raw format.
        private void SendRaw(byte[] raw) => G.io.Send(raw);

        // last sent packet
        private SlinkPacket currentPacket = null;

        // how many times have we sent the current packet?
        private byte nr_retry     = 0;
        private byte max_retries  = 0;

        // last written data (for possible resend)
        private byte[] current_raw_data = null;

        // Send a (possibly resent) SL2 packet,
        // the last one written.
        private void SendLastData()
        {
            replyTimer.Start();
            SendRaw(current_raw_data);
        }

        // Pick a packet from the Tx queue and send it.
        // Must be called in a thread-safe context.
        private void PopTx()
        {
            lock(TxQueue)
            {
                if(TxQueue.Count == 0)
                {
                    QueueEvent?.Invoke(-1);
                    lock(queueEmptyLock)
                    {
                        Monitor.Pulse(queueEmptyLock);
                    }
                    return;
                }

                byte[] raw = null;

                // we can only send one packet at a time,
                // so let the pending one to be finished first
                lock(currentPacketLock)
                {
                    // A packet is still waiting for its reply; RunCb calls PopTx again once it is
                    // answered or given up.
                    if(currentPacket != null) return;

                    // take the first packet out of queue
                    lock(TxQueue)
                    {
                        currentPacket   = TxQueue[0];
                        TxQueue.RemoveAt(0);
                        QueueEvent?.Invoke(TxQueue.Count);
                    }

                    raw             = currentPacket.Raw;
                    max_retries     = currentPacket.max_retries;
                }

                // send the packet
                // form the SL2 frame
                current_raw_data      = new byte[1 + raw.Length + crc_length];
                // The length byte counts only addr + cmd + data, e.g. 2 + 3 data bytes gives 5;
                // the checksum is not counted.
                current_raw_data[0]   = (byte)raw.Length;
                Misc.Ba2ba(raw, current_raw_data, 1);

                switch(crc_type)
                {
                case CRC._8_LRC:
                    // The LRC covers every byte before it, including the length byte.
                    current_raw_data[current_raw_data.Length-1] = Checksum.Lrc(current_raw_data, current_raw_data.Length-1);
                    break;
                case CRC._16_CCIT:
                    // The CRC covers length and body and is stored little-endian in the last two
                    // bytes.
                    Misc.Ba2ba(Misc.Le16mkba(Checksum.Crc16ccit(current_raw_data,
                                (ushort)(current_raw_data.Length-2))),
                                current_raw_data, (current_raw_data.Length-2));
                    break;
                }
                // Reset before the first send, so each packet gets max_retries resends after its
                // first try.
                nr_retry        = 0;
                SendLastData();
            }
        }

        private const int MAX_TX_QUEUE  = 32;
        // Add a packet to the Tx queue and start sending it
        // if no other packet is on the fly.
        public bool Send(SlinkPacket pkt)
        {
            if(pkt == null)
            {
                Logger.Msg("ignoring a void packet");
                return false;
            }

            // Checked outside the lock, so concurrent senders may briefly push the queue past
            // MAX_TX_QUEUE.
            if(TxQueue.Count >= MAX_TX_QUEUE)
            {
                Logger.Msg("tx queue full, dropping the packet!");

                // invalid a packet
                pkt.callback?.Invoke(new SlinkPacket(0xff, (byte)Sl.SLCMD.IOERROR, new byte[]{0x66}, null, pkt.Assoc));

                return false;
            }
            lock(TxQueue)
            {
                TxQueue.Add(pkt);
                QueueEvent?.Invoke(TxQueue.Count);
            }
            PopTx();
            return true;
        }

        // Retry current command or cancel it if too many attempts.
        // Must be called in a thread-safe context.
        private void TryResend()
        {
            // With the default max_retries of 3, a packet goes out at most 4 times before the fake
            // reply.
            if(nr_retry < max_retries)
            {
                nr_retry++;

                // magic wait for some reason ...
                Thread.Sleep(0);

                // resend
                SendLastData();
            }
            else
            {
                // fake an invalid response packet
                RunCb(new SlinkPacket(255, (byte)Sl.SLCMD.IOERROR));
            }
        }

        // timeout in ms
        private const uint REPLY_MS = 300;

        // Reply timeout, resend the packet.
        private void ReplyTimerElapsed(object sender, EventArgs args)
        {
            Logger.Msg("reply timeout (" + REPLY_MS + " ms)");
            lock(replyLock)
            {
                // The timer was restarted by a newer send after this tick fired.
                if(replyTimer.Enabled) return;
                lock(currentPacketLock)
                {
                    if(currentPacket == null)
                    {
                        Logger.Msg("no currentpacket set, strange!");
                        return;
                    }
                }
                // Runs outside currentPacketLock but under replyLock, so a reply arriving at the
                // same moment waits for this resend.
                TryResend();
            }
        }
        // called when a packet has been received from L0
        public void RxPacket(ref byte[] arr, int len)
        {
            // arr holds a complete SL2 packet:
            // [length] [body] [crc]
            replyTimer.Stop();   // stop the reply timeout checker

            lock(replyLock)
            {
                // packet without associated tx packet
                lock(currentPacketLock)
                {
                    if(currentPacket == null)
                    {
                        Logger.Msg("unassociated packet " + Misc.Hexdump(arr, len));
                        return;
                    }
                }

                // parse SL2 body into SL2 packet
                var body = new byte[len - (1 + crc_length)];
                Misc.Ba2ba(arr, 1, body, 0, len - (1 + crc_length));
                var pkt = new SlinkPacket(body);

                // Dispatch the remote timeout response.
                if(pkt.Cmd == (int)Sl.SLCMD.IOERROR)
                {
                    int t_ms        = 0;
                    string information = null;
                    if(pkt.Length > 0)
                    {
                        switch(pkt.Data[0])
                        {
                        case 0x62:
                            information = "bus";
                            // A bus timeout waits 200 ms before resending; a local one resends at
                            // once.
                            t_ms        = 200;
                            break;
                        case 0x71:
                            information = "local";
                            break;
                        }
                    }
                    if(information == null)
                        information = "unknown - " + Misc.Hexdump(pkt.Data);

                    Logger.Msg("remote timeout " + information + "\r\n"
                               + "in response to " + Misc.Hexdump(currentPacket.Raw));

                    if(t_ms > 0)
                        Thread.Sleep(t_ms);
                    TryResend();
                }
                else
                {
                    RunCb(pkt);
                }
            }
        }

        private int rxdone = 0;

        private const int   MAX_CRC_LENGTH = 2;

        private const uint GAP_MS          = 60;
        private const int  BAUD_RATE       = 9600;

        // Check does the packet checksum coresponds to packet content.
        private bool CheckCrc()
        {
            switch(crc_type)
            {
            case CRC._8_LRC:
                // add crc field and LRC it together
                return Checksum.Lrc(rxbody, rxbody[0]+2) == 0;
            case CRC._16_CCIT:
                ushort crc_rx   = Misc.Ba2le16(rxbody, rxbody[0]+1);
                ushort crc_calc = Checksum.Crc16ccit(rxbody, (ushort)(rxbody[0]+1));
                // Subtraction is done in int, so the result is zero only when the two values are
                // equal.
                return 0 == crc_calc - crc_rx;
            default:
                return false;
            }
        }

        // Character timeout, assume packet boundary.
        private void GapTimerElapsed(object sender, EventArgs args)
        {
            // Drops any partial frame, so the next byte is taken as a new length byte.
            lock(rxLock) rxdone = 0;
        }

        // This is called when a packet is received. Collect characters
        // from fragmented packets and dispatch complete messages.
        // If a packet is rejected due to wrong CRC, run garbage collection
        // by fake expiring the gap timout.
        public void Sl2Rx(byte[] buf)
        {
            lock(rxLock)
            {
                gapTimer.Stop();
                // The >= rejects a fill that would reach the full buffer; the buffer is cleared
                // rather than partly kept.
                if(rxdone + buf.Length >= rxbody.Length)
                {
                    // impossible to allocate this packet
                    Logger.Msg("message too long, dropping");
                    rxdone = 0;
                    return;
                }
                Misc.Ba2ba(buf, 0, rxbody, rxdone, buf.Length);
                rxdone += buf.Length;

                // A frame is complete once the count is at least header + checksum and the body
                // announced by the length byte has arrived.
                if(rxdone >= 1+crc_length && rxbody[0] <= rxdone-(1+crc_length))
                {
                    if(CheckCrc())
                    {
                        // Bytes beyond this frame stay in rxbody and are shifted to the front for
                        // the next frame.
                        int packet_len = rxbody[0] + (1 + crc_length);
                        byte[] pkt     = new byte[packet_len];
                        Misc.BaCopy(pkt, 0, rxbody, 0, packet_len);

                        // remove the packet from the Rx buffer
                        rxdone -= rxbody[0]+(1+crc_length);
                        Misc.BaCopy(rxbody, 0, rxbody, packet_len, rxdone);

                        // dispatch the message
                        RxPacket(ref pkt, packet_len);
                    }
                    else
                    {
                        // wrong crc - fake expire the gap timer
                        Logger.Msg("wrong checksum " + Misc.Hexdump(rxbody, rxbody[0]+(1+crc_length)));

                        // Drops all buffered bytes, including any that followed the bad frame.
                        GapTimerElapsed(null, null);
                    }
                }
                else
                    // j"tattend
                    gapTimer.Start();
            }
        }

        void IDevice.DispatchRx(byte[] buf)
        {
            Sl2Rx(buf);
        }

        // cancel packet accumulation before closing device
        public void OnClose()
        {
            // Cleared without taking rxLock.
            rxdone = 0;
            gapTimer.Stop();
            replyTimer.Stop();
        }

        // Get the device into sane mode.
        public void Restart(CRC method)
        {
            crc_type = method;
            // dump receive accumulation buffer
            rxdone      = 0;
            // kil the Tx queue
            lock(TxQueue)
                TxQueue.Clear();
            lock(queueEmptyLock)
                Monitor.PulseAll(queueEmptyLock);

            lock(currentPacketLock)
                currentPacket = null;

            // Any other value leaves crc_length as it was, and CheckCrc then rejects every frame.
            switch(method)
            {
            case CRC._8_LRC:
                crc_length = 1;
                break;
            case CRC._16_CCIT:
                crc_length = 2;
                break;
            }
        }
    }
}
