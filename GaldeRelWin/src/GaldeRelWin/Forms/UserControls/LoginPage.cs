/*
 * The sign-in page that fills LoginForm and the signed-out 用户信息 page. It signs in by username
 * and password, or by a QR code that the phone app confirms: the code holds a uuid from the
 * server, and its status is polled every two seconds until the confirmation brings the tokens,
 * which are stored as the other sign-ins store them. Two buttons open the phone-code and e-mail-code
 * dialogs. Every successful sign-in ends in a forced profile refresh and AfterLogin.
 */
using Sunny.UI;
using GaldeRel.Actor;
using GaldeRelWin.Pages.Login;

namespace GaldeRelWin.Forms.UserControls
{
    /// <summary>
    /// Builds all its controls in the constructor, with the password sign-in in the left half and
    /// the QR sign-in in the right half.
    /// </summary>
    public class LoginPage : UserControl
    {
        protected readonly IAccountActor _accountActor;
        protected readonly IConfigActor _configActor;
        protected readonly IAppActor app_actor;

        /// <summary>
        /// Called once a sign-in has succeeded and the profile has been refreshed.
        /// </summary>
        public Func<bool>? AfterLogin;

        private readonly UITextBox txtusername = new UITextBox();
        private readonly UITextBox txtpassword = new UITextBox();
        private readonly UIButton btnlogin = new UIButton();
        private readonly UIButton btnphone = new UIButton();
        private readonly UIButton btnemail = new UIButton();
        private readonly UIButton btnqrcode = new UIButton();
        private readonly PictureBox pictureqrcode = new PictureBox();
        private readonly UILabel lblqrcode = new UILabel();
        /// <summary>
        /// The interval is in milliseconds. The tick handler stops the timer before each status
        /// request and restarts it only while the code is still waiting for confirmation.
        /// </summary>
        private readonly Timer qrcode_timer = new Timer { Interval = 2000 };
        /// <summary>
        /// Null until the first uuid arrives, and a tick without one does nothing. Each refresh
        /// overwrites it, so polling only ever asks about the newest code.
        /// </summary>
        private string? qrcode_uuid;

        public LoginPage(IAccountActor accountActor, IConfigActor configActor, IAppActor app_actor)
        {
            _accountActor = accountActor;
            _configActor = configActor;
            this.app_actor = app_actor;

            BackColor = Color.FromArgb(24, 34, 65);
            ForeColor = Color.FromArgb(107, 134, 194);
            Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Size = new Size(669, 470);

            var lbltitle = new UILabel { Text = "账号密码登录", Location = new Point(40, 30), Size = new Size(300, 30), ForeColor = Color.White };
            var lblusername = new UILabel { Text = "用户名", Location = new Point(40, 83), Size = new Size(70, 30) };
            var lblpassword = new UILabel { Text = "密码", Location = new Point(40, 133), Size = new Size(70, 30) };
            txtusername.Location = new Point(110, 80);
            txtusername.Size = new Size(230, 36);
            txtpassword.Location = new Point(110, 130);
            txtpassword.Size = new Size(230, 36);
            txtpassword.PasswordChar = '*';
            btnlogin.Text = "登录";
            btnlogin.Location = new Point(40, 190);
            btnlogin.Size = new Size(300, 40);
            btnlogin.Click += btnlogin_Click;
            btnphone.Text = "手机验证码登录";
            btnphone.Location = new Point(40, 250);
            btnphone.Size = new Size(145, 36);
            btnphone.Click += btnphone_Click;
            btnemail.Text = "邮箱验证码登录";
            btnemail.Location = new Point(195, 250);
            btnemail.Size = new Size(145, 36);
            btnemail.Click += btnemail_Click;

            var lblqrtitle = new UILabel { Text = "扫码登录", Location = new Point(400, 30), Size = new Size(220, 30), ForeColor = Color.White };
            pictureqrcode.Location = new Point(400, 70);
            pictureqrcode.Size = new Size(200, 200);
            pictureqrcode.SizeMode = PictureBoxSizeMode.Zoom;
            lblqrcode.Location = new Point(400, 280);
            lblqrcode.Size = new Size(240, 30);
            btnqrcode.Text = "刷新二维码";
            btnqrcode.Location = new Point(400, 320);
            btnqrcode.Size = new Size(200, 36);
            btnqrcode.Click += btnqrcode_Click;
            qrcode_timer.Tick += qrcode_timer_Tick;

            Controls.AddRange(new Control[] { lbltitle, lblusername, lblpassword, txtusername, txtpassword, btnlogin, btnphone, btnemail, lblqrtitle, pictureqrcode, lblqrcode, btnqrcode });
            // The first QR code is requested when the page loads, not when it is constructed, and
            // this uses the same path as the refresh button.
            Load += (sender, e) => btnqrcode_Click(sender, e);
        }

