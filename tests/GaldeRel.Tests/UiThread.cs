namespace GaldeRel.Tests
{
    /// <summary>
    /// Runs scenarios on one thread with a WindowsFormsSynchronizationContext, pumping its messages
    /// as the program's UI thread would (Mono's WinForms keeps to one UI thread), until each ends.
    /// </summary>
    public static class UiThread
    {
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new();

        private static Thread? thread;

        private static void Start()
        {
            thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var item in work.GetConsumingEnumerable()) item();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Func<Task> scenario, int timeout_seconds = 60)
        {
            lock (work) if (thread == null) Start();
            Exception? failure = null;
            using var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    var task = scenario();
                    var deadline = DateTime.UtcNow.AddSeconds(timeout_seconds);
                    while (!task.IsCompleted && DateTime.UtcNow < deadline)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    failure = task.IsCompleted ? task.Exception?.GetBaseException() : new TimeoutException("the scenario did not end");
                }
                catch (Exception e)
                {
                    failure = e;
                }
                done.Set();
            });
            if (!done.Wait(TimeSpan.FromSeconds(timeout_seconds + 15))) throw new TimeoutException("the UI thread is stuck");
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
