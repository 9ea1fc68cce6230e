/*
 * Shared thread-safe queue of log items, each pairing a port number with text.
 */
using System.Collections.Concurrent;

namespace ARM
{
    public static class LogQueue
    {
        public static readonly ConcurrentQueue<LogItem> Queue = new ConcurrentQueue<LogItem>();
    }

    public class LogItem
    {
        public int Port;
        public string Text;
    }
}
