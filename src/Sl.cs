/*
 * Holds only numeric vocabulary, with no behaviour. In Sl are variable keys, table ids, bus and
 * handshake command codes, module types and relay flag numbers; in DranoZa are category ids and
 * byte product ids. The explicit ushort and byte underlying types fix each set's value range, and
 * other code casts between these enums and plain integers. Because member names are used as text
 * keys, renaming a member changes its key.
 */
namespace Sl
{
    // Protocol constants of the SBus link and the device tables. Member names are looked up as
    // text ("SL_" + SLPTR name, "SLCAT_" + CATID name), so they keep the spelling the code uses.

    /// <summary>
    /// Parameter/variable keys. 0 marks an empty table slot, 0xFFFF asks for every key.
    /// </summary>
    public enum SLPTR : ushort
    {
        /// <summary>
        /// The leading underscore is kept in lookups, so "SL_" + "_NOTHING" becomes "SL__NOTHING",
        /// with a double underscore.
        /// </summary>
        _NOTHING = 0,
        /// <summary>
        /// Keys run in name order with consecutive explicit values from 0x0001 to 0x00F6. A new key
        /// needs a number of its own: the language allows two members with one value, but then
        /// converting that value to a name could return either member.
        /// </summary>
        ACCEPT_FIREMANS_BUTTON = 0x0001,
        ADC_18V = 0x0002,
        ADC_24V = 0x0003,
        ADC_ACCU = 0x0004,
        ADC_AIN = 0x0005,
        ADC_LINE = 0x0006,
        ADC_LINE1 = 0x0007,
        ADC_LINE2 = 0x0008,
        ADC_LINE3 = 0x0009,
        ADC_TEMP = 0x000A,
        AIN_INVALID = 0x000B,
        ALARM_GROUP = 0x000C,
        ALARM_MATRIX = 0x000D,
        ALARM_MATRIX_SIMPLE = 0x000E,
        ANALOG_CLOSE_S = 0x000F,
        ANALOG_CONTROL = 0x0010,
        ANALOG_INPUT_METHOD = 0x0011,
        ANALOG_OPEN_S = 0x0012,
        AR_VENT_TIME = 0x0013,
        AUTOCLOSE_ON = 0x0014,
        AUTOCLOSE_S = 0x0015,
        AUTO_CLOSE_DEADMAN = 0x0016,
        BA_ACCESS = 0x0017,
        BA_DIPCONFIG = 0x0018,
        BA_FEVENTS = 0x0019,
        BOOL_DELAYCLOSE = 0x001A,
        BOOL_DELAYOPEN = 0x001B,
        BOOL_LP_ACTIVE = 0x001C,
        BOOL_LP_TANDEM = 0x001D,
        BOOL_SILENTCLOSE = 0x001E,
        BOOL_SILENTOPEN = 0x001F,
        BOOL_SOFTCLOSE = 0x0020,
        BOOL_SVUEBE = 0x0021,
        BRAKE_PWM = 0x0022,
        BUS_ADDRESS = 0x0023,
        BUS_BPS = 0x0024,
        BUS_PARITY = 0x0025,
        BUS_STOPBITS = 0x0026,
        BUS_WDT_S = 0x0027,
        BUTTON_SAFE = 0x0028,
        CLOSE_ECO_MODE = 0x0029,
        COMM_INIT_WDT_PENDING = 0x002A,
        CONF_ALARM_CLOSE = 0x002B,
        CONF_AUTORESET = 0x002C,
        CONF_AUTORESET_CLOSE = 0x002D,
        CONF_L3_CLOSE = 0x002E,
        CONF_LINE_SHORT_FAULT = 0x002F,
        CONF_LINE_UNDERLOAD_FAULT = 0x0030,
        CONTACT_A_SAFETY = 0x0031,
        CONTACT_Z_SAFETY = 0x0032,
        CURRENT = 0x0033,
        CURRENT_VENT_COMMANDS = 0x0034,
        DELAYCLOSE_S = 0x0035,
        DELAYOPEN_S = 0x0036,
        DELAY_OPEN_ALARM_S = 0x0037,
        DELAY_OPEN_VENT_S = 0x0038,
        DEPENDENT_ALARM = 0x0039,
        DEPENDENT_VENT = 0x003A,
        DIN = 0x003B,
        DIN_INVERTED = 0x003C,
        DIRECTION = 0x003D,
        EOPEN = 0x003E,
        EVENT_CODE = 0x003F,
        EVENT_COND = 0x0040,
        EVENT_DELAY = 0x0041,
        FAULT = 0x0042,
        FAULT_ACCU = 0x0043,
        FAULT_BUS = 0x0044,
        FAULT_BUS_CONFIGURATION = 0x0045,
        FAULT_BUS_WDT = 0x0046,
        FAULT_DEEP_DISCHARGE = 0x0047,
        FAULT_FINAL_VOLTAGE = 0x0048,
        FAULT_FOREIGN = 0x0049,
        FAULT_FUSE = 0x004A,
        FAULT_MAINS_FAILURE = 0x004B,
        FAULT_MOTOR = 0x004C,
        FAULT_OVERLOAD_24V = 0x004D,
        FAULT_UNDERVOLTAGE = 0x004E,
        FCONTACT = 0x004F,
        FEAT_ANALOG = 0x0050,
        FEAT_DEPENDENCY_LOGIC = 0x0051,
        FEAT_ECO_VERSION = 0x0052,
        FEAT_FIREMANS_BUTTON = 0x0053,
        FEAT_LOCKING_PORT = 0x0054,
        FEAT_MFV_PROGRAMMABLE = 0x0055,
        FEAT_PRIO = 0x0056,
        FEAT_SP100 = 0x0057,
        FEAT_VENT_ONLY = 0x0058,
        FREE_INPUT = 0x0059,
        GAPVENT = 0x005A,
        GAPVENTTIME_S = 0x005B,
        GAPVENT_LOCK = 0x005C,
        HELLO_PRODUCTNAME = 0x005D,
        HELLO_TIMESTAMP = 0x005E,
        HELLO_VERSION = 0x005F,
        ICLOSE = 0x0060,
        IDX_NAME = 0x0061,
        ILOCKINGPORT = 0x0062,
        INSPECTION = 0x0063,
        INSPECTION_DAYS = 0x0064,
        IOPEN = 0x0065,
        ISOFTCLOSE = 0x0066,
        LASTOP = 0x0067,
        LAST_LOGIN = 0x0068,
        LAST_VENT_COMMAND = 0x0069,
        /// <summary>
        /// This is the one value outside the consecutive run. The next member resumes at 0x006A, so
        /// the run 0x0001 to 0x00F6 still has no gap.
        /// </summary>
        LOCKING_PORT_STATE = 0x0200,
        LOCKINGPORT = 0x006A,
        LOGIND = 0x006B,
        LOGINZ = 0x006C,
        MAINS_FAILURE_OPENS = 0x006D,
        MAINS_FAILURE_VENT_S = 0x006E,
        MAJOR = 0x006F,
        MINOR = 0x0070,
        MODEL = 0x0071,
        NETSTAT_DOR = 0x0072,
        NETSTAT_DROP_BUSY = 0x0073,
        NETSTAT_DROP_CRC = 0x0074,
        NETSTAT_DROP_LONG = 0x0075,
        NETSTAT_DROP_SHORT = 0x0076,
        NETSTAT_FE = 0x0077,
        NETSTAT_NOISE = 0x0078,
        NETSTAT_PARITY = 0x0079,
        NETSTAT_RX = 0x007A,
        NETSTAT_RX_BROADCAST = 0x007B,
        NETSTAT_RX_PROMISC = 0x007C,
        NETSTAT_TX = 0x007D,
        NETSTAT_TXDROP_TIMEOUT = 0x007E,
        NETSTAT_TX_EXCEPTION = 0x007F,
        PARAMS_CHANGED = 0x0080,
        PGM_AUTOCLOSE = 0x0081,
        PGM_GAPVENT = 0x0082,
        PRESENT_IMPULSE_US = 0x0083,
        RAS_MODE = 0x0084,
        RELAY_COND = 0x0085,
        RELAY_DELAY = 0x0086,
        RELAY_HOLD = 0x0087,
        RELAY_INVERTED = 0x0088,
        RETRIGGER = 0x0089,
        RPMCLOSE = 0x008A,
        RPMOPEN = 0x008B,
        RPMSOFTCLOSE = 0x008C,
        RQ_ALARM_OVERRIDE = 0x008D,
        SCCLOSE_MS = 0x008E,
        SCONTACT = 0x008F,
        SCOPEN_MS = 0x0090,
        SERIAL = 0x0091,
        SIG_ALARM_CLOSE = 0x0092,
        SIG_ALARM_DEVICE = 0x0093,
        SIG_ALARM_EXT = 0x0094,
        SIG_ALARM_LINE = 0x0095,
        SIG_AR_VENT_TIME = 0x0096,
        SIG_AUTORESET = 0x0097,
        SIG_BRAKED = 0x0098,
        SIG_BRAKING = 0x0099,
        SIG_BRESET_SP100 = 0x009A,
        SIG_BUS_WDT = 0x009B,
        SIG_CHARGING = 0x009C,
        SIG_CONSERVATION_CHARGING = 0x009D,
        SIG_DELAY = 0x009E,
        SIG_DISABLED_VENT = 0x009F,
        SIG_ENABLE_VENT = 0x00A0,
        SIG_EOPEN = 0x00A1,
        SIG_EXTERN = 0x00A2,
        SIG_H = 0x00A3,
        SIG_HE_MUTE_MODE = 0x00A4,
        SIG_LINE_OVERLOAD = 0x00A5,
        SIG_LINE_SHORT = 0x00A6,
        SIG_LINE_UNDERLOAD = 0x00A7,
        SIG_LOCAL_MODE = 0x00A8,
        SIG_LOCKING = 0x00A9,
        SIG_LOCKOUT = 0x00AA,
        SIG_MF_NO_VENT = 0x00AB,
        SIG_MF_VENT_TIME = 0x00AC,
        SIG_MODE_EV300 = 0x00AD,
        SIG_MODE_SP300 = 0x00AE,
        SIG_MOTOR_ON = 0x00AF,
        SIG_OK = 0x00B0,
        SIG_POL_CLOSE = 0x00B1,
        SIG_POL_OPEN = 0x00B2,
        SIG_POST_TANDEM = 0x00B3,
        SIG_RA = 0x00B4,
        SIG_RELAY_ACTIVE = 0x00B5,
        SIG_RELAY_CONDITION = 0x00B6,
        SIG_RESET = 0x00B7,
        SIG_RETRIGGER = 0x00B8,
        SIG_RUNNING = 0x00B9,
        SIG_STARTUP = 0x00BA,
        SIG_SYSTEM_INIT = 0x00BB,
        SIG_SYSTEM_START = 0x00BC,
        SIG_TERMINATE = 0x00BD,
        SIG_UNBRAKE = 0x00BE,
        SIG_USE_ACCU = 0x00BF,
        SIG_WTS = 0x00C0,
        STAT_ACCU_DISCHARGE = 0x00C1,
        STAT_BCLOSE = 0x00C2,
        STAT_BOPEN = 0x00C3,
        STAT_BRESET = 0x00C4,
        STAT_BRESET_CLOSE = 0x00C5,
        STAT_BRESET_EXT = 0x00C6,
        STAT_BRESET_INT = 0x00C7,
        STAT_BSTOP = 0x00C8,
        STAT_CHARGING_START = 0x00C9,
        STAT_CHARGING_STOP = 0x00CA,
        STAT_CLOSE = 0x00CB,
        STAT_CLOSE_END_SWITCH = 0x00CC,
        STAT_CLOSE_OVERLOAD = 0x00CD,
        STAT_CLOSE_STOP = 0x00CE,
        STAT_CLOSE_STROKELIMIT = 0x00CF,
        STAT_EXT_RESET_POL_CLOSE = 0x00D0,
        STAT_EXT_RESET_POL_OPEN = 0x00D1,
        STAT_FAIL_CHARGING = 0x00D2,
        STAT_FAIL_FUSE = 0x00D3,
        STAT_FAIL_MOT = 0x00D4,
        STAT_FAIL_POWERSUPPLY = 0x00D5,
        STAT_HALL_FAIL = 0x00D6,
        STAT_LINE = 0x00D7,
        STAT_MAINS_FAILURE = 0x00D8,
        STAT_OPEN = 0x00D9,
        STAT_OPEN_END_SWITCH = 0x00DA,
        STAT_OPEN_OVERLOAD = 0x00DB,
        STAT_OPEN_STOP = 0x00DC,
        STAT_OPEN_STROKELIMIT = 0x00DD,
        STAT_OVERLOAD_24V = 0x00DE,
        STAT_OVERLOAD_LINE = 0x00DF,
        STAT_RPM_DEVIATION = 0x00E0,
        STAT_STOP = 0x00E1,
        STAT_STOP_INTERRUPT = 0x00E2,
        STAT_STOP_OVERLOAD = 0x00E3,
        STAT_STOP_TANDEM = 0x00E4,
        STAT_STOP_UNDERVOLTAGE = 0x00E5,
        STROKECURRENT = 0x00E6,
        STROKEMAX = 0x00E7,
        STROKESOFTCLOSE = 0x00E8,
        STR_NAME = 0x00E9,
        SVTIME_S = 0x00EA,
        TARGET_CURRENT = 0x00EB,
        TARGET_IMPULSE_US = 0x00EC,
        TARGET_STROKE = 0x00ED,
        THERMO_DELAY = 0x00EE,
        TWO_WIRE_THERMOSTAT = 0x00EF,
        UPTIME = 0x00F0,
        VENT_BUTTONS = 0x00F1,
        VENT_SAFE = 0x00F2,
        VENT_TIMER_DELAY = 0x00F3,
        VENT_TIMER_DURATION = 0x00F4,
        VENT_TIMER_ON = 0x00F5,
        WTS_ON_MAINS_FAILURE = 0x00F6,
        /// <summary>
        /// 0xFFFF equals ushort.MaxValue, so it cannot collide with a real key while keys stay in
        /// the low run.
        /// </summary>
        ALL = 0xFFFF,
    }

