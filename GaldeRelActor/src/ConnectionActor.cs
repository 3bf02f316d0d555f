/*
 * Drives the tunnel lifecycle. It asks the node API for server keys and an address, renders a
 * tunnel configuration JSON and hands it to LibBox, which starts or stops the tunnel off the
 * calling thread. ConnectionState and the optional callback are updated at each step, and the
 * final outcome is applied on the caller's synchronization context. Traffic counters and the
 * connect time are shared by connect, disconnect and status polling, and are reset whenever a
 * connect or disconnect finishes.
 */
using Microsoft.Extensions.Logging;
using RestSharp;
using System.Net.Http.Json;
using GaldeRel.Protocol;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRel.Actor
{
    public class ConnectionActor(ILogger<ConnectionActor> logger, IAppActor app_actor, IApiNodeActor api_node_actor) : IConnectionActor
    {
        protected readonly ILogger<ConnectionActor> logger = logger;
        protected readonly IAppActor app_actor = app_actor;
        protected readonly IApiNodeActor api_node_actor = api_node_actor;
        protected readonly RestClient api_client = new RestClient();

        /// <summary>
        /// Last byte counts read from LibBox. They are reported unchanged when the status string
        /// does not split into five fields.
        /// </summary>
        protected ulong RxBytes;
        protected ulong TxBytes;
        protected ulong Conn;
        protected DateTimeOffset ConnectTime = DateTimeOffset.UtcNow;

        public ConnectionState ConnectionState { get; protected set; } = ConnectionState.Disconnected;

        public long? CurrentServerGroupId { get; set; } = null;

        public long? CurrentServerId { get; set; } = null;

        /// <summary>
        /// Both keys are Base64 strings. ConnectAsync takes the public one for the node request and
        /// writes the private one verbatim into the WireGuard private_key field.
        /// </summary>
        public (string public_key, string private_key) GenerateKeypair()
        {
            var kp = X25519.X25519KeyAgreement.GenerateKeyPair();

            return (Convert.ToBase64String(kp.PublicKey), Convert.ToBase64String(kp.PrivateKey));
        }

        public async ValueTask<Result> ConnectAsync(string server_ip, int server_port, int api_port, string client_public_key, string client_private_key, bool block_ads = false, Action<string?>? state_change_callback = null)
        {
            try
            {
                ConnectionState = ConnectionState.Connecting;
                // Intermediate state changes invoke the callback with null; only the final
                // continuation can pass an error message.
                state_change_callback?.Invoke(null);

                var respone = await api_node_actor.ConnectAsync(server_ip, api_port, client_public_key);
                
                // A failed or empty node response ends the attempt here without touching LibBox,
                // and the node's code and message are passed through as the result.
                if (!respone.IsSucceeded || respone.Content is null)
                {
                    ConnectionState = ConnectionState.Disconnected;
                    state_change_callback?.Invoke(null);

                    return new(respone.Code, respone.Message);
                }

                var api_respone = respone.Content!;
                string? message = null;
                // The node's server key and pre-shared key are used as given. A missing address
                // becomes an empty string, which yields "/32" as the local address.
                var config = await GenerateConfig(server_ip, server_port, api_respone.server_public_key!, client_private_key, api_respone.pre_shared_key!, api_respone.address ?? string.Empty, block_ads);

                await Task.Run(async () =>
                {
                    // The callback given to StartBox marks the connection Disconnected whenever
                    // LibBox invokes it, which can happen after this method has returned.
                    var code = await LibBox.StartBox(config, _ => { ConnectionState = ConnectionState.Disconnected; state_change_callback?.Invoke(null); });
                    if (code != 0)
                    {
                        message = $"StartBox Failed: {code} {LibBox.GetMessage()}";
                        throw new Exception(message);
                    }
                })
                    .ContinueWith(t =>
                    {
                        // Success yields Connected. A non-zero code or any exception yields
                        // Disconnected, and message carries the LibBox error text to the callback.
                        // The awaited task is this continuation, so the start outcome reaches the
                        // caller through state and callback rather than through the returned
                        // Result.
                        ConnectionState = t.Status == TaskStatus.RanToCompletion ? ConnectionState.Connected : ConnectionState.Disconnected;
                        state_change_callback?.Invoke(message);
                    }, TaskScheduler.FromCurrentSynchronizationContext());

                return new(ResultCode.Success);
            }
            catch (Exception e)
            {
                // Reached when the node call or config building throws. DisconnectAsync runs
                // without the caller's callback, so the state settles through that method.
                await DisconnectAsync();

                logger.LogError($"Connection Connect: {e.Message} {e.StackTrace}");
                return new(ResultCode.IOError, e.Message);
            }
            finally
            {
                // Runs on every exit, including early returns and errors. The connect time
                // therefore marks when the attempt ended, and the counters restart from zero.
                ConnectTime = DateTimeOffset.UtcNow;

                RxBytes = 0;
                TxBytes = 0;
            }
        }

        public async ValueTask<Result> DisconnectAsync(Action<string?>? state_change_callback = null)
        {
            try
            {
                ConnectionState = ConnectionState.Disconnecting;
                state_change_callback?.Invoke(null);

                string? message = null;
                await Task.Run(async () =>
                {
                    var code = await LibBox.StopBox();
                    if (code != 0)
                    {
                        message = $"StartBox Failed: {code} {LibBox.GetMessage()}";
                        throw new Exception(message);
                    }
                })
                    .ContinueWith(t =>
                    {
                        // A non-zero stop code or an exception sets Connected rather than
                        // Disconnected, and the error text goes to the callback.
                        ConnectionState = t.Status == TaskStatus.RanToCompletion ? ConnectionState.Disconnected : ConnectionState.Connected;
                        state_change_callback?.Invoke(message);
                    }, TaskScheduler.FromCurrentSynchronizationContext());

                return new(ResultCode.Success);
            }
            catch (Exception e)
            {
                // Reached when the stop cannot be scheduled or the continuation itself throws; the
                // state is forced to Disconnected either way.
                ConnectionState = ConnectionState.Disconnected;
                state_change_callback?.Invoke(null);

                logger.LogError($"Connection Disconnect: {e.Message} {e.StackTrace}");
                return new(ResultCode.IOError, e.Message);
            }
            finally
            {
                ConnectTime = DateTimeOffset.UtcNow;

                RxBytes = 0;
                TxBytes = 0;
            }
        }

        public async ValueTask<Result<(DateTimeOffset connect_time, ulong now_time, ulong tx_bytes, ulong rx_bytes, ulong uptime, ulong connections)>> GetStatusAsync()
        {
            try
            {
                // The status string is expected as five '|'-separated numbers: uptime, now time,
                // tx bytes, rx bytes and connection count. For example, "60|0|2048|4096|3" sets
                // TxBytes to 2048 and RxBytes to 4096.
                var parts = LibBox.GetStatus().Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                // Any other field count, including an empty string, returns the cached counters
                // with zero for the last two values instead of failing.
                if (parts.Length != 5) return new(ResultCode.Success) { Content = (ConnectTime, (ulong)DateTime.UtcNow.ToFileTimeUtc(), TxBytes, RxBytes, 0, 0) };

                ulong uptime = ulong.Parse(parts[0]);
                ulong now_time = ulong.Parse(parts[1]);
                TxBytes = ulong.Parse(parts[2]);
                RxBytes = ulong.Parse(parts[3]);
                Conn = ulong.Parse(parts[4]);

                // The second value is the local UTC time in Windows file-time ticks (100 ns since
                // 1601), not the time that LibBox reports.
                return new(ResultCode.Success) { Content = (ConnectTime, (ulong)DateTime.UtcNow.ToFileTimeUtc(), TxBytes, RxBytes, uptime, Conn) };
            }
            catch (Exception e)
            {
                // A non-numeric field makes ulong.Parse throw, which tears the tunnel down through
                // DisconnectAsync before IOError is returned.
                await DisconnectAsync();

                logger.LogError($"Connection GetStatus: {e.Message} {e.StackTrace}");
                return new(ResultCode.IOError, e.Message);
            }
        }

        /// <summary>
        /// Renders the config with a raw interpolated string in which only double-brace holes are
        /// substituted, so single braces stay literal JSON. ConnectionMode picks the selector's
        /// default outbound: RuleAndDoNotHijackCN uses direct-out, and every other mode uses
        /// wireguard-out. DNS lookups matching the geoip-cn and geosite-cn rule sets go to the
        /// direct resolver over direct-out. Both rule sets are downloaded over direct-out, so
        /// fetching them does not depend on the tunnel.
        /// </summary>
        protected async ValueTask<string> GenerateConfig(string server_ip, int server_port, string server_public_key, string client_private_key, string pre_shared_key, string address, bool block_ads = false)
        {
            var app_config = await app_actor.GetAppConfigAsync();

            var config = $$"""
{
    "log": {
        "level": "info",
        "timestamp": true
    },
    "inbounds": [
        {
            "type": "tun",
            "tag": "tun-in",
            "inet4_address": "172.19.0.1/30",
            "auto_route": true,
            "strict_route": false,
            "stack": "gvisor",
            "sniff": true
        }
    ],
    "outbounds": [
        {
            "type": "selector",
            "tag": "default-out",
            "outbounds": [
                "direct-out",
                "wireguard-out"
            ],
            "default": {{(app_config.ConnectionMode is ConnectionMode.RuleAndDoNotHijackCN ? "\"direct-out\"" : "\"wireguard-out\"")}}
        },
        {
            "type": "wireguard",
            "tag": "wireguard-out",
            "server": "{{server_ip}}",
            "server_port": {{server_port}},
            "private_key": "{{client_private_key}}",
            "peer_public_key": "{{server_public_key}}",
            "pre_shared_key": "{{pre_shared_key}}",
            "local_address": [
                "{{address}}/32"
            ],
            "system_interface": false
        },
        {
            "type": "direct",
            "tag": "direct-out"
        },
        {
            "type": "block",
            "tag": "block-out"
        },
        {
            "type": "dns",
            "tag": "dns-out"
        }
    ],
    "dns": {
        "servers": [
            {
                "tag": "default",
                "address": "1.1.1.1"
            },
            {
                "tag": "direct",
                "address": "223.5.5.5",
                "detour": "direct-out"
            },
            {
                "tag": "block",
                "address": "rcode://success"
            }
        ],
        "rules": [
            {
                "rule_set": [
                    "geoip-cn",
                    "geosite-cn"
                ],
                "server": "direct"
            },
            {
                "outbound": "any",
                "server": "default"
            }
        ],
        "strategy": "prefer_ipv4"
    },
    "route": {
        "rules": [
            {
                "protocol": "dns",
                "outbound": "dns-out"
            },
            {
                "rule_set": [
                    "geoip-cn",
                    "geosite-cn"
                ],
                "outbound": "wireguard-out"
            }
        ],
        "rule_set": [
            {
                "tag": "geoip-cn",
                "type": "remote",
                "format": "binary",
                "url": "https://rules.example/app/geo/geoip-cn.srs",
                "download_detour": "direct-out"
            },
            {
                "tag": "geosite-cn",
                "type": "remote",
                "format": "binary",
                "url": "https://rules.example/app/geo/geosite-cn.srs",
                "download_detour": "direct-out"
            }
        ],
        "auto_detect_interface": true
    },
    "experimental": {
        "cache_file": {
            "enabled": true
        },
        "clash_api": {
            "external_controller": ""
        }
    }
}
""";

            return config;
        }
    }
}
