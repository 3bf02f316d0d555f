namespace GaldeRel.Tests
{
    /// <summary>
    /// Runs scenarios on one thread with a WindowsFormsSynchronizationContext, inside
    /// Application.Run as the program's UI thread is (Mono's WinForms keeps to one UI thread, and
    /// its ShowDialog acts on the application context), until each ends.
    /// </summary>
    public static class UiThread
    {
        private static readonly object start_lock = new();

        private static SynchronizationContext? context;

        private static void Start()
        {
            using var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                context = new WindowsFormsSynchronizationContext();
                ready.Set();
                // The program's 退出 ends the message loop with Application.Exit, and the loop's
                // synchronization context with it: both start again, so that the scenario goes on.
                while (true)
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                    Application.Run(new ApplicationContext());
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }

        public static void Run(Func<Task> scenario, int timeout_seconds = 60)
        {
            lock (start_lock) if (context == null) Start();
            Exception? failure = null;
            var done = new ManualResetEventSlim();
            context!.Post(async _ =>
            {
                try
                {
                    await scenario();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                done.Set();
            }, null);
            if (!done.Wait(TimeSpan.FromSeconds(timeout_seconds))) throw new TimeoutException("the scenario did not end");
            if (failure != null) throw new Xunit.Sdk.XunitException(failure.ToString());
        }

        public static async Task WaitFor(Func<bool> condition, int timeout_seconds = 20)
        {
            var deadline = DateTime.UtcNow.AddSeconds(timeout_seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline) throw new TimeoutException("the condition did not come true");
                await Task.Delay(20);
            }
        }
    }
}
