namespace DrariVo.Logging
{
    /// <summary>
    /// The program's log (bDP.yDo) under the names these screens use.
    /// </summary>
    public static class LogManager
    {
        public static void WriteException(string message)
        {
            bDP.yDo.YDJ(message);
        }

        public static void LogError(string method, string message)
        {
            bDP.yDo.YDJ(method + "|" + message);
        }
    }
}
