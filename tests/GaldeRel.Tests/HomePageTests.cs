/*
 * Exercises the home page of the main window. It covers connecting and disconnecting through the
 * connect button, loading when requests fail, refusals, the case of no allowed server, and the
 * region and mode dialogs. Tests run under RunUi with console output captured, and they reach
 * private controls and handlers by name through the base class's reflection helpers. Renaming a
 * control or handler on the page therefore breaks these tests at run time, not at compile time.
 * Dialogs are opened with ClickLater and picked up with OpenedAsync, because a modal dialog opened
 * by a direct click would block the test until it closed.
 */
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;
using GaldeRelWin.Forms;
using GaldeRelWin.Pages;
using GaldeRelWin.Selected;
using Sunny.UI;

namespace GaldeRel.Tests
{
    public class HomePageTests : MainFormTestBase
    {
        /// <summary>
        /// Looked up through Get on each use.
        /// </summary>
        private IConnectionActor Connection => Get<IConnectionActor>();

        /// <summary>
        /// Signs in, shows the main window, then waits until the announcement marquee has text,
        /// which the tests take to mean the page's load is done.
        /// </summary>
        private async Task<Index> OpenHomeAsync(string username = "demo", string password = "demo123")
        {
            await SignInAsync(username, password);
            await ShowMainFormAsync();
            var index = Page<Index>();
            await UiThread.WaitFor(() => Field<UIScrollingText>(index, "marquee").Text != "");
            return index;
        }

        [Fact]
        public void Connect_starts_the_tunnel_on_the_fastest_allowed_server_shows_the_stats_and_disconnects()
        {
            RunUi(async () =>
            {
                var index = await OpenHomeAsync();

                // With no region chosen, connect is expected to pick a Free-tier group and save
                // its id as ConnectionServerGroupId.
                Click(index, "gifconnect_Click");
                await UiThread.WaitFor(() => Connection.ConnectionState == ConnectionState.Connected);
                // The mode loaded here gives wireguard-out as the default outbound, whereas the
                // smart mode tested at the end gives direct-out.
                Assert.Matches(@"\[LibBox\] started: server 127\.0\.0\.1:51820, default outbound wireguard-out", Output);
                // Connecting stores the generated private key through IConfigActor under
                // wireguard_keypair_private.
                Assert.NotNull(await Get<IConfigActor>().GetAsync("wireguard_keypair_private"));
                var config = await Get<IAppActor>().GetAppConfigAsync();
                Assert.Equal(Connection.CurrentServerGroupId, config.ConnectionServerGroupId);
                Assert.Equal(VpnTier.Free, (await Get<ICommonActor>().GetServerGroupListAsync()).Content!.Server_groups!.Single(i => i.Id == config.ConnectionServerGroupId).Tier);
                Assert.True(Field<UIPanel>(index, "paneleconentinfo").Visible);
                // The stats panel fills in asynchronously: lbluse must start with the delay label
                // and lbldelay must be non-empty before the test disconnects.
                await UiThread.WaitFor(() => Field<Control>(index, "lbluse").Text.StartsWith("延迟:") && Field<Control>(index, "lbldelay").Text != "");

                Click(index, "gifconnect_Click");
                // The tunnel core's close callback marks Disconnected off the UI thread, before the page's own callback runs.
                await UiThread.WaitFor(() => Connection.ConnectionState == ConnectionState.Disconnected && !Field<UIPanel>(index, "paneleconentinfo").Visible);

                // Reconnects so the test can check that switching to the subscription tab drops
                // the tunnel.
                Click(index, "gifconnect_Click");
                await UiThread.WaitFor(() => Connection.ConnectionState == ConnectionState.Connected);
                MainForm.SetTabControIndex(1, "订阅");
                await UiThread.WaitFor(() => Connection.ConnectionState == ConnectionState.Disconnected);
            });
        }

        [Fact]
        public void The_home_page_loads_when_the_server_group_and_announcement_requests_fail()
        {
            // Stays in scope for the whole scenario, so every request made while the page loads
            // goes to the error server.
            using var server = new HtmlErrorServer();
            RunUi(async () =>
            {
                await ShowMainFormAsync();
                var index = Page<Index>();
                // The load goes on to the saved mode.
                await UiThread.WaitFor(() => Field<UISymbolButton>(index, "btnmodelchoose").Text != "智能选择");
                // A failed announcement request leaves the marquee empty instead of showing an
                // error text.
                Assert.Equal("", Field<UIScrollingText>(index, "marquee").Text);
            });
        }

        [Fact]
        public void A_refusing_node_shows_its_message_and_stays_disconnected()
        {
            RunUi(async () =>
            {
                // The expired account's node refuses; the page logs a tip error followed by the
                // node's own message.
                var index = await OpenHomeAsync("expired", "expired123");

                Click(index, "gifconnect_Click");

                // The refusal can arrive after the click handler returns, so the output is polled.
                await UiThread.WaitFor(() => Output.Contains("套餐已过期"));
                Assert.Contains("[tip] error: 连接请求失败", Output);
                Assert.Equal(ConnectionState.Disconnected, Connection.ConnectionState);
            });
        }

