/*
 * Holds firmware build-number thresholds as public static int fields. They are neither const nor
 * readonly, so any code can change them at run time.
 */
using System.Runtime;

namespace ZALNENO
{ 
    /// <summary>
    /// This class supports firmware related functions.
    /// </summary>
    public class FIRMWARE
    {
        public static int MIN_2620_SYNC_SUPPORT = 2116;
        public static int MIN_2620_SYSLOG_SUPPORT = 2110;
        public static int MAX_2620_FIRMWARE = 2999;
        public static int MIN_2630_GEN2_API = 10220;
        public static int MIN_2630_LOG_LINE_SUPPORT = 10220;
        public static int MIN_ROLLOVER_SUPPORT = 2102;
    }
}
