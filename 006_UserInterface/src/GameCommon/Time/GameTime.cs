using System;

namespace GameCommon.Time
{
    /// <summary>
    /// A server time stamp (seconds since 1970-01-01 UTC) as a local date.
    /// </summary>
    public class GameTime
    {
        public readonly DateTime baseDate;

        public GameTime(long seconds)
        {
            baseDate = DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime;
        }
    }
}
