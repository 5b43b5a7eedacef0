using System;

namespace WifiScanner
{
    /// <summary>
    /// One log line with the day (yyyy-MM-dd, which names its file) and the time of day at which
    /// it was added.
    /// </summary>
    class Log
    {
        public String Message { get; private set; }
        public String LogDate { get; private set; }
        public String LogTime { get; private set; }

        public Log(String message)
        {
            DateTime now = DateTime.Now;
            Message = message;
            LogDate = now.ToString("yyyy-MM-dd");
            LogTime = now.ToString("HH:mm:ss");
        }
    }
}
