/*
 * Sends PING packets of a chosen size to one address, one after another, and shows how many were
 * sent, how many failed, the last round trip and a hex dump of the last failed reply. The button
 * toggles fl_running. Starting parses the inputs, resets the counters, bumps gen and starts a
 * thread that sends the first packet. Each reply callback records the result, refreshes the form
 * through Misc.InvokeAction0 and sends the next packet, so only one ping is outstanding at a time.
 */
using System.Windows.Forms;

namespace DranoZa
{
    public partial class Ping
    {
        private byte addr;
        private byte psize;
        private int sent;
        private int lost;
        private int rt;
        private byte[] buf;
        private string ldump = "";
        private System.Threading.Thread mthread;
        private bool fl_running;
        /// <summary>
        /// Run counter; callbacks compare it with the value captured when they were sent and ignore
        /// replies from an earlier run.
        /// </summary>
        private volatile int gen;

        public Ping()
        {
            InitializeComponent();
        }

        private void RedButton1_Click(object sender, System.EventArgs e)
        {
            if (!fl_running)
            {
                // Invalid address text leaves the test stopped.
                if (!byte.TryParse(tbAddr.Text, out addr))
                {
                    return;
                }
                psize = 0;

                byte.TryParse(tbSize.Text, out psize);
                // An unparsable size becomes 0, and the box is rewritten to show the size actually
                // used.
                tbSize.Text = psize.ToString();
                buf = new byte[psize];

                // With psize 10 and crc_length 2 this gives 14 * 9 * 1000 / 9600, about 13 ms.
                tbDur.Text = ((psize + 1 + 1 + G.SBusIO.crc_length) * 9 * 1000 / 9600).ToString("F2") + " ms";
                sent = 0;
                lost = 0;
                rt = 0;
                UpdateGui();
                mthread = new System.Threading.Thread(PingThread);
                gen += 1;
                fl_running = true;
                mthread.Start();
            }
            else
            {
                fl_running = false;
            }
        }

        private void UpdateGui()
        {
            tbCount.Text = sent.ToString();
            tbLost.Text = lost.ToString();
            tbRtrip.Text = rt.ToString() + " ms";
            tbLog.Text = ldump;
        }

        private void PingThread()
        {
            // Clearing fl_running ends the chain here, before the next packet is sent.
            if (!fl_running)
            {
                return;
            }
            sent += 1;

            Microsoft.VisualBasic.Devices.Clock clk = new Microsoft.VisualBasic.Devices.Clock();
            int now = clk.TickCount;
            int g = gen;
            G.SBusIO.Send(new SlinkPacket(addr, (byte)Sl.SLCMD.PING, buf, (SlinkPacket rpkt) =>
            {
                if (g != gen)
                {
                    return;
                }
                if (rpkt.CheckCmd(Sl.SLCMD.PING, false))
                {
                    rt = clk.TickCount - now;
                }
                else
                {
                    lost += 1;
                    ldump = Misc.Hexdump(rpkt.Raw);
                }
                Misc.InvokeAction0(UpdateGui, false);
                // Sends the next ping from inside the reply callback instead of looping in the
                // thread.
                PingThread();
            }, null));
        }
    }
}
