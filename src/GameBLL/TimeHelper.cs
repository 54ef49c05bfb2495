/*
 * Static time checks: clock-time window tests that look only at hour and minute, elapsed-time
 * thresholds on DateTime differences, a calendar-day comparison, and conversion of server
 * timestamps in seconds to local time.
 */
#region

using System;

#endregion

namespace Faster.GameBLL
{
    /// <summary>
    /// 时间助手
    /// </summary>
    public class TimeHelper
    {
        /// <summary>
        /// 判断当前时间是否在规定的时间段内
        /// </summary>
        /// <param name="time">当前时间</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>是否在时间段内</returns>
        public static bool IsTimeInit(DateTime time, DateTime startTime, DateTime endTime)
        {
            // The hour check filters first and CompareTwoTime then checks minutes, with both ends
            // inclusive. For a 09:30–10:15 window, 09:29 passes the hour check but fails the
            // minute check.
            if (time.Hour >= startTime.Hour && time.Hour <= endTime.Hour)
            {
                if ((CompareTwoTime(startTime, time) >= 0) && (CompareTwoTime(time, endTime) >= 0))
                {
                    return true;
                }
                else {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断当前时间是否在规定的时间后
        /// </summary>
        public static bool IsTimeAfter(DateTime time, DateTime startTime)
        {
            // Returns true when the hour and minute of time are at or after those of startTime;
            // the date is ignored.
            if (time.Hour < startTime.Hour)
            {
                return false;
            }
            else if (CompareTwoTime(startTime, time) >= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 以24小时制比较两个时间
        /// </summary>
        public static int CompareTwoTime(DateTime dt1, DateTime dt2)
        {
            // Returns the minutes from dt1 to dt2 on the clock, ignoring date and seconds. 09:30
            // to 10:15 gives 60 - 15 = 45, and a negative result means dt2 is earlier in the day.
            return (dt2.Hour - dt1.Hour) * 60 + (dt2.Minute - dt1.Minute);
        }

        /// <summary>
        /// Counts a year as 12 * 31 days and a month as 31 days, which keeps calendar order without
        /// real month lengths. From the 31st to the 1st of the next month gives 31 + (1 - 31) = 1,
        /// so the result is true; the same day gives false.
        /// </summary>
        public static bool IsNextDay(DateTime firstday, DateTime nextday)
        {
            int year = nextday.Year - firstday.Year;
            int month = nextday.Month - firstday.Month;
            return year * 12 * 31 + month * 31 + (nextday.Day - firstday.Day) > 0;
        }

        /// <summary>
        /// These thresholds are strict: times exactly 6 hours apart return false.
        /// </summary>
        public static bool IsAfter6Hours(DateTime firstTime, DateTime nextTime)
        {
            return (nextTime - firstTime).TotalHours > 6;
        }

        public static bool IsAfter4Hours(DateTime firstTime, DateTime nextTime)
        {
            return (nextTime - firstTime).TotalHours > 4;
        }

        public static bool IsAfterNHours(DateTime firstTime, DateTime nextTime, int nHours)
        {
            return (nextTime - firstTime).TotalHours > nHours;
        }

        public static bool IsAfter5Min(DateTime firstTime, DateTime nextTime)
        {
            return (nextTime - firstTime).TotalMinutes > 5;
        }

        /// <summary>
        /// 获得TickCount对应时间
        /// </summary>
        public static DateTime GetTimeFromTick(long tick)
        {
            // tick is in seconds: TicksPerMillisecond times 1000 gives 10,000,000 ticks per
            // second. The base DateTime has unspecified kind, which ToLocalTime treats as UTC.
            DateTime time = new DateTime(1970, 1, 1);
            time = time.AddTicks(tick * TimeSpan.TicksPerMillisecond * 1000);

            return time.ToLocalTime();
        }
    }
}
