using System;

namespace DrariVo.Extensions
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Maps 13-23 to 1-11 and midnight to 12.
		/// </summary>
		public static int ToTwelveHour(this DateTime time)
		{
			if (time.Hour == 0)
			{
				return 12;
			}
			if (time.Hour > 12)
			{
				return time.Hour - 12;
			}
			return time.Hour;
		}
	}
}
