// Stand-in for WPF's System.Windows.Threading.Dispatcher: Mono's WindowsBase throws on the
// BeginInvoke overload CyUiUpdate calls and runs queued work only inside Dispatcher.Run (see
// README). Work is posted to the creating thread's SynchronizationContext instead.
using System;
using System.Threading;

namespace System.Windows.Threading
{
    public enum DispatcherPriority
    {
        ApplicationIdle = 2
    }

    public sealed class Dispatcher
    {
        [ThreadStatic]
        private static Dispatcher t_current;
        private readonly SynchronizationContext m_context;

        private Dispatcher(SynchronizationContext context)
        {
            m_context = context;
        }

        /// <summary>
        /// The dispatcher of the calling thread, created on first use.
        /// </summary>
        public static Dispatcher CurrentDispatcher
        {
            get
            {
                if (t_current == null)
                    t_current = new Dispatcher(SynchronizationContext.Current ?? new SynchronizationContext());
                return t_current;
            }
        }

        /// <summary>
        /// Runs method with args later on the dispatcher's thread; the priority only orders the
        /// work after what is already queued.
        /// </summary>
        public void BeginInvoke(Delegate method, DispatcherPriority priority, params object[] args)
        {
            m_context.Post(state => method.DynamicInvoke(args), null);
        }
    }
}
