/*
 * Walks the sign-in dialogs and the user info page through the main window. It covers password
 * sign-in on the signed-out page and QR sign-in from the subscription page's pay button. It also
 * covers phone and email code sign-in with their input checks, the member tier display, the
 * password dialogs and sign-out. Validation messages are read from the captured output as tip
 * lines, and codes the stub server sent are read back with CodeSentTo. Dialogs are opened with
 * ClickLater and found with OpenedAsync so that their modal loops do not block the steps.
 */
using Actor.Resources;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;
using GaldeRelWin.Forms.UserControls;
using GaldeRelWin.Pages;
using GaldeRelWin.Pages.Login;
using Sunny.UI;

namespace GaldeRel.Tests
{
    public class SignInTests : MainFormTestBase
    {
        private IAccountActor Account => Get<IAccountActor>();

        /// <summary>
        /// Shows the main window and selects the user info page in group 2, which holds either a
        /// LoginPage or the signed-in info panel.
        /// </summary>
        private async Task<UserBaseInfo> OpenUserInfoAsync()
        {
            await ShowMainFormAsync();
            MainForm.SetTabControIndex(2, "用户信息");
            return Page<UserBaseInfo>();
        }

        [Fact]
        public void Password_sign_in_on_the_signed_out_user_page_shows_the_account()
        {
            RunUi(async () =>
            {
                var info = await OpenUserInfoAsync();
                var login = info.Controls.OfType<LoginPage>().Single();
                // Empty fields are reported one at a time, username before password, and each
                // check ends within the click.
                Click(login, "btnlogin_Click");
                Assert.Contains("[tip] error: 用户名不能为空", Output);
                SetText(login, "txtusername", "demo");
                Click(login, "btnlogin_Click");
                Assert.Contains("[tip] error: 密码不能为空", Output);

                SetText(login, "txtpassword", "demo123");
                Click(login, "btnlogin_Click");

                // A successful sign-in puts the pannelinfo panel into the user page in place of
                // the login page.
                await UiThread.WaitFor(() => info.Controls.Contains(Field<UIPanel>(info, "pannelinfo")));
                Assert.Equal("demo", Field<UILabel>(info, "lblaccount").Text);
                // The demo account is on the free tier: the tier label says 免费账户 and the VIP
                // picture stays hidden.
                Assert.Equal("免费账户", Field<UILabel>(info, "lblvip").Text);
                Assert.False(Field<PictureBox>(info, "picturevip").Visible);
            });
        }

        [Fact]
        public void Qr_sign_in_in_the_pay_buttons_dialog_closes_it_once_the_phone_app_confirms()
        {
            RunUi(async () =>
            {
                await ShowMainFormAsync();
                MainForm.SetTabControIndex(1, "订阅");
                ClickLater(Page<Subscribe>(), "btnpay_Click");
                var form = await OpenedAsync<LoginForm>();
                var page = form.Controls.OfType<LoginPage>().Single();
                // The QR uuid arrives asynchronously and must exist before the stub can confirm
                // it.
                await UiThread.WaitFor(() => Field<string?>(page, "qrcode_uuid") != null);

                StubServer.Post("/stub/qrcode/confirm", new { uuid = Field<string>(page, "qrcode_uuid"), username = "vip" });

                // Once the phone app confirms, the dialog signs in the vip account and closes with
                // OK.
                await UiThread.WaitFor(() => !form.Visible);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(Account.IsLoggedIn);
                Assert.Equal("vip", await Get<IConfigActor>().GetAsync("user_username"));
                Assert.Equal(VpnTier.Basic, Account.Profile!.Vpn!.Plan);
            });
        }

