/*
 * LogInfo formats a line and passes it to Log. Log drops the line if its level is switched off;
 * every level starts off because the bool array defaults to false. Otherwise Log queues the line
 * under a lock. Execute drains the queue and passes each line to ErrorLogHandler or
 * WarningLogHandler according to its level, calling the handler outside the lock.
 */
using System;
using System.Collections.Generic;

namespace GameCommon.Log
{
    public enum LogLevels
    {
        INFO,
        WARNING,
        ERROR,
    }

    /// <summary>
    /// Log lines are queued from any thread and handed to the handlers of their level on the main
    /// thread by Execute; a level that is switched off drops its lines.
    /// </summary>
    public class LogManager
    {
        public delegate void LogHandler(string message);

        private static LogManager instance = null;
        public static LogManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new LogManager();
                return instance;
            }
        }

        public LogHandler WarningLogHandler = null;
        public LogHandler ErrorLogHandler = null;

        /// <summary>
        /// One switch for each LogLevels value, indexed by the value's int, so a new level gets its
        /// own slot automatically. All switches start false.
        /// </summary>
        private bool[] switches = new bool[Enum.GetValues(typeof(LogLevels)).Length];
        private Queue<KeyValuePair<LogLevels, string>> pending = new Queue<KeyValuePair<LogLevels, string>>();

        public void SwitchLog(LogLevels level, bool on)
        {
            // Levels are not switched on by default, so SwitchLog must be called before any lines
            // are queued.
            switches[(int)level] = on;
        }

        public void LogInfo(string format, params object[] args)
        {
            // With no arguments the format string is used as it is, so braces in it do not need
            // escaping.
            Log(LogLevels.INFO, args.Length == 0 ? format : string.Format(format, args));
        }

        private void Log(LogLevels level, string message)
        {
            // The switch is checked before taking the lock, so a level that is off costs no
            // locking.
            if (!switches[(int)level])
                return;
            lock (pending)
            {
                pending.Enqueue(new KeyValuePair<LogLevels, string>(level, message));
            }
        }

        public void Execute()
        {
            while (true)
            {
                KeyValuePair<LogLevels, string> line;
                // The lock covers only the dequeue. Handlers run outside it, and lines they log
                // themselves are delivered in the same Execute call.
                lock (pending)
                {
                    if (pending.Count == 0)
                        return;
                    line = pending.Dequeue();
                }
                // INFO lines have no handler, so they are discarded here even when switched on.
                LogHandler handler = line.Key == LogLevels.ERROR ? ErrorLogHandler : (line.Key == LogLevels.WARNING ? WarningLogHandler : null);
                if (handler != null)
                    handler(line.Value);
            }
        }
    }
}
