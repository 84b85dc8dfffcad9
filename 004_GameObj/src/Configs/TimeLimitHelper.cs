/*
 * Compares weekly time points field by field, and checks whether a time falls inside a weekly
 * window, including windows that wrap past the end of the week.
 */
namespace GameObj.Configs
{
    public struct TimeLimitHelper
    {
        enum CompareResult
        {
            LESS = 0,
            EQUAL = 1,
            GREAT = 2
        }
        /// <summary>
        /// Compares in order: week_day_ decides first, then hour_, then minute_, then second_. The
        /// result is EQUAL only when all four fields match.
        /// </summary>
        private static CompareResult Compare(TimeLimit lVal, TimeLimit rVal)
        {
            if (lVal.week_day_ > rVal.week_day_)
            {
                return CompareResult.GREAT;
            }
            else if (lVal.week_day_ < rVal.week_day_)
            {
                return CompareResult.LESS;
            }

            if (lVal.hour_ > rVal.hour_)
            {
                return CompareResult.GREAT;
            }
            else if (lVal.hour_ < rVal.hour_)
            {
                return CompareResult.LESS;
            }

            if (lVal.minute_ > rVal.minute_)
            {
                return CompareResult.GREAT;
            }
            else if (lVal.minute_ < rVal.minute_)
            {
                return CompareResult.LESS;
            }

            if (lVal.second_ > rVal.second_)
            {
                return CompareResult.GREAT;
            }
            else if (lVal.second_ < rVal.second_)
            {
                return CompareResult.LESS;
            }

            return CompareResult.EQUAL;
        }

        public static bool Less(TimeLimit lVal, TimeLimit rVal)
        {
            return Compare(lVal, rVal) == CompareResult.LESS;
        }

        public static bool Great(TimeLimit lVal, TimeLimit rVal)
        {
            return Compare(lVal, rVal) == CompareResult.GREAT;
        }

        public static bool LessEqual(TimeLimit lVal, TimeLimit rVal)
        {
            return Compare(lVal, rVal) != CompareResult.GREAT;
        }

        public static bool GreatEqual(TimeLimit lVal, TimeLimit rVal)
        {
            return Compare(lVal, rVal) != CompareResult.LESS;
        }

        /// <summary>
        /// When begin is not after end, the range includes both ends. Otherwise it wraps, and val
        /// matches if it is at or after begin, or at or before end. With begin on week_day 5 and
        /// end on week_day 1, a val on week_day 6 or week_day 0 is inside, while week_day 3 is
        /// outside.
        /// </summary>
        public static bool CheckRange(TimeLimit begin, TimeLimit end, TimeLimit val)
        {
            if(LessEqual(begin, end))
            {
                return GreatEqual(val, begin) && LessEqual(val, end);
            }
            else
            {
                return GreatEqual(val, begin) || LessEqual(val, end);
            }
        }
    }
}
