using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Windows;

namespace Lqqo
{
    /// <summary>
    /// Keeps the program to one running instance. The first launch owns a mutex named after the
    /// application and listens on a pipe of the same name; a later launch finds the mutex taken,
    /// sends its arguments down the pipe and ends. The running instance hands them to its
    /// application's SignalExternalCommandLineArgs on the UI thread.
    /// </summary>
    public static class Fqqj<TApp> where TApp : class, QqqC.Pqq2
    {
        private static Mutex singleInstanceMutex;
        private static Thread listener;
        private static string pipeName;

        /// <summary>The arguments of this launch, without the program's path.</summary>
        public static IList<string> pqqu(string uniqueName)
        {
            return Environment.GetCommandLineArgs().Skip(1).ToList();
        }

        /// <summary>
        /// True for the first instance, which then listens for the arguments of later launches.
        /// False for a later one, whose arguments have been handed to the first.
        /// </summary>
        public static bool tqqP(string uniqueName)
        {
            string name = uniqueName + Environment.UserName;
            bool firstInstance;
            Mutex mutex = new Mutex(true, name, out firstInstance);
            if (!firstInstance)
            {
                mutex.Dispose();
                SignalFirstInstance(name, pqqu(uniqueName));
                return false;
            }
            singleInstanceMutex = mutex;
            pipeName = name;
            listener = new Thread(Listen) { IsBackground = true };
            listener.Start();
            return true;
        }

        /// <summary>Releases the mutex and stops listening, so a later launch is a first one again.</summary>
        public static void KqqJ()
        {
            Mutex mutex = singleInstanceMutex;
            singleInstanceMutex = null;
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Dispose();
            }
            string name = pipeName;
            pipeName = null;
            if (name != null)
            {
                // Wakes the listener, which sees that it is no longer wanted.
                SignalFirstInstance(name, new List<string>());
            }
        }

        private static void SignalFirstInstance(string name, IList<string> args)
        {
            try
            {
                using (NamedPipeClientStream client = new NamedPipeClientStream(".", name, PipeDirection.Out))
                {
                    client.Connect(3000);
                    using (StreamWriter writer = new StreamWriter(client))
                    {
                        foreach (string arg in args)
                        {
                            writer.WriteLine(arg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Fqqj|SignalFirstInstance()|Exception :" + ex.Message);
            }
        }

        private static void Listen()
        {
            string name = pipeName;
            while (name != null && name == pipeName)
            {
                try
                {
                    List<string> args = new List<string>();
                    using (NamedPipeServerStream server = new NamedPipeServerStream(name, PipeDirection.In))
                    {
                        server.WaitForConnection();
                        using (StreamReader reader = new StreamReader(server))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                args.Add(line);
                            }
                        }
                    }
                    if (name == pipeName)
                    {
                        try
                        {
                            Deliver(args);
                        }
                        catch (Exception ex)
                        {
                            bDP.yDo.YDJ("Fqqj|Deliver()|Exception :" + ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    bDP.yDo.YDJ("Fqqj|Listen()|Exception :" + ex.Message);
                    return;
                }
            }
        }

        private static void Deliver(IList<string> args)
        {
            Application application = Application.Current;
            TApp app = application as TApp;
            if (app != null)
            {
                application.Dispatcher.Invoke(new Func<bool>(() => app.SignalExternalCommandLineArgs(args)));
            }
        }
    }
}
