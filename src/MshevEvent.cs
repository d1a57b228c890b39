/*
 * Event record naming which update happened, whether it succeeded, and the packet involved.
 */
namespace DranoZa
{
	public class MshevEvent
	{
		public enum Update
		{
			NAME,
			UPTIME,
			FLAGS,
			EFLAGS,
			NODEMAP,
			CONFIG,
			BUSSTATS,
			STATS,
			INFO,
			DISCOVER,
			MODULE_ADD,
			MODULE_REMOVE,
			MONITOR,
			ALARM_GROUP,
			VENT_GROUP,
			SCAN_BUS,
			TIMEOUT,
			ACCESS,
			EVENTSFLAGS,
			EVENTSEFLAGS,
			CONFIG_RELAY
		}

		public Update code;
		public bool result;
		public MshevPacket pkt;

		/// <summary>
		/// Only code is set here, so result starts false and pkt null.
		/// </summary>
		public MshevEvent(Update c)
		{
			code = c;
		}
	}
}
