/*
 * Sends a message to G.UC_Log, prefixed with a millisecond timestamp and the calling method's
 * name. The level is passed on unchanged.
 */
using System;
using System.Diagnostics;

namespace DranoZa
{
    static class Logger
    {
        public enum LogLevel : int
        {
            SAVE = 0,
            NOSAVE = 1
        }

        public static void Msg(string s, LogLevel logLevel = LogLevel.NOSAVE)
        {
            string timestamp = DateToTimeStamp(DateTime.Now);
            // Frame 1 is the method that called Msg.
            string method_name = new StackTrace().GetFrame(1).GetMethod().Name;
            G.UC_Log.AddMsg(timestamp + " " + method_name + " " + s, logLevel);
        }

        static string DateToTimeStamp(DateTime t)
        {
            return Misc.GetTimestamp(t) + "." + t.Millisecond.ToString("D3");
        }
    }
}
