/*
 * Detects which protocol the device on the current port speaks, and routes received bytes. Connect
 * switches the controller to DETECTING, opens the port and broadcasts an LRC8 handshake (phase 0).
 * A reply with any other command starts the 'x' probe (phase 1), whose answer picks SBus, M-SHEV
 * or the text protocol and sets currentDevIO. DispatchRx strips a local echo of what Send last
 * transmitted, feeds phase-0 bytes to the SBus decoder, and forwards data to currentDevIO once the
 * mode is CONNECTING or CONNECTED. ReconnectTimer reruns the attempt every second until
 * UpdateStatus sees the mode leave DETECTING and stops both timers.
 */
using System;
using System.Threading;
using System.Timers;

using Timer = System.Timers.Timer;
using static System.Math;

namespace DranoZa
{
    public class Detector
    {

        public enum LEchoState
        {
            RECEIVING = 0, LECHO = 1
        }

        /// <summary>
        /// The driver that receives data after detection. It stays null until a detection branch
        /// picks one, and DispatchRx drops data while it is null.
        /// </summary>
        internal IDevice currentDevIO = null;
        const uint XINTRO_TIMEOUT_MS = 300;
        const uint CONNECTION_RETRY_MS = 1000;
        readonly object consumeLock = new object();
        /// <summary>
        /// One-shot timer. It fires 300 ms after the 'x' probe and sends an empty line.
        /// </summary>
        readonly Timer XIntroTimer = new Timer(){ Interval = XINTRO_TIMEOUT_MS, AutoReset=false };
        /// <summary>
        /// Repeating timer. Each tick starts a new connection attempt until it is stopped.
        /// </summary>
        readonly Timer ReconnectTimer = new Timer(){ Interval = CONNECTION_RETRY_MS, AutoReset=true };
        /// <summary>
        /// Collects text across receive chunks while the text protocol is being detected.
        /// </summary>
        string line_buffer = "";
        /// <summary>
        /// Set once the adapter has been shown to echo sent bytes. From then on, each Send records
        /// bytes for DispatchRx to remove again.
        /// </summary>
        bool flLocalEchoMode = false;
        /// <summary>
        /// Set when a reply is not one of the single-character probe answers. Later chunks then go
        /// straight to the text-line path.
        /// </summary>
        bool flOldSchool = false;
        /// <summary>
        /// Set after 's' is sent, so an "S" counts as entering slow mode only when it was
        /// requested.
        /// </summary>
        bool flSlowModeRQ = false;
        /// <summary>
        /// True from the start of each LRC8 attempt until the first reply shows whether the adapter
        /// echoes.
        /// </summary>
        bool flDetectingLocalEcho = false;
        LEchoState rxState = LEchoState.RECEIVING;
        /// <summary>
        /// The sent bytes still expected back as echo. The field and rxState are changed only under
        /// consumeLock, because Send and DispatchRx can run on different threads.
        /// </summary>
        byte[] consume;
        /// <summary>
        /// Phase 0 routes received bytes to the SBus decoder; phase 1 routes them to the probe
        /// classification.
        /// </summary>
        int phase;

        public Detector()
        {
            PortController.Default.DeviceEvent += UpdateStatus;
            PortController.Default.PortEvent += UpdateStatus;
            XIntroTimer.Elapsed += XIntroTimeout;
            ReconnectTimer.Elapsed += ReconnectTimeout;
        }

        public void UpdateStatus(object sender, EventArgs args)
        {
            // Whatever mode the controller leaves DETECTING for, both timers stop, so no retry or
            // probe timeout fires after detection ends.
            Misc.InvokeAction0(() => {
                if (PortController.Default.CurrentMode != PortController.DeviceMode.DETECTING)
                {
                    ReconnectTimer.Stop();
                    XIntroTimer.Stop();
                    Logger.Msg("device mode " + PortController.Default.CurrentMode.ToString(), Logger.LogLevel.NOSAVE);
                }
            }, false);
        }

        internal void Disconnect()
        {
            if (currentDevIO != null)
                currentDevIO.OnClose();
            PortController.Default.ChangeDeviceMode(PortController.DeviceMode.DISCONNECTED);
            // The timers are stopped here directly, so they stop even if no mode event follows.
            ReconnectTimer.Stop();
            XIntroTimer.Stop();
        }

        void InitiateConnection()
        {
            // If the port fails to open, the mode goes to DISCONNECTED before any timer starts, so
            // nothing retries.
            if (!PortController.Default.Port.Open())
            {
                Logger.Msg("oops, failed opening port", Logger.LogLevel.NOSAVE);
                PortController.Default.ChangeDeviceMode(PortController.DeviceMode.DISCONNECTED);
                return;
            }
            Logger.Msg("", Logger.LogLevel.NOSAVE);
            // Clears any echo expectation left over from an earlier attempt.
            rxState = LEchoState.RECEIVING;
            ReconnectTimer.Start();
            StartLRC8Detection();
        }