        [Fact]
        public void Phone_code_sign_in_counts_down_checks_the_agreement_and_asks_for_a_password()
        {
            RunUi(async () =>
            {
                var info = await OpenUserInfoAsync();
                ClickLater(info.Controls.OfType<LoginPage>().Single(), "btnphone_Click");
                var phone = await OpenedAsync<LoginPhone>();

                Click(phone, "getcode_Click");
                Assert.Contains("[tip] error: 请输入手机号", Output);
                var gdcode = Field<UIComboDataGridView>(phone, "gdcode");
                // A double-click on the column header chooses nothing.
                Call(phone, "DataGridView_CellDoubleClick", gdcode.DataGridView, new DataGridViewCellEventArgs(0, -1));
                var row = gdcode.DataGridView.Rows.Cast<DataGridViewRow>().First(i => (string)i.Cells["代码"].Value == "+86");
                // Choosing the +86 row sets the prefix for the number, giving +8613700000002 for
                // the code lookup further on.
                Call(phone, "Gdcode_SelectIndexChange", gdcode, row.Index);
                SetText(phone, "txtmobile", "13700000002");
                Click(phone, "getcode_Click");
                // The button counts down after a code is sent; reaching 58 shows that the
                // countdown is running.
                await UiThread.WaitFor(() => Field<UIButton>(phone, "getcode").Text == "58");

                // The agreement box is checked before the code, and an unticked box fails at once.
                Field<UICheckBox>(phone, "chkagree").Checked = false;
                Click(phone, "btnOK_Click");
                Assert.Contains("[tip] error: 请先同意并阅读服务协议和隐私政策", Output);
                Field<UICheckBox>(phone, "chkagree").Checked = true;
                SetText(phone, "txtcode", "000000x");
                Click(phone, "btnOK_Click");
                // A wrong code is rejected by the server, and the dialog stays open for another
                // try.
                await UiThread.WaitFor(() => Output.Contains("[tip] error: 操作失败"));

                SetText(phone, "txtcode", StubServer.CodeSentTo("+8613700000002"));
                ClickLater(phone, "btnOK_Click");
                // A new phone account has no password, so the password dialog opens without the
                // old-password field.
                var password = await OpenedAsync<PasswordSet>();
                Assert.False(Field<UITextBox>(password, "txtoldpass").Visible);
                // The user page that owns the dialog shows the account before the dialog closes.
                Assert.True(info.Controls.Contains(Field<UIPanel>(info, "pannelinfo")));
                Assert.Equal("+8613700000002", Field<UILabel>(info, "lblaccount").Text);
                // Closing the password dialog lets the phone dialog finish with OK, leaving the
                // user info tab selected.
                password.Close();

                await UiThread.WaitFor(() => !phone.Visible);
                Assert.Equal(DialogResult.OK, phone.DialogResult);
                Assert.Equal("用户信息", MainForm.MainTabControl.SelectedTab.Text);
            });
        }

        [Fact]
        public void Email_code_sign_in_checks_the_address_and_refreshes_the_user_page()
        {
            RunUi(async () =>
            {
                var info = await OpenUserInfoAsync();
                ClickLater(info.Controls.OfType<LoginPage>().Single(), "btnemail_Click");
                var email = await OpenedAsync<LoginEmail>();

                Click(email, "getcode_Click");
                Assert.Contains("[tip] error: 请输入邮箱", Output);
                // This dialog's address field is named txtmobile.
                SetText(email, "txtmobile", "demo@example.com");
                Click(email, "getcode_Click");
                await UiThread.WaitFor(() => Output.Contains("[tip] success: 验证码已发送"));
                SetText(email, "txtcode", StubServer.CodeSentTo("demo@example.com"));
                // A failed request shows its message and leaves the dialog open.
                using (new HtmlErrorServer())
                {
                    // While the error server is in scope, the request fails with a 请求失败 tip and
                    // the dialog stays open; the next click, made after disposal, succeeds.
                    Click(email, "btnOK_Click");
                    await UiThread.WaitFor(() => Output.Contains("[tip] error: 请求失败"));
                }
                // Read once the dialog's handler has ended, before the sign-in page's own refresh runs.
                string? account_when_closed = null;
                // Seeing demo in lblaccount at this moment shows that the email dialog itself
                // refreshed the user page.
                email.HandleDestroyed += (s, e) => account_when_closed = Field<UILabel>(info, "lblaccount").Text;
                Click(email, "btnOK_Click");

                await UiThread.WaitFor(() => account_when_closed != null);
                Assert.Equal("demo", account_when_closed);
                Assert.Equal("用户信息", MainForm.MainTabControl.SelectedTab.Text);
            });
        }

