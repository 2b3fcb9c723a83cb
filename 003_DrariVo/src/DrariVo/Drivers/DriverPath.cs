/*
 * Holds a driver name alongside a converted NT path string, with no logic.
 */
namespace DrariVo.Drivers
{
	public class DriverPath
	{
		public string driverName { get; set; }

		public string convertedNTPath { get; set; }
	}
}
