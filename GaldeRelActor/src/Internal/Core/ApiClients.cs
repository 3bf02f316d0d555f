/*
 * The API clients that ApiActor builds over one shared HttpClient. Every send awaits
 * HandlePrepareRequest before and HandleProcessResponse after it; 200 and 204 come back as
 * OpenApiResponse<T>, any other status throws ApiException with the status and body. The base
 * address is the GALDEREL_API_URL environment variable, else the API's own address.
 */
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GaldeRel.Actor.Internal.Core
{
    /// <summary>
    /// Every derived client uses the HttpClient passed in, but the two events are instance members,
    /// so handlers attached to one client do not fire for another.
    /// </summary>
    public abstract class ApiClientBase
    {
        public static string BaseUrl => (Environment.GetEnvironmentVariable("GALDEREL_API_URL") ?? "https://api.app-home.example").TrimEnd('/');

        /// <summary>
        /// Shared by all clients. Requests write snake_case names and leave out nulls, so a
        /// SubscriptionListRequestModel with Currency_id 2 and no Plan sends {"currency_id":2};
        /// reads ignore case; with no enum converter, enums travel as numbers.
        /// </summary>
        protected static readonly JsonSerializerOptions json_options = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        };

        /// <summary>
        /// Nothing in these classes disposes it; it belongs to whoever constructs the clients.
        /// </summary>
        protected readonly HttpClient http_client;

        protected ApiClientBase(HttpClient http_client)
        {
            this.http_client = http_client;
        }

        /// <summary>
        /// Invoking a multicast Func that returns Task runs every handler but yields only the last
        /// handler's Task, so the async work of earlier handlers is not awaited before the send.
        /// </summary>
        public event Func<HttpRequestMessage, Task>? HandlePrepareRequest;

        /// <summary>
        /// Raised before the status check and before the body is read, so handlers see error
        /// responses too.
        /// </summary>
        public event Func<HttpResponseMessage, Task>? HandleProcessResponse;

        protected async Task<OpenApiResponse<T>> SendAsync<T>(HttpMethod method, string path, object? body = null)
        {
            // Both request and response are disposed when SendAsync returns, so a handler must not
            // keep either.
            using var request = new HttpRequestMessage(method, BaseUrl + path);
            if (body != null)
            {
                // With no body there is no Content at all, as with LogoutAsync and GetUuidAsync,
                // which POST empty.
                request.Content = new StringContent(JsonSerializer.Serialize(body, json_options), Encoding.UTF8, "application/json");
            }
            // Runs after the URL and body are set, so a handler can add headers or inspect the
            // final request.
            if (HandlePrepareRequest != null) await HandlePrepareRequest(request);

            // The default completion option buffers the whole body, so ReadAsStringAsync still
            // works after a response handler has run.
            using var response = await http_client.SendAsync(request);
            if (HandleProcessResponse != null) await HandleProcessResponse(response);

            int status = (int)response.StatusCode;
            string content = response.Content == null ? string.Empty : await response.Content.ReadAsStringAsync();
            // Only 200 and 204 succeed; 201 or any other 2xx status also reaches the throw.
            if (status == 200 || status == 204)
            {
                // An empty or whitespace body gives default, which is null for these class types,
                // so a 204 with no body yields a null Result; for T object a JSON body becomes a
                // JsonElement.
                T? result = string.IsNullOrWhiteSpace(content) ? default : JsonSerializer.Deserialize<T>(content, json_options);
                return new OpenApiResponse<T>(status, result);
            }
            // The message holds only the code, such as "HTTP 422"; the raw body goes in Response,
            // where ErrorModel.Parse can read it.
            throw new ApiException($"HTTP {status}", status, content);
        }
    }

    /// <summary>
    /// Each client maps one method to one path; the GET calls send no body.
    /// </summary>
    public class CommonClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        public Task<OpenApiResponse<CurrencyListResponseModel>> CurrencyListAsync() => SendAsync<CurrencyListResponseModel>(HttpMethod.Get, "/api/common/currency/list");

        public Task<OpenApiResponse<ClientConfigResponseModel>> ClientConfigAsync() => SendAsync<ClientConfigResponseModel>(HttpMethod.Get, "/api/common/client/config");

        public Task<OpenApiResponse<ClientRouteConfigResponseModel>> ClientRouteConfigAsync() => SendAsync<ClientRouteConfigResponseModel>(HttpMethod.Get, "/api/common/client/route-config");
    }

    public class AnnouncementClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        public Task<OpenApiResponse<RecentListResponseModel>> RecentListAsync() => SendAsync<RecentListResponseModel>(HttpMethod.Get, "/api/announcement/recent");
    }

    public class AuthenticationClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        public Task<OpenApiResponse<LoginResponseModel>> PasswordLoginAsync(PasswordLoginRequestModel body) => SendAsync<LoginResponseModel>(HttpMethod.Post, "/api/auth/login/password", body);

        /// <summary>
        /// Typed as object, so Result is a JsonElement when the body has JSON and null when it is
        /// empty.
        /// </summary>
        public Task<OpenApiResponse<object>> MobileLoginSendCodeAsync(MobileLoginSendCodeRequestModel body) => SendAsync<object>(HttpMethod.Post, "/api/auth/login/mobile/send-code", body);

        public Task<OpenApiResponse<LoginResponseModel>> MobileLoginAsync(MobileLoginRequestModel body) => SendAsync<LoginResponseModel>(HttpMethod.Post, "/api/auth/login/mobile", body);

        public Task<OpenApiResponse<object>> EmailLoginSendCodeAsync(EmailLoginSendCodeRequestModel body) => SendAsync<object>(HttpMethod.Post, "/api/auth/login/email/send-code", body);

        public Task<OpenApiResponse<LoginResponseModel>> EmailLoginAsync(EmailLoginRequestModel body) => SendAsync<LoginResponseModel>(HttpMethod.Post, "/api/auth/login/email", body);

        public Task<OpenApiResponse<LoginResponseModel>> LoginRefreshAsync(LoginRefreshRequestModel body) => SendAsync<LoginResponseModel>(HttpMethod.Post, "/api/auth/refresh", body);

        public Task<OpenApiResponse<object>> LogoutAsync() => SendAsync<object>(HttpMethod.Post, "/api/auth/logout");
    }

    public class AuthenticationQrCodeClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        public Task<OpenApiResponse<QrCodeScanRecordUuid>> GetUuidAsync() => SendAsync<QrCodeScanRecordUuid>(HttpMethod.Post, "/api/auth/qrcode/uuid");

        public Task<OpenApiResponse<QrCodeScanRecordStatus>> GetUuidStatusAsync(UuidRequestModel body) => SendAsync<QrCodeScanRecordStatus>(HttpMethod.Post, "/api/auth/qrcode/status", body);
    }

    public class UserClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        public Task<OpenApiResponse<ProfileResponseModel>> ProfileAsync() => SendAsync<ProfileResponseModel>(HttpMethod.Get, "/api/user/profile");

        public Task<OpenApiResponse<object>> ChangePasswordAsync(ChangePasswordRequestModel body) => SendAsync<object>(HttpMethod.Post, "/api/user/password", body);

        public Task<OpenApiResponse<GeoLocationResponseModel>> GeoLocationAsync() => SendAsync<GeoLocationResponseModel>(HttpMethod.Get, "/api/user/geo-location");
    }

    public class SubscriptionClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        /// <summary>
        /// A POST with a body although it only lists; the null-skipping options drop an unset Plan.
        /// </summary>
        public Task<OpenApiResponse<SubscriptionListResponseModel>> SubscriptionListAsync(SubscriptionListRequestModel body) => SendAsync<SubscriptionListResponseModel>(HttpMethod.Post, "/api/subscription/list", body);

        public Task<OpenApiResponse<SubscriptionPaymentListResponseModel>> SubscriptionPaymentListAsync(SubscriptionPaymentListRequestModel body) => SendAsync<SubscriptionPaymentListResponseModel>(HttpMethod.Post, "/api/subscription/payment/list", body);

        /// <summary>
        /// Returns InformationResponseModel2, while AffiliateClient.InformationAsync, a GET with no
        /// body, returns InformationResponseModel; the two methods share only a name.
        /// </summary>
        public Task<OpenApiResponse<InformationResponseModel2>> InformationAsync(InformationRequestModel body) => SendAsync<InformationResponseModel2>(HttpMethod.Post, "/api/subscription/information", body);

        public Task<OpenApiResponse<SubscribeResponseModel>> SubscribeAsync(SubscribeRequestModel body) => SendAsync<SubscribeResponseModel>(HttpMethod.Post, "/api/subscription/subscribe", body);
    }

    public class AffiliateClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        public Task<OpenApiResponse<InformationResponseModel>> InformationAsync() => SendAsync<InformationResponseModel>(HttpMethod.Get, "/api/affiliate/information");

        public Task<OpenApiResponse<RewardListResponseModel>> RewardListAsync() => SendAsync<RewardListResponseModel>(HttpMethod.Get, "/api/affiliate/reward/list");

        public Task<OpenApiResponse<RedeemResponseModel>> RedeemAsync(RedeemRequestModel body) => SendAsync<RedeemResponseModel>(HttpMethod.Post, "/api/affiliate/redeem", body);
    }

    public class ServerClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        public Task<OpenApiResponse<ServerGroupListResponseModel>> ServerGroupListAsync() => SendAsync<ServerGroupListResponseModel>(HttpMethod.Get, "/api/server/group/list");
    }

    public class AppClient(HttpClient http_client) : ApiClientBase(http_client)
    {
        public Task<OpenApiResponse<DownloadListResponseModel>> DownloadListAsync() => SendAsync<DownloadListResponseModel>(HttpMethod.Get, "/api/app/download/list");
    }
}
