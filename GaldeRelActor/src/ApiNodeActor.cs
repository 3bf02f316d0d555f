/*
 * Wraps HTTP calls from the client to a node's API at a given IP and port, using one shared
 * RestClient. EchoPingAsync measures round-trip time: it posts the current Unix millisecond time
 * to the echo endpoint and subtracts the value sent back. ConnectAsync reads the stored access
 * token from the config actor and sends it as a bearer token along with the client public key. On
 * a 401 it asks the API actor to refresh the token and retries once. Each outcome is returned as a
 * Result carrying a code and, on failure, a user-facing message.
 */
using RestSharp;

using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Text.Json;

using GaldeRel.Actor.Internal.Core;

namespace GaldeRel.Actor
{
    public class ApiNodeActor : IApiNodeActor
    {
        protected readonly IConfigActor config_actor;
        protected readonly IApiActor api_actor;

        /// <summary>
        /// One client is reused for every request, so the User-Agent header set in the constructor
        /// goes out on each call; full URLs are given per request, so the client has no base
        /// address.
        /// </summary>
        protected readonly RestClient client;

        public ApiNodeActor(IConfigActor config_actor, IApiActor api_actor)
        {
            this.config_actor = config_actor;
            this.api_actor = api_actor;
            this.client = new RestClient();
            // The User-Agent is built from AppConstants.Version plus the runtime OS description,
            // OS architecture and process architecture.
            this.client.AddDefaultHeader("User-Agent",
                $"CallavikApp/{AppConstants.Version} ({RuntimeInformation.OSDescription}; {RuntimeInformation.OSArchitecture}; {RuntimeInformation.ProcessArchitecture})");
        }

        /// <summary>
        /// Returns elapsed milliseconds, or null when the echo fails or carries no body. Example:
        /// send 1000, read the echoed 1000 back when the clock reads 1045, and the result is 45.
        /// The result is only meaningful if the server returns the same timestamp it received.
        /// </summary>
        public async ValueTask<long?> EchoPingAsync(string server_ip, int api_port)
        {
            long ts = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Result<IApiNodeActor.CommonEchoModel> result = await this.EchoAsync(server_ip, api_port, ts);
            if (result.IsSucceeded && result.Content != null)
            {
                return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - result.Content.timestamp;
            }
            return null;
        }

        protected async ValueTask<Result<IApiNodeActor.CommonEchoModel>> EchoAsync(
            string server_ip,
            int api_port,
            long ts)
        {
            // request
            RestRequest request = new RestRequest($"http://{server_ip}:{api_port}/api/common/echo", Method.Post);
            request.AddJsonBody(new IApiNodeActor.CommonEchoModel(ts));

            RestResponse<IApiNodeActor.CommonEchoModel> response = await this.client.ExecuteAsync<IApiNodeActor.CommonEchoModel>(request);
            if (response.IsSuccessful)
            {
                return new Result<IApiNodeActor.CommonEchoModel>(ResultCode.Success)
                {
                    Content = response.Data
                };
            }
            // Any unsuccessful response, whether a transport error or an HTTP error code, maps to
            // InvalidToken with a network-check message.
            return new Result<IApiNodeActor.CommonEchoModel>(ResultCode.InvalidToken,
                "连接请求失败，请检查网络连接!");
        }

        public async ValueTask<Result<IApiNodeActor.ConnectResponseModel>> ConnectAsync(
            string server_ip,
            int api_port,
            string client_public_key)
        {
            return await this.ConnectAsync(server_ip, api_port, client_public_key, first_time: true);
        }

        /// <summary>
        /// first_time guards the refresh-and-retry path, so a second 401 after refreshing falls
        /// through to the generic failure instead of recursing again.
        /// </summary>
        protected async ValueTask<Result<IApiNodeActor.ConnectResponseModel>> ConnectAsync(
            string server_ip,
            int api_port,
            string client_public_key,
            bool first_time = true)
        {
            // A missing token is reported before any request is made, as InvalidParameter with a
            // re-login message.
            string? access_token = await this.config_actor.SecureGetAsync("access_token");
            if (access_token == null)
            {
                return new Result<IApiNodeActor.ConnectResponseModel>(ResultCode.InvalidParameter, "登录失效, 请重新登录!");
            }

            // request
            RestRequest request = new RestRequest($"http://{server_ip}:{api_port}/api/server/connect", Method.Post);
            request.AddHeader("Authorization", $"Bearer {access_token}");
            request.AddJsonBody(new IApiNodeActor.ConnectModel(1, client_public_key));

            RestResponse<IApiNodeActor.ConnectResponseModel> response = await this.client.ExecuteAsync<IApiNodeActor.ConnectResponseModel>(request);
            if (response.IsSuccessful)
            {
                return new Result<IApiNodeActor.ConnectResponseModel>(ResultCode.Success)
                {
                    Content = response.Data
                };
            }
            else if (first_time && response.StatusCode == HttpStatusCode.Unauthorized)
            {
                // A failed refresh passes its code and message through unchanged; otherwise the
                // recursive call reads the token again at its first step and so picks up the
                // refreshed one.
                Result result = await this.api_actor.RefreshAsync();
                if (!result.IsSucceeded)
                {
                    return new Result<IApiNodeActor.ConnectResponseModel>(result.Code, result.Message);
                }

                return await this.ConnectAsync(server_ip, api_port, client_public_key, first_time: false);
            }
            else if (response.StatusCode == (HttpStatusCode)422 && response.Content != null)
            {
                // A 422 body is parsed as an ErrorModel so its code and message can be shown; a
                // body that does not parse yields a generic unknown-error message.
                ErrorModel? error = ErrorModel.Parse(response.Content);
                if (error != null)
                {
                    return new Result<IApiNodeActor.ConnectResponseModel>(
                        ResultCode.InvalidParameter, $"连接请求失败: {error.Code} {error.Message}.");
                }

                return new Result<IApiNodeActor.ConnectResponseModel>(ResultCode.InvalidParameter,
                    "连接请求失败: 未知错误.");
            }

            return new Result<IApiNodeActor.ConnectResponseModel>(ResultCode.InvalidToken,
                "连接请求失败，请检查网络连接!");
        }
    }
}
