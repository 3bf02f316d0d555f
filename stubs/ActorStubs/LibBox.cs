/*
 * Stand-in for the tunnel core (LibBox), a native library that drives a TUN device, which this
 * machine lacks. StartBox checks the config it is given and writes the WireGuard server, port and
 * the selector's default outbound to the console; no packets are carried. GetStatus reports the
 * uptime, the time now, zero traffic and zero connections as "uptime|now|tx|rx|connections".
 */
using System.Text.Json;

namespace GaldeRel.Protocol
{
    public static class LibBox
    {
        private static readonly object sync = new object();
        private static Action<string?>? on_closed;
        private static DateTimeOffset? started;
        private static string message = string.Empty;

        public static Task<int> StartBox(string config, Action<string?> onClosed)
        {
            try
            {
                using var document = JsonDocument.Parse(config);
                string? selected = null;
                JsonElement? wireguard = null;
                foreach (var outbound in document.RootElement.GetProperty("outbounds").EnumerateArray())
                {
                    var type = outbound.GetProperty("type").GetString();
                    if (type == "wireguard") wireguard = outbound;
                    if (type == "selector" && outbound.TryGetProperty("default", out var value)) selected = value.GetString();
                }
                if (wireguard is null)
                {
                    message = "no wireguard outbound";
                    return Task.FromResult(2);
                }
                var server = wireguard.Value.GetProperty("server").GetString();
                var port = wireguard.Value.GetProperty("server_port").GetInt32();
                lock (sync)
                {
                    on_closed = onClosed;
                    started = DateTimeOffset.UtcNow;
                    message = string.Empty;
                }
                Console.WriteLine($"[LibBox] started: server {server}:{port}, default outbound {selected}");
                return Task.FromResult(0);
            }
            catch (Exception e) when (e is JsonException || e is KeyNotFoundException || e is InvalidOperationException)
            {
                message = "invalid config: " + e.Message;
                return Task.FromResult(1);
            }
        }

        public static Task<int> StopBox()
        {
            Action<string?>? closed;
            lock (sync)
            {
                closed = on_closed;
                on_closed = null;
                started = null;
            }
            Console.WriteLine("[LibBox] stopped");
            // A native library's callback does not carry the caller's exceptions back into the
            // stop's result.
            try { closed?.Invoke(null); }
            catch (Exception e) { Console.WriteLine("[LibBox] onClosed: " + e.Message); }
            return Task.FromResult(0);
        }

        public static string GetStatus()
        {
            var now = DateTimeOffset.UtcNow;
            lock (sync)
            {
                if (started is null) return string.Empty;
                return $"{(ulong)(now - started.Value).TotalSeconds}|{now.ToUnixTimeSeconds()}|0|0|0";
            }
        }

        public static string GetMessage() => message;
    }
}
