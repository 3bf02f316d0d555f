/*
 * Shows either an embedded sign-in page or the signed-in account panel, and decides which one on
 * every load from the account actor's login state. When the user is signed out, the load step puts
 * a new LoginPage in place, and its callback reloads this page after sign-in. When the user is
 * signed in, the load step restores the info panel and fills it from the cached profile. Sign-out
 * and ReloadBaseInfo both rerun the same load routine, so every change of state goes through one
 * place. The password link opens a dialog whose flag comes from the profile read at the last load.
 */
using Sunny.UI;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;
using GaldeRelWin.Forms.UserControls;
using GaldeRelWin.Pages.Login;

namespace Actor.Resources
{
    public partial class UserBaseInfo : UIPage
    {

        /// <summary>
        /// The injected actors are only passed on to the login page and the dialogs, or queried
        /// during load.
        /// </summary>
        protected readonly IAccountActor _accountActor;
        protected readonly IApiActor _apiActor;
        protected readonly IConfigActor _configActor;
        protected readonly IAppActor app_actor;
        /// <summary>
        /// Holds the profile read at the most recent load. The password link reads it, so it can be
        /// stale until the next reload.
        /// </summary>
        private ProfileResponseModel profile;

        public UserBaseInfo(IAccountActor accountActor, IApiActor apiActor, IConfigActor configActor, IAppActor app_actor)
        {
            InitializeComponent();
            _accountActor = accountActor;
            _apiActor = apiActor;
            _configActor = configActor;
            this.app_actor = app_actor;
        }

        private void btnlogin_Click(object sender, EventArgs e)
        {
            // The dialog is owned by this page and blocks until closed. The designer wires
            // panellogin's Click to this handler.
            var form = new LoginForm(_accountActor, _configActor, app_actor);
            form.Owner = this;
            form.ShowDialog();
        }

        public void ReloadBaseInfo()
        {
            // Calls the Load handler directly with null arguments. The handler ignores both, so
            // this is a full rebuild of the page.
            UserBaseInfo_Load(this, null);
        }
        private async void UserBaseInfo_Load(object sender, EventArgs e)
        {
            // A LoginPage from an earlier signed-out load is disposed, which also ends its QR-code
            // polling.
            foreach (var old_page in Controls.OfType<LoginPage>().ToList()) old_page.Dispose();
            //判断是否已登录
            if (!_accountActor.IsLoggedIn)
            {
                // A new LoginPage is built on each signed-out load. Controls.Clear removes
                // whatever was shown before, including the info panel.
                LoginPage loginpage = new LoginPage(_accountActor, _configActor, app_actor);
                loginpage.AfterLogin = afterlogin;
                loginpage.Dock = DockStyle.Fill;
                Controls.Clear();
                Controls.Add(loginpage);
            }
            else
            {
                // Clearing first removes any LoginPage left over from a signed-out load before the
                // info panel goes back.
                Controls.Clear();
                Controls.Add(pannelinfo);
                //获取用户账号信息

                lblaccount.Text = "";
                // Fields are blanked before the profile is read, so a null profile leaves an empty
                // panel rather than the previous account's values.
                lblvip.Text = "";
                picturevip.Visible = false;
                lblexpertdate.Text = "";

                profile = _accountActor.Profile;

                if (profile != null)
                {
                    // Prefers the username and falls back to the mobile number when the username
                    // is null or empty. The tier switch that follows sets the label text and the
                    // badge together; Free, null and unknown plans hide the badge.
                    lblaccount.Text = string.IsNullOrEmpty(profile.Username) ? profile.Mobile : profile.Username;
                    (lblvip.Text, picturevip.Visible) = profile?.Vpn?.Plan switch
                    {
                        VpnTier.Free => ("免费账户", false),
                        VpnTier.Basic => ("基础会员", true),
                        VpnTier.Premium => ("高级会员", true),
                        VpnTier.Ultimate => ("终极会员", true),
                        _ => ("未知", false)
                    };

                    // The expiry is in Unix seconds. FromUnixTimeSeconds gives offset zero, and
                    // .DateTime drops that offset, so the label shows UTC time; for example, 86400
                    // shows 1970-01-02 00:00:00.
                    if (profile?.Vpn?.Plan_expire_in != null)
                    {
                        lblexpertdate.Text = DateTimeOffset.FromUnixTimeSeconds(profile.Vpn.Plan_expire_in.Value).DateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    // Shows the change-password text when Password_set is true and the
                    // set-password text when it is false or not given.
                    linkpassword.Text = profile.Password_set == true ? "修改密码" : "设置密码";

                }
            }
        }

        /// <summary>
        /// Shows a success tip, then reloads so the info panel replaces the login page.
        /// </summary>
        private bool afterlogin()
        {
            ShowInfoTip("登陆成功", 1000, true);
            ReloadBaseInfo();
            return true;
        }

        private async void btnlogout_Click(object sender, EventArgs e)
        {
            // Logout is awaited first so IsLoggedIn is already false when the reload runs and the
            // login page appears.
            await _accountActor.LogoutAsync();
            UserBaseInfo_Load(this, null);
        }

        private void btngoogle_Click(object sender, EventArgs e)
        {
            // Takes the provider's redirect URI from the button's Tag. UseShellExecute is needed
            // for the shell to open a URL in the default browser.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo((((UISymbolButton)sender).Tag as ProviderModel).Redirect_uri ?? "") { UseShellExecute = true });
        }

        private void btnmicrosoft_Click(object sender, EventArgs e)
        {
            // Uses the same Tag-to-URI launch as the handler above.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo((((UISymbolButton)sender).Tag as ProviderModel).Redirect_uri ?? "") { UseShellExecute = true });
        }

        private void linkpassword_Click(object sender, EventArgs e)
        {
            // Passes true when there is no profile or its Password_set is false or not given;
            // otherwise it passes false. The dialog is disposed once it closes.
            using (var password_set = new PasswordSet(_accountActor, _configActor, profile != null && profile.Password_set == true ? false : true)) password_set.ShowDialog();
        }
    }
}
