/*
 * Mirrors one bus module's settings: three 16-bit timings, a 32-bit alarm-group mask, a vent group
 * and two bytes of packed option bits. It also tracks the module's live status flags. Reload and
 * write methods send packets, each with a handler callback; the handlers check the reply command
 * and length before they touch any field, then raise an update event. HandleConfig and WriteConfig
 * share one 13-byte layout, so any change to one must be made in the other. DumpConfig turns the
 * current field values into labelled text rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DranoZa
{
	public class Mr120 : MshevModule
	{
		/// <summary>
		/// Only HandleAG and HandleVG set these two flags. HandleConfig and HandleSync also
		/// overwrite the mask and vent group but leave both flags untouched.
		/// </summary>
		public bool ag_loaded = false;
		public bool vg_loaded = false;
		/// <summary>
		/// Bit i stands for alarm group i+1, so 0x05 means groups 1 and 3.
		/// </summary>
		public uint alarm_groups_mask = 0;
		public byte vent_group = 0;

		public ushort open_drive_s = 0; // drive open time
		public ushort autoclose_min = 0; // auto close time
		public ushort opendelay_s = 0; // activation delay
		public bool fl_ignore_global_wat = false;
		public bool fl_central = false;
		public bool fl_wts = false;
		public bool fl_safe_open0 = false; 
		public bool fl_safe_close0 = false;
		public bool fl_master0 = false;
		public bool fl_safe_open1 = false;
		public bool fl_safe_close1 = false;
		public bool fl_master1 = false;
		public bool fl_local0 = false;
		public bool fl_local1 = false;
		public bool fl_use_Ain = false;
		public bool fl_useAmp = false;
		public bool fl_ignore_group = false;

		/// <summary>
		/// Bit positions inside config byte 11 (generic options). The MRC_SAFETY values below are
		/// positions inside byte 12, which is why both sets start again at 0.
		/// </summary>
		const int MRC_GENERIC_WTS = 0;
		const int MRC_GENERIC_CENTRAL_VENT = 1;
		const int MRC_GENERIC_IGNORE_GLOBAL_WAT = 2;
		const int MRC_GENERIC_ADC_INPUT = 3;
		const int MRC_GENERIC_IGNORE_GROUP = 4;
		const int MRC_GENERIC_LOCAL_CONTROL_0 = 5;
		const int MRC_GENERIC_LOCAL_CONTROL_1 = 6;
		const int MRC_SAFETY_SAFEOPEN0 = 0;
		const int MRC_SAFETY_SAFECLOSE0 = 1;
		const int MRC_SAFETY_SAFEOPEN1 = 2;
		const int MRC_SAFETY_SAFECLOSE1 = 3;
		const int MRC_SAFETY_MASTER0 = 4;
		const int MRC_SAFETY_MASTER1 = 5;

		public override ModuleCode Type { get { return ModuleCode.MR120; } }

		public override string[] StatAttrs { get { return new string[] {
				L10n.L("open"),
				L10n.L("close"),
				L10n.L("stop"),
				L10n.L("contact") + " " + "A1",
				L10n.L("contact") + " " + "Z1",
				L10n.L("contact") + " " + "A2",
				L10n.L("contact") + " " + "Z2",
				L10n.L("fuse failure"),
				L10n.L("undervoltage"),
				L10n.L("actuator line error") + " 1",
				L10n.L("actuator line error") + " 2"}; } }

		/// <summary>
		/// Vent group 0 is shown as "-"; any other value is shown as its number.
		/// </summary>
		public override string Vg { get {
				if (vent_group == 0)
					return "-";
				return vent_group.ToString();
			}
		}

		/// <summary>
		/// Lists the set bits as 1-based group numbers, e.g. 0x00000006 gives "2, 3"; a zero mask
		/// gives "-".
		/// </summary>
		public String CustomAG(uint cust) {
			if (cust == 0)
				return "-";
			var groups = new List<string>();
			for (int i = 0; i < 32; i++)
				if ((cust & 0x01 << i) != 0)
					groups.Add((i + 1).ToString());
			if (groups.Count == 0)
				return L10n.L("invalid");
			return String.Join(", ", groups.ToArray());
		}

		public override string Ag { get { return CustomAG(alarm_groups_mask); } }

		/// <summary>
		/// Reads the reply to ReloadAlarmGroup's request: four little-endian bytes that replace the
		/// whole mask.
		/// </summary>
		void HandleAG(MshevPacket pkt) {
			if (!pkt.CheckCmd(Mshev.MC_CONFIGGET))
				return;
			if (!pkt.CheckLength(4))
				return;
			ag_loaded = true;
			alarm_groups_mask = Misc.Ba2le32(pkt.CmdData, 0);
			Raise(MshevEvent.Update.ALARM_GROUP);
		}

		public void ReloadAlarmGroup() {
			// The single payload byte selects which setting the module returns; the reply is
			// routed to HandleAG.
			SendPacket(new MshevPacket(address, Mshev.MC_CONFIGGET, new byte[]{ Mshev.MC_MRCONF_ALARMGROUP }, HandleAG));
		}

		/// <summary>
		/// Reads the reply to ReloadVentGroup's request; only the first data byte is used.
		/// </summary>
		void HandleVG(MshevPacket pkt) {
			if (!pkt.CheckCmd(Mshev.MC_CONFIGGET))
				return;
			if (!pkt.CheckLength(1))
				return;
			vg_loaded = true;
			vent_group = pkt.CmdData[0];
			Raise(MshevEvent.Update.VENT_GROUP);
		}

		public void ReloadVentGroup() {
			SendPacket(new MshevPacket(address, Mshev.MC_CONFIGGET, new byte[]{ Mshev.MC_MRCONF_VENTGROUP }, HandleVG));
		}

		/// <summary>
		/// Any reply that is not a sync command sets Timeout. A sync payload is two little-endian
		/// flag bytes followed by the vent group byte.
		/// </summary>
		public override void HandleSync(MshevPacket pkt) {
			if(!pkt.CheckCmd(Mshev.MC_MRSYNC)) {
				Timeout = true;
				return;
			}
			Timeout = false;
			if(!pkt.CheckLength(3))
				return;
			var new_flags = Misc.Ba2le16(pkt.CmdData, 0);
			if (new_flags != flags) {
				flags = new_flags;
			}
			// VENT_GROUP is raised only when the value changes, whereas FLAGS below is raised
			// after every valid sync.
			if(pkt.CmdData[2] != vent_group)  {
				vent_group = pkt.CmdData[2];
				Raise(MshevEvent.Update.VENT_GROUP);
			}
			Raise(MshevEvent.Update.FLAGS);
		}

		public override void DrawLeds() {
			// Status bit 0x02 feeds the error image. Bit 0x04 chooses between the two up/down
			// image pairs. Bits 0x40 and 0x80 are passed along with the up and down images.
			AppendImage(Resources.mshev_error, (flags & 0x02) != 0);
			AppendImage((flags & 0x04) != 0 ? Resources.mshev_aup : Resources.mshev_up, (flags & 0x40) != 0);
			AppendImage((flags & 0x04) != 0 ? Resources.mshev_adown : Resources.mshev_down, (flags & 0x80) != 0);
		}

		/// <summary>
		/// Payload layout, all little-endian: bytes 0–1 drive open time, 2–3 open delay, 4–5 auto
		/// close, 6–9 alarm mask, 10 vent group, 11 generic bits, 12 safety bits. Note that open
		/// delay comes before auto close.
		/// </summary>
		public override void HandleConfig(MshevPacket p) {
			if (!p.CheckCmd(Mshev.MC_CONFIGGET))
				return;
			if (!p.CheckLength(13))
				return;
			fl_config_loaded = true;
			var b = p.CmdData; // 0x60
			open_drive_s = Misc.Ba2le16(b, 0);
			opendelay_s = Misc.Ba2le16(b, 2);
			autoclose_min = Misc.Ba2le16(b, 4);
			alarm_groups_mask = Misc.Ba2le32(b, 6);
			vent_group = b[10];
			byte mrc = b[11];
			fl_wts = ((mrc>>MRC_GENERIC_WTS)&1) != 0;
			fl_ignore_global_wat = ((mrc>>MRC_GENERIC_IGNORE_GLOBAL_WAT)&1) != 0;
			fl_central = ((mrc>>MRC_GENERIC_CENTRAL_VENT)&1) != 0;
			fl_use_Ain = ((mrc>>MRC_GENERIC_ADC_INPUT)&1) != 0;
			fl_ignore_group = ((mrc>>MRC_GENERIC_IGNORE_GROUP)&1) != 0;
			fl_local0 = ((mrc>>MRC_GENERIC_LOCAL_CONTROL_0)&1) != 0;
			fl_local1 = ((mrc>>MRC_GENERIC_LOCAL_CONTROL_1)&1) != 0;
			byte mrc2 = b[12];
			fl_safe_close0 = ((mrc2>>MRC_SAFETY_SAFECLOSE0)&1) != 0;
			fl_safe_open0 = ((mrc2>>MRC_SAFETY_SAFEOPEN0)&1) != 0;
			fl_safe_close1 = ((mrc2>>MRC_SAFETY_SAFECLOSE1)&1) != 0;
			fl_safe_open1 = ((mrc2>>MRC_SAFETY_SAFEOPEN1)&1) != 0;
			fl_master0 = ((mrc2>>MRC_SAFETY_MASTER0)&1) != 0;
			fl_master1 = ((mrc2>>MRC_SAFETY_MASTER1)&1) != 0;
			Raise(MshevEvent.Update.CONFIG);
		}

		/// <summary>
		/// Builds the same 13-byte layout that HandleConfig reads. For example, fl_wts plus
		/// fl_local0 gives byte 11 = 0x01 | 0x20 = 0x21.
		/// </summary>
		public override void WriteConfig() {
			var arr = new byte[13];
			Misc.Le16toba(open_drive_s, arr, 0);
			Misc.Le16toba(opendelay_s, arr, 2);
			Misc.Le16toba(autoclose_min, arr, 4);
			Misc.Le32toba(alarm_groups_mask, arr, 6);
			arr[10] = vent_group;
			byte mrc = 0;
			if (fl_wts)
				mrc |= 0x01 << MRC_GENERIC_WTS;
			if (fl_central)
				mrc |= 0x01 << MRC_GENERIC_CENTRAL_VENT;
			if (fl_ignore_global_wat)
				mrc |= 0x01 << MRC_GENERIC_IGNORE_GLOBAL_WAT;
			if (fl_use_Ain)
				mrc |= 0x01 << MRC_GENERIC_ADC_INPUT;
			if (fl_ignore_group)
				mrc |= 0x01 << MRC_GENERIC_IGNORE_GROUP;
			if (fl_local0)
				mrc |= 0x01 << MRC_GENERIC_LOCAL_CONTROL_0;
			if (fl_local1)
				mrc |= 0x01 << MRC_GENERIC_LOCAL_CONTROL_1;

			byte mrc2 = 0;
			if (fl_safe_open0)
				mrc2 |= 0x01 << MRC_SAFETY_SAFEOPEN0;
			if (fl_safe_close0)
				mrc2 |= 0x01 << MRC_SAFETY_SAFECLOSE0;
			if (fl_safe_open1)
				mrc2 |= 0x01 << MRC_SAFETY_SAFEOPEN1;
			if (fl_safe_close1)
				mrc2 |= 0x01 << MRC_SAFETY_SAFECLOSE1;
			if (fl_master0)
				mrc2 |= 0x01 << MRC_SAFETY_MASTER0;
			if (fl_master1)
				mrc2 |= 0x01 << MRC_SAFETY_MASTER1;

			arr[11] = mrc;
			arr[12] = mrc2;
			Authorize();
			// One zero byte goes in front of the 13 config bytes, so the set payload is 14 bytes
			// long. The module's answer is handled by HandleWriteConfig.
			SendPacket(new MshevPacket(address, Mshev.MC_CONFIGSET, Misc.BaConcat(new byte[1], arr), HandleWriteConfig));
		}

		/// <summary>
		/// Appends this module's rows to the base dump. Fields with suffix 0 are labelled channel
		/// "1" and fields with suffix 1 are labelled "2". open_drive_s appears under the label "gap
		/// ventilation".
		/// </summary>
		public override ModuleConfigDump DumpConfig()
		{
			var l = base.DumpConfig();
			l.Add(L10n.L("_alarm group"), Ag);
			l.Add(L10n.L("_vent group"), Vg);
			l.AddNl();
			l.Add(L10n.L("gap ventilation") + " (s)", open_drive_s.ToString());
			l.Add(L10n.L("open delay") + " (s)", opendelay_s.ToString());
			l.Add(L10n.L("auto close") + " (min)", autoclose_min.ToString());
			l.Add(L10n.L("ignore global retriggering setting"), Misc.Bool2str(fl_ignore_global_wat));
			l.Add(L10n.L("perform ZI100 central ventilation commands"), Misc.Bool2str(fl_central));
			l.Add(L10n.L("weather station"), Misc.Bool2str(fl_wts));
			l.AddNl();
			l.Add(L10n.L("master") + " 1", Misc.Bool2str(fl_master0));
			l.Add(L10n.L("safe open only") + " 1", Misc.Bool2str(fl_safe_open0));
			l.Add(L10n.L("safe close only") + " 1", Misc.Bool2str(fl_safe_close0));
			l.Add(L10n.L("do not forward local vent commands") + " 1", Misc.Bool2str(fl_local0));
			l.AddNl();
			l.Add(L10n.L("master") + " 2", Misc.Bool2str(fl_master1));
			l.Add(L10n.L("safe open only") + " 2", Misc.Bool2str(fl_safe_open1));
			l.Add(L10n.L("safe close only") + " 2", Misc.Bool2str(fl_safe_close1));
			l.Add(L10n.L("do not forward local vent commands") + " 2", Misc.Bool2str(fl_local1));
			l.AddNl();
			l.Add(L10n.L("ignore remote MR120 vent group commands"), Misc.Bool2str(fl_ignore_group));
			return l;
		}
	}
}