        void GotLRC8Hello(SlinkPacket pkt)
        {
            // A handshake reply means the device answers LRC8 packets directly, so SBus becomes
            // the driver and is handed this reply.
            if (pkt.Cmd == (byte)Sl.CMD.MLINK_HANDSHAKE)
            {
                Logger.Msg("direct LRC8 connect", Logger.LogLevel.NOSAVE);
                currentDevIO = G.SBusIO;
                Misc.InvokeAction1<SlinkPacket>(G.iSbusBasic.Connect, pkt, false);
            }
            else
                StartXIntroDetection();
        }

        void StartLRC8Detection()
        {
            Logger.Msg("", Logger.LogLevel.NOSAVE);
            // Phase 0 and a fresh echo check on every attempt. The first reply both tests the
            // adapter for echo and answers the handshake.
            phase = 0;
            G.SBusIO.Restart(Sl2.CRC._8_LRC);
            flLocalEchoMode = false;
            flDetectingLocalEcho = true;
            SlinkPacket pkt = new SlinkPacket(
                (byte) Sl2.NODE.BROADCAST, (byte) Sl.CMD.MLINK_HANDSHAKE,
                null, GotLRC8Hello, null) { max_retries=0};
            G.SBusIO.Send(pkt);
        }

        void StartXIntroDetection()
        {
            Logger.Msg("", Logger.LogLevel.NOSAVE);
            phase = 1;
            // Text and slow-mode state from an earlier attempt is cleared before the probe goes
            // out.
            line_buffer = "";
            flOldSchool = false;
            flSlowModeRQ = false;
            // The timeout starts before the probe is sent, so a reply cannot arrive before the
            // timer is running.
            XIntroTimer.Start();
            Send(new byte[]{ (byte)'x' });
        }

        public void ClickConnect()
        {
            G.iSBusApp.fl_running_variant_change = false;
            // The text driver is put in READ mode before detection, so a device found through the
            // text path starts in read mode.
            G.textio.SwitchMode(TextIO.DEVMODE.READ);
            Connect();
        }

        public void Connect()
        {
            currentDevIO = null;
            // Detection always runs at 9600. If the controller refuses the DETECTING mode, nothing
            // is opened.
            PortController.Default.Port.SetSpeed(9600);
            if (!PortController.Default.ChangeDeviceMode(PortController.DeviceMode.DETECTING))
                return;
            InitiateConnection();
        }

        internal void Send(byte[] raw)
        {
            if (flDetectingLocalEcho || flLocalEchoMode)
            {
                lock (consumeLock)
                {
                    // The bytes are cloned, so later changes to the caller's array cannot alter
                    // the echo comparison.
                    consume = (byte[])raw.Clone();
                    rxState = LEchoState.LECHO;
                }
            }
            PortController.Default.Port.Tx(raw);
        }

        void XIntroTimeout(object sender, ElapsedEventArgs args)
        {
            Logger.Msg("", Logger.LogLevel.NOSAVE);
            G.textio.SendLine("");
        }

        void ReconnectTimeout(object sender, ElapsedEventArgs args)
        {
            Logger.Msg("", Logger.LogLevel.NOSAVE);
            InitiateConnection();
        }

        bool XIntroDetect(ref string input)
        {
            // Classifies a single-character answer to 'x'. "X" leads to the 's' slow-mode request;
            // "S" counts only after that request; "m" selects M-SHEV packet mode; "B" selects SBus
            // with CRC16. Any other input returns false and is treated as text.
            switch (input)
            {
                case "X":
                    Logger.Msg("fast mode M-SHEV detected", Logger.LogLevel.NOSAVE);
                    Send(new byte[]{ (byte)'s' });
                    flSlowModeRQ = true;
                    break;
                case "S":
                    if (!flSlowModeRQ) break;
                    Logger.Msg("slow mode M-SHEV entered", Logger.LogLevel.NOSAVE);
                    G.UC_P_MSHEV.mshevio.fl_temporary_packet_mode = true;
                    currentDevIO = G.UC_P_MSHEV.mshevio;
                    Misc.InvokeAction0(G.UC_P_MSHEV.Connect, false);
                    break;
                case "m":
                    Logger.Msg("packet mode M-SHEV detected", Logger.LogLevel.NOSAVE);
                    G.UC_P_MSHEV.mshevio.fl_temporary_packet_mode = true;
                    currentDevIO = G.UC_P_MSHEV.mshevio;
                    Misc.InvokeAction0(G.UC_P_MSHEV.Connect, false);
                    break;
                case "B":
                    Logger.Msg("CRC16-CCIT mode detected", Logger.LogLevel.NOSAVE);
                    G.SBusIO.Restart(Sl2.CRC._16_CCIT);
                    currentDevIO = G.SBusIO;
                    Misc.InvokeAction1<SlinkPacket>(G.iSbusBasic.Connect, null, false);
                    break;
                default:
                    return false;
            }
            // An unrequested "S" also returns true, so it is swallowed rather than parsed as text.
            return true;
        }

