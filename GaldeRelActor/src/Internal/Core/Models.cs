/*
 * The API's models. Property names follow the API's snake_case (Access_token is "access_token" on
 * the wire, PingTimeMs "ping_time_ms"); the API clients apply that naming, while the config and
 * cache files keep the property names as written.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GaldeRel.Actor.Internal.Core
{
    /// <summary>
    /// The plan tiers. Basic is the paid member tier that a subscription or a redeemed VIP coupon
    /// gives.
    /// </summary>
    public enum VpnTier
    {
        /// <summary>
        /// The numbers are what go over the wire, since the JSON options carry no enum converter,
        /// so renumbering a member changes what the API receives and reads; an unknown number still
        /// deserializes, just with no name.
        /// </summary>
        Free = 0,
        Basic = 1,
        Premium = 2,
        Ultimate = 3,
    }

    public enum VpnPeriod
    {
        /// <summary>
        /// Numbered from 0, so Hour equals the default; a missing value read into a non-nullable
        /// VpnPeriod would look like Hour, whereas the models' VpnPeriod? fields stay null.
        /// </summary>
        Hour = 0,
        Day = 1,
        Month = 2,
        Year = 3,
    }

    /// <summary>
    /// The ids of the API's currencies.
    /// </summary>
    public enum Currency : long
    {
        /// <summary>
        /// Backed by long, so a member casts straight to the long? currency_id fields:
        /// (long)Currency.HKD is 3.
        /// </summary>
        USD = 1,
        CNY = 2,
        HKD = 3,
    }

    /// <summary>
    /// RuleAndDoNotHijackCN is the rule (smart) mode that sends mainland China traffic direct.
    /// </summary>
    public enum ConnectionMode
    {
        /// <summary>
        /// Global is 0, so a new AppConfig, whose ConnectionMode is not nullable, starts in Global.
        /// </summary>
        Global = 0,
        RuleAndDoNotHijackCN = 1,
        Application = 2,
    }

    public enum ClientType
    {
        /// <summary>
        /// The only named member; DownloadModel.Type may still hold another number read from the
        /// API.
        /// </summary>
        Server = 1,
    }

    public enum PaymentMethod
    {
        /// <summary>
        /// Numbered from 1, so 0 names no method; SubscriptionPaymentModel.Method and
        /// PaymentModel.Method are nullable and can stay unset.
        /// </summary>
        Bank = 1,
        Alipay = 2,
        Paypal = 3,
    }

    public enum PaymentReceiptType
    {
        /// <summary>
        /// Only the numbers reach the API through the clients, so the upper-case names do not
        /// appear on the wire.
        /// </summary>
        WAP_URL = 1,
        WECHAT_OFFLINE = 2,
        SUBSCRIPTION_PLANS_USDT = 3,
    }

    public class ErrorModel
    {
        /// <summary>
        /// A 422 body as ErrorModel, or null where the body is no JSON, such as an HTML error page.
        /// </summary>
        public static ErrorModel? Parse(string body)
        {
            try
            {
                // Uses the default serializer options, not the clients' snake_case ones, so the
                // JsonPropertyName attributes alone fix the names; matching is case-sensitive, so
                // a body key "Code" would not bind.
                return JsonSerializer.Deserialize<ErrorModel>(body);
            }
            catch (JsonException)
            {
                // Only JsonException is caught: an empty string lands here, JSON null returns null
                // from Deserialize, and a null body throws ArgumentNullException to the caller.
                return null;
            }
        }

        [JsonPropertyName("code")]
        public string? Code { get; set; }

        [JsonPropertyName("message")]
        public string? Message { get; set; }
    }

    public class Server
    {
        /// <summary>
        /// Every field is nullable, so a server missing Ip, Port or Api_port can still be listed
        /// and has to be checked before its values go to the connect calls, which take non-null
        /// arguments.
        /// </summary>
        public long? Id { get; set; }
        public string? Name { get; set; }
        public string? Ip { get; set; }
        public int? Port { get; set; }
        public int? Api_port { get; set; }
        /// <summary>
        /// Wire name ping_time_ms; nullable, so null and 0 are different values.
        /// </summary>
        public long? PingTimeMs { get; set; }
    }

    public class ServerGroup
    {
        public long? Id { get; set; }
        public string? Name { get; set; }
        public string? Country_code { get; set; }
        public string? Country { get; set; }
        public string? Region { get; set; }
        public string? City { get; set; }
        /// <summary>
        /// Nullable, unlike the tier passed to IServerActor.GetFastestServerGroup, so a group may
        /// come without one.
        /// </summary>
        public VpnTier? Tier { get; set; }
        public double? Load_percent { get; set; }
        /// <summary>
        /// May be null as well as empty.
        /// </summary>
        public ICollection<Server>? Servers { get; set; }
    }

    public class ServerGroupListResponseModel
    {
        public ICollection<ServerGroup>? Server_groups { get; set; }
    }

    public class ProviderModel
    {
        public string? Redirect_uri { get; set; }
    }

    public class VpnModel
    {
        public VpnTier? Plan { get; set; }
        public long? Plan_expire_in { get; set; }
    }

    public class ProfileResponseModel
    {
        public long? Id { get; set; }
        public string? Username { get; set; }
        public string? Mobile { get; set; }
        /// <summary>
        /// bool?, so an absent flag reads as null, which is neither true nor false.
        /// </summary>
        public bool? Password_set { get; set; }
        public VpnModel? Vpn { get; set; }
    }

    public class LoginResponseModel
    {
        public long? Id { get; set; }
        public string? Username { get; set; }
        /// <summary>
        /// Wire names access_token and refresh_token; LoginRefreshRequestModel carries
        /// Refresh_token back to /api/auth/refresh.
        /// </summary>
        public string? Access_token { get; set; }
        public string? Refresh_token { get; set; }
    }

    public class PasswordLoginRequestModel
    {
        public string? Username { get; set; }
        public string? Password { get; set; }
    }

    public class MobileLoginSendCodeRequestModel
    {
        public string? Mobile { get; set; }
    }

    public class MobileLoginRequestModel
    {
        public string? Mobile { get; set; }
        public string? Code { get; set; }
    }

    public class EmailLoginSendCodeRequestModel
    {
        public string? Email { get; set; }
    }

    public class EmailLoginRequestModel
    {
        public string? Email { get; set; }
        public string? Code { get; set; }
    }

    public class LoginRefreshRequestModel
    {
        public string? Refresh_token { get; set; }
    }

    public class ChangePasswordRequestModel
    {
        public string? Password_current { get; set; }
        public string? Password { get; set; }
    }

    public class UuidRequestModel
    {
        public string? Uuid { get; set; }
    }

    /// <summary>
    /// Returned by POST /api/auth/qrcode/uuid; its Uuid goes into UuidRequestModel for
    /// /api/auth/qrcode/status.
    /// </summary>
    public class QrCodeScanRecordUuid
    {
        public string? Uuid { get; set; }
    }

    public class QrCodeScanRecordStatus
    {
        /// <summary>
        /// 0 waiting for a scan, 1 scanned, 2 confirmed; the tokens come with a confirmed one.
        /// </summary>
        public int? Status { get; set; }
        /// <summary>
        /// Nullable; read it only once Status says confirmed.
        /// </summary>
        public LoginResponseModel? Login { get; set; }
    }

    public class GeoLocationResponseModel
    {
        public string? Ip { get; set; }
        public string? Country { get; set; }
    }

    public class CurrencyModel
    {
        public long? Id { get; set; }
        public string? Name { get; set; }
    }

    public class CurrencyListResponseModel
    {
        public ICollection<CurrencyModel>? Currencies { get; set; }
    }

    public class WireGuardConfigModel
    {
        /// <summary>
        /// Wire name default_ports; a list of ints that may be null or empty.
        /// </summary>
        public ICollection<int>? Default_ports { get; set; }
    }

    public class ClientConfigResponseModel
    {
        public WireGuardConfigModel? Wire_guard { get; set; }
    }

    /// <summary>
    /// No properties, and unknown JSON keys are ignored by default, so any body deserializes to an
    /// empty object and only the status reaches the caller.
    /// </summary>
    public class ClientRouteConfigResponseModel
    {
    }

    public class AnnouncementModel
    {
        public long? Id { get; set; }
        public string? Title { get; set; }
        public string? Content { get; set; }
        public long? Publish_time { get; set; }
    }

    public class RecentListResponseModel
    {
        public ICollection<AnnouncementModel>? Announcements { get; set; }
    }

    public class DownloadModel
    {
        public ClientType? Type { get; set; }
        public string? Version { get; set; }
    }

    public class DownloadListResponseModel
    {
        public ICollection<DownloadModel>? Downloads { get; set; }
    }

    public class SubscriptionModel
    {
        public long? Id { get; set; }
        public string? Name { get; set; }
        /// <summary>
        /// decimal, so prices keep exact fractional values, while RewardModel.Price is a long.
        /// </summary>
        public decimal? Price { get; set; }
        public VpnPeriod? Period { get; set; }
        public long? Period_count { get; set; }
    }

    public class SubscriptionListRequestModel
    {
        public long? Currency_id { get; set; }
        /// <summary>
        /// With Plan null the clients' options leave the key out, so the body carries only
        /// currency_id.
        /// </summary>
        public VpnTier? Plan { get; set; }
    }

    public class SubscriptionListResponseModel
    {
        public ICollection<SubscriptionModel>? Subscriptions { get; set; }
    }

    public class SubscriptionPaymentModel
    {
        public string? Code { get; set; }
        public string? Name { get; set; }
        public PaymentMethod? Method { get; set; }
        public long? Channel { get; set; }
    }

    public class SubscriptionPaymentListRequestModel
    {
        public long? Currency_id { get; set; }
    }

    public class SubscriptionPaymentListResponseModel
    {
        public ICollection<SubscriptionPaymentModel>? Payments { get; set; }
    }

    public class InformationRequestModel
    {
        public long? Currency_id { get; set; }
    }

    /// <summary>
    /// The subscription information.
    /// </summary>
    public class InformationResponseModel2
    {
        /// <summary>
        /// The same shape as VpnModel, with Plan and Plan_expire_in.
        /// </summary>
        public VpnTier? Plan { get; set; }
        public long? Plan_expire_in { get; set; }
    }

    public class PaymentModel
    {
        public PaymentMethod? Method { get; set; }
        public long? Channel { get; set; }
    }

    public class SubscribeRequestModel
    {
        public long? Subscription_id { get; set; }
        public long? Count { get; set; }
        /// <summary>
        /// A null Payment is left out of the body; when set, it nests as {"method":…,"channel":…}
        /// with each null member left out too.
        /// </summary>
        public PaymentModel? Payment { get; set; }
    }

    public class ReceiptModel
    {
        public PaymentReceiptType? Type { get; set; }
        public string? Content { get; set; }
    }

    public class SubscribeResponseModel
    {
        public ReceiptModel? Receipt { get; set; }
    }

    /// <summary>
    /// The affiliate information.
    /// </summary>
    public class InformationResponseModel
    {
        /// <summary>
        /// Wire name platform_credit; a whole number, like RedeemResponseModel.Platform_credit.
        /// </summary>
        public long? Platform_credit { get; set; }
    }

    public class RewardModel
    {
        public long? Id { get; set; }
        public string? Name { get; set; }
        public long? Price { get; set; }
        public VpnPeriod? Subscription_period { get; set; }
        public long? Subscription_period_count { get; set; }
    }

    public class RewardListResponseModel
    {
        public ICollection<RewardModel>? Rewards { get; set; }
    }

    public class RedeemRequestModel
    {
        public long? Reward_id { get; set; }
        /// <summary>
        /// Count is optional on the wire; IAccountActor.AffiliateRedeemAsync defaults its count to
        /// 1.
        /// </summary>
        public long? Count { get; set; }
    }

    public class RedeemResponseModel
    {
        public long? Platform_credit { get; set; }
    }
}
