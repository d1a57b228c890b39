/*
 * Serializes request/reply traffic so only one associated packet is outstanding at a time. send
 * appends to tx_queue, and pop_tx_queue sends the head once no request is pending, starting a
 * one-shot reply timer. Each frame DispatchRx completes, or a synthetic local timeout when that
 * timer fires, reaches _process_packet. It retries on timeout, hands the frame to the request's
 * callback or the unassociated handler, then sends the next queued packet. A watchdog reconnects
 * when no frame arrives for five seconds, and PIo_Os forwards transfers to the text I/O path.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;

namespace DranoZa
{
    public class MshevIO : IDevice
    {
        public const uint REPLY_TIMEOUT_MS = 350;
        public const uint DRX_TIMEOUT_MS = 25;

        /// <summary>
        /// Resends already made for last_packet; reset to 0 whenever a new packet is dequeued.
        /// </summary>
        private int nr_retry = 0; // counter
        public MshevPacket rx_pkt = new MshevPacket(); // current frame for incoming packet

        /// <summary>
        /// Started with each transmission and stopped by any incoming frame; if it fires,
        /// reply_expired injects a local timeout.
        /// </summary>
        private readonly System.Timers.Timer reply_timer = new System.Timers.Timer() {AutoReset = false, Interval = REPLY_TIMEOUT_MS};
        private readonly object rcLock = new object();
        public bool fl_temporary_packet_mode = true;
        /// <summary>
        /// send rejects only when Count already exceeds this, so up to 17 packets can wait.
        /// </summary>
        const ushort TX_QUEUE_LIMIT = 16;
        byte max_retries = 0; // retries of current packet
        public const ushort PACKETMODE_TIMEOUT_S = 5;

        /// <summary>
        /// Watchdog restarted on every received frame while connected in temporary packet mode;
        /// firing runs packet_mode_expired.
        /// </summary>
        private readonly System.Timers.Timer packet_mode_timer = new System.Timers.Timer() {AutoReset = false, Interval = PACKETMODE_TIMEOUT_S * 1000};
        private MshevPacket last_packet = null; // last _associated_ packet sent; unassociated packets are discarded by the mstp node when no reply is sent
        internal List<MshevPacket> tx_queue = new List<MshevPacket>();

        public MshevPacket.reply_callback_t uassoc_handler = null; // handler for packets not associated with a pending request

        public MshevIO()
        {
            reply_timer.Elapsed += reply_expired;
            packet_mode_timer.Elapsed += packet_mode_expired;
        }

        /// <summary>
        /// The timer starts before Send so a reply arriving during the send stops a timer that is
        /// already running.
        /// </summary>
        private void repeat_last_packet()
        {
            reply_timer.Start();
            G.io.Send(last_packet.Raw);
        }

        /// <summary>
        /// Only a frame from ADDR_SL while a request with a callback is pending counts as its
        /// reply; anything else clears the pending request and goes to uassoc_handler. The queue
        /// advances at the end except when a retry was sent.
        /// </summary>
        private void _process_packet(MshevPacket pkt)
        {
            // Packet received, reset timeout. Must do before the callback!
            reply_timer.Stop();

            if (fl_temporary_packet_mode)
            {
                packet_mode_timer.Stop();
                if (PortController.Default.CurrentMode == PortController.DeviceMode.CONNECTED)
                    packet_mode_timer.Start();
            }

            bool fl_repeat = false;

            try
            {
                if (pkt.Addr == Mshev.ADDR_SL && last_packet != null && last_packet._callback != null)
                {
                    switch (pkt.Cmd)
                    {
                        case Mshev.MC_TIMEOUT:
                        case Mshev.MC_LOCALTIMEOUT:
                            if (nr_retry < max_retries)
                                fl_repeat = true;
                            break;
                    }

                    // With max_retries 2, the first two timeouts resend (nr_retry 0→1→2); the
                    // third is delivered to the callback as the reply.
                    if (fl_repeat && nr_retry < max_retries)
                    {
                        nr_retry++;
                        repeat_last_packet();
                        return;
                    }

                    MshevPacket.reply_callback_t cb = null;
                    lock (rcLock)
                    {
                        cb = last_packet._callback;
                        pkt._assoc = last_packet._assoc; // original callback object is returned with the response pkt; important for any kind of processing...
                        last_packet = null; // request fully processed, send the next one...
                    }
                    // Once retries run out, the timeout frame itself arrives here as the reply.
                    Misc.InvokeAction1<MshevPacket>(cb.Invoke, pkt);
                }
                else
                {
                    // Clearing here drops a pending request without invoking its callback and
                    // frees the channel for the next queued packet.
                    lock (rcLock)
                    {
                        last_packet = null;
                    }

                    if (uassoc_handler == null)
                        Logger.Msg("warning: dropping unassociated packet " + pkt.Dump(), Logger.LogLevel.NOSAVE);
                    else
                        Misc.InvokeAction1<MshevPacket>(uassoc_handler.Invoke, pkt);
                }
            }
            catch (Exception) { }

            // Reached even after a swallowed exception, so a failing callback does not stall the
            // queue.
            pop_tx_queue();
        }

        /// <summary>
        /// Leaves reply_timer running; if it later fires, the local timeout finds no pending
        /// request and goes to uassoc_handler.
        /// </summary>
        internal void purge_tx()
        {
            lock (rcLock)
            {
                last_packet = null;
                tx_queue.Clear();
            }
        }

        internal void disconnect()
        {
            if (fl_temporary_packet_mode)
                packet_mode_timer.Stop();
        }

        /// <summary>
        /// Runs on a timer thread; the panel close goes through Misc.InvokeAction0 before
        /// reconnecting.
        /// </summary>
        private void packet_mode_expired(object sender, EventArgs args)
        {
            Logger.Msg("packet mode lost!", Logger.LogLevel.NOSAVE);
            Misc.InvokeAction0(() => { G.UC_P_MSHEV.OnClose(false); });
            G.io.Connect();
        }

        public void reply_expired(object sender, EventArgs args)
        {
            // Drops any partly received frame so the next bytes begin a new one.
            rx_pkt.Reset();

            // simulate timeout packet == no response from target should be handled much the same as an empty packet...
            _process_packet(new MshevPacket(Mshev.ADDR_SL, Mshev.MC_LOCALTIMEOUT, null));
        }

        /// <summary>
        /// Does nothing while a request is pending; otherwise dequeues the head, takes its retry
        /// budget and sends it.
        /// </summary>
        private void pop_tx_queue()
        {
            if (tx_queue.Count == 0)
                return;

            lock (rcLock)
            {
                if (last_packet != null)
                    return; // channel still busy...

                last_packet = tx_queue[0];
                tx_queue.RemoveAt(0);
                max_retries = last_packet.max_retries;
            }

            nr_retry = 0;

            repeat_last_packet();
        }

        // Associated transmit
        public bool send(MshevPacket p)
        {
            lock (rcLock)
            {
                if (tx_queue.Count > TX_QUEUE_LIMIT)
                {
                    Logger.Msg("cannot send associated packet, queue full!", Logger.LogLevel.NOSAVE);
                    return false;
                }

                tx_queue.Add(p);
            }
            pop_tx_queue();

            return true;
        }

        /// <summary>
        /// MSHEV_Rx consumes bytes from data by reference; a completed frame is swapped for a fresh
        /// one before processing, so handlers may keep it while parsing continues.
        /// </summary>
        public void DispatchRx(byte[] data)
        {
            while (data.Length > 0)
            {
                var ret = rx_pkt.MSHEV_Rx(ref data);
                if (ret == MshevPacket.RXRET.cont)
                    continue;
                else if (ret == MshevPacket.RXRET.complete)
                {
                    var pkt = rx_pkt;
                    rx_pkt = new MshevPacket();
                    _process_packet(pkt);
                }
            }
        }

        /// <summary>
        /// Stops both timers so neither fires after the panel is closed.
        /// </summary>
        public void OnClose()
        {
            packet_mode_timer.Stop();
            reply_timer.Stop();
            G.UC_P_MSHEV.OnClose(true);
        }
    }

    /// <summary>
    /// ProductIO variant flagged old-school whose transfers go through G.textio.
    /// </summary>
    public class PIo_Os : ProductIO
    {
        internal override bool FlOldSchool => true;

        /// <summary>
        /// Raises the UI lock, then passes all requested variables to G.textio as one list.
        /// </summary>
        internal override void Transfer(params Dt[] vars)
        {
            RaiseUILock(true);
            var queue = new List<Dt>();
            queue.AddRange(vars);
            G.textio.UpdateVariables(queue);
        }

        /// <summary>
        /// Only marks each variable PENDING; nothing is sent here.
        /// </summary>
        internal override void Save(params Dt[] vars)
        {
            foreach (var tag in vars)
                SetVarPrgState(tag, PRGSTATE.PENDING);
        }
    }
}
