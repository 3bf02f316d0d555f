/*
 * Drives the connection actor directly, without any forms, through two cases: a full connect,
 * status and disconnect cycle, and a connect that the node refuses for an expired plan. Each test
 * runs its async body on the UI thread and signs in through the base class. It then takes the
 * first server of the first group that has servers and generates a fresh keypair to pass to
 * ConnectAsync. The first test swaps Console.Out for a StringWriter so it can read what the tunnel
 * core logs, and restores the original writer in finally.
 */
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRel.Tests
{
    public class ConnectionJobTests : ProgramTestBase
    {
        [Fact]
        public void ConnectionActor_starts_the_tunnel_with_the_chosen_server_reports_status_and_disconnects()
        {
            UiThread.Run(async () =>
            {
                await SignInAsync();
                var app_config = await Get<IAppActor>().GetAppConfigAsync();
                // The rule mode is expected to give direct-out as the default outbound, which the
                // log assertion after connecting checks.
                app_config.ConnectionMode = ConnectionMode.RuleAndDoNotHijackCN;
                await Get<IAppActor>().SetAppConfigAsync(app_config);
                var server = (await Get<ICommonActor>().GetServerGroupListAsync()).Content!.Server_groups!.First(i => i.Servers!.Any()).Servers!.First();
                var connection = Get<IConnectionActor>();
                var (public_key, private_key) = connection.GenerateKeypair();
                var output = new StringWriter();
                var console = Console.Out;
                Console.SetOut(output);
                try
                {
                    // 51820 is the tunnel port and is passed separately from the server's API
                    // port; the expected log line shows it in the server address.
                    var result = await connection.ConnectAsync(server.Ip!, 51820, server.Api_port!.Value, public_key, private_key);
                    Assert.True(result.IsSucceeded, result.Message);
                    // The state may change after ConnectAsync returns, so it is polled rather than
                    // read once.
                    await UiThread.WaitFor(() => connection.ConnectionState == ConnectionState.Connected);
                    Assert.Contains("server 127.0.0.1:51820, default outbound direct-out", output.ToString());

                    var status = await connection.GetStatusAsync();
                    Assert.True(status.IsSucceeded);
                    // The tunnel core's status carries no connections.
                    Assert.Equal(0UL, status.Content.connections);

                    await connection.DisconnectAsync();
                    await UiThread.WaitFor(() => connection.ConnectionState == ConnectionState.Disconnected);
                    Assert.Contains("[LibBox] stopped", output.ToString());
                }
                finally
                {
                    Console.SetOut(console);
                }
            });
        }

        [Fact]
        public void A_refused_node_leaves_the_connection_disconnected_with_its_message()
        {
            UiThread.Run(async () =>
            {
                await SignInAsync("expired", "expired123");
                var server = (await Get<ICommonActor>().GetServerGroupListAsync()).Content!.Server_groups!.First(i => i.Servers!.Any()).Servers!.First();
                var connection = Get<IConnectionActor>();
                var (public_key, private_key) = connection.GenerateKeypair();

                var result = await connection.ConnectAsync(server.Ip!, 51820, server.Api_port!.Value, public_key, private_key);

                // The node's refusal (plan expired) is carried in the result message, and the
                // state is Disconnected as soon as the call returns.
                Assert.Contains("套餐已过期", result.Message);
                Assert.Equal(ConnectionState.Disconnected, connection.ConnectionState);
            });
        }
    }
}
