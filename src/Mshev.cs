
/*
 * Gathers byte codes and flag names as constants and nested enums in one class that holds no
 * state, so other code can refer to addresses, message codes, attribute and configuration
 * sub-codes, and per-module-type flag sets by name instead of by number.
 */
namespace DranoZa
{
	public class Mshev
	{
		/// <summary>
		/// Addresses sit at the top of the byte range, and 0xFF is also the value of
		/// MC_LOCALTIMEOUT and MC_ERROR, so a byte of 0xFF cannot be mapped back to one name on its
		/// own.
		/// </summary>
		public const byte ADDR_ZI = 0xFF;
		public const byte ADDR_SL = 0xFE;
		public const byte BC_ADDR = 0xF0;
		public const byte MC_LOCALTIMEOUT = 0xFF;
		public const byte MC_LOCALBROKEN = 0xFE;
		public const byte MC_SYNC = 0x01;
		public const byte MC_ZISYNC = 0x02;
		public const byte MC_SISYNC = 0x03;
		public const byte MC_MRSYNC = 0x04;
		public const byte MC_MISYNC = 0x05;
		public const byte MC_GETEFLAGS = 0x20;
		public const byte MC_GETVOLTAGES = 0x21;
		public const byte MC_SDISCOVER = 0x40;
		public const byte MC_SREPLY = 0x41;
		public const byte MC_SREGISTER = 0x42;
		public const byte MC_SUNREGISTER = 0x43;
		public const byte MC_SSNSEARCH = 0x44;
		public const byte MC_SCOMPLETE = 0x4E;
		public const byte MC_SENTER = 0x4F;
		public const byte MC_CONFIGGET = 0x60;
		public const byte MC_CONFIGSET = 0x61;
		/// <summary>
		/// MC_ZICONF_BASIC shares 0x00 with MC_A_INFO, MC_SICONF_BASIC and MC_MRCONF_BASIC, and a
		/// C# switch cannot list two of them as cases, because duplicate case labels do not
		/// compile.
		/// </summary>
		public const byte MC_ZICONF_BASIC = 0x00;
		public const byte MC_ZICONF_NODES = 0x01;
		public const byte MC_ID = 0x65;
		public const byte MC_RESTART = 0x66;
		public const byte MC_DROPCONFIG = 0x67;
		public const byte MC_SETRTCONF = 0x69;
		public const byte MC_AUTHORIZE = 0x70;
		public const byte MC_DIAGQUERY = 0x80;
		public const byte MC_MONITOR = 0x81;
		public const byte MC_LOGOUT = 0x82;
		public const byte MC_FAIL = 0x90;
		public const byte MC_TIMEOUT = 0x91;
		public const byte MC_GETATTR = 0xE0;
		public const byte MC_SETATTR = 0xE1;
		public const byte MC_A_INFO = 0x00;
		public const byte MC_A_NAME = 0x01;
		public const byte MC_A_UPTIME = 0x02;
        public const byte MC_A_STAT = 0xA0;
        public const byte MC_A_BUSSTAT = 0xB0;
		public const byte MC_A_EVENTSFLAGS = 0xC0;
		public const byte MC_A_EVENTSEFLAGS = 0xC1;
        public const byte MC_A_LASTACCESS = 0xD0;
        public const byte MC_SICONF_BASIC = 0x00;
		public const byte MC_SICONF_ALARMGROUPNAME = 0x09;
		public const byte MC_MRCONF_BASIC = 0x00;
		public const byte MC_MRCONF_VENTGROUPNAME = 0x08;
		public const byte MC_MRCONF_ALARMGROUP = 0x0a;
		public const byte MC_MRCONF_VENTGROUP = 0x0b;
		public const byte MC_ERROR = 0xFF;

		/// <summary>
		/// Enum members here take implicit values counting up from 0 in declaration order, so
		/// MIE_BUSERROR is 0, and inserting or reordering a member shifts the value of every later
		/// one.
		/// </summary>
		public enum MIEFLAGS
		{
			MIE_BUSERROR
		}

		public enum MIFLAGS
		{
			MI_DIFF,
			MI_ERROR,
			MI_R1,
			MI_R2,
			MI_R3,
			MI_R4
		}

		/// <summary>
		/// MREFLAGS runs from MRE_AUF1 = 0 to MRE_SICONTROL = 10, and only a member added at the
		/// end keeps the existing values.
		/// </summary>
		public enum MREFLAGS
		{
			MRE_AUF1,
			MRE_ZU1,
			MRE_AUF2,
			MRE_ZU2,
			MRE_BUSERROR,
			MRE_UNDERVOLTAGE,
			MRE_FUSEFAIL,
			MRE_WAT,
			MRE_GAPVENTLOCK,
			MRE_OVERVOLTAGE_AIN,
			MRE_SICONTROL
		}

		public enum MRFLAGS
		{
			MR_DIFF,
			MR_ERROR,
			MR_ALARM,
			MR_CLOSEALARM,
			MR_LERROR1,
			MR_LERROR2,
			MR_OPENING,
			MR_CLOSING,
			MR_VENTCLOSE,
			MR_VENTOPEN,
			MR_VENTSTOP,
			MR_VENTMASTER
		}

		/// <summary>
		/// SIEFLAGS and SIFLAGS each have 16 members, with values 0 to 15.
		/// </summary>
		public enum SIEFLAGS
		{
			SIE_LERROR1,
			SIE_RA1,
			SIE_LERROR2,
			SIE_RA2,
			SIE_LERROR3,
			SIE_RA3,
			SIE_RESET_INT,
			SIE_RESET_EXT,
			SIE_RESET_AUTO,
			SIE_BUSERROR,
			SIE_UNUSED_ALARM,
			SIE_UNUSED_CLOSEALARM,
			SIE_UNUSED_WAIT_2ND_RESET,
			SIE_WAIT_RESET_RELEASE,
			SIE_POWER_OUTAGE,
			SIE_FOREIGN_ERROR
		}

		public enum SIFLAGS
		{
			SI_DIFF,
			SI_ERROR,
			SI_RESET,
			SI_ALARM1,
			SI_ALARM2,
			SI_ALARM3,
			SI_ALARME,
			SI_LINE1,
			SI_LINE2,
			SI_LINE3,
			SI_LINEE,
			SI_CLOSEALARM,
			SI_WAT,
			SI_VENTCLOSE,
			SI_VENTSTOP,
			SI_VENTSAFECLOSE
		}

		public enum ZIEFLAGS
		{
			ZIE_RESET,
			ZIE_MONITOR,
			ZIE_MONITOR_DIFF,
			ZIE_UNDERVOLTAGE,
			ZIE_OVERVOLTAGE,
			ZIE_BUSERROR,
			ZIE_DIN1,
			ZIE_DIN2,
			ZIE_DIN3,
			ZIE_DIN4,
			ZIE_DIN5,
			ZIE_INSPECTION
		}

		/// <summary>
		/// ZIFLAGS ends at ZI_ERROREXT_B = 13.
		/// </summary>
		public enum ZIFLAGS
		{
			ZI_DIFF,
			ZI_ERROR,
			ZI_ALARM,
			ZI_CLOSEALARM,
			ZI_WTS,
			ZI_H,
			ZI_D,
			ZI_RESET,
			ZI_VENTOPEN,
			ZI_VENTCLOSE,
			ZI_VENTSTOP,
			ZI_VENTMASTER,
			ZI_ERROREXT_A,
			ZI_ERROREXT_B
		}
	}
}
