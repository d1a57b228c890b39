using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using System.Media;
using System.Diagnostics;
using System.Xml.Serialization;


namespace DranoZa
{
	public class MshevPacket
	{
		private const int HEADER_LENGTH = 6;
		/// <summary>
		/// Top bit of the length byte at index 2. It is masked out of CmdDataLength and out of the
		/// CRC input, and on received packets it sets fl_retransmit.
		/// </summary>
		private const byte W_MASK = 0x80;
		private const int NR_MAX_RETRIES = 2;
		public bool verbose = true;
		/// <summary>
		/// broken follows a CRC mismatch; cont means more bytes are needed, and is also returned
		/// for zero input or after an overrun reset; complete means a full frame passed the CRC.
		/// </summary>
		public enum RXRET { broken, cont, complete };
		private readonly object RxLock = new object();

		public byte max_retries = NR_MAX_RETRIES;
		public object _assoc = null;
		public reply_callback_t _callback = null;
		public delegate void reply_callback_t(MshevPacket pkt);
		/// <summary>
		/// Starts header-sized. MSHEV_Rx grows it to exactly the bytes received, and Init replaces
		/// it when there is command data.
		/// </summary>
		private byte[] _data = new byte[HEADER_LENGTH];
		private int nr_bytes_read;
		private bool complete;
		public bool fl_retransmit;

		/// <summary>
		/// A retransmitted packet prints only the tag and the data bytes, without addresses or
		/// command.
		/// </summary>
		private string DumpComplete()
		{
			string ret = "";

			if (fl_retransmit)
			{
				ret += "(retransmit) ";
			} else
			{
				ret += From.ToString("X2") + " -> " + Addr.ToString("X2") + " [" + Cmd.ToString("X2") + "] (" + CmdDataLength.ToString() + ") ";
			}
			
			foreach (byte b in CmdData) ret += b.ToString("X2") + " ";

			return ret;
		}

		public string Dump()
		{
			lock (RxLock)
			{
				if (complete)
				{
					return DumpComplete();
				} else
				{
					string ret = "";

					int i = 0;
					foreach (byte b in _data)
					{
						// A partial packet prints only the bytes received so far.
						if (i >= nr_bytes_read) break;
						i++;

						ret += b.ToString("X2") + " ";
					}

					return ret;
				}
			}
		}


		public byte[] Raw
		{
			get
			{
				return _data;
			}
		}

