/*
 * The actor interfaces that Program registers and the pages call.
 */
using GaldeRel.Actor.Internal.Core;

namespace GaldeRel.Actor
{
    /// <summary>
    /// The four states that IConnectionActor.ConnectionState reports; there is no failed state, so
    /// a failure reaches a caller only through the Result that ConnectAsync or DisconnectAsync
    /// returns.
    /// </summary>
    public enum ConnectionState
    {
        Connecting,
        Connected,
        Disconnecting,
        Disconnected,
    }

    public interface IApplicationActor
    {
        void Exit();
        void Minimize();
        void Maximize();
        void Move(int x, int y);
    }

    public interface INetworkActor
    {
        /// <summary>
        /// The time comes back as long?, so a caller has to handle null before it compares or sorts
        /// servers by it.
        /// </summary>
        ValueTask<long?> PingAsync(string ip);
    }

    public interface IServerActor
    {
        /// <summary>
        /// Both selectors return a nullable item, so a caller must allow for null; the tier is
        /// passed on its own, apart from ServerGroup.Tier, which is VpnTier? and may be absent.
        /// </summary>
        ServerGroup? GetFastestServerGroup(IEnumerable<ServerGroup> groups, VpnTier tier);
        Server? GetFastestServer(IEnumerable<Server> servers);
        /// <summary>
        /// Takes ulong, the same type as tx_bytes and rx_bytes from
        /// IConnectionActor.GetStatusAsync, so those counters can be passed straight in.
        /// </summary>
        string FormatBytes(ulong bytes);
    }

    /// <summary>
    /// Two stores under one interface, the plain family and the Secure family, each keyed by
    /// string; Remove and SecureRemove are synchronous and return bool, while reads and writes are
    /// awaited.
    /// </summary>
    public interface IConfigActor
    {
        ValueTask<T?> GetAsync<T>(string key);
        ValueTask SetAsync<T>(string key, T value);
        ValueTask<string?> GetAsync(string key);
        ValueTask SetAsync(string key, string value);
        bool Remove(string key);
        ValueTask<string?> SecureGetAsync(string key);
        ValueTask SecureSetAsync(string key, string value);
        bool SecureRemove(string key);
    }

    /// <summary>
    /// Unlike IConfigActor, Remove here is awaited and returns no bool; the cache methods take a
    /// category as well as a key, and their class constraint makes T? a nullable reference, so null
    /// is a possible result.
    /// </summary>
    public interface IAppConfigActor
    {
        ValueTask<T?> GetAsync<T>(string key);
        ValueTask SetAsync<T>(string key, T value);
        ValueTask Remove(string key);
        ValueTask<T?> GetCacheAsync<T>(string category, string key) where T : class;
        ValueTask SetCacheAsync<T>(string category, string key, T value) where T : class;
        ValueTask RemoveCache(string category, string key);
    }

    /// <summary>
    /// Each getter returns one of the clients built on ApiClientBase, so calls on them throw
    /// ApiException for any status other than 200 and 204 instead of returning a Result.
    /// </summary>
    public interface IApiActor
    {
        CommonClient GetCommonClient();
        AnnouncementClient GetAnnouncementClient();
        AuthenticationClient GetAuthenticationClient();
        AuthenticationQrCodeClient GetAuthenticationQrCodeClient();
        UserClient GetUserClient();
        SubscriptionClient GetSubscriptionClient();
        AffiliateClient GetAffiliateClient();
        ServerClient GetServerClient();
        AppClient GetAppClient();
        ValueTask<Result> RefreshAsync();
    }

    public interface IApiNodeActor
    {
        /// <summary>
        /// The positional parameters are already lower snake_case, so they keep their names on the
        /// wire both with no naming policy and under SnakeCaseLower.
        /// </summary>
        public record CommonEchoModel(long timestamp);

        public record ConnectModel(int protocol, string public_key);

        /// <summary>
        /// Every field is nullable, so a caller reading the Content of ConnectAsync must check each
        /// one.
        /// </summary>
        public record ConnectResponseModel(string? server_public_key, string? pre_shared_key, string? address);

        /// <summary>
        /// Takes an IP and an API port, the pair held by Server.Ip and Server.Api_port; Api_port is
        /// int? there, so a caller must unwrap it first.
        /// </summary>
        ValueTask<long?> EchoPingAsync(string server_ip, int api_port);
        ValueTask<Result<ConnectResponseModel>> ConnectAsync(string server_ip, int api_port, string client_public_key);
    }