    /// <summary>
    /// Machine table ids. Real ids stay below 0x4000; 0x4000 marks a min/max request and
    /// DEFAULT_MASK a default-value request. SINGLEVALUES_MASK marks the byte-array and string
    /// tables, which are read one value at a time.
    /// </summary>
    public enum SLDATA : ushort
    {
        /// <summary>
        /// The plain table ids are consecutive, 0x0001 to 0x000E, and all have bits 13 to 15 clear.
        /// </summary>
        CONF8 = 0x0001,
        CONF16 = 0x0002,
        CONF32 = 0x0003,
        CONFBOOL = 0x0004,
        FEAT = 0x0005,
        EXTRA16 = 0x0006,
        COUNTERS = 0x0007,
        RT16 = 0x0008,
        RT32 = 0x0009,
        RT32_VENT = 0x000A,
        RTFLAGS = 0x000B,
        STAT32_SL2 = 0x000C,
        STAT32_MBUS = 0x000D,
        STAT32_EXTBUS = 0x000E,
        /// <summary>
        /// This is bit 13 on its own. Each single-value table is this mask OR a small number, so
        /// for example CONFSTR 0x2002 &amp; 0x2000 is nonzero while RT16 0x0008 &amp; 0x2000 is
        /// zero.
        /// </summary>
        SINGLEVALUES_MASK = 0x2000,
        CONFBA = 0x2001,
        CONFSTR = 0x2002,
        RTBA = 0x2003,
        /// <summary>
        /// This is bit 15. A request id such as CONF8 | DEFAULT_MASK gives 0x8001, which has no
        /// member, and since the enum is not marked [Flags], ToString prints such combined values
        /// as bare numbers.
        /// </summary>
        DEFAULT_MASK = 0x8000,
        /// <summary>
        /// All sixteen bits are set here, so ANY also passes a test against SINGLEVALUES_MASK,
        /// DEFAULT_MASK or 0x4000.
        /// </summary>
        ANY = 0xFFFF,
    }

