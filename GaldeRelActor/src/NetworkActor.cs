/*
 * Measures round-trip time to a host with one ICMP echo and a 3-second timeout. It returns
 * milliseconds on success, and null for a timeout, any other non-success status or a logged
 * exception.
 */
using Microsoft.Extensions.Logging;
using System.Net.NetworkInformation;

namespace GaldeRel.Actor
{
    public class NetworkActor(ILogger<NetworkActor> logger) : INetworkActor
    {
        protected readonly ILogger<NetworkActor> logger = logger;

        public async ValueTask<long?> PingAsync(string ip)
        {
            try
            {
                using var p = new Ping();
                var r = await p.SendPingAsync(ip, 3000);

                if (r.Status != IPStatus.Success) return null;
                return r.RoundtripTime;
            }
            catch (Exception e)
            {
                logger.LogError("Ping " + ip + ": " + e.Message);
                return null;
            }
        }
    }
}
