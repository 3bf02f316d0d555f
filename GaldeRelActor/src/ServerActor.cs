/*
 * Chooses servers and server groups by measured ping, and formats byte counts for display.
 */
using GaldeRel.Actor.Internal.Core;

namespace GaldeRel.Actor
{
    public class ServerActor(Microsoft.Extensions.Logging.ILogger<ServerActor> logger) : IServerActor
    {
        protected readonly Microsoft.Extensions.Logging.ILogger<ServerActor> logger = logger;

        public ServerGroup? GetFastestServerGroup(IEnumerable<ServerGroup> groups, VpnTier tier)
        {
            // Groups above the allowed tier are dropped. The rest are scanned lowest tier first
            // and, within a tier, highest Id first.
            groups = groups.Where(i => i.Tier <= tier);
            if (groups.Any())
            {
                ServerGroup? fastest_server_group = null;
                long? min_average_ping = null;
                foreach (var i in groups.OrderBy(i => i.Tier).ThenByDescending(i => i.Id))
                {
                    // A group's score is its best server ping; Min skips null pings and yields
                    // null when there are no servers or no pings. The first group scanned always
                    // wins at first, and a later group replaces it only with a known, strictly
                    // lower score, so ties keep the earlier group. For example, scores 40, null,
                    // 35 pick the third group. While the current score is still null, each next
                    // group takes over.
                    var value = i?.Servers?.Min(i => i.PingTimeMs);

                    if (min_average_ping.HasValue)
                    {
                        if (!value.HasValue) continue;
                        if (value.Value >= min_average_ping.Value) continue;
                    }

                    fastest_server_group = i;
                    min_average_ping = value;
                }

                if (fastest_server_group is not null) return fastest_server_group;
            }

            return null;
        }

        public Server? GetFastestServer(IEnumerable<Server> servers)
        {
            if (servers.Any())
            {
                // The lowest known ping wins, and on ties the server earliest in input order wins.
                // When no server has a ping, the lowest Id is chosen.
                var best_server = servers.Where(i => i.PingTimeMs.HasValue).OrderBy(i => i.PingTimeMs).FirstOrDefault();
                if (best_server is not null) return best_server;

                best_server = servers.OrderBy(i => i.Id).FirstOrDefault();
                if (best_server is not null) return best_server;
            }

            return null;
        }

        public string FormatBytes(ulong bytes)
        {
            decimal value = bytes;
            string? unit = null;

            // Divides by 1024 until the value is under 1024 or the last unit is reached. For
            // example, 1536 gives "1.5 KB", and values beyond TB stay in TB.
            foreach (var i in new string[] { "B", "KB", "MB", "GB", "TB" })
            {
                unit = i;

                if (value < 1024 || unit == "TB") break;

                value /= 1024;
            }

            return string.Format("{0:0.##} {1}", value, unit);
        }
    }
}