    /// <summary>
    /// Bus command codes. IOERROR is the reply the local link layer makes when a request times
    /// out or is given up.
    /// </summary>
    public enum SLCMD : byte
    {
        PING = 0,
        HELLO = 8,
        /// <summary>
        /// The three data requests use consecutive codes, 32 to 34.
        /// </summary>
        GETDATADESC = 32,
        GETDATA = 33,
        GETDATACNT = 34,
        STOREDEFAULTS = 45,
        SETDATA = 47,
        AUTHORIZE = 48,
        DISCOVER = 64,
        SCAN = 65,
        SETADDR = 66,
        /// <summary>
        /// Every code in SLCMD, IOERROR included, is below 0x80.
        /// </summary>
        IOERROR = 0x7E,
    }

    /// <summary>
    /// Link handshake commands (M-Link).
    /// </summary>
    public enum CMD : byte
    {
        /// <summary>
        /// None of these three codes (96 to 98) equals an SLCMD value.
        /// </summary>
        MLINK_HANDSHAKE = 0x60,
        MLINK_CONF_COMM = 0x61,
        MLINK_TYPE_CONF = 0x62,
    }

    /// <summary>
    /// M-SHEV 2 module type, the product minor of P_4_1 to P_4_5.
    /// </summary>
    public enum PM : byte
    {
        /// <summary>
        /// No member has value 0, so default(PM) is 0 and prints as "0" rather than a name.
        /// </summary>
        ZI = 1,
        SI = 2,
        MR = 3,
        MI = 4,
        BINARY = 5,
    }