        public void DispatchRx(byte[] input)
        {
            int cmplen;
            if (flDetectingLocalEcho || (flLocalEchoMode && rxState == LEchoState.LECHO))
                lock (consumeLock)
                {
                    // Only the overlapping prefix is compared. With consume "abc" and input "ab",
                    // cmplen is 2, so consume shrinks to "c" and the chunk is used up. With
                    // consume "x" and input "xB", the echo is removed and "B" continues below.
                    cmplen = Min(consume.Length, input.Length);
                    if (Misc.BaInccmp(ref consume, 0, ref input, 0, cmplen) != cmplen)
                    {
                        // A mismatch during the echo check means the adapter has no echo, and the
                        // chunk is processed normally. In echo mode the chunk is dropped.
                        rxState = LEchoState.RECEIVING;
                        if (flDetectingLocalEcho)
                        {
                            Logger.Msg("no local echo adapter detected", Logger.LogLevel.NOSAVE);
                            flDetectingLocalEcho = false;
                        }
                        else
                        {
                            Logger.Msg("expected local echo", Logger.LogLevel.NOSAVE);
                            return;
                        }
                    }
                    else
                    {
                        if (consume.Length > cmplen)
                        {
                            consume = Misc.Ba2ba(consume, cmplen, consume.Length - 1);
                            return;
                        }
                        if (flDetectingLocalEcho)
                        {
                            flDetectingLocalEcho = false;
                            flLocalEchoMode = true;
                            Logger.Msg("local echo adapter detected", Logger.LogLevel.NOSAVE);
                        }
                        rxState = LEchoState.RECEIVING;
                        // The whole chunk was echo, so nothing is left to route.
                        if (cmplen == input.Length)
                            return;
                        input = Misc.Ba2ba(input, cmplen, input.Length - 1);
                    }
                }

            // While phase is 0, every byte goes to the SBus decoder, whatever the device mode.
            if (phase == 0)
            {
                G.SBusIO.Sl2Rx(input);
                return;
            }

            switch (PortController.Default.CurrentMode)
            {
                case PortController.DeviceMode.DETECTING:
                    if (input.Length == 0)
                    {
                        Logger.Msg("panic, zero input!", Logger.LogLevel.NOSAVE);
                        break;
                    }
                    string str_in = Misc.Ba2str(input, 0, -1);
                    // Once one reply has failed the probe classification, all later chunks skip
                    // it.
                    if (flOldSchool || !XIntroDetect(ref str_in))
                    {
                        flOldSchool = true;
                        line_buffer = line_buffer + str_in;
                        string[] tok = line_buffer.Split('\n');
                        string last_tok = null;
                        // Uses only the last non-empty line; only an unterminated line is kept
                        // to join with the next chunk, and lines before it are discarded.
                        for (int i=tok.Length - 1; i >= 0; i--)
                            if (tok[i].Length > 0)
                            {
                                last_tok = tok[i];
                                break;
                            }
                        // Example: a buffer of "Ende\r\nVerb" gives the last token "Verb", which
                        // is kept in the buffer. "Verbindung hergestellt!\r\n" gives the tokens
                        // "Verbindung hergestellt!\r" and "". The first is matched after Trim, and
                        // the buffer is left empty.
                        if (last_tok == null)
                            break;
                        else
                            line_buffer = tok[tok.Length - 1];

                        switch (last_tok.Trim())
                        {
                            case "Verbindung hergestellt!":
                                PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTING);
                                currentDevIO = G.textio;
                                Misc.InvokeAction0(G.textio.Connect, false);
                                break;
                            case "A":
                                PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTING);
                                currentDevIO = G.textio;
                                Misc.InvokeAction0(G.textio.Connect, false);
                                break;
                            default:
                                string s = last_tok.Trim();
                                // These checks use Contains. "nicht gespeichert" therefore also
                                // matches "gespeichert" and is answered with "27".
                                if (s.Contains("daten:"))
                                    G.textio.SendLine("");
                                else if (s.Contains("gespeichert"))
                                    G.textio.SendLine("27");
                                else
                                    Logger.Msg("unexpected data '" + s + "'", Logger.LogLevel.NOSAVE);
                                break;
                        }
                    }
                    break;
                case PortController.DeviceMode.CONNECTING:
                case PortController.DeviceMode.CONNECTED:
                    // Outside DETECTING, CONNECTING and CONNECTED, the chunk is ignored.
                    if (currentDevIO != null)
                        currentDevIO.DispatchRx(input);
                    else
                        Logger.Msg("panic! comm driver not set, dropping data", Logger.LogLevel.NOSAVE);
                    break;
            }
        }
    }
}
