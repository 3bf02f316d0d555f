/*
 * Calls the actors behind the UI directly, without forms, against the stub server. It covers
 * account sign-in by password, phone code, email code and QR code, as well as logout, profile
 * caching, token refresh and password change. It also covers the common lists, redemption,
 * subscription, app update and announcement state, and the API node. StubServer answers the
 * requests and also lets tests act as the server side, for example by reading sent codes back or
 * confirming QR logins.
 */
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRel.Tests
{
    public class ServerJobTests : ProgramTestBase
    {
        private IAccountActor Account => Get<IAccountActor>();
        private IConfigActor Config => Get<IConfigActor>();

        [Fact]
        public async Task Password_sign_in_stores_the_tokens_and_loads_the_profile()
        {
            // A wrong password fails with the server's message before any sign-in takes place.
            Assert.Contains("密码错误", (await Account.PasswordLoginAsync("demo", "wrong")).Message);

            await SignInAsync();

            // Tokens are kept in secure storage, while the username goes to plain config.
            Assert.NotNull(await Config.SecureGetAsync("access_token"));
            Assert.NotNull(await Config.SecureGetAsync("refresh_token"));
            Assert.Equal("demo", await Config.GetAsync("user_username"));
            Assert.True(Account.IsLoggedIn);
            Assert.Equal(VpnTier.Free, Account.Profile!.Vpn!.Plan);
        }

        [Fact]
        public async Task Phone_code_sign_in_creates_an_account_without_a_password()
        {
            Assert.True((await Account.MobileLoginSendCodeAsync("+8613700000001")).IsSucceeded);
            // A code in the wrong form is refused; the accepted code is read back from the stub
            // server.
            Assert.False((await Account.MobileLoginAsync("+8613700000001", "000000x")).IsSucceeded);

            var result = await Account.MobileLoginAsync("+8613700000001", StubServer.CodeSentTo("+8613700000001"));

            Assert.True(result.IsSucceeded, result.Message);
            Assert.True((await Account.GetProfileAsync(true)).IsSucceeded);
            // The profile is fetched fresh, and an account created by phone code shows no password
            // set.
            Assert.False(Account.Profile!.Password_set);
        }

        [Fact]
        public async Task Email_code_sign_in_reports_a_wrong_code_and_accepts_the_sent_one()
        {
            Assert.True((await Account.EmailLoginSendCodeAsync("demo@example.com")).IsSucceeded);
            var wrong = await Account.EmailLoginAsync("demo@example.com", "not-the-code");
            // The wrong-code failure begins with the generic 操作失败 prefix.
            Assert.StartsWith("操作失败", wrong.Message);

            Assert.True((await Account.EmailLoginAsync("demo@example.com", StubServer.CodeSentTo("demo@example.com"))).IsSucceeded);
            Assert.True((await Account.GetProfileAsync(true)).IsSucceeded);
            Assert.Equal("demo", Account.Profile!.Username);
        }

        [Fact]
        public async Task Qr_code_status_carries_the_tokens_once_the_phone_app_confirms()
        {
            var uuid = (await Account.QrCodeGetUuidAsync()).Content!.Uuid!;
            // The status is 0 before confirmation; after the stub confirms the uuid, the next poll
            // returns 2 with the vip account's tokens.
            Assert.Equal(0, (await Account.QrCodeGetUuidStatusAsync(uuid)).Content!.Status);

            StubServer.Post("/stub/qrcode/confirm", new { uuid, username = "vip" });

            var status = (await Account.QrCodeGetUuidStatusAsync(uuid)).Content!;
            Assert.Equal(2, status.Status);
            Assert.Equal("vip", status.Login!.Username);
            Assert.NotNull(status.Login.Access_token);
        }

        [Fact]
        public async Task Logout_signs_out_locally_even_when_the_server_refuses()
        {
            await SignInAsync();
            // After the reset the server refuses the logout, yet every piece of local sign-in
            // state is still cleared.
            StubServer.Reset();

            var result = await Account.LogoutAsync();

            Assert.False(result.IsSucceeded);
            Assert.False(Account.IsLoggedIn);
            Assert.Null(Account.Profile);
            Assert.Null(await Config.SecureGetAsync("access_token"));
            Assert.Null(await Get<IAppConfigActor>().GetCacheAsync<CacheItem<ProfileResponseModel>>("AccountActor", "Profile"));
        }

        [Fact]
        public async Task The_profile_is_served_from_the_cache_for_30_minutes()
        {
            await SignInAsync();
            // With the stub reset, a successful read can only come from the cache.
            StubServer.Reset();

            Assert.True((await Account.GetProfileAsync()).IsSucceeded);

            var cache = Get<IAppConfigActor>();
            var item = (await cache.GetCacheAsync<CacheItem<ProfileResponseModel>>("AccountActor", "Profile"))!;
            // Backdating the entry by 31 minutes, past the 30-minute window, makes the next read
            // go to the server; that read fails and signs the account out.
            item.ValueUpdateTime = DateTimeOffset.UtcNow.AddMinutes(-31);
            await cache.SetCacheAsync("AccountActor", "Profile", item);

            Assert.False((await Account.GetProfileAsync()).IsSucceeded);
            Assert.False(Account.IsLoggedIn);
        }

        [Fact]
        public async Task Change_password_shows_the_servers_message_and_the_new_one_signs_in()
        {
            await SignInAsync();

            // A wrong current password returns the server's message; the right one changes the
            // password, after which the old one no longer signs in.
            Assert.Contains("当前密码错误", (await Account.ChangePasswordAsync("wrong", "secret1")).Message);
            Assert.True((await Account.ChangePasswordAsync("demo123", "secret1")).IsSucceeded);

            Assert.False((await Account.PasswordLoginAsync("demo", "demo123")).IsSucceeded);
            Assert.True((await Account.PasswordLoginAsync("demo", "secret1")).IsSucceeded);
        }

        [Fact]
        public async Task A_401_refreshes_the_tokens_and_resends_the_request()
        {
            await SignInAsync();
            // An access token the server rejects with 401 makes the actor refresh the tokens and
            // resend the request, so the stored token changes.
            await Config.SecureSetAsync("access_token", "expired");

            var result = await Account.GetProfileAsync(true);

            Assert.True(result.IsSucceeded, result.Message);
            Assert.NotEqual("expired", await Config.SecureGetAsync("access_token"));

            // A refresh token the server rejects ends in a failure, not in another refresh.
            await Config.SecureSetAsync("access_token", "expired");
            await Config.SecureSetAsync("refresh_token", "rejected");
            // Racing the call against a 30-second delay makes a refresh loop fail the assertion
            // instead of hanging the test.
            var refused = Account.GetProfileAsync(true).AsTask();
            Assert.Same(refused, await Task.WhenAny(refused, Task.Delay(30000)));
            Assert.False(refused.Result.IsSucceeded);
        }

        [Fact]
        public async Task Common_lists_are_cached_and_the_server_group_list_can_be_replaced()
        {
            var common = Get<ICommonActor>();
            // The currencies come back with ids 1, 2 and 3, in that order.
            Assert.Equal(new long?[] { 1, 2, 3 }, (await common.GetCurrencyListAsync()).Content!.Currencies!.Select(i => i.Id));
            Assert.NotEmpty((await common.GetAnnouncementRecentListAsync()).Content!.Announcements!);
            var groups = (await common.GetServerGroupListAsync()).Content!.Server_groups!;
            Assert.Contains(groups, i => i.Tier == VpnTier.Premium);

            // The next plain read returns the replaced one-group list, while passing true fetches
            // from the server again and restores the full count.
            await common.SetServerGroupListAsync(groups.Take(1).ToList());
            Assert.Single((await common.GetServerGroupListAsync()).Content!.Server_groups!);
            Assert.Equal(groups.Count, (await common.GetServerGroupListAsync(true)).Content!.Server_groups!.Count);
        }

        [Fact]
        public async Task Redeem_spends_points_and_gives_the_vip_plan()
        {
            await SignInAsync();
            // The cheapest reward is redeemed; the account starts with 500 platform credit, so the
            // balance afterwards is 500 minus its price.
            var reward = (await Get<ICommonActor>().GetAffiliateRewardListAsync()).Content!.Rewards!.OrderBy(i => i.Price).First();

            var result = await Account.AffiliateRedeemAsync(reward.Id!.Value);

            Assert.Equal(500 - reward.Price, result.Content!.Platform_credit);
            await Account.GetProfileAsync(true);
            // Redemption raises the plan to Basic and sets an expiry.
            Assert.Equal(VpnTier.Basic, Account.Profile!.Vpn!.Plan);
            Assert.NotNull(Account.Profile.Vpn.Plan_expire_in);
        }

        [Fact]
        public async Task Subscribe_answers_with_a_receipt_for_an_unpaid_order()
        {
            await SignInAsync();
            var plan = (await Get<ICommonActor>().GetSubscriptionSubscriptionListAsync((long)Currency.CNY, VpnTier.Basic)).Content!.Subscriptions!.First();
            var payment = (await Get<ICommonActor>().GetSubscriptionSubscriptionPaymentListAsync((long)Currency.CNY)).Content!.Payments!.First();

            // The first CNY payment method answers with an offline WeChat receipt, and the plan
            // stays Free because the order is unpaid.
            var result = await Account.SubscriptionSubscribeAsync(plan.Id!.Value, 2, payment.Method, payment.Channel);

            Assert.Equal(PaymentReceiptType.WECHAT_OFFLINE, result.Content!.Receipt!.Type);
            Assert.False(string.IsNullOrEmpty(result.Content.Receipt.Content));
            await Account.GetProfileAsync(true);
            Assert.Equal(VpnTier.Free, Account.Profile!.Vpn!.Plan);
        }

        [Fact]
        public async Task AppActor_reports_a_newer_version_and_keeps_announcement_read_marks()
        {
            var app = Get<IAppActor>();
            // With the feed at the current version there is no update, and announcements start out
            // unread.
            Assert.False((await app.GetHasUpdateAsync()).Item1);
            Assert.True(await app.GetHasAnnouncementUnreadAsync());

            StubServer.Post("/stub/feed-version", new { version = "1.2.0" });
            // Passing true refetches the download list, so the app actor sees the newly posted
            // version.
            await Get<ICommonActor>().GetDownloadListAsync(true);
            // The tuple holds whether there is an update, the running version and the feed
            // version.
            Assert.Equal((true, AppConstants.Version, "1.2.0"), await app.GetHasUpdateAsync());

            var first = (await Get<ICommonActor>().GetAnnouncementRecentListAsync()).Content!.Announcements!.First().Id!.Value;
            await app.SetAnnouncementReadAsync(first);
            Assert.True(await app.GetAnnouncementReadAsync(first));
            // Marking one announcement read leaves others unread; only marking all of them read
            // clears the flag.
            Assert.True(await app.GetHasAnnouncementUnreadAsync());
            await app.SetAnnouncementReadAllAsync();
            Assert.False(await app.GetHasAnnouncementUnreadAsync());
        }

        [Fact]
        public async Task The_node_answers_echo_pings_and_connects_signed_in_users_only()
        {
            var node = Get<IApiNodeActor>();
            var server = (await Get<ICommonActor>().GetServerGroupListAsync()).Content!.Server_groups!.First(i => i.Servers!.Any()).Servers!.First();
            var public_key = Get<IConnectionActor>().GenerateKeypair().public_key;

            Assert.NotNull(await node.EchoPingAsync(server.Ip!, server.Api_port!.Value));
            // Echo ping works without signing in, but connecting does not.
            Assert.False((await node.ConnectAsync(server.Ip!, server.Api_port.Value, public_key)).IsSucceeded);

            await SignInAsync();
            var result = await node.ConnectAsync(server.Ip!, server.Api_port.Value, public_key);
            Assert.True(result.IsSucceeded, result.Message);
            // The server public key decodes from Base64 to 32 bytes, the WireGuard key length.
            Assert.Equal(32, Convert.FromBase64String(result.Content!.server_public_key!).Length);
            Assert.NotNull(result.Content.address);
        }
    }
}
