/*
 * Holds two strings, First and Second, as a mutable pair with no checks; both start as null.
 */
using System.ServiceProcess;

namespace Common
{
    public class StringPair
    {
        private string first;

        private string second;

        public string First
        {
            get => first;
            set => first = value;
        }

        public string Second
        {
            get => second;
            set => second = value;
        }
    }
}
