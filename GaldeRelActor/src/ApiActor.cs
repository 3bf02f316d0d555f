/*
 * Builds one shared HttpClient and nine API clients over it, hooks every client's request and
 * response events to the same two handlers, and hands the clients out through getters. Before each
 * send, OnPrepareRequest rewrites User-Agent and Accept-Language and attaches the stored access
 * token as a Bearer header. After each response, OnProcessResponse checks for 401. If it finds
 * one, RefreshAsync trades the stored refresh token for a new pair, the original request is
 * cloned, prepared again with the new token and resent once, and the new status, content and
 * headers are copied into the original response object. Token state lives only in the config
 * actor's secure storage.
 */
using System.Net.Http.Headers;
using Microsoft.Extensions.Logging;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRel.Actor {

    /// <summary>
    /// Api Actor.
    /// </summary>
    public class ApiActor : IApiActor {

        /// <summary>
        /// Logger, used only to record a failed resend after a token refresh.
        /// </summary>
        protected readonly ILogger<ApiActor> logger;

        /// <summary>
        /// Source of the Language setting and the secure store holding access_token and
        /// refresh_token, read on every request and written by RefreshAsync.
        /// </summary>
        protected readonly IConfigActor config_actor;

        /// <summary>
        /// Single HttpClient shared by every API client and also used directly to resend a request
        /// after a refresh, which bypasses the clients' event hooks.
        /// </summary>
        protected readonly HttpClient http_client;

        protected readonly CommonClient common_client;

        protected readonly AnnouncementClient announcement_client;

        protected readonly AuthenticationClient authentication_client;

        protected readonly AuthenticationQrCodeClient authentication_qrcode_client;

        protected readonly UserClient user_client;

        protected readonly SubscriptionClient subscription_client;

        protected readonly AffiliateClient affiliate_client;

        protected readonly ServerClient server_client;

        protected readonly AppClient app_client;

        /// <summary>
        /// Constructor
        /// </summary>
        public ApiActor(ILogger<ApiActor> logger, IConfigActor config_actor) {
            this.logger = logger;
            this.config_actor = config_actor;
            // Each client gets the same HttpClient and the same two handlers, so header rules and
            // token refresh behave identically across all API areas.
            this.http_client = new HttpClient();
            common_client = new CommonClient(http_client);
            common_client.HandlePrepareRequest += OnPrepareRequest;
            common_client.HandleProcessResponse += OnProcessResponse;
            announcement_client = new AnnouncementClient(http_client);
            announcement_client.HandlePrepareRequest += OnPrepareRequest;
            announcement_client.HandleProcessResponse += OnProcessResponse;
            authentication_client = new AuthenticationClient(http_client);
            authentication_client.HandlePrepareRequest += OnPrepareRequest;
            authentication_client.HandleProcessResponse += OnProcessResponse;
            authentication_qrcode_client = new AuthenticationQrCodeClient(http_client);
            authentication_qrcode_client.HandlePrepareRequest += OnPrepareRequest;
            authentication_qrcode_client.HandleProcessResponse += OnProcessResponse;
            user_client = new UserClient(http_client);
            user_client.HandlePrepareRequest += OnPrepareRequest;
            user_client.HandleProcessResponse += OnProcessResponse;
            subscription_client = new SubscriptionClient(http_client);
            subscription_client.HandlePrepareRequest += OnPrepareRequest;
            subscription_client.HandleProcessResponse += OnProcessResponse;
            affiliate_client = new AffiliateClient(http_client);
            affiliate_client.HandlePrepareRequest += OnPrepareRequest;
            affiliate_client.HandleProcessResponse += OnProcessResponse;
            server_client = new ServerClient(http_client);
            server_client.HandlePrepareRequest += OnPrepareRequest;
            server_client.HandleProcessResponse += OnProcessResponse;
            app_client = new AppClient(http_client);
            app_client.HandlePrepareRequest += OnPrepareRequest;
            app_client.HandleProcessResponse += OnProcessResponse;
        }

        /// <summary>
        /// Get common client.
        /// </summary>
        public CommonClient GetCommonClient() {
            // Getters return the instances built in the constructor, so callers share them and
            // their hooks for the actor's lifetime.
            return common_client;
        }

        /// <summary>
        /// Get announcement client.
        /// </summary>
        public AnnouncementClient GetAnnouncementClient() {
            return announcement_client;
        }

        /// <summary>
        /// Get authentication client.
        /// </summary>
        public AuthenticationClient GetAuthenticationClient() {
            return authentication_client;
        }

        /// <summary>
        /// Get authentication qrcode client.
        /// </summary>
        public AuthenticationQrCodeClient GetAuthenticationQrCodeClient() {
            return authentication_qrcode_client;
        }

        /// <summary>
        /// Get user client.
        /// </summary>
        public UserClient GetUserClient() {
            return user_client;
        }

        /// <summary>
        /// Get subscription client.
        /// </summary>
        public SubscriptionClient GetSubscriptionClient() {
            return subscription_client;
        }

        /// <summary>
        /// Get affiliate client.
        /// </summary>
        public AffiliateClient GetAffiliateClient() {
            return affiliate_client;
        }

        /// <summary>
        /// Get server client.
        /// </summary>
        public ServerClient GetServerClient() {
            return server_client;
        }

        /// <summary>
        /// Get app client.
        /// </summary>
        public AppClient GetAppClient() {
            return app_client;
        }

        /// <summary>
        /// Refresh api.
        /// </summary>
        public async ValueTask<Result> RefreshAsync() {
            // Without a saved refresh token no network call is made and the caller gets
            // RefreshTokenInvalid, meaning the user must sign in again.
            string? refresh_token = await config_actor.SecureGetAsync("refresh_token");
            if(refresh_token == null) {
                return new Result(ResultCode.RefreshTokenInvalid, "登录失效, 请重新登录!");
            }
            // This request itself passes through OnPrepareRequest, so it also carries the current
            // access token that the server rejected.
            OpenApiResponse<LoginResponseModel> response = await GetAuthenticationClient().LoginRefreshAsync(new LoginRefreshRequestModel() {
                Refresh_token = refresh_token
            });
            // Any status other than 200, or a body missing either token, counts as an invalid
            // refresh, and the stored tokens are then left untouched.
            if(response.StatusCode != 200 || 
                response.Result == null || response.Result.Access_token == null || response.Result.Refresh_token == null) {
                return new Result(ResultCode.RefreshTokenInvalid, "登录失效, 请重新登录!");
            }
            LoginResponseModel login_refresh = response.Result;
            // Both tokens are overwritten, so the next OnPrepareRequest reads the new access
            // token.
            await config_actor.SecureSetAsync("access_token", login_refresh.Access_token);
            await config_actor.SecureSetAsync("refresh_token", login_refresh.Refresh_token);
            return new Result(ResultCode.Success);
        }

        protected async Task OnPrepareRequest(HttpRequestMessage request) {
            // Removing before adding avoids a second User-Agent value when a client or a cloned
            // request already set one.
            if(request.Headers.Contains("User-Agent")) {
                request.Headers.Remove("User-Agent");
            }
            // The value is the app version followed, in parentheses and separated by semicolons,
            // by the OS description, the OS architecture and the process architecture.
            request.Headers.Add("User-Agent", $"HaiguiApp/{AppConstants.Version} ({System.Runtime.InteropServices.RuntimeInformation.OSDescription}; {System.Runtime.InteropServices.RuntimeInformation.OSArchitecture}; {System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture})");
            string? language = await config_actor.GetAsync("Language");
            if(request.Headers.Contains("Accept-Language")) {
                request.Headers.Remove("Accept-Language");
            }
            // Falls back to zh-CN when no Language setting is stored.
            request.Headers.Add("Accept-Language", language ?? "zh-CN");
            string? access_token = await config_actor.SecureGetAsync("access_token");
            // With no stored token the request goes out without an Authorization header. When a
            // token exists it replaces any earlier Bearer value, which is how a cloned request
            // picks up the refreshed token.
            if(access_token != null) {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", access_token);
            }
        }

        protected async Task OnProcessResponse(HttpResponseMessage response) {
            // Only 401 responses are handled; all others pass through unchanged. A 401 to the
            // refresh request itself is not refreshed again, so a rejected refresh token ends there.
            if(response.StatusCode == System.Net.HttpStatusCode.Unauthorized && response.RequestMessage?.RequestUri?.AbsolutePath.EndsWith("/api/auth/refresh") != true) {
                Result result = await RefreshAsync();
                // If the refresh fails or the response has no request attached, the caller simply
                // receives the original 401.
                if(result.IsSucceeded && response.RequestMessage != null) {
                    // HttpClient cannot send the same request message twice, so a copy with
                    // buffered content is built first.
                    HttpRequestMessage request = await CloneHttpRequestMessageAsync(response.RequestMessage);
                    await OnPrepareRequest(request);
                    try {
                        // Sent directly on http_client rather than through an API client, so a
                        // second 401 here is not refreshed again and the retry happens at most
                        // once per response.
                        using HttpResponseMessage new_response = await http_client.SendAsync(request);
                        // The caller keeps its original response object, so the retried result is
                        // copied into it field by field.
                        response.StatusCode = new_response.StatusCode;
                        response.ReasonPhrase = new_response.ReasonPhrase;
                        response.Version = new_response.Version;
                        // The new body is buffered into memory synchronously before being
                        // attached; the body it replaces is released.
                        HttpContent? replaced_content = response.Content;
                        response.Content = CloneHttpContentAsync(new_response.Content).ConfigureAwait(false).GetAwaiter().GetResult();
                        replaced_content?.Dispose();
                        // New headers are added to those already on the original response rather
                        // than replacing them.
                        foreach(KeyValuePair<string, IEnumerable<string>> value in new_response.Headers) {
                            response.Headers.TryAddWithoutValidation(value.Key, value.Value);
                        }
                        return;
                    } catch(Exception e) {
                        // On a send or copy error the failure is logged, and the response keeps
                        // whatever was copied into it before the error.
                        logger.LogError("Resend Request Error: " + e.Message);
                    }
                }
            }
        }

        protected static async Task<HttpRequestMessage> CloneHttpRequestMessageAsync(HttpRequestMessage request) {
            // Method, URI, version, properties, request headers and a buffered copy of the content
            // are carried over. The Authorization header copied here is later replaced by
            // OnPrepareRequest.
            var clone = new HttpRequestMessage(request.Method, request.RequestUri) {
                Content = await CloneHttpContentAsync(request.Content).ConfigureAwait(false),
                Version = request.Version
            };
            foreach (KeyValuePair<string, object?> prop in request.Properties) {
                clone.Properties.Add(prop);
            }
            foreach(KeyValuePair<string, IEnumerable<string>> header in request.Headers) {
                clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            return clone;
        }

        /// <summary>
        /// Returns null for null content, so a request without a body stays without one.
        /// </summary>
        protected static async Task<HttpContent?> CloneHttpContentAsync(HttpContent? content) {
            if(content == null) {
                return null;
            }
            // Reads the whole body into memory. The stream is then rewound so the new
            // StreamContent sends it from the start.
            MemoryStream ms = new MemoryStream();
            await content.CopyToAsync(ms).ConfigureAwait(false);
            ms.Position = 0;
            StreamContent clone = new StreamContent(ms);
            // Content headers such as Content-Type are copied so the resent body is described the
            // same way as the original.
            foreach (KeyValuePair<string, IEnumerable<string>> header in content.Headers) {
                clone.Headers.Add(header.Key, header.Value);
            }
            return clone;
        }
    }
}
