namespace DrariVo.Native
{
    /// <summary>
    /// Logs a screen's errors to the program's log (bDP.yDo).
    /// </summary>
    public class DllHelper
    {
        public void LogError(string method, string message)
        {
            bDP.yDo.YDJ(method + "|" + message);
        }
    }
}
