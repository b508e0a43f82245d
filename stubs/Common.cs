// Stand-in for the host's common helpers: the STA invoker and automation flag of its COM
// automation layer, and its message window. Plain replacements that let the platform code run.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace torneTec.Common.Automation
{
    /// <summary>
    /// Runs calls on the one thread that serves automation clients. There is no COM apartment on
    /// this OS, so a dedicated thread shared by all invokers takes the STA thread's place.
    /// </summary>
    public class STAInvoker
    {
        #region Delegates
        public delegate T STACallWrapper<T>();
        public delegate void STACallWrapperVoid();
        public delegate void STACallWrapperVoid<T>(T value);
        #endregion

        #region Private Fields
        private static readonly BlockingCollection<Action> calls = new BlockingCollection<Action>();
        private static readonly Thread staThread = StartThread();
        #endregion

        #region Public Members
        /// <summary>
        /// True on any thread but the STA thread.
        /// </summary>
        public bool InvokeRequired
        {
            get { return Thread.CurrentThread != staThread; }
        }

        public T Call<T>(STACallWrapper<T> call)
        {
            T result = default(T);
            Run(() => { result = call(); });
            return result;
        }

        public void Call(STACallWrapperVoid call)
        {
            Run(() => { call(); });
        }

        public void Call<T>(STACallWrapperVoid<T> call, T value)
        {
            Run(() => { call(value); });
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Runs the call on the STA thread, waits for it and rethrows its exception here.
        /// </summary>
        private static void Run(Action call)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                calls.Add(() =>
                {
                    try
                    {
                        call();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static Thread StartThread()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action call in calls.GetConsumingEnumerable())
                {
                    call();
                }
            });
            thread.IsBackground = true;
            thread.Name = "STA";
            thread.Start();
            return thread;
        }
        #endregion
    }

    /// <summary>
    /// Marks the current thread as serving an automation call until disposed.
    /// </summary>
    public sealed class AutomationFlag : IDisposable
    {
        [ThreadStatic]
        private static bool isAutomationCall;
        private readonly bool previous;

        public AutomationFlag(bool isAutomationCall)
        {
            previous = AutomationFlag.isAutomationCall;
            AutomationFlag.isAutomationCall = isAutomationCall;
        }

        public void Dispose()
        {
            isAutomationCall = previous;
        }
    }
}

namespace torneTec.Common.MessageHandler.MessageWrapper
{
    /// <summary>
    /// The host's message window: each submitted message becomes a line of the writer.
    /// </summary>
    public class MessageWrapper
    {
        private readonly TextWriter writer;

        public MessageWrapper(TextWriter writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// Writes a message made by BasePlatformNG.NewMessageWithModuleName.
        /// </summary>
        public void Submit(string message)
        {
            writer.WriteLine(message);
        }
    }
}