        [Fact]
        public void The_user_page_shows_the_member_tier_opens_the_password_dialog_and_signs_out()
        {
            RunUi(async () =>
            {
                await SignInAsync("vip", "vip123");
                var info = await OpenUserInfoAsync();

                Assert.Equal("vip", Field<UILabel>(info, "lblaccount").Text);
                Assert.Equal("基础会员", Field<UILabel>(info, "lblvip").Text);
                Assert.True(Field<PictureBox>(info, "picturevip").Visible);
                // The vip plan expires about a year ahead; only the year and month are compared,
                // so the exact day does not matter.
                Assert.StartsWith(DateTime.UtcNow.AddYears(1).ToString("yyyy-MM"), Field<UILabel>(info, "lblexpertdate").Text);
                Assert.Equal("修改密码", Field<UILinkLabel>(info, "linkpassword").Text);
                ClickLater(info, "linkpassword_Click");
                var password = await OpenedAsync<PasswordSet>();
                Assert.True(Field<UITextBox>(password, "txtoldpass").Visible);
                password.Close();

                Click(info, "btnlogout_Click");
                // Signing out puts a LoginPage back into the user page.
                await UiThread.WaitFor(() => info.Controls.OfType<LoginPage>().Any());
                Assert.False(Account.IsLoggedIn);
            });
        }

        [Fact]
        public void A_profile_without_the_password_flag_offers_to_set_a_password()
        {
            RunUi(async () =>
            {
                await SignInAsync();
                var info = await OpenUserInfoAsync();
                await UiThread.WaitFor(() => Field<UILinkLabel>(info, "linkpassword").Text == "修改密码");
                var cache = Get<IAppConfigActor>();
                var item = (await cache.GetCacheAsync<CacheItem<ProfileResponseModel>>("AccountActor", "Profile"))!;
                // Clearing Password_set in the cached profile and reading it back through
                // GetProfileAsync makes the page treat the password as unset, without any server
                // call.
                item.Value!.Password_set = null;
                await cache.SetCacheAsync("AccountActor", "Profile", item);
                await Account.GetProfileAsync();

                // Reloading reads the changed profile, so the link switches to 设置密码 and the dialog
                // hides the old-password field.
                info.ReloadBaseInfo();
                Assert.Equal("设置密码", Field<UILinkLabel>(info, "linkpassword").Text);
                ClickLater(info, "linkpassword_Click");
                var password = await OpenedAsync<PasswordSet>();
                Assert.False(Field<UITextBox>(password, "txtoldpass").Visible);
                password.Close();
            });
        }

        [Fact]
        public void PasswordSet_checks_its_fields_in_order_and_changes_the_password()
        {
            RunUi(async () =>
            {
                await SignInAsync();
                var info = await OpenUserInfoAsync();
                await UiThread.WaitFor(() => Field<UILabel>(info, "lblaccount").Text == "demo");
                ClickLater(info, "linkpassword_Click");
                var form = await OpenedAsync<PasswordSet>();
                // Each step's three fields pair with the tip at the same index, showing that the
                // checks run in this order: old password empty, new password equal to the old one,
                // new password empty, confirmation mismatch.
                string[] tips = { "旧密码不能为空", "新密码和旧密码不能一致", "新密码不能为空", "两次新密码输入不一致" };
                var steps = new[] { ("", "x", "x"), ("demo123", "demo123", "demo123"), ("demo123", "", ""), ("demo123", "secret1", "secret2") };
                for (int i = 0; i < steps.Length; i++)
                {
                    (string old, string password, string confirm) = steps[i];
                    SetText(form, "txtoldpass", old);
                    SetText(form, "txtpassword", password);
                    SetText(form, "txtconfirmpassword", confirm);
                    // Only output written by this click is compared, so earlier tips cannot match.
                    int written = Output.Length;
                    Click(form, "btnOK_Click");
                    Assert.Equal("[tip] error: " + tips[i], Output.Substring(written).Trim());
                }

                // The last step left demo123 as the old password and secret1 as the new one;
                // correcting the confirmation lets the change go through.
                SetText(form, "txtconfirmpassword", "secret1");
                Click(form, "btnOK_Click");
                await UiThread.WaitFor(() => Output.Contains("[tip] info: 密码修改成功"));
                Assert.True((await Account.PasswordLoginAsync("demo", "secret1")).IsSucceeded);
            });
        }
    }
}
