using System;

namespace Logging
{
    /// <summary>
    /// The program's log (bDP.yDo) under the name the file helpers use.
    /// </summary>
    public class AppLogger
    {
        public static readonly AppLogger Instance = new AppLogger();

        public void LogError(string method, Exception ex)
        {
            bDP.yDo.YDJ(method + "|" + ex.Message);
        }
    }
}
