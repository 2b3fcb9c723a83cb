namespace Logging
{
    /// <summary>
    /// The program's log (bDP.yDo) under the name the file helpers use for their trace lines.
    /// </summary>
    public static class DebugLog
    {
        public static void WriteLine(string text)
        {
            bDP.yDo.YDJ(text);
        }
    }
}
