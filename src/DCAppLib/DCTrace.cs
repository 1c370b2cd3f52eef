using System;
using System.Configuration;
using System.Diagnostics;

namespace DCAppLib
{
    /// <summary>
    /// Trace messages, filtered by the TraceLevel setting of the program's App.config.
    /// </summary>
    public static class DCTrace
    {
        /// <summary>
        /// The least important level still written; WRN when the setting is missing or unknown.
        /// </summary>
        private static TR_LVL _threshold = ReadThreshold();

        private static TR_LVL ReadThreshold()
        {
            TR_LVL level;
            return Enum.TryParse(ConfigurationManager.AppSettings["TraceLevel"], out level) ? level : TR_LVL.WRN;
        }

        /// <summary>
        /// Writes one line (time, level, message) when the level is at least as important as the
        /// threshold.
        /// </summary>
        public static void TRACE(TR_LVL level, string message)
        {
            // ERR is 0, so a smaller value is a more important level.
            if (level <= _threshold)
            {
                Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + level + " " + message);
            }
        }

        /// <summary>
        /// Writes a caught exception at the ERR level.
        /// </summary>
        public static void TRACE(Exception e)
        {
            TRACE(TR_LVL.ERR, e.ToString());
        }
    }
}
