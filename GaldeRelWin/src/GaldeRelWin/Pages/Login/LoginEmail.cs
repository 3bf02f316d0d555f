/*
 * Signs a user in with an e-mail address and a one-time code. Sending a code starts a one-second
 * timer that counts the button down before a resend is allowed. The OK button stays disabled until
 * both fields hold text. A successful login reloads the profile, refreshes the main window through
 * whichever page owns this dialog, and may show a password-setting dialog before closing.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using GaldeRel.Actor;

namespace GaldeRelWin.Pages.Login
{
    public partial class LoginEmail : Sunny.UI.UIForm
    {
        /// <summary>
        /// The account actor sends the code, signs in and loads the profile; both actors are passed
        /// on to the password dialog.
        /// </summary>
        IAccountActor _accountActor;
        IConfigActor _configActor;
        public LoginEmail(IAccountActor accountActor, IConfigActor configActor)
        {
            InitializeComponent();
            _accountActor = accountActor;
            _configActor = configActor;
            this.Controls.Add(this.panellogin);
            // The countdown ends with the dialog.
            FormClosed += (sender, e) => t.Dispose();
        }
        private async void LoginInfo_Load(object sender, EventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("名称");
            dt.Columns.Add("代码");
            foreach (var key in CommonHelpere.NationalCodes.Keys)
            {
                dt.Rows.Add(key, CommonHelpere.NationalCodes[key]);
            }
            // OK starts disabled; only the key-up handlers enable it, once both trimmed fields are
            // non-empty.
            btnOK.Enabled = false;
        }
        private async void getcode_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtmobile.Text.Trim()))
            { ShowErrorTip("请输入邮箱"); return; }

            try
            {
                // Disabled while the request runs; the finally block re-enables it when the call
                // returns an error code or throws ApiException, and leaves it to the countdown
                // after a sent code.
                getcode.Enabled = false;
                string email = txtmobile.Text.Trim();
               var result= await _accountActor.EmailLoginSendCodeAsync(email);
                if (result.Code == GaldeRel.ResultCode.Success)
                {
                    ShowSuccessTip("验证码已发送，请注意查收");
                    t.Interval = 1000;
                    // Removing the handler before adding it keeps exactly one subscription on the
                    // shared timer, so a second send does not make the countdown drop twice per
                    // tick.
                    t.Tick -= this.T_Tick;
                    t.Tick += this.T_Tick;
                    count = 59;
                    t.Start();
                }
                else
                {
                    ShowErrorTip(result.Message);
                }
            }
            catch (GaldeRel.Actor.Internal.Core.ApiException ex)
            {
                ShowErrorTip(ex.Message);
            }
            finally
            {
                getcode.Enabled = !t.Enabled;
            }
        }
        Timer t = new System.Windows.Forms.Timer();
        int count = 60;
        /// <summary>
        /// Each tick decrements before showing the value: starting from 59, the button reads 58, 57
        /// … 0 over 59 ticks, and the next tick sees zero, stops the timer and restores the label
        /// and button.
        /// </summary>
        private void T_Tick(object sender, EventArgs e)
        {
            if (count > 0)
            {
                this.getcode.Enabled = false;
                getcode.Text = (--count).ToString();
            }
            else
            {
                t.Stop();
                getcode.Enabled = true;
                getcode.Text = "获取验证码";
            }
        }

        private void txtmobile_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtmobile_KeyUp(object sender, KeyEventArgs e)
        {
            btnOK.Enabled = string.IsNullOrEmpty(txtmobile.Text.Trim()) || string.IsNullOrEmpty(txtcode.Text.Trim()) ? false : true;
        }

        private void txtcode_KeyUp(object sender, KeyEventArgs e)
        {
            btnOK.Enabled = string.IsNullOrEmpty(txtmobile.Text.Trim()) || string.IsNullOrEmpty(txtcode.Text.Trim()) ? false : true;
        }
             
        private async void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.chkagree.Checked)
            {
                ShowErrorTip("请先同意并阅读服务协议和隐私政策");
                return;
            }
            var loginId = txtmobile.Text.Trim();
            var code = txtcode.Text.Trim();
            // Agreement is checked first, so an unchecked box never reaches the login call; a
            // failed login only shows the returned message and leaves the dialog open.
            var userinfo = await _accountActor.EmailLoginAsync(loginId, code);
            if (userinfo.IsSucceeded)
            {
                // The profile is reloaded with true before Password_set is read below, so the
                // check uses data for the account that just signed in.
                await _accountActor.GetProfileAsync(true);
                this.DialogResult = DialogResult.OK;
                RefreshLogin();

                // The main window is refreshed before this modal dialog opens, and this form
                // closes only after that dialog returns.
                if (_accountActor.Profile?.Password_set == false)
                {
                    using (var password_set = new Login.PasswordSet(_accountActor, _configActor, true)) password_set.ShowDialog();
                }
                this.Close();
            }
            else
            {
                ShowErrorTip(userinfo.Message);
            }
        }
        /// <summary>
        /// Each owner type reaches MainForm by walking three Parent levels up; only a UserBaseInfo
        /// owner also reloads itself and switches to tab 2. Any other owner gets no refresh.
        /// </summary>
        private void RefreshLogin()
        {
            this.DialogResult = DialogResult.OK;
            if (this.Owner is Actor.Resources.UserBaseInfo)
            {
                var baseinfo = this.Owner as Actor.Resources.UserBaseInfo;
                baseinfo.ReloadBaseInfo();
                var mainfrom = baseinfo.Parent.Parent.Parent as MainForm;
                mainfrom.RefreshPageUserBaseInfo();
                mainfrom.SetTabControIndex(2, "用户信息");
            }
            else if (this.Owner is Index)
            {
                var mainfrom = (this.Owner as Index).Parent.Parent.Parent as MainForm;
                mainfrom.RefreshPageUserBaseInfo();
            }
            else if (this.Owner is Subscribe)
            {
                var mainfrom = (this.Owner as Subscribe).Parent.Parent.Parent as MainForm;
                mainfrom.RefreshPageUserBaseInfo();
            }
        }

        private void likserver_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // UseShellExecute is needed so the address opens in the default browser instead of
            // being run as a program.
            Process.Start(new ProcessStartInfo("https://vendor.example/terms") { UseShellExecute = true });
        }

        private void linkprivite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://vendor.example/privacy") { UseShellExecute = true });
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