		public byte Todo
		{
			get
			{
				// Until the header is whole, only the rest of the header is requested, e.g. 4
				// bytes read gives 2. After that it returns the data still missing, e.g. length 3
				// with 7 bytes read gives 3 - 1 = 2.
				if (nr_bytes_read < HEADER_LENGTH) return (byte)(HEADER_LENGTH - nr_bytes_read);
				try
				{
					return (byte)(CmdDataLength - (nr_bytes_read - HEADER_LENGTH));
				} catch
				{
					return 0;
				}
			}
		}
		public byte Addr
		{
			get
			{
				return _data[0];
			}
		}
		public byte From
		{
			get
			{
				return _data[1];
			}
		}
		public byte CmdDataLength
		{
			get
			{
				// For example, a length byte of 0x83 gives 3.
				return (byte)(_data[2] & ~W_MASK);
			}
		}
		public byte Cmd
		{
			get
			{
				return _data[3];
			}
		}
		// cut off the CRC
		public byte[] CmdData
		{
			get
			{
				byte[] ret = new byte[CmdDataLength];
				// Data starts right after the header, so length 2 copies _data[6] and _data[7].
				for (int i = 0; i <= CmdDataLength - 1; i++) ret[i] = _data[HEADER_LENGTH + i];
				return ret;
			}
		}
		public bool CheckCRC()
		{
			// Works on a copy, so the received flag bit and CRC bytes stay in _data.
			byte[] tmp = (byte[])_data.Clone();
			// extract received crc
			ushort crc_lo = tmp[4];
			ushort crc_hi = tmp[5];
			ushort pkt_crc = (ushort)(crc_lo | (crc_hi << 8));

			// clean out D15 in CFG then CRC everything to 0
			tmp[2] &= unchecked((byte)~W_MASK);
			tmp[4] = 0;
			tmp[5] = 0;

			return (Checksum.Crc16ccit(tmp, (ushort)tmp.Length) == pkt_crc);
		}
		// generator: packet to send
		public MshevPacket()
		{ }
		public MshevPacket(byte dst_addr, byte cmd, byte[] cmd_data = null, reply_callback_t cb = null, object assoc = null)
		{
			Init(dst_addr, Mshev.ADDR_SL, cmd, cmd_data, cb, assoc);
		}
		public MshevPacket(byte dst_addr, byte src_addr, byte cmd, byte[] cmd_data, reply_callback_t cb = null, object assoc = null)
		{
			Init(dst_addr, src_addr, cmd, cmd_data, cb, assoc);
		}
		private void Init(byte dst_addr, byte src_addr, byte _cmd, byte[] _cmd_data, reply_callback_t cb, object assoc)
		{
			byte cmd_data_size;
			ushort crc;

			// copy user data, if any
			if (_cmd_data != null)
			{
				// Only with command data is the array replaced; otherwise the six-byte array from
				// the field initialiser is kept.
				_data = new byte[HEADER_LENGTH + _cmd_data.Length];
				cmd_data_size = (byte)_cmd_data.Length;
				for (int i = 0; i <= _cmd_data.Length - 1; i++) _data[HEADER_LENGTH + i] = _cmd_data[i];
			} else
			{
				cmd_data_size = 0;
			}
			_callback = cb;
			_assoc = assoc;

			_data[0] = dst_addr;
			_data[1] = src_addr;
			_data[2] = cmd_data_size;
			_data[3] = _cmd;
			// The CRC slots must be zero while the CRC is computed, matching what CheckCRC does on
			// receive.
			_data[4] = 0;
			_data[5] = 0;

			crc = Checksum.Crc16ccit(_data, (ushort)_data.Length);
			_data[4] = (byte)(crc & ((ushort)255));
			_data[5] = (byte)(crc >> 8);

			// A built packet counts as fully read and complete, so Dump shows its decoded form.
			nr_bytes_read = (ushort)(HEADER_LENGTH + CmdDataLength);

			complete = true;
		}
		// feeder: packet received
		public void Reset()
		{
			lock (RxLock)
			{
				Logger.Msg("clearing rx packet, " + nr_bytes_read.ToString() + " bytes dropped", Logger.LogLevel.NOSAVE);
				this.complete = false;
				this.fl_retransmit = false;
				this.nr_bytes_read = 0;
				// don't clear the data array, it only slows us down
				// array will be truncated by _rx anyway
			}
		}
		public RXRET MSHEV_Rx( ref byte[] input)
		{
			byte[] buf = null;

			if (input.Length == 0)
			{
				Logger.Msg("zero input!", Logger.LogLevel.NOSAVE);
				return RXRET.cont;
			}
			lock (RxLock)
			{
				if (input.Length > Todo)
				{
					buf = new byte[Todo];
					for (int i = 0; i <= buf.Length - 1; i++) buf[i] = input[i];
					for (int i = 0; i <= input.Length - buf.Length - 1; i++) input[i] = input[i + buf.Length];
					Array.Resize<byte>(ref input, input.Length - buf.Length);
				} else
				{
					buf = input;
					input = new byte[] { };
				}

				Array.Resize<byte>(ref _data, nr_bytes_read + buf.Length);

				for (int i = 0; i <= buf.Length - 1; i++) _data[nr_bytes_read + i] = buf[i];
				nr_bytes_read += (ushort)buf.Length;

				// not enough data for the header, ask for more
				if (nr_bytes_read < HEADER_LENGTH) return RXRET.cont;

				// not enough data, ask for more
				if (nr_bytes_read < (CmdDataLength + HEADER_LENGTH)) return RXRET.cont;

				// we have the exact amount of data
				if (nr_bytes_read == (CmdDataLength + HEADER_LENGTH))
				{
					// can be set only for received command packets
					if ((_data[2] & W_MASK) > 0)
					{
						// The flag is only recorded here; CheckCRC clears it in its own copy
						// before checking.
						fl_retransmit = true;
					}

					if (CheckCRC())
					{
						complete = true;
						return RXRET.complete;
					} else
					{
						// Dump re-enters RxLock, which Monitor allows on the same thread. It runs
						// before Reset so the dropped bytes are still logged.
						Logger.Msg("mshev: broken crc\r\n" + Dump(), Logger.LogLevel.NOSAVE);
						this.Reset();
						return RXRET.broken;
					}
				}
				// we have too much data, shouldn't happen
				else
				{
					this.Reset();
					return RXRET.cont;
				}
			}
		}
		public bool CheckLength(int l)
		{
			if (CmdDataLength != l)
			{
				// Frame 1 of the stack trace names the caller, so the log shows which handler
				// expected the length.
				Logger.Msg("invalid packet length " + CmdDataLength.ToString() + ", " + (l).ToString() + " expected " + new StackTrace().GetFrame(1).GetMethod().Name + "\r\n" + Dump(), Logger.LogLevel.NOSAVE);
				return false;
			}
			return true;
		}
		public bool CheckCmd(byte c)
		{
			if (Cmd != c)
			{
				Logger.Msg("invalid packet command " + Cmd.ToString("X2") + ", " + c.ToString("X2") + " expected " + new StackTrace().GetFrame(1).GetMethod().Name + "\r\n" + Dump(), Logger.LogLevel.NOSAVE);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Accepts any of several commands. Unlike the single-command overload, it logs only the
		/// received command.
		/// </summary>
		public bool CheckCmd(params byte[] c)
		{
			var l = new List<byte>();
			l.AddRange(c);
			if (!l.Contains(Cmd))
			{
				Logger.Msg("invalid packet command " + Cmd.ToString("X2"), Logger.LogLevel.NOSAVE);
				return false;
			}
			return true;
		}
	}
}
