/*
 * Provides one shared logger whose AddLine writes each message straight to a text file in the
 * current directory, with one file per log date. AddLine flushes the queue right after enqueuing,
 * so entries are not batched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace WifiScanner
{
    public class Logger
    {
        private static Logger instance = null;
        private static Queue<Log> logQueue;

        private static String logDir = @".\";
        private static String logFile = @"log.txt";
        private static DateTime LastFlushed = DateTime.Now;

        Logger()
        {
        }

        public static Logger Instance
        {
            get
            {
                // The queue is created here along with the instance, so it exists before any
                // AddLine call, since AddLine is only reachable through this instance.
                if (instance == null)
                {
                    instance = new Logger();
                    logQueue = new Queue<Log>();
                }
                return instance;
            }
        }

        public void AddLine(String message)
        {
            logQueue.Enqueue(new Log(message));
            FlushLog();
            LastFlushed = DateTime.Now;
        }

        private void FlushLog()
        {
            while (logQueue.Count > 0)
            {
                Log logObj = logQueue.Dequeue();
                String file = logDir + logObj.LogDate + "_" + logFile;

                // Append mode creates the file if it is missing and writes to its end otherwise;
                // the file is opened and closed again for each entry.
                using (FileStream fs = File.Open(file, FileMode.Append, FileAccess.Write))
                using (StreamWriter writer = new StreamWriter(fs))
                    writer.WriteLine(String.Format("{0}\t{1}", logObj.LogTime, logObj.Message));
            }
        }
    }
}