        [Fact]
        public void With_no_group_the_plan_allows_connect_says_there_is_no_server()
        {
            RunUi(async () =>
            {
                var common = Get<ICommonActor>();
                var groups = (await common.GetServerGroupListAsync()).Content!.Server_groups!;
                // Only Premium groups are kept, and the demo account's plan is Free, so connect
                // has no server it may use.
                await common.SetServerGroupListAsync(groups.Where(i => i.Tier == VpnTier.Premium).ToList());
                var index = await OpenHomeAsync();

                Click(index, "gifconnect_Click");

                await UiThread.WaitFor(() => Output.Contains("[tip] error: 暂无可用服务器"));
                Assert.Equal(ConnectionState.Disconnected, Connection.ConnectionState);
            });
        }

        [Fact]
        public void The_region_dialog_lists_groups_with_servers_chooses_one_and_offers_the_upgrade()
        {
            RunUi(async () =>
            {
                var index = await OpenHomeAsync();
                // Posted so the modal region dialog opens after this step, where OpenedAsync can
                // find it.
                ClickLater(index, "btnlocationchoose_Click");
                var area = await OpenedAsync<AreaSelected>();
                var grid = Field<UIDataGridView>(area, "datagrid2");
                await UiThread.WaitFor(() => grid.Rows.Count > 0);
                var groups = Field<List<ServerGroupInternal>>(area, "grouplist");
                // Only groups with servers are listed; MS is filled in later from pings, as a
                // value ending in " ms".
                Assert.All(groups, i => Assert.NotEmpty(i.Servers!));
                await UiThread.WaitFor(() => groups.All(i => i.MS != null && i.MS.EndsWith(" ms")));

                // Column 4 of a Basic-tier row offers an upgrade to the Free account; clicking it
                // opens a confirm dialog, and confirming switches to the subscription tab.
                int paid = groups.FindIndex(i => i.Tier == VpnTier.Basic);
                Assert.Equal("升级", grid.Rows[paid].Cells[4].FormattedValue);
                // Posted because the cell click opens the modal confirm dialog, which would
                // otherwise block this step.
                SynchronizationContext.Current!.Post(_ => Call(area, "datagrid2_CellClick", grid, new DataGridViewCellEventArgs(4, paid)), null);
                var confirm = await OpenedAsync<ConfirmFrom>();
                Click(confirm, "btnconfirm_Click");
                await UiThread.WaitFor(() => MainForm.MainTabControl.SelectedTab.Text == "订阅");

                // The dialog is a new instance each time, so its grid and group list are read
                // again after it reopens.
                MainForm.SetTabControIndex(0, "网络加速");
                ClickLater(index, "btnlocationchoose_Click");
                area = await OpenedAsync<AreaSelected>();
                grid = Field<UIDataGridView>(area, "datagrid2");
                await UiThread.WaitFor(() => grid.Rows.Count > 0);
                groups = Field<List<ServerGroupInternal>>(area, "grouplist");
                int free = groups.FindIndex(i => i.Tier == VpnTier.Free);
                // A click on column 0 of a Free row chooses that group at once, updating
                // CurrentServerGroup and the location button text.
                Call(area, "datagrid2_CellClick", grid, new DataGridViewCellEventArgs(0, free));
                Assert.Equal(groups[free].Id, index.CurrentServerGroup!.Id);
                Assert.Equal(groups[free].Name, Field<UISymbolButton>(index, "btnlocationchoose").Text);

                Click(index, "gifconnect_Click");
                await UiThread.WaitFor(() => Connection.ConnectionState == ConnectionState.Connected);
                // The connection uses the chosen group, not an automatic pick.
                Assert.Equal(groups[free].Id, Connection.CurrentServerGroupId);
                await Connection.DisconnectAsync();
            });
        }

        [Fact]
        public void Automatic_choice_returns_from_a_chosen_region()
        {
            RunUi(async () =>
            {
                var index = await OpenHomeAsync();
                // A group is set directly so that automatic choice has something to reset.
                index.CurrentServerGroup = (await Get<ICommonActor>().GetServerGroupListAsync()).Content!.Server_groups!.First();
                ClickLater(index, "btnlocationchoose_Click");
                var area = await OpenedAsync<AreaSelected>();

                // Automatic choice clears the chosen group and restores the button's default 智能选择
                // label.
                Click(area, "lblautochoose_Click");

                Assert.Null(index.CurrentServerGroup);
                Assert.Equal("智能选择", Field<UISymbolButton>(index, "btnlocationchoose").Text);
            });
        }

        [Fact]
        public void The_mode_chosen_is_shown_saved_in_the_app_config_file_and_used_for_the_tunnel()
        {
            RunUi(async () =>
            {
                var index = await OpenHomeAsync();
                ClickLater(index, "btnmodelchoose_Click");
                var modes = await OpenedAsync<ModelSelected>();
                // The smart mode button is found by its text; Single fails if it is missing or
                // appears twice.
                var smart = modes.Controls.OfType<UIButton>().Single(i => i.Text == "智能模式");

                Call(modes, "mode_Click", smart, EventArgs.Empty);

                await UiThread.WaitFor(() => Field<UISymbolButton>(index, "btnmodelchoose").Text == "智能模式");
                // Read from the stored app_config entry, proving the mode is saved and not only
                // displayed.
                Assert.Equal(ConnectionMode.RuleAndDoNotHijackCN, (await Get<IAppConfigActor>().GetAsync<AppConfig>("app_config"))!.ConnectionMode);
                Click(index, "gifconnect_Click");
                await UiThread.WaitFor(() => Connection.ConnectionState == ConnectionState.Connected);
                // Smart mode maps to RuleAndDoNotHijackCN, whose tunnel logs direct-out as the
                // default outbound.
                Assert.Contains("default outbound direct-out", Output);
                await Connection.DisconnectAsync();
            });
        }
    }
}
