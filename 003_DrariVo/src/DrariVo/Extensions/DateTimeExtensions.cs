using System;

namespace DrariVo.Extensions
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Maps 13-23 to 1-11, but midnight stays 0 rather than 12.
		/// </summary>
		public static int ToTwelveHour(this DateTime time)
		{
			if (time.Hour > 12)
			{
				return time.Hour - 12;
			}
			return time.Hour;
		}
	}
}
