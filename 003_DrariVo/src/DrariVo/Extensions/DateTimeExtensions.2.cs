/*
 * Extension that converts a DateTime's 24-hour Hour (0–23) into a 12-hour clock value in the range
 * 1–12.
 */
using System;

namespace DrariVo.Extensions
{
    public static class DateTimeExtensions
    {
        public static int GetTwelveHour(this DateTime dateTime)
        {
            try
            {
                // Hours 13–23 become 1–11 and midnight gives 12; hours 1–12 are returned unchanged.
                if (dateTime.Hour == 0)
                {
                    return 12;
                }
                if (dateTime.Hour > 12)
                {
                    return dateTime.Hour - 12;
                }
            }
            catch (Exception)
            {
            }
            // Reached for hours 1 through 12, so 12:30 yields 12 and 09:00 yields 9.
            return dateTime.Hour;
        }
    }
}
