using System;

namespace DrariVo.Extensions
{
    public static class DateTimeExtensions
    {
        public static int GetTwelveHour(this DateTime dateTime)
        {
            try
            {
                // Hours 13–23 become 1–11; hours 0–12 are returned unchanged, so midnight gives 0.
                if (dateTime.Hour > 12)
                {
                    return dateTime.Hour - 12;
                }
            }
            catch (Exception)
            {
            }
            return dateTime.Hour;
        }
    }
}
