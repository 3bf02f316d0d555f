/*
 * Builds the client's main window and starts the program. The static constructor picks a
 * processor-architecture suffix, which the instance constructor puts into the update feed path.
 * The constructor takes its actors from the dependency container, builds the three side-menu
 * groups with their pages, and starts the signed update loop. On load, the form refreshes the
 * login, asks the user to log in again if the refresh fails, installs the platform service when it
 * is missing and checks quietly for updates. Program allows one instance through a named mutex,
 * registers the actors as singletons and runs the form taken from the container.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NetSparkleUpdater;
using NetSparkleUpdater.Enums;
using NetSparkleUpdater.UI.WinForms;
using Sunny.UI;
using System.Diagnostics;
using System.Runtime.InteropServices;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRelWin
{
    public partial class MainForm : UIHeaderAsideMainFrame
    {
        // #updater
        protected readonly SparkleUpdater updater;

        // #env
        protected readonly IConfiguration _configuration;

        // #logger
        protected readonly ILogger _logger;

        // #actor
        protected readonly IAccountActor _account;

        protected readonly IConnectionActor _connectionActor;
        protected readonly ICommonActor _commonActor;
        protected readonly INetworkActor _networkActor;
        protected readonly IAppActor _appactor;
        protected readonly IApiActor _apiActor;

        protected readonly IApiNodeActor api_node_actor;
        protected readonly IConfigActor _configActor;
        protected readonly IServerActor server_actor;
        protected readonly IAppConfigActor app_config_actor;

        // #system
        private static string runtime_arch_desc;

        /// <summary>
        /// Runs once, before the first MainForm is built, so the suffix is ready when the
        /// constructor builds the feed address.
        /// </summary>
        static MainForm()
        {
            // X64 and any unlisted architecture map to an empty suffix and use the plain feed
            // path; an Arm64 process gets "_arm64" appended to the feed folder name instead.
            runtime_arch_desc = RuntimeInformation.ProcessArchitecture switch
            {
                Architecture.X86 => "_x86",
                Architecture.X64 => string.Empty,
                Architecture.Arm => "_arm",
                Architecture.Arm64 => "_arm64",
                _ => string.Empty
            };
        }

        public MainForm(
            IConfiguration configuration,
            ILogger<MainForm> logger,
            IAccountActor account,
            IConnectionActor connectionActor,
            ICommonActor commonActor,
            INetworkActor networkActor,
            IAppActor appactor,
            IApiActor apiActor,
            IConfigActor configActor,
            IApiNodeActor api_node_actor,
            IServerActor server_actor,
            IAppConfigActor app_config_actor
            )
        {
            // Must run first, because the Aside and Header controls used below are created inside
            // it.
            InitializeComponent();

            _configuration = configuration;
            _connectionActor = connectionActor;
            _logger = logger;
            _account = account;
            _commonActor = commonActor;
            _networkActor = networkActor;
            _appactor = appactor;
            _apiActor = apiActor;
            _configActor = configActor;
            this.api_node_actor = api_node_actor;
            this.server_actor = server_actor;
            this.app_config_actor = app_config_actor;

            // Each group gets its own block of page indexes: the group node takes the round number
            // and its first page takes the next one, so the home page is 1001.
            int pageindex = 1000;
            var rootnode = Aside.CreateNode("首页", 61451, 24, pageindex);
            rootnode.ForeColor = Color.White;
            rootnode.BackColor = Aside.BackColor;
            var rootnode_1_page_1 = AddPage(new Pages.Index(_account, _connectionActor, _commonActor, _networkActor, _appactor, _configActor, _apiActor, api_node_actor, server_actor, app_config_actor), ++pageindex);
            Aside.CreateChildNode(rootnode, rootnode_1_page_1);

            // The subscription group follows the same pattern, with its node at 2000 and its page
            // at 2001.
            pageindex = 2000;
            rootnode = Aside.CreateNode("订阅", 61818, 24, pageindex);
            var rootnode_2 = AddPage(new Pages.Subscribe(_account, _commonActor, _configActor, _appactor), ++pageindex);
            Aside.CreateChildNode(rootnode, rootnode_2);

            pageindex = 3000;
            rootnode = Aside.CreateNode("个人中心", 61950, 24, pageindex);
            // These three pages are added without an explicit index, so they fall back to
            // AddPage's own default numbering under the 3000 group node.
            var rootnode_3_1 = AddPage(new Actor.Resources.UserBaseInfo(_account, _apiActor, _configActor, _appactor));
            var rootnode_3_2 = AddPage(new Pages.User.Notice(_commonActor));
            var rootnode_3_3 = AddPage(new Pages.User.PromotionPlan(_account, _commonActor));
            Aside.CreateChildNode(rootnode, rootnode_3_1);
            Aside.CreateChildNode(rootnode, rootnode_3_2);
            Aside.CreateChildNode(rootnode, rootnode_3_3);

            _configActor = configActor;

            this.Text = $"海归Returnees {AppConstants.Version} ({RuntimeInformation.ProcessArchitecture})";

            // The Ed25519 checker in OnlyVerifySoftwareDownloads mode checks the signature of each
            // downloaded installer against the embedded public key. The installer is then launched
            // with /SILENT, and the app restarts when the update finishes.
            updater = new SparkleUpdater(
                $"{Environment.GetEnvironmentVariable("GALDEREL_UPDATE_URL") ?? "https://app-home.example"}/app/win_native{runtime_arch_desc}/appcast.xml",
                new NetSparkleUpdater.SignatureVerifiers.Ed25519Checker(
                NetSparkleUpdater.Enums.SecurityMode.OnlyVerifySoftwareDownloads,
                "F4mUsiZe4gm6muvCfFSvzLMkrP1Z5hczhr4zMj5rZ14=",
                "NetSparkle_Ed25519.pub"))
            {
                UIFactory = new UIFactory(this.Icon),
                RelaunchAfterUpdate = true,
                CustomInstallerArguments = "/SILENT",
            };

            this.updater.PreparingToExit += (object x, System.ComponentModel.CancelEventArgs cancellable) => { };

            // Passing true makes the loop run its first check at once, before later checks on the
            // updater's schedule.
            updater.StartLoop(true);
        }

        /// <summary>
        /// 登录首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void MainFrm_Load(object sender, EventArgs e)
        {
            // The first fetch sets IsLoggedIn; the forced refresh further down runs only when this
            // fetch already reports a login.
            await _account.GetProfileAsync();
            RefreshPageUserBaseInfo();
            
            if (_account.IsLoggedIn)
            {
                await _account.GetProfileAsync(force: true);

                RefreshPageUserBaseInfo();

                // A refresh that leaves the account logged out opens a modal login dialog owned by
                // this window.
                if (!_account.IsLoggedIn)
                {
                    ShowErrorTip("登录刷新失败，请重新登录！");
                    var form = new Pages.Login.LoginForm(_account, _configActor, _appactor)
                    {
                        Owner = this
                    };
                    // If the dialog is cancelled or closed, the method returns here, so the
                    // platform service install and the update check are both skipped for this
                    // session.
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                else
                {
                    ShowSuccessTip("登录刷新成功！");
                }
            }

            if (!_appactor.CheckPlatformServiceInstalled())
            {
                await _appactor.InstallPlatformServiceAsync();
            }

            // updater
            var result = await updater.CheckForUpdatesQuietly();
            // The quiet check shows nothing. Only when it finds an update does the second call
            // open the updater's interactive window.
            if (result.Status == UpdateStatus.UpdateAvailable)
            {
                updater.CheckForUpdatesAtUserRequest();
            }
        }

        /// <summary>
        /// Passes the page index reported by the header menu straight to the side menu, so header
        /// and side menu show the same page.
        /// </summary>
        private void Header_MenuItemClick(string text, int menuIndex, int pageIndex)
        {
            Aside.SelectPage(pageIndex);
        }

        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UIMessageBox.Show(AppConstants.Version, "关于", Style);
        }

        private void 主页ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://app-home.example/") { UseShellExecute = true });
        }

        /// <summary>
        /// 跳转到指定tabpage
        /// </summary>
        /// <param name="parentindex">父节点索引</param>
        /// <param name="childtext">子节点文本</param>
        public void SetTabControIndex(int parentindex, string? childtext = null)
        {
            // Switching the header happens even when childtext is empty; in that case no child
            // node is selected.
            Header.SelectedIndex = parentindex;

            // 跳转到指定TabPage
            if (!string.IsNullOrEmpty(childtext))
            {
                var _parentNode = Aside.Nodes[parentindex];
                if (_parentNode == null) return;

                // 子节点
                foreach (TreeNode node in _parentNode.Nodes)
                {
                    // Children are matched by their display text, so the first child whose text
                    // equals childtext wins. Any TabPage with the same text is then also selected
                    // in the tab control.
                    if (node.Text == childtext)
                    {
                        // SunnyUI 侧边栏子节点选中[node]，右侧切换到对应 TabPage[node.Text]
                        Aside.SelectedNode = node;

                        // 同步 TabControl 显示
                        foreach (TabPage tp in MainTabControl.TabPages)
                        {
                            if (tp.Text == childtext)
                            {
                                MainTabControl.SelectedTab = tp;
                            }
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Assigning the selected node again makes the side menu redo its selection for the current
        /// page, so a page can show data changed by the login refresh.
        /// </summary>
        public void RefreshPageUserBaseInfo()
        {
            // 刷新用户数据
            var _selectedNode = Aside.SelectedNode;
            if (_selectedNode != null)
            {
                foreach (TreeNode root in Aside.Nodes)
                {
                    foreach (TreeNode node in root.Nodes)
                    {
                        // Matching is by text across every group, so if two child nodes share a
                        // label, the later one ends up selected.
                        if (_selectedNode.Text == node.Text)
                        {
                            Aside.SelectedNode = node;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides the window to the tray when it is visible and restores it to normal size
        /// otherwise.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //双击托盘图标切换主窗口显示
            if (Visible)
            {
                Visible = false;
                Hide();
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                Show();
                Visible = true;
                WindowState = FormWindowState.Normal;
            }
        }
        private void tsmishow_Click(object sender, EventArgs e)
        {
            //右键点击上下文菜单，显示主窗口
            Show();
            Visible = true;
            WindowState = FormWindowState.Normal;

        }

        private void tsmihide_Click(object sender, EventArgs e)
        {
            //右键点击上下文菜单，隐藏主窗口
            Hide();
            Visible = false;
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Application.Exit closes every form and ends the message loop, which returns control to
        /// Program.Main.
        /// </summary>
        private void tsmiexit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Fires when the user minimises the window and when the tray handlers change WindowState.
        /// </summary>
        private void MainFrm_SizeChanged(object sender, EventArgs e)
        {

            // Minimising sends the window to the tray instead of leaving it on the taskbar.
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                Visible = false;
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                // Any size change other than minimising forces the normal state and brings the
                // window to the front.
                Show();
                Visible = true;
                WindowState = FormWindowState.Normal;
                Activate();
            }
        }

        /// <summary>
        /// Shared by all five tray menu items, so the sender must always be a ToolStripMenuItem.
        /// Only the text colour changes; the background stays the same.
        /// </summary>
        private void 显示ToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)sender;

            toolStripMenu.BackColor = Color.FromArgb(41, 51, 86);
            toolStripMenu.ForeColor = Color.White;
        }

        /// <summary>
        /// Puts back the text colour that the designer gave each item.
        /// </summary>
        private void 显示ToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)sender;

            toolStripMenu.BackColor = Color.FromArgb(41, 51, 86);
            toolStripMenu.ForeColor = Color.FromArgb(107, 134, 194);
        }
    }

    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        static void Main(string[] args)
        {
            // single instance
            bool createdNew;
            // The mutex is held until Main returns, which happens only after Application.Run ends,
            // so a second launch sees createdNew false for as long as the window is running.
            using var m = new Mutex(initiallyOwned: true, "GaldeRel", out createdNew);
            if (!createdNew)
            {
                // 进程已存在
                MessageBox.Show("程序已经在运行，请勿重复启动。", "程序已经在运行！", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();

            // The container builds MainForm by resolving each constructor parameter, so every
            // actor interface that MainForm takes must be registered in BuildServiceProvider.
            Application.Run(BuildServiceProvider().GetRequiredService<MainForm>());
        }

        /// <summary>
        /// Registers the configuration, the logging, every actor and MainForm as singletons.
        /// </summary>
        internal static ServiceProvider BuildServiceProvider()
        {
            var services = new ServiceCollection();

            var configBuilder = new ConfigurationBuilder();
            services.AddSingleton<IConfiguration>(configBuilder.Build());

            services.AddLogging(configure => configure.AddConsole().AddDebug());

            // actor
            // internal
            services.AddSingleton<INetworkActor, NetworkActor>();
            services.AddSingleton<IConfigActor, ConfigActor>();
            services.AddSingleton<IApplicationActor, ApplicationActor>();
            services.AddSingleton<IApiActor, ApiActor>();
            services.AddSingleton<IApiNodeActor, ApiNodeActor>();

            // remote
            services.AddSingleton<ICommonActor, CommonActor>();
            services.AddSingleton<IConnectionActor, ConnectionActor>();
            services.AddSingleton<IAccountActor, AccountActor>();

            // geted from remote
            services.AddSingleton<IAppActor, AppActor>();
            services.AddSingleton<IAppConfigActor, AppConfigActor>();
            services.AddSingleton<IServerActor, ServerActor>();

            // ui
            services.AddSingleton<MainForm>();

            return services.BuildServiceProvider();
        }
    }
}