        /// <summary>
        /// Null when the page is not hosted in a UIForm; in that case the error tips below are
        /// skipped.
        /// </summary>
        private UIForm? Dialog => FindForm() as UIForm;

        private async void btnlogin_Click(object sender, EventArgs e)
        {
            // Only the username is trimmed, so spaces in the password are sent as typed.
            var username = txtusername.Text.Trim();
            var password = txtpassword.Text;
            if (string.IsNullOrEmpty(username))
            {
                Dialog?.ShowErrorTip("用户名不能为空");
                return;
            }
            if (string.IsNullOrEmpty(password))
            {
                Dialog?.ShowErrorTip("密码不能为空");
                return;
            }

            // On failure the server's message is shown and both fields keep what was typed.
            var result = await _accountActor.PasswordLoginAsync(username, password);
            if (!result.IsSucceeded)
            {
                Dialog?.ShowErrorTip(result.Message);
                return;
            }
            await FinishLoginAsync();
        }

        private async void btnphone_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes. An OK result is taken to mean the dialog
            // has already stored the login, so only the profile refresh and AfterLogin are left to
            // do.
            using var form = new LoginPhone(_accountActor, _configActor) { Owner = FindForm() };
            if (form.ShowDialog() == DialogResult.OK) await FinishLoginAsync();
        }

        private async void btnemail_Click(object sender, EventArgs e)
        {
            using var form = new LoginEmail(_accountActor, _configActor) { Owner = FindForm() };
            if (form.ShowDialog() == DialogResult.OK) await FinishLoginAsync();
        }

        /// <summary>
        /// Asks the server for a new uuid, shows it as a QR code and starts polling its status.
        /// </summary>
        private async void btnqrcode_Click(object sender, EventArgs e)
        {
            // Stopped first so that no tick polls the old uuid while a new one is being fetched.
            // If the fetch fails, the timer stays stopped until the button is pressed again.
            qrcode_timer.Stop();
            var result = await _accountActor.QrCodeGetUuidAsync();
            if (!result.IsSucceeded || result.Content?.Uuid == null)
            {
                lblqrcode.Text = "二维码获取失败";
                return;
            }
            qrcode_uuid = result.Content.Uuid;
            pictureqrcode.Image = Image.FromStream(app_actor.GetQrCodeAsDataImage(qrcode_uuid));
            lblqrcode.Text = "请使用手机App扫码登录";
            qrcode_timer.Start();
        }

        private async void qrcode_timer_Tick(object sender, EventArgs e)
        {
            // A tick that arrives after the page has been disposed is ignored.
            if (qrcode_uuid == null || IsDisposed) return;
            // Stopping before the await keeps polls from overlapping when a status request takes
            // longer than one interval.
            qrcode_timer.Stop();
            var result = await _accountActor.QrCodeGetUuidStatusAsync(qrcode_uuid);
            var login = result.Content?.Login;
            // A failed status request leaves the timer stopped, so polling ends until the user
            // refreshes the code.
            if (!result.IsSucceeded)
            {
                lblqrcode.Text = "二维码已失效，请刷新";
                return;
            }
            // Only status 2 with all four login fields present completes the sign-in. For example,
            // status 2 with a null Refresh_token shows the scan prompt and polling goes on. Status
            // 1 shows the confirm prompt.
            if (result.Content?.Status != 2 || login?.Id == null || login.Username == null || login.Access_token == null || login.Refresh_token == null)
            {
                lblqrcode.Text = result.Content?.Status == 1 ? "已扫码，请在手机上确认" : "请使用手机App扫码登录";
                qrcode_timer.Start();
                return;
            }

            // Stored under the same keys as the password and code sign-ins.
            await _configActor.SetAsync("user_id", login.Id.ToString() ?? string.Empty);
            await _configActor.SetAsync("user_username", login.Username);
            // The two tokens go through SecureSetAsync, while the id and username use the plain
            // SetAsync.
            await _configActor.SecureSetAsync("access_token", login.Access_token);
            await _configActor.SecureSetAsync("refresh_token", login.Refresh_token);
            await FinishLoginAsync();
        }

        /// <summary>
        /// Every sign-in path ends here. Polling stops first, so a code that is still pending
        /// cannot fire a second sign-in. The bool returned by AfterLogin is not used.
        /// </summary>
        private async Task FinishLoginAsync()
        {
            qrcode_timer.Stop();
            await _accountActor.GetProfileAsync(true);
            AfterLogin?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is created and owned by this page, so the page disposes it.
                qrcode_timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
