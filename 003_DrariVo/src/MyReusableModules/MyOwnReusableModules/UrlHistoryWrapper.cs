/*
 * Wraps the COM URL history store so entries can be added, queried, deleted, cleared and
 * enumerated. The constructor creates the COM object and casts it to IUrlHistoryStg2, and every
 * operation goes through that interface until Dispose releases it. GetEnumerator returns a
 * STATURLEnumerator that pulls one STATURL at a time from the COM enumerator.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

namespace MyReusableModules.MyOwnReusableModules
{
    internal class UrlHistoryWrapper
    {
        public IUrlHistoryStg2 urlHistory;
        public UrlHistoryClass urlHistoryClass;

        public UrlHistoryWrapper()
        {
            urlHistoryClass = new UrlHistoryClass();
            urlHistory = (IUrlHistoryStg2)urlHistoryClass;
        }

        public void AddHistoryEntry(string url, string title, UrlHistoryFlags.ADDURL_FLAG flags)
        {
            urlHistory.AddUrl(url, title, flags);
        }

        public void ClearHistory()
        {
            urlHistory.ClearHistory();
        }

        /// <summary>
        /// Errors from the store are swallowed, so a failed delete, including one for a URL that is
        /// not present, is silent.
        /// </summary>
        public void DeleteHistoryEntry(string url, int flags)
        {
            try
            {
                urlHistory.DeleteUrl(url, flags);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Releases the COM reference. The wrapper must not be used afterwards, because urlHistory
        /// still points at the released object.
        /// </summary>
        public void Dispose()
        {
            Marshal.ReleaseComObject(urlHistory);
            urlHistoryClass = null;
        }

        public STATURLEnumerator GetEnumerator()
        {
            STATURLEnumerator enumerator = new STATURLEnumerator((IEnumSTATURL)urlHistory.EnumUrls());
            return enumerator;
        }

        /// <summary>
        /// Returns an empty default STATURL when the store throws FileNotFoundException for a
        /// missing URL. Other exceptions reach the caller.
        /// </summary>
        public STATURL QueryUrl(string url, UrlHistoryFlags.STATURL_QUERYFLAGS flags)
        {
            STATURL statUrl = default(STATURL);
            try
            {
                urlHistory.QueryUrl(url, flags, ref statUrl);
            }
            catch (FileNotFoundException ex)
            {
            }
            return statUrl;
        }

        /// <summary>
        /// currentEntry holds the last fetched entry, and fetched holds the count from the last
        /// fetch, which MoveNext and GetUrlHistory read to detect the end.
        /// </summary>
        public class STATURLEnumerator
        {
            public IEnumSTATURL enumerator;
            public int fetched;
            public STATURL currentEntry;

            public STATURLEnumerator(IEnumSTATURL enumerator)
            {
                fetched = 0;
                this.enumerator = enumerator;
            }

            /// <summary>
            /// The clone has its own position in the COM enumeration but starts with no current
            /// entry.
            /// </summary>
            public STATURLEnumerator Clone()
            {
                IEnumSTATURL clonedEnumerator = null;
                enumerator.Clone(ref clonedEnumerator);
                STATURLEnumerator clone = new STATURLEnumerator(clonedEnumerator);
                return clone;
            }

            /// <summary>
            /// Adds every remaining entry to the list, then resets the enumerator to the start. An
            /// exception on one step is swallowed and ends the loop.
            /// </summary>
            public void GetUrlHistory(IList list)
            {
                while (true)
                {
                    try
                    {
                        currentEntry = default(STATURL);
                        enumerator.MoveNext(1, ref currentEntry, ref fetched);
                        if (fetched == 0)
                        {
                            break;
                        }
                        list.Add(currentEntry);
                    }
                    catch
                    {
                        break;
                    }
                }
                enumerator.Reset();
            }

            /// <summary>
            /// Fetches one entry into Current. A fetch count of 0 means the end was reached: it
            /// returns false and leaves Current at the default value.
            /// </summary>
            public bool MoveNext()
            {
                currentEntry = default(STATURL);
                enumerator.MoveNext(1, ref currentEntry, ref fetched);
                if (fetched == 0)
                {
                    return false;
                }
                return true;
            }

            public void Reset()
            {
                enumerator.Reset();
            }

            public void SetFilter(string filter, UrlHistoryFlags.STATURLFLAGS flags)
            {
                enumerator.SetFilter(filter, flags);
            }

            public void Skip(int count)
            {
                enumerator.Skip(count);
            }

            /// <summary>
            /// Holds the entry from the last MoveNext. Before the first call, or after the end, it
            /// is the default STATURL.
            /// </summary>
            public STATURL Current
            {
                get
                {
                    return currentEntry;
                }
            }
        }
    }
}
