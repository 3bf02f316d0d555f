using System.Text;
using System.Text.Json;
using GaldeRel.Actor;
using GaldeRelWin;
using Microsoft.Extensions.DependencyInjection;

namespace GaldeRel.Tests
{
    /// <summary>
    /// The back-end stand-in that scripts/run.sh starts, reached at GALDEREL_API_URL, and its
    /// stub-only routes (codes sent, QR confirmation as the phone app, feed version, reset).
    /// </summary>
    public static class StubServer
    {
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("GALDEREL_API_URL") ?? "http://127.0.0.1:5080";
        private static readonly HttpClient http = new HttpClient();

        public static string Post(string path, object? body = null)
        {
            var content = new StringContent(JsonSerializer.Serialize(body ?? new { }), Encoding.UTF8, "application/json");
            // Off the calling thread, so that a UI thread's context is not needed to finish the call.
            var response = Task.Run(() => http.PostAsync(BaseUrl + path, content)).GetAwaiter().GetResult();
            response.EnsureSuccessStatusCode();
            return Task.Run(() => response.Content.ReadAsStringAsync()).GetAwaiter().GetResult();
        }

        public static void Reset() => Post("/stub/reset");

        public static string CodeSentTo(string to)
        {
            var json = Task.Run(() => http.GetStringAsync(BaseUrl + "/stub/codes/" + Uri.EscapeDataString(to))).GetAwaiter().GetResult();
            return JsonDocument.Parse(json).RootElement.GetProperty("code").GetString()!;
        }
    }

    /// <summary>
    /// While it lives, the API clients reach a server that answers every request with a 422 and
    /// an HTML page, as a proxy in the way may.
    /// </summary>
    public sealed class HtmlErrorServer : IDisposable
    {
        private readonly System.Net.HttpListener listener = new System.Net.HttpListener();

        public HtmlErrorServer()
        {
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            Port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            listener.Start();
            Task.Run(async () =>
            {
                var page = Encoding.UTF8.GetBytes("<html><body><h1>422 Unprocessable Entity</h1></body></html>");
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    context.Response.StatusCode = 422;
                    context.Response.ContentType = "text/html";
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                }
            });
            Environment.SetEnvironmentVariable("GALDEREL_API_URL", $"http://127.0.0.1:{Port}");
        }

        public int Port { get; }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GALDEREL_API_URL", StubServer.BaseUrl);
            listener.Stop();
        }
    }

    /// <summary>
    /// Each test starts from the seeded server and empty local config, with the actors as Program
    /// registers them.
    /// </summary>
    public abstract class ProgramTestBase : IDisposable
    {
        protected readonly ServiceProvider services;

        protected ProgramTestBase()
        {
            StubServer.Reset();
            var data_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Returnees");
            // An earlier test's page may still be writing its cache: try again a moment later.
            for (int i = 0; Directory.Exists(data_dir); i++)
            {
                try { Directory.Delete(data_dir, true); }
                catch (IOException) when (i < 20) { Thread.Sleep(100); }
            }
            services = Program.BuildServiceProvider();
        }

        protected T Get<T>() where T : notnull => services.GetRequiredService<T>();

        protected async Task SignInAsync(string username = "demo", string password = "demo123")
        {
            Assert.True((await Get<IAccountActor>().PasswordLoginAsync(username, password)).IsSucceeded);
            Assert.True((await Get<IAccountActor>().GetProfileAsync(true)).IsSucceeded);
        }

        public virtual void Dispose() => services.Dispose();
    }
}
