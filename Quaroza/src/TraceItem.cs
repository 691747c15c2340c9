using System;

namespace Quaroza
{
    /// <summary>
    /// Holds one thread's diagnostics: its last exception text, the UTC time of its last watchdog
    /// kick, and the current trace with the four values before it.
    /// </summary>
    public class TraceItem
    {
        public string ExceptionTrace
        {
            get { return exception; }
            set { exception = value; }
        }
        public void WatchDogKick()
        {
            WatchDogTimer = DateTime.Now.ToUniversalTime();
        }

        string[] History = new string[4];
        string trace = "";
        string exception = "";
        public DateTime WatchDogTimer = DateTime.Now.ToUniversalTime();
        public string Trace
        {
            get { return trace; }
            set
            {
                // Each older entry shifts one slot back and the oldest is dropped before the
                // current trace is saved in slot 0.
                for(int i = History.Length-1; i > 0; i--)
                {
                    History[i] = History[i - 1];
                }
                History[0] = trace;
                trace = value;
            }
        }
        public string TraceHistory
        {
            get 
            {
                // Empty slots print as nothing. After setting "a" then "b", the result is
                // "b|a||||".
                string history = trace + "|";
                for (int i = 0; i < History.Length; i++)
                {
                    history += History[i] + "|";
                }
                return history; 
            }
        }
        object TrackLock = new object();
    }
}