    public interface IAppActor
    {
        bool CheckPlatformServiceInstalled();
        ValueTask InstallPlatformServiceAsync();
        ValueTask<AppConfig> GetAppConfigAsync();
        ValueTask SetAppConfigAsync(AppConfig config);
        ValueTask<bool> GetHasAnnouncementUnreadAsync();
        ValueTask<IDictionary<long, bool>> GetAnnouncementReadDicAsync();
        ValueTask<bool> GetAnnouncementReadAsync(long id);
        ValueTask SetAnnouncementReadAllAsync();
        ValueTask SetAnnouncementReadAsync(long id);
        /// <summary>
        /// The tuple's three members are unnamed, so callers read them as Item1 to Item3.
        /// </summary>
        ValueTask<(bool, string?, string?)> GetHasUpdateAsync();
        string GetQrCodeAsDataImageBase64(string content);
        string GetQrCodeAsDataImageBase64ForPayment(string content, long? channel = null);
        Stream GetQrCodeAsDataImage(string content);
        Stream GetQrCodeAsDataImageForPayment(string content, long? channel = null);
        bool IsDebug();
    }

    public interface ICommonActor
    {
        ValueTask<Result<DownloadListResponseModel>> GetDownloadListAsync(bool force = false);
        ValueTask<Result<RecentListResponseModel>> GetAnnouncementRecentListAsync(bool force = false);
        ValueTask<Result<ServerGroupListResponseModel>> GetServerGroupListAsync(bool force = false);
        ValueTask SetServerGroupListAsync(ICollection<ServerGroup> server_groups);
        ValueTask<Result<RewardListResponseModel>> GetAffiliateRewardListAsync(bool force = false);
        /// <summary>
        /// currency_id is long?, matching the long-backed Currency ids, so Currency.CNY cast to
        /// long passes 2.
        /// </summary>
        ValueTask<Result<SubscriptionListResponseModel>> GetSubscriptionSubscriptionListAsync(long? currency_id, VpnTier? plan, bool force = false);
        ValueTask<Result<SubscriptionPaymentListResponseModel>> GetSubscriptionSubscriptionPaymentListAsync(long? currency_id, bool force = false);
        ValueTask<Result<CurrencyListResponseModel>> GetCurrencyListAsync(bool force = false);
        ValueTask<Result<ClientConfigResponseModel>> GetClientConfigAsync(bool force = false);
        ValueTask<Result<ClientRouteConfigResponseModel>> GetClientRouteConfigAsync(bool force = false);
        ValueTask<Result<InformationResponseModel>> GetAffiliateInformationAsync(bool force = false);
        ValueTask<Result<InformationResponseModel2>> GetSubscriptionInformationAsync(long? currency_id, bool force = false);
        ValueTask<Result<GeoLocationResponseModel>> GetGeoLocationAsync(bool force = false);
    }

    public interface IAccountActor
    {
        bool IsLoggedIn { get; }
        ProfileResponseModel? Profile { get; }
        ValueTask<Result<ProfileResponseModel>> GetProfileAsync(bool force = false);
        ValueTask<Result> MobileLoginSendCodeAsync(string mobile);
        ValueTask<Result> MobileLoginAsync(string mobile, string code);
        ValueTask<Result> EmailLoginSendCodeAsync(string email);
        ValueTask<Result> EmailLoginAsync(string email, string code);
        ValueTask<Result> LogoutAsync();
        ValueTask<Result> PasswordLoginAsync(string username, string password);
        ValueTask<Result> ChangePasswordAsync(string password_current, string password);
        ValueTask<Result<RedeemResponseModel>> AffiliateRedeemAsync(long reward_id, long count = 1);
        /// <summary>
        /// count defaults to 1; payment_method and payment_channel have the types of
        /// PaymentModel.Method and PaymentModel.Channel and may be left null.
        /// </summary>
        ValueTask<Result<SubscribeResponseModel>> SubscriptionSubscribeAsync(long subscription_id, long count = 1, PaymentMethod? payment_method = null, long? payment_channel = null);
        ValueTask<Result<QrCodeScanRecordUuid>> QrCodeGetUuidAsync();
        ValueTask<Result<QrCodeScanRecordStatus>> QrCodeGetUuidStatusAsync(string uuid);
    }

    public interface IConnectionActor
    {
        ConnectionState ConnectionState { get; }
        /// <summary>
        /// Settable long? ids of the same type as AppConfig.ConnectionServerGroupId and
        /// ConnectionServerId, and as ServerGroup.Id and Server.Id.
        /// </summary>
        long? CurrentServerGroupId { get; set; }
        long? CurrentServerId { get; set; }
        (string public_key, string private_key) GenerateKeypair();
        /// <summary>
        /// server_port and api_port are separate, matching Server.Port and Server.Api_port, and the
        /// call takes both halves of a keypair such as GenerateKeypair returns; block_ads and the
        /// callback are optional.
        /// </summary>
        ValueTask<Result> ConnectAsync(string server_ip, int server_port, int api_port, string client_public_key, string client_private_key, bool block_ads = false, Action<string?>? state_change_callback = null);
        ValueTask<Result> DisconnectAsync(Action<string?>? state_change_callback = null);
        /// <summary>
        /// connect_time is a DateTimeOffset while now_time, uptime and the byte and connection
        /// counters are ulong, so combining them needs a conversion by the caller.
        /// </summary>
        ValueTask<Result<(DateTimeOffset connect_time, ulong now_time, ulong tx_bytes, ulong rx_bytes, ulong uptime, ulong connections)>> GetStatusAsync();
    }
}