    /// <summary>Last operation of a text-protocol actuator.</summary>
    public enum SLCONF_LOP : ushort
    {
        /// <summary>
        /// As with PM, 0 has no member here, so an unset ushort read into this enum names neither
        /// operation.
        /// </summary>
        OPEN = 1,
        CLOSE = 2,
    }

    // Flag numbers (0..7) of the module types, used in relay conditions.
    public enum ZI0r300ExtFlags : byte
    {
        /// <summary>
        /// Unnumbered members count up from the explicit 0, so ZI_FAULT is 0, MAIN_FAILURE 1 and so
        /// on to EXT4 7, which fills all eight flag numbers.
        /// </summary>
        ZI_FAULT = 0,
        MAIN_FAILURE,
        AUX_FAILURE,
        EXT0,
        EXT1,
        EXT2,
        EXT3,
        EXT4,
    }

    /// <summary>
    /// Counting from 0 ends at LINE3 = 5, so flag numbers 6 and 7 have no name here.
    /// </summary>
    public enum SIst2ExtFlags : byte
    {
        SI_FAULT = 0,
        DCAL_FAULT,
        LINE0,
        LINE1,
        LINE2,
        LINE3,
    }

    /// <summary>
    /// Only flag numbers 6 and 7 are named. The values below 6 have no member in this enum.
    /// </summary>
    public enum M200ExtFlags : byte
    {
        OPEN = 6,
        CLOSE = 7,
    }

