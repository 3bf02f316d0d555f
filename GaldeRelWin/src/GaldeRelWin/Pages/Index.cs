/*
 * Runs the accelerator's main page, which manages one tunnel at a time. On load it shows the
 * user's location, caches the server groups, starts the announcement ticker and restores the saved
 * routing mode, then pings every server in the background. A click on the round status image logs
 * in if needed and makes sure a key pair is stored. It then picks the fastest server, either in
 * the chosen group or in the fastest group the plan allows, saves that choice, and connects, or
 * disconnects if a tunnel is already up. The connection actor reports back through the
 * conenctsucess and disconnect callbacks, which swap the status image and start or stop a
 * one-second timer. Each tick reads the tunnel stats, drops a tunnel that has been silent for
 * three minutes, and refreshes traffic, uptime, latency and load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Sunny.UI;
using GaldeRel;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;
using GaldeRelWin.Pages.Login;

namespace GaldeRelWin.Pages
{
    /// <summary>
    /// A SunnyUI page that keeps no connection state of its own beyond the selected group and
    /// server; the connection state is always read from the connection actor.
    /// </summary>
    public class Index : UIPage
    {
        protected readonly IAccountActor _accountActor;
        protected readonly IConnectionActor _connectionActor;
        protected readonly ICommonActor _commonActor;
        protected readonly INetworkActor _networkActor;
        protected readonly IAppActor _appActor;
        protected readonly IConfigActor _configActor;
        protected readonly IApiActor _apiActor;
        protected readonly IApiNodeActor api_node_actor;
        protected readonly IServerActor server_actor;
        protected readonly IAppConfigActor app_config_actor;
        /// <summary>
        /// Replaced in Index_Load and filled with ping times by getipms; it stays empty until
        /// loading finishes, so an early connect click passes an empty list to the fastest-group
        /// search.
        /// </summary>
        protected List<ServerGroup> ServerGroups = new List<ServerGroup>();
        /// <summary>
        /// Set only when a connect click has picked a server, and read by every timer tick for the
        /// name, latency and load shown.
        /// </summary>
        protected ServerGroup CurrentConnectServerGroup;
        protected Server CurrentConnectServer;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the tick handler can write to
        /// controls directly.
        /// </summary>
        private System.Windows.Forms.Timer tnetwork = new System.Windows.Forms.Timer();
        /// <summary>
        /// Starts at -1 so that the first pre-increment gives 0, and 0 % 5 == 0; the immediate tick
        /// after connecting therefore pings, and then every fifth tick does, about every 5 seconds
        /// at 1000 ms.
        /// </summary>
        private long Tnetwork_Tick_index = -1;

        private IContainer components;
        private UIPanel panlconnect;
        private UIGifAvatar gifconnect;
        private UIPanel paneleconentinfo;
        private UISymbolButton lbldowntotal;
        private UISymbolButton lbluptotal;
        private UISymbolLabel lblupspeed;
        private UISymbolLabel lbldownspeed;
        private UIPanel uiPanel1;
        private UILabel lbllocation;
        private UIPanel uiPanel2;
        private UISymbolButton btnlocationchoose;
        private UIPanel uiPanel3;
        private UILabel uiLabel1;
        private UISymbolButton btnmodelchoose;
        private UILabel lblarea;
        private UILabel lbltime;
        private UIScrollingText marquee;
        private UIAvatar lbluse;
        private UIAvatar lbldelay;

        /// <summary>
        /// Set from outside the page; null means automatic selection of the fastest allowed group.
        /// </summary>
        public ServerGroup CurrentServerGroup { get; set; }

        public Index(
                        IAccountActor account, 
                        IConnectionActor connectionActor, 
                        ICommonActor commonActor, 
                        INetworkActor networkActor, 
                        IAppActor appActor, 
                        IConfigActor configActor, 
                        IApiActor apiActor,
                        IApiNodeActor api_node_actor,
                        IServerActor server_actor,
                        IAppConfigActor app_config_actor

                    )
        {
            // Must run first, because the control fields used below are null until the designer
            // code creates them.
            InitializeComponent();
            _accountActor = account;
            _connectionActor = connectionActor;
            _commonActor = commonActor;
            _networkActor = networkActor;
            // This static setting makes Windows Forms throw on any control access from a thread
            // other than the creating one, for the whole process.
            Control.CheckForIllegalCrossThreadCalls = true;
            gifconnect.Active = true;
            // Stays hidden until the connected callback or reload shows it.
            paneleconentinfo.Visible = false;
            _appActor = appActor;
            _configActor = configActor;
            _apiActor = apiActor;
            this.api_node_actor = api_node_actor;
            this.server_actor = server_actor;
            this.app_config_actor = app_config_actor;
        }

        /// <summary>
        /// Runs its steps in order: location, server groups, announcements, saved mode, then
        /// background pinging; each await resumes on the UI thread, so the label updates are
        /// allowed.
        /// </summary>
        private async void Index_Load(object sender, EventArgs e)
        {
            var loc = await _commonActor.GetGeoLocationAsync(false);
            if(loc.IsSucceeded)
            {
                // Only a successful lookup replaces the label; otherwise the designer text stays.
                lbllocation.Text = "当前位置 " + loc.Content.Country + " " + loc.Content.Ip;
            }
            Result<ServerGroupListResponseModel> sg = await _commonActor.GetServerGroupListAsync(false);
            // A failed request keeps the groups already held.
            ServerGroups = sg.Content?.Server_groups?.ToList() ?? ServerGroups;
            // Shows the stats panel only when the user is logged in and the actor already reports
            // Connected.
            reload();
            List<AnnouncementModel> ls = new List<AnnouncementModel>();
            var result_announcements = await _commonActor.GetAnnouncementRecentListAsync(false);
            ls = result_announcements.Content?.Announcements?.ToList() ?? ls;
            List<string> ss = ls.Select(a =>
            {
                return a.Title;
            }).ToList();
            // Joins all announcement titles with single spaces into one scrolling string; for
            // example, titles "A" and "B" become "A B".
            marquee.Text = string.Join(" ", ss);
            marquee.Interval = 100;
            marquee.Start();
            AppConfig appConfig = await _appActor.GetAppConfigAsync();
            CurrentModel = appConfig.ConnectionMode;
            btnmodelchoose.Text = modelnames[CurrentModel] ?? "全局模式";

            // getipms is async void, so the Task.Run task completes once getipms reaches its first
            // await, and the pinging continues without Index_Load waiting for it.
            await Task.Run(() =>
            {
                getipms();
            });
        }

        /// <summary>
        /// Visits groups by Tier, highest first, and echo-pings every server that has an IP at its
        /// API port, or at 30080 when none is set. The times are written onto the shared Server
        /// objects, and the whole list is saved after each group, so the saved copy gains ping data
        /// group by group.
        /// </summary>
        private async void getipms()
        {
            foreach (var sg in ServerGroups.OrderByDescending(i => i.Tier).AsParallel())
            {
                if (sg.Servers != null)
                {
                    foreach (var server in sg.Servers.AsParallel())
                    {
                        if (server.Ip != null)
                        {
                            server.PingTimeMs = await api_node_actor.EchoPingAsync(server.Ip, server.Api_port ?? 30080);
                        }
                    }
                    await _commonActor.SetServerGroupListAsync(ServerGroups);
                }
            }
        }

        private async void gifconnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Blocks a second click while this one runs; the finally block re-enables the
                // button on every path, including a cancelled login and a failed lookup.
                gifconnect.Enabled = false;
                if (_accountActor.IsLoggedIn == false)
                {
                    // Modal login; any result other than OK ends the click before any key or
                    // server work.
                    LoginForm form = new LoginForm(_accountActor, _configActor, _appActor)
                    {
                        Owner = this,
                    };
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                var publicKey = await _configActor.GetAsync("wireguard_keypair_public");
                var privateKey = await _configActor.GetAsync("wireguard_keypair_private");

                // If either value is null or empty, a new pair is generated and both entries are
                // overwritten, so the two stored halves always come from the same pair.
                if (string.IsNullOrEmpty(publicKey) || string.IsNullOrEmpty(privateKey))
                {
                    (string, string) keypair = _connectionActor.GenerateKeypair();
                    await _configActor.SetAsync("wireguard_keypair_public", keypair.Item1);
                    await _configActor.SetAsync("wireguard_keypair_private", keypair.Item2);
                    publicKey = keypair.Item1;
                    privateKey = keypair.Item2;
                }
               
                var clientConfig = await _commonActor.GetClientConfigAsync(false);
                string serverIP = string.Empty;
                // Uses the first default port from the client config, or 51820 when the result,
                // any part of the chain, or the list is null or empty; a per-server Port replaces
                // it below.
                int wireguardPort = clientConfig?.Content?.Wire_guard?.Default_ports?.FirstOrDefault() ?? 51820; // 默认端口
                int apiPort = 30080;
                // With no group chosen, the fastest group is searched among those allowed for the
                // account's plan, and Free is used when there is no profile or plan.
                if (CurrentServerGroup == null)
                {
                    VpnTier vplevel = _accountActor.Profile?.Vpn?.Plan ?? VpnTier.Free;
                    ServerGroup sgroup = server_actor.GetFastestServerGroup(ServerGroups, vplevel);
                    if (sgroup == null)
                    {
                        // Each failure clears both ids so the actor keeps no selection from an
                        // earlier connect.
                        _connectionActor.CurrentServerGroupId = null;
                        _connectionActor.CurrentServerId = null;
                        ShowErrorTip("暂无可用服务器,请稍后再试！");
                        return;
                    }
                    var servers = sgroup.Servers;
                    if (servers == null)
                    {
                        _connectionActor.CurrentServerGroupId = null;
                        _connectionActor.CurrentServerId = null;
                        ShowErrorTip("暂无可用服务器节点,请稍后再试！");
                        return;
                    }
                    Server server = server_actor.GetFastestServer(servers);
                    if (server == null)
                    {
                        _connectionActor.CurrentServerGroupId = null;
                        _connectionActor.CurrentServerId = null;
                        ShowErrorTip("暂无可用服务器节点,请稍后再试！");
                        return;
                    }
                    // The chosen group and server are stored on the page, in the app config and on
                    // the actor before the connect or disconnect below.
                    CurrentConnectServerGroup = sgroup;
                    CurrentConnectServer = server;
                    AppConfig AppConfig = await _appActor.GetAppConfigAsync();
                    AppConfig.ConnectionServerGroupId = sgroup.Id;
                    AppConfig.ConnectionServerId = server.Id;
                    await _appActor.SetAppConfigAsync(AppConfig);
                    _connectionActor.CurrentServerGroupId = sgroup.Id;
                    _connectionActor.CurrentServerId = server.Id;
                    serverIP = server.Ip;
                    wireguardPort = server.Port ?? wireguardPort;
                    apiPort = server.Api_port ?? apiPort;
                }
                else
                {
                    // A group chosen by the user is kept as is; only the server inside it is
                    // chosen by speed.
                    ServerGroup sgroup = CurrentServerGroup;
                    var servers = sgroup.Servers;
                    if (servers == null)
                    {
                        _connectionActor.CurrentServerGroupId = null;
                        _connectionActor.CurrentServerId = null;
                        ShowErrorTip("暂无可用服务器节点,请稍后再试！");
                        return;
                    }
                    Server server = server_actor.GetFastestServer(servers);
                    if (server == null)
                    {
                        _connectionActor.CurrentServerGroupId = null;
                        _connectionActor.CurrentServerId = null;
                        ShowErrorTip("暂无可用服务器节点,请稍后再试！");
                        return;
                    }
                    CurrentConnectServerGroup = sgroup;
                    CurrentConnectServer = server;
                    AppConfig AppConfig = await _appActor.GetAppConfigAsync();
                    AppConfig.ConnectionServerGroupId = sgroup.Id;
                    AppConfig.ConnectionServerId = server.Id;
                    await _appActor.SetAppConfigAsync(AppConfig);
                    _connectionActor.CurrentServerGroupId = sgroup.Id;
                    _connectionActor.CurrentServerId = server.Id;
                    serverIP = server.Ip;
                    wireguardPort = server.Port ?? wireguardPort;
                    apiPort = server.Api_port ?? apiPort;
                }
                // If the tunnel is already up, the click acts as a disconnect, even though the
                // server selection above has already been saved.
                if (_connectionActor.ConnectionState == GaldeRel.Actor.ConnectionState.Connected)
                {
                    var disconnectResult = await _connectionActor.DisconnectAsync(disconnect);
                    if (disconnectResult.IsSucceeded == false)
                    {
                        gifconnect.Enabled = true;
                        ShowErrorTip(disconnectResult.Message);
                    }
                    return;
                }
                // The boolean is true only for a plan above Free; a null profile, VPN or plan
                // makes the lifted comparison false.
                var result = await _connectionActor.ConnectAsync(
                                                                 serverIP,
                                                                 wireguardPort,
                                                                 apiPort,
                                                                 publicKey,
                                                                 privateKey,
                                                                 _accountActor.Profile?.Vpn?.Plan > VpnTier.Free,
                                                                 conenctsucess
                                                                );
                if (result.IsSucceeded == false)
                {
                    gifconnect.Enabled = true;
                    ShowErrorTip(result.Message);
                }
               
            }
            finally
            {
                gifconnect.Enabled = true;
            }
        } 

        /// <summary>
        /// The status image is set to connecting first and then replaced according to the actor's
        /// current state.
        /// </summary>
        private void conenctsucess(string message)
        {
            gifconnect.Image = GaldeRelWin.Properties.Resources.StatusIconConnecting;
            if (_connectionActor.ConnectionState == GaldeRel.Actor.ConnectionState.Connected)
            {
                
                gifconnect.Image = GaldeRelWin.Properties.Resources.StatusIconConnected;
                paneleconentinfo.Visible = true;
                lbldelay.Text = "";
                lbluse.Text = "延迟:?ms 负载:?%";
                tnetwork.Interval = 1000;
                // Removing the handler before adding it keeps exactly one subscription across
                // reconnects; without it each tick would run once per earlier connect.
                tnetwork.Tick -= Tnetwork_Tick;
                tnetwork.Tick += Tnetwork_Tick;
                tnetwork.Start();
                // 立刻执行一次来即时更新
                Tnetwork_Tick(null, null);
                ShowSuccessTip("连接成功");
            }
            // Every state except Connecting re-enables the button; only Disconnected restores the
            // idle image and shows the failure message for 3000 ms.
            if (_connectionActor.ConnectionState != GaldeRel.Actor.ConnectionState.Connecting)
            {
                gifconnect.Enabled = true;
                 if(_connectionActor.ConnectionState == GaldeRel.Actor.ConnectionState.Disconnected)
                {
                    gifconnect.Image = GaldeRelWin.Properties.Resources.StatusIconConnect;
                    ShowSuccessTip("连接失败: " + message, 3000);
                }
            }
        }

        /// <summary>
        /// Refreshes the stats once per timer tick and once straight after connecting; the stats
        /// block is skipped when the status call fails, but the latency and load text is still
        /// refreshed.
        /// </summary>
        private async void Tnetwork_Tick(object sender, EventArgs e)
        {
            var statsResult = await _connectionActor.GetStatusAsync();
            if (statsResult.IsSucceeded)
            {
                // A LastPacket of 0 means no packet yet, so the connect time is checked instead.
                // Otherwise LastPacket is compared as a Windows file time, in 100 ns units in UTC.
                // For example, a tunnel connected at 12:00 with no traffic is dropped by the first
                // tick after 12:03.
                var (ConnectTime, LastPacket, TotalTX, TotalRX, RxSpeed, TxSpeed) = statsResult.Content;
                // 检查是否超时 (3分钟) - 如果最后一个数据包是大约3分钟前或者没有数据包
                if (LastPacket == 0 ? ConnectTime < DateTimeOffset.UtcNow.AddMinutes(-3) : LastPacket < (ulong)DateTime.UtcNow.AddMinutes(-3).ToFileTimeUtc())
                {
                    ShowErrorTip("连接超时: 自动断开连接...");
                    await _connectionActor.DisconnectAsync(disconnect);
                    return;
                }
                else
                {
                    // 更新UI显示
                    lbluptotal.Text = server_actor.FormatBytes(TotalTX);
                    lbldowntotal.Text = server_actor.FormatBytes(TotalRX);
                    lblupspeed.Text = server_actor.FormatBytes(TxSpeed);
                    lbldownspeed.Text = server_actor.FormatBytes(RxSpeed);
                    // The "hh" format takes only the hours part of the TimeSpan, so 25 hours of
                    // uptime shows as 01:00:00.
                    lbltime.Text = (DateTimeOffset.UtcNow - ConnectTime).ToString("hh\\:mm\\:ss");
                }
            }
            // Because of short-circuit evaluation, the counter advances only while a server is
            // selected.
            if (CurrentConnectServer != null && ++Tnetwork_Tick_index % 5 == 0)
            {
                // The live ping goes to the server IP through the network actor, unlike the echo
                // ping to the API port used in getipms.
                CurrentConnectServer.PingTimeMs = await _networkActor.PingAsync(CurrentConnectServer.Ip);
            }
            lbldelay.Text = CurrentConnectServer?.Name ?? "";
            // Either value shows "?" when unknown; load is rounded to a whole number, so 42.6
            // becomes "43".
            lbluse.Text = $"延迟:{CurrentConnectServer?.PingTimeMs?.ToString() ?? "?"}ms 负载:{CurrentConnectServerGroup?.Load_percent?.ToString("F0") ?? "?"}%";
        }

        /// <summary>
        /// Disconnect callback: it shows the disconnecting image, and on Disconnected it hides the
        /// stats, clears the speed and time, and stops the timer so that no further ticks query the
        /// tunnel.
        /// </summary>
        private void disconnect(string message)
        {
            gifconnect.Image = GaldeRelWin.Properties.Resources.StatusIconDisConnecting;
            gifconnect.Active = true;
            if (_connectionActor.ConnectionState == GaldeRel.Actor.ConnectionState.Disconnected)
            {
                gifconnect.Image = GaldeRelWin.Properties.Resources.StatusIconConnect;
                paneleconentinfo.Visible = false;
                ShowSuccessTip("连接已断开: " + message);
                lbltime.Text = "";
                tnetwork.Stop();
                lblupspeed.Text = "";
                lbldownspeed.Text = "";
            }
            // The button is re-enabled in every state except Disconnecting.
            if (_connectionActor.ConnectionState != GaldeRel.Actor.ConnectionState.Disconnecting)
            {
                gifconnect.Enabled = true;
            }
        }

        private void reload()
        {
            if (_accountActor.IsLoggedIn && _connectionActor.ConnectionState == GaldeRel.Actor.ConnectionState.Connected)
            {
                paneleconentinfo.Visible = true;
            }
            else
            {
                paneleconentinfo.Visible = false;
            }

        }

        /// <summary>
        /// Refreshes the region button from CurrentServerGroup; null shows the automatic-selection
        /// text.
        /// </summary>
        public void CurrentServerChanged()
        {
            if (CurrentServerGroup == null)
            {
                lblarea.Text = "加速地区";
                btnlocationchoose.Text = "智能选择";
                return;
            }
            lblarea.Text = "加速地区";
            btnlocationchoose.Text = CurrentServerGroup.Name;
        }

        /// <summary>
        /// When connected, the user must confirm, and the tunnel is closed before the modal region
        /// dialog opens with this page as its Owner.
        /// </summary>
        private async void btnlocationchoose_Click(object sender, EventArgs e)
        {
            if (_connectionActor.ConnectionState == GaldeRel.Actor.ConnectionState.Connected) {
                if(this.ShowAskDialog("选择地区将断开连接，是否继续?") == false)
                {
                    return;
                }
                await _connectionActor.DisconnectAsync(disconnect);
            
            }
            Form form = new GaldeRelWin.Selected.AreaSelected(_accountActor, _commonActor, _networkActor,api_node_actor)
            {
                Owner = this,
            };
            form.ShowDialog();
        }

        /// <summary>
        /// Same flow as the region button: confirm, disconnect, then open the modal mode dialog
        /// with this page as its Owner.
        /// </summary>
        private async void btnmodelchoose_Click(object sender, EventArgs e)
        {
            if (_connectionActor.ConnectionState == GaldeRel.Actor.ConnectionState.Connected)
            {
                if (this.ShowAskDialog("选择地区将断开连接，是否继续?") == false)
                {
                    return;
                }
                await _connectionActor.DisconnectAsync(disconnect);

            }
            Form form = new GaldeRelWin.Selected.ModelSelected()
            {
                Owner = this,
            };
            form.ShowDialog();
        }

        public ConnectionMode CurrentModel { get; set; }

        /// <summary>
        /// Maps each routing mode to the text shown on the mode button.
        /// </summary>
        internal Dictionary<ConnectionMode, string> modelnames = new Dictionary<ConnectionMode, string>()
        {
            {ConnectionMode.Global, "全局模式" },
            {ConnectionMode.RuleAndDoNotHijackCN, "智能模式" },
            {ConnectionMode.Application, "应用模式" },
        };

        /// <summary>
        /// Saves the mode to the app config first, then updates the property and the button text.
        /// </summary>
        public async void ModelChooseChanged(ConnectionMode model)
        {
            AppConfig AppConfig = await _appActor.GetAppConfigAsync();
            AppConfig.ConnectionMode = model;
            await _appActor.SetAppConfigAsync(AppConfig);
            CurrentModel = model;
            btnmodelchoose.Text = modelnames[CurrentModel] ?? "全局模式";
        }

        /// <summary>
        /// Leaving the page while a tunnel is up closes the tunnel, and the page shows the
        /// disconnect as the connect button does.
        /// </summary>
        private async void Index_Deactivate(object sender, EventArgs e)
        {
            if(_connectionActor.ConnectionState == GaldeRel.Actor.ConnectionState.Connected)
            {
                await _connectionActor.DisconnectAsync(disconnect);
            }
        }

        private void marquee_Click(object sender, EventArgs e)
        {
            // Reaches the main form three parent levels up and switches it to tab 2 with the
            // announcements title; the cast throws if the page sits in a different control tree.
            MainForm form = (MainForm)this.Parent.Parent.Parent;
            form.SetTabControIndex(2, "公告");
        }

        /// <summary>
        /// Disposes the designer container along with the page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it builds the controls, nests them in the panels, and wires the click,
        /// Load and Deactivate handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            panlconnect = new UIPanel();
            uiPanel3 = new UIPanel();
            uiLabel1 = new UILabel();
            btnmodelchoose = new UISymbolButton();
            uiPanel2 = new UIPanel();
            lblarea = new UILabel();
            btnlocationchoose = new UISymbolButton();
            gifconnect = new UIGifAvatar();
            paneleconentinfo = new UIPanel();
            lbluse = new UIAvatar();
            lbldelay = new UIAvatar();
            lbltime = new UILabel();
            lbldowntotal = new UISymbolButton();
            lbluptotal = new UISymbolButton();
            lblupspeed = new UISymbolLabel();
            lbldownspeed = new UISymbolLabel();
            uiPanel1 = new UIPanel();
            lbllocation = new UILabel();
            marquee = new UIScrollingText();
            panlconnect.SuspendLayout();
            uiPanel3.SuspendLayout();
            uiPanel2.SuspendLayout();
            paneleconentinfo.SuspendLayout();
            uiPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panlconnect
            // 
            panlconnect.BackColor = Color.FromArgb(24, 34, 65);
            panlconnect.Controls.Add(uiPanel3);
            panlconnect.Controls.Add(uiPanel2);
            panlconnect.Controls.Add(gifconnect);
            panlconnect.Dock = DockStyle.Top;
            panlconnect.FillColor = Color.FromArgb(24, 34, 65);
            panlconnect.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            panlconnect.Location = new Point(0, 0);
            panlconnect.Margin = new Padding(4, 5, 4, 5);
            panlconnect.MinimumSize = new Size(1, 1);
            panlconnect.Name = "panlconnect";
            panlconnect.RectColor = Color.FromArgb(107, 134, 194);
            panlconnect.RectSides = ToolStripStatusLabelBorderSides.None;
            panlconnect.Size = new Size(2111, 366);
            panlconnect.Style = UIStyle.Custom;
            panlconnect.TabIndex = 1;
            panlconnect.Text = "panlconnect";
            panlconnect.TextAlignment = ContentAlignment.MiddleCenter;
            panlconnect.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiPanel3
            // 
            uiPanel3.BackColor = Color.FromArgb(24, 34, 65);
            uiPanel3.Controls.Add(uiLabel1);
            uiPanel3.Controls.Add(btnmodelchoose);
            uiPanel3.FillColor = Color.FromArgb(24, 34, 65);
            uiPanel3.FillColor2 = Color.FromArgb(24, 34, 65);
            uiPanel3.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiPanel3.Location = new Point(395, 292);
            uiPanel3.Margin = new Padding(4, 5, 4, 5);
            uiPanel3.MinimumSize = new Size(1, 1);
            uiPanel3.Name = "uiPanel3";
            uiPanel3.RectColor = Color.FromArgb(107, 134, 194);
            uiPanel3.Size = new Size(374, 43);
            uiPanel3.Style = UIStyle.Custom;
            uiPanel3.StyleCustomMode = true;
            uiPanel3.TabIndex = 2;
            uiPanel3.Text = null;
            uiPanel3.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel1
            // 
            uiLabel1.BackColor = Color.FromArgb(24, 34, 65);
            uiLabel1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel1.ForeColor = Color.FromArgb(107, 134, 194);
            uiLabel1.Location = new Point(3, 10);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(118, 25);
            uiLabel1.Style = UIStyle.Custom;
            uiLabel1.StyleCustomMode = true;
            uiLabel1.TabIndex = 1;
            uiLabel1.Text = "加速模式";
            uiLabel1.TextAlign = ContentAlignment.MiddleCenter;
            uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnmodelchoose
            // 
            btnmodelchoose.Cursor = Cursors.Hand;
            btnmodelchoose.FillColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.FillColor2 = Color.FromArgb(41, 51, 86);
            btnmodelchoose.FillDisableColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.FillHoverColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.FillPressColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.FillSelectedColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            btnmodelchoose.ImageAlign = ContentAlignment.MiddleRight;
            btnmodelchoose.Location = new Point(217, 5);
            btnmodelchoose.MinimumSize = new Size(1, 1);
            btnmodelchoose.Name = "btnmodelchoose";
            btnmodelchoose.Radius = 10;
            btnmodelchoose.RectColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.RectDisableColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.RectHoverColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.RectPressColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.RectSelectedColor = Color.FromArgb(41, 51, 86);
            btnmodelchoose.RectSize = 2;
            btnmodelchoose.RightToLeft = RightToLeft.Yes;
            btnmodelchoose.Size = new Size(150, 35);
            btnmodelchoose.Style = UIStyle.Custom;
            btnmodelchoose.StyleCustomMode = true;
            btnmodelchoose.Symbol = 361702;
            btnmodelchoose.TabIndex = 0;
            btnmodelchoose.Text = "智能选择";
            btnmodelchoose.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnmodelchoose.Click += btnmodelchoose_Click;
            // 
            // uiPanel2
            // 
            uiPanel2.BackColor = Color.FromArgb(24, 34, 65);
            uiPanel2.Controls.Add(lblarea);
            uiPanel2.Controls.Add(btnlocationchoose);
            uiPanel2.FillColor = Color.FromArgb(24, 34, 65);
            uiPanel2.FillColor2 = Color.FromArgb(24, 34, 65);
            uiPanel2.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiPanel2.Location = new Point(13, 292);
            uiPanel2.Margin = new Padding(4, 5, 4, 5);
            uiPanel2.MinimumSize = new Size(1, 1);
            uiPanel2.Name = "uiPanel2";
            uiPanel2.RectColor = Color.FromArgb(107, 134, 194);
            uiPanel2.Size = new Size(374, 43);
            uiPanel2.Style = UIStyle.Custom;
            uiPanel2.StyleCustomMode = true;
            uiPanel2.TabIndex = 2;
            uiPanel2.Text = null;
            uiPanel2.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblarea
            // 
            lblarea.BackColor = Color.FromArgb(24, 34, 65);
            lblarea.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblarea.ForeColor = Color.FromArgb(107, 134, 194);
            lblarea.Location = new Point(3, 10);
            lblarea.Name = "lblarea";
            lblarea.Size = new Size(212, 25);
            lblarea.Style = UIStyle.Custom;
            lblarea.StyleCustomMode = true;
            lblarea.TabIndex = 1;
            lblarea.Text = "加速地区";
            lblarea.TextAlign = ContentAlignment.MiddleCenter;
            lblarea.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnlocationchoose
            // 
            btnlocationchoose.Cursor = Cursors.Hand;
            btnlocationchoose.FillColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.FillColor2 = Color.FromArgb(41, 51, 86);
            btnlocationchoose.FillDisableColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.FillHoverColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.FillPressColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.FillSelectedColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            btnlocationchoose.ImageAlign = ContentAlignment.MiddleRight;
            btnlocationchoose.Location = new Point(221, 5);
            btnlocationchoose.MinimumSize = new Size(1, 1);
            btnlocationchoose.Name = "btnlocationchoose";
            btnlocationchoose.Radius = 10;
            btnlocationchoose.RectColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.RectDisableColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.RectHoverColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.RectPressColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.RectSelectedColor = Color.FromArgb(41, 51, 86);
            btnlocationchoose.RightToLeft = RightToLeft.Yes;
            btnlocationchoose.Size = new Size(150, 35);
            btnlocationchoose.Style = UIStyle.Custom;
            btnlocationchoose.StyleCustomMode = true;
            btnlocationchoose.Symbol = 361702;
            btnlocationchoose.TabIndex = 0;
            btnlocationchoose.Text = "智能选择";
            btnlocationchoose.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnlocationchoose.Click += btnlocationchoose_Click;
            // 
            // gifconnect
            // 
            gifconnect.AvatarSize = 260;
            gifconnect.Cursor = Cursors.Hand;
            gifconnect.FillColor = Color.FromArgb(24, 34, 65);
            gifconnect.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            gifconnect.Image = GaldeRelWin.Properties.Resources.StatusIconConnect;
            gifconnect.Location = new Point(263, 12);
            gifconnect.MinimumSize = new Size(1, 1);
            gifconnect.Name = "gifconnect";
            gifconnect.RectColor = Color.FromArgb(24, 34, 65);
            gifconnect.Size = new Size(260, 260);
            gifconnect.Style = UIStyle.Custom;
            gifconnect.StyleCustomMode = true;
            gifconnect.TabIndex = 0;
            gifconnect.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            gifconnect.Click += gifconnect_Click;
            // 
            // paneleconentinfo
            // 
            paneleconentinfo.BackColor = Color.FromArgb(24, 34, 65);
            paneleconentinfo.Controls.Add(lbluse);
            paneleconentinfo.Controls.Add(lbldelay);
            paneleconentinfo.Controls.Add(lbltime);
            paneleconentinfo.Controls.Add(lbldowntotal);
            paneleconentinfo.Controls.Add(lbluptotal);
            paneleconentinfo.Controls.Add(lblupspeed);
            paneleconentinfo.Controls.Add(lbldownspeed);
            paneleconentinfo.Dock = DockStyle.Top;
            paneleconentinfo.FillColor = Color.FromArgb(24, 34, 65);
            paneleconentinfo.FillColor2 = Color.FromArgb(24, 34, 65);
            paneleconentinfo.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            paneleconentinfo.ForeColor = Color.FromArgb(24, 34, 65);
            paneleconentinfo.Location = new Point(0, 366);
            paneleconentinfo.Margin = new Padding(4, 5, 4, 5);
            paneleconentinfo.MinimumSize = new Size(1, 1);
            paneleconentinfo.Name = "paneleconentinfo";
            paneleconentinfo.RectColor = Color.FromArgb(24, 34, 65);
            paneleconentinfo.RectSides = ToolStripStatusLabelBorderSides.None;
            paneleconentinfo.Size = new Size(2111, 91);
            paneleconentinfo.Style = UIStyle.Custom;
            paneleconentinfo.TabIndex = 2;
            paneleconentinfo.Text = null;
            paneleconentinfo.TextAlignment = ContentAlignment.MiddleCenter;
            paneleconentinfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lbluse
            // 
            lbluse.BackColor = Color.FromArgb(41, 51, 86);
            lbluse.FillColor = Color.FromArgb(41, 51, 86);
            lbluse.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lbluse.ForeColor = Color.White;
            lbluse.Icon = UIAvatar.UIIcon.Text;
            lbluse.Location = new Point(244, 47);
            lbluse.MinimumSize = new Size(1, 1);
            lbluse.Name = "lbluse";
            lbluse.Radius = 20;
            lbluse.Size = new Size(185, 34);
            lbluse.Style = UIStyle.Custom;
            lbluse.StyleCustomMode = true;
            lbluse.TabIndex = 10;
            lbluse.Text = "使用量";
            lbluse.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lbldelay
            // 
            lbldelay.BackColor = Color.FromArgb(41, 51, 86);
            lbldelay.FillColor = Color.FromArgb(41, 51, 86);
            lbldelay.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lbldelay.ForeColor = Color.White;
            lbldelay.Icon = UIAvatar.UIIcon.Text;
            lbldelay.Location = new Point(244, 0);
            lbldelay.MinimumSize = new Size(1, 1);
            lbldelay.Name = "lbldelay";
            lbldelay.Radius = 20;
            lbldelay.Size = new Size(185, 34);
            lbldelay.Style = UIStyle.Custom;
            lbldelay.StyleCustomMode = true;
            lbldelay.TabIndex = 10;
            lbldelay.Text = "延迟";
            lbldelay.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lbltime
            // 
            lbltime.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lbltime.ForeColor = Color.White;
            lbltime.Location = new Point(141, 10);
            lbltime.Name = "lbltime";
            lbltime.Size = new Size(87, 29);
            lbltime.Style = UIStyle.Custom;
            lbltime.TabIndex = 4;
            lbltime.Text = "00:00:00";
            lbltime.TextAlign = ContentAlignment.MiddleCenter;
            lbltime.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lbldowntotal
            // 
            lbldowntotal.Cursor = Cursors.WaitCursor;
            lbldowntotal.Enabled = false;
            lbldowntotal.FillColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.FillColor2 = Color.FromArgb(41, 51, 86);
            lbldowntotal.FillDisableColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.FillHoverColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.FillPressColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.FillSelectedColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lbldowntotal.ForeDisableColor = Color.White;
            lbldowntotal.Location = new Point(445, 47);
            lbldowntotal.MinimumSize = new Size(1, 1);
            lbldowntotal.Name = "lbldowntotal";
            lbldowntotal.Radius = 20;
            lbldowntotal.RectColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.RectDisableColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.RectHoverColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.RectPressColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.RectSelectedColor = Color.FromArgb(41, 51, 86);
            lbldowntotal.RectSides = ToolStripStatusLabelBorderSides.None;
            lbldowntotal.Size = new Size(150, 35);
            lbldowntotal.Style = UIStyle.Custom;
            lbldowntotal.StyleCustomMode = true;
            lbldowntotal.Symbol = 61465;
            lbldowntotal.SymbolColor = Color.Turquoise;
            lbldowntotal.SymbolDisableColor = Color.Turquoise;
            lbldowntotal.SymbolHoverColor = Color.Turquoise;
            lbldowntotal.SymbolPressColor = Color.Turquoise;
            lbldowntotal.SymbolSelectedColor = Color.Turquoise;
            lbldowntotal.TabIndex = 3;
            lbldowntotal.Text = "0 M";
            lbldowntotal.UseWaitCursor = true;
            lbldowntotal.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lbluptotal
            // 
            lbluptotal.CircleRectWidth = 0;
            lbluptotal.Cursor = Cursors.WaitCursor;
            lbluptotal.Enabled = false;
            lbluptotal.FillColor = Color.FromArgb(41, 51, 86);
            lbluptotal.FillColor2 = Color.FromArgb(41, 51, 86);
            lbluptotal.FillDisableColor = Color.FromArgb(41, 51, 86);
            lbluptotal.FillHoverColor = Color.FromArgb(41, 51, 86);
            lbluptotal.FillPressColor = Color.FromArgb(41, 51, 86);
            lbluptotal.FillSelectedColor = Color.FromArgb(41, 51, 86);
            lbluptotal.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lbluptotal.ForeDisableColor = Color.White;
            lbluptotal.Location = new Point(610, 47);
            lbluptotal.MinimumSize = new Size(1, 1);
            lbluptotal.Name = "lbluptotal";
            lbluptotal.Radius = 20;
            lbluptotal.RectColor = Color.FromArgb(41, 51, 86);
            lbluptotal.RectDisableColor = Color.FromArgb(41, 51, 86);
            lbluptotal.RectHoverColor = Color.FromArgb(41, 51, 86);
            lbluptotal.RectPressColor = Color.FromArgb(41, 51, 86);
            lbluptotal.RectSelectedColor = Color.FromArgb(41, 51, 86);
            lbluptotal.RectSides = ToolStripStatusLabelBorderSides.None;
            lbluptotal.Size = new Size(150, 35);
            lbluptotal.Style = UIStyle.Custom;
            lbluptotal.StyleCustomMode = true;
            lbluptotal.Symbol = 61587;
            lbluptotal.SymbolColor = Color.Turquoise;
            lbluptotal.SymbolDisableColor = Color.Turquoise;
            lbluptotal.SymbolHoverColor = Color.Turquoise;
            lbluptotal.SymbolPressColor = Color.Turquoise;
            lbluptotal.SymbolSelectedColor = Color.Turquoise;
            lbluptotal.TabIndex = 3;
            lbluptotal.Text = "0 M";
            lbluptotal.UseWaitCursor = true;
            lbluptotal.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblupspeed
            // 
            lblupspeed.BackColor = Color.FromArgb(41, 51, 86);
            lblupspeed.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblupspeed.ForeColor = Color.FromArgb(0, 192, 192);
            lblupspeed.Location = new Point(610, 1);
            lblupspeed.MinimumSize = new Size(1, 1);
            lblupspeed.Name = "lblupspeed";
            lblupspeed.Padding = new Padding(28, 0, 0, 0);
            lblupspeed.Radius = 20;
            lblupspeed.Size = new Size(150, 35);
            lblupspeed.Style = UIStyle.Custom;
            lblupspeed.StyleCustomMode = true;
            lblupspeed.Symbol = 61698;
            lblupspeed.SymbolColor = Color.Fuchsia;
            lblupspeed.TabIndex = 2;
            lblupspeed.Text = "0 kb/s";
            lblupspeed.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lbldownspeed
            // 
            lbldownspeed.BackColor = Color.FromArgb(41, 51, 86);
            lbldownspeed.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lbldownspeed.ForeColor = Color.FromArgb(0, 192, 192);
            lbldownspeed.Location = new Point(445, 1);
            lbldownspeed.MinimumSize = new Size(1, 1);
            lbldownspeed.Name = "lbldownspeed";
            lbldownspeed.Padding = new Padding(28, 0, 0, 0);
            lbldownspeed.Radius = 20;
            lbldownspeed.Size = new Size(150, 35);
            lbldownspeed.Style = UIStyle.Custom;
            lbldownspeed.StyleCustomMode = true;
            lbldownspeed.Symbol = 61699;
            lbldownspeed.SymbolColor = Color.FromArgb(0, 192, 0);
            lbldownspeed.TabIndex = 2;
            lbldownspeed.Text = "0 kb/s";
            lbldownspeed.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiPanel1
            // 
            uiPanel1.Controls.Add(lbllocation);
            uiPanel1.Dock = DockStyle.Top;
            uiPanel1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiPanel1.Location = new Point(0, 457);
            uiPanel1.Margin = new Padding(4, 5, 4, 5);
            uiPanel1.MinimumSize = new Size(1, 1);
            uiPanel1.Name = "uiPanel1";
            uiPanel1.Size = new Size(2111, 55);
            uiPanel1.Style = UIStyle.Custom;
            uiPanel1.TabIndex = 3;
            uiPanel1.Text = "uiPanel1";
            uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lbllocation
            // 
            lbllocation.BackColor = Color.FromArgb(24, 34, 65);
            lbllocation.Dock = DockStyle.Fill;
            lbllocation.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lbllocation.ForeColor = Color.White;
            lbllocation.Location = new Point(0, 0);
            lbllocation.Name = "lbllocation";
            lbllocation.Size = new Size(2111, 55);
            lbllocation.Style = UIStyle.Custom;
            lbllocation.StyleCustomMode = true;
            lbllocation.TabIndex = 0;
            lbllocation.Text = "当前位置";
            lbllocation.TextAlign = ContentAlignment.MiddleCenter;
            lbllocation.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // marquee
            // 
            marquee.BackColor = Color.FromArgb(24, 34, 65);
            marquee.Dock = DockStyle.Bottom;
            marquee.FillColor = Color.FromArgb(24, 34, 65);
            marquee.FillDisableColor = Color.FromArgb(24, 34, 65);
            marquee.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            marquee.ForeColor = Color.FromArgb(107, 134, 194);
            marquee.Location = new Point(0, 1196);
            marquee.MinimumSize = new Size(1, 1);
            marquee.Name = "marquee";
            marquee.RectColor = Color.FromArgb(107, 134, 194);
            marquee.Size = new Size(2111, 48);
            marquee.Style = UIStyle.Custom;
            marquee.TabIndex = 4;
            marquee.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            marquee.Click += marquee_Click;
            // 
            // Index
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(24, 34, 65);
            ClientSize = new Size(2111, 1244);
            Controls.Add(marquee);
            Controls.Add(uiPanel1);
            Controls.Add(paneleconentinfo);
            Controls.Add(panlconnect);
            Name = "Index";
            RectColor = Color.FromArgb(24, 34, 65);
            Style = UIStyle.Custom;
            Text = "网络加速";
            Deactivate += Index_Deactivate;
            Load += Index_Load;
            panlconnect.ResumeLayout(false);
            uiPanel3.ResumeLayout(false);
            uiPanel2.ResumeLayout(false);
            paneleconentinfo.ResumeLayout(false);
            uiPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

    }
}
