using System.Collections.Generic;

namespace QqqC
{
    /// <summary>
    /// An application that runs once: a second launch hands its arguments to the running one.
    /// </summary>
    public interface Pqq2
    {
        bool SignalExternalCommandLineArgs(IList<string> args);
    }
}