    /// <summary>
    /// FAULT is 0 and RELAIS0 to RELAIS3 are 1 to 4, which leaves 5 to 7 unnamed.
    /// </summary>
    public enum MIx00ExtFlags : byte
    {
        FAULT = 0,
        RELAIS0,
        RELAIS1,
        RELAIS2,
        RELAIS3,
    }
}

namespace DranoZa
{
    /// <summary>
    /// Category ids; the name is the L10n key ("SLCAT_" + name) and the PDF info key.
    /// </summary>
    public enum CATID
    {
        /// <summary>
        /// No values are given, so members are ints counted from 0: _NOTHING is 0, ROOT 1, up to
        /// psa at 29. Inserting a member shifts every later number while names stay. The lowercase
        /// members give lowercase keys, for example "SLCAT_general".
        /// </summary>
        _NOTHING,
        ROOT,
        PRODUCT,
        PARAMS,
        STATUS,
        COUNTERS,
        DOC,
        RTFLAGS,
        FEVENTS,
        ACCESS,
        ADC,
        DIN,
        EXTBUS485,
        COUNTERS_EXTBUS,
        COUNTERS_INPUTS,
        COUNTERS_LINES,
        COUNTERS_MODBUS,
        COUNTERS_MOTORS,
        COUNTERS_POWER,
        COUNTERS_SL2,
        PAR_ALARM,
        PAR_ANALOG_CONTROL,
        PAR_INSPECTION,
        PAR_RELAY,
        PAR_VBUTTON,
        PAR_VENT,
        VENT_TIMER,
        general,
        networkmap,
        psa,
    }

    /// <summary>
    /// M-SHEV 2 module product ids as byte constants (case labels on a byte), the same numbers
    /// as Sl.PM.
    /// </summary>
    public static class productIDs
    {
        /// <summary>
        /// Casting a constant enum to byte is itself a constant expression, which is what allows
        /// const here. The values are SHORTIRTO 2, MRANGE 3 and MOTOR_I 4; ZI and BINARY have no
        /// constant.
        /// </summary>
        public const byte SHORTIRTO = (byte)Sl.PM.SI;
        public const byte MRANGE = (byte)Sl.PM.MR;
        public const byte MOTOR_I = (byte)Sl.PM.MI;
    }
}
