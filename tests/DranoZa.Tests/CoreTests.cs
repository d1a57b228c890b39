/*
 * Checks core rules of the program on the shared running app. Sl2 frames fed straight into
 * G.SBusIO's receive path must reach the matching request's callback, and a bad checksum must end
 * in a timeout. DtCat lookups must prefer the table a caller asks for and skip loaded entries. A
 * DtZerosubs zero shown as a word and a DtDuration typed with a unit must parse back to seconds.
 */
using System.Linq;
using System.Threading;
using Xunit;

namespace DranoZa.Tests
{
    /// <summary>Core rules: Sl2 framing and reply matching, DtCat lookups, zero shown as a word, durations typed with a unit.</summary>
    [Collection("app")]
    public class CoreTests
    {
        readonly AppFixture app;

        public CoreTests(AppFixture app)
        {
            this.app = app;
            // Each test restarts the bus with the 8-bit LRC, the same checksum that Frame appends.
            G.SBusIO.Restart(Sl2.CRC._8_LRC);
        }

        SlinkPacket Request(byte[] replyFrame)
        {
            SlinkPacket got = null;
            var done = new ManualResetEvent(false);
            // Pings address 5 with no retries, so a dropped reply ends in one timeout rather than
            // a resend.
            var rq = new SlinkPacket(5, (int)Sl.SLCMD.PING, null, p => { got = p; done.Set(); }, "tag") { max_retries = 0 };
            Assert.True(G.SBusIO.Send(rq));
            // The reply bytes go straight into the receive path as if read from the line, with no
            // device involved.
            G.SBusIO.Sl2Rx(replyFrame);
            Assert.True(done.WaitOne(3000));
            // The reply must point back to this request and carry its Assoc tag.
            Assert.Same(rq, got.rqPacket);
            Assert.Equal("tag", got.Assoc);
            return got;
        }

        static byte[] Frame(params byte[] body)
        {
            // Length byte, body, then an LRC over the length and body. For body {5, PING, 0x2A}
            // that gives five bytes: 3, 5, PING, 0x2A, LRC.
            var f = new byte[body.Length + 2];
            f[0] = (byte)body.Length;
            body.CopyTo(f, 1);
            f[f.Length - 1] = Checksum.Lrc(f, body.Length + 1);
            return f;
        }

        [Fact]
        public void AReplyWithAGoodChecksumGoesToTheRequestsCallback()
        {
            var reply = Request(Frame(5, (byte)Sl.SLCMD.PING, 0x2A));
            Assert.True(reply.CheckCmd(Sl.SLCMD.PING));
            Assert.Equal(new byte[] { 0x2A }, reply.Data);

            // A read that brings the start of the next frame keeps those bytes for it.
            var next = Frame(5, (byte)Sl.SLCMD.PING, 0x2B, 0x2C);
            // The first read ends with the first two bytes of the next frame. The second read
            // brings the rest, and those four bytes together must form the next reply.
            Request(Frame(5, (byte)Sl.SLCMD.PING, 0x2A).Concat(next.Take(2)).ToArray());
            Assert.Equal(new byte[] { 0x2B, 0x2C }, Request(next.Skip(2).ToArray()).Data);
        }

        [Fact]
        public void AReplyWithABadChecksumIsDroppedAndTheRequestTimesOut()
        {
            var bad = Frame(5, (byte)Sl.SLCMD.PING);
            // XOR with 0x55 changes the checksum byte, so the frame must be dropped and the
            // callback gets an IOERROR packet instead of a PING.
            bad[bad.Length - 1] ^= 0x55;
            var reply = Request(bad);
            Assert.Equal((int)Sl.SLCMD.IOERROR, reply.Cmd);
            Assert.False(reply.CheckCmd(Sl.SLCMD.PING, fl_error_ack: true));
        }

        [Fact]
        public void GetVarPrefersTheRequiredTableAndSkipsLoadedEntries()
        {
            var root = new DtCat(CATID.ROOT);
            // Only the STATUS table is tagged RT16 and RT32. Both tables hold an IOPEN entry, so
            // the requested data type decides which one GetVar returns.
            var conf = (DtCat)root.Add(new DtCat(CATID.STATUS, Sl.SLDATA.RT16, Sl.SLDATA.RT32));
            var any = (DtCat)root.Add(new DtCat(CATID.PARAMS));
            var rt = conf.Add(new DtInt(Sl.SLPTR.IOPEN));
            var plain = any.Add(new DtInt(Sl.SLPTR.IOPEN));

            Assert.Same(rt, root.GetVar(Sl.SLPTR.IOPEN, Sl.SLDATA.RT32));
            Assert.Same(plain, root.GetVar(Sl.SLPTR.IOPEN, Sl.SLDATA.CONF16));
            // Once rt has a machine value, the default search passes over it to the unloaded
            // entry, while FIRST_MATCHING still returns it.
            rt.MachineValue = new byte[] { 1, 0 };
            Assert.Same(plain, root.GetVar(Sl.SLPTR.IOPEN));
            Assert.Same(rt, root.GetVar(Sl.SLPTR.IOPEN, Sl.SLDATA.RT32, DtCat.SEARCHMODE.FIRST_MATCHING));
            Assert.Same(conf, root.LookupMachineTable(Sl.SLDATA.RT32));
        }

        [Fact]
        public void AZeroShownAsAWordIsTakenBackAsZero()
        {
            var v = new DtZerosubs(Sl.SLPTR.DELAYCLOSE_S, DtZerosubs.ZEROSUBST.OFF) { def = 0 };
            app.Ui(() =>
            {
                // Setting 20 first makes the second assignment change the value back to 0 through
                // the word text.
                v.NewTextValue = "20";
                v.NewTextValue = v.DefaultValue;
            });
            Assert.Equal(L10n.L("__off"), v.DefaultValue);
            Assert.Equal(0, v.new_current_value);
        }

        [Fact]
        public void ADurationIsTakenInTheUnitTypedWithItsDecimals()
        {
            var v = new DtDuration(Sl.SLPTR.AUTOCLOSE_S);
            v.SetMinMax(60, 7200);
            app.Ui(() => v.NewTextValue = "90 s");
            Assert.Equal(90, v.new_current_value);
            // 1.5 h is 1.5 × 3600 = 5400 seconds; the decimals are kept.
            app.Ui(() => v.NewTextValue = "1.5 h");
            Assert.Equal(5400, v.new_current_value);
            // Without a unit the number counts in the coarsest unit min is a multiple of.
            app.Ui(() => v.NewTextValue = "2");
            // The minimum of 60 is a whole number of minutes but not of hours, so 2 counts as 2 ×
            // 60 = 120 seconds.
            Assert.Equal(120, v.new_current_value);
        }
    }
}
