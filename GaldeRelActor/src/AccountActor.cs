/*
 * Wraps the remote user, authentication, affiliate, subscription and QR-code clients behind
 * methods that never report failure by throwing from the API call: each method calls one API,
 * checks the HTTP status and required fields, and returns a Result of Success or Exception with a
 * readable message. The password, mobile-code and email-code logins store the user id and username
 * in plain config and both tokens in secure config, then set IsLoggedIn. LogoutAsync always wipes
 * those keys, the stored and in-memory profile and the profile cache. GetProfileAsync reads a
 * 30-minute app cache first and otherwise calls GetProfileInternalAsync, which sets IsLoggedIn,
 * Profile and the stored user_profile from the server's answer. Every method sorts errors three
 * ways: a 422 whose body parses as ErrorModel, any other ApiException, and any other exception.
 */
using GaldeRel.Actor.Internal.Core;
using GaldeRel.Protocol;

namespace GaldeRel.Actor
{
    /// <summary>
    /// 账号服务
    /// </summary>
    public class AccountActor : IAccountActor
    {
        /// <summary>
        /// 配置操作
        /// </summary>
        protected readonly IConfigActor config_actor;

        /// <summary>
        /// API 操作
        /// </summary>
        protected readonly IApiActor api_actor;

        /// <summary>
        /// 应用配置服务
        /// </summary>
        protected readonly IAppConfigActor app_config_actor;

        /// <summary>
        /// 实例化账号服务
        /// </summary>
        public AccountActor(IConfigActor config_actor, IApiActor api_actor, IAppConfigActor app_config_actor)
        {
            // The three collaborators are kept exactly as passed, with no null check; a null
            // api_actor only shows up later, inside a try, where the general catch turns it into a
            // 请求异常 message.
            this.config_actor = config_actor;
            this.api_actor = api_actor;
            this.app_config_actor = app_config_actor;
        }

        /// <summary>
        /// 登录状态
        /// </summary>
        public bool IsLoggedIn { get; protected set; }

        /// <summary>
        /// 账号信息
        /// </summary>
        public ProfileResponseModel? Profile { get; protected set; }

        /// <summary>
        /// 获取账号信息
        /// 每 30 分钟刷新一次
        /// </summary>
        public async ValueTask<Result<ProfileResponseModel>> GetProfileAsync(bool force = false)
        {
            // 检查是否强制刷新
            // 优先从缓存中获取
            if (!force)
            {
                // This block runs only when force is false, and the cache is looked up under the
                // pair "AccountActor"/"Profile", the same pair LogoutAsync removes. On a miss, or
                // when force is true, control falls through to GetProfileInternalAsync. Its result
                // is then written back with the current time even when the call failed: a failure
                // stores a null Value, which the check below rejects, so the next call goes to the
                // server again.
                var cache = await app_config_actor.GetCacheAsync<CacheItem<ProfileResponseModel>>("AccountActor", "Profile");
                // A hit needs a value, a timestamp, and a timestamp no older than 30 minutes.
                // Example: stored at 10:00 UTC and read at 10:29, the cutoff is 09:59, and 10:00
                // >= 09:59 is a hit. Read at 10:31, the cutoff is 10:01, so it is a miss and the
                // server is called.
                if (cache != null && cache.Value != null && cache.ValueUpdateTime != null && cache.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30))
                {
                    // A cache hit marks the user as logged in without contacting the server, so
                    // IsLoggedIn and Profile can lag the server by up to 30 minutes.
                    this.IsLoggedIn = true;
                    this.Profile = cache.Value;
                    // Only the hit path returns early; the cached object itself becomes the
                    // Content, and Profile refers to the same instance.
                    return new Result<ProfileResponseModel>(ResultCode.Success)
                    {
                        Content = cache.Value,
                    };
                }
            }
            // 调用接口
            var response = await GetProfileInternalAsync();

            // 更新缓存
            await app_config_actor.SetCacheAsync("AccountActor", "Profile", new CacheItem<ProfileResponseModel>()
            {
                Value = response.Content,
                ValueUpdateTime = DateTimeOffset.UtcNow,
            });
            // 返回结果
            return response;
        }

        /// <summary>
        /// 获取账号信息
        /// </summary>
        protected async ValueTask<Result<ProfileResponseModel>> GetProfileInternalAsync()
        {
            // Every outcome below sets both IsLoggedIn and Profile, so this call also serves as
            // the session check: any failure, network errors included, leaves the object in the
            // logged-out state.
            try
            {
                // 调用接口
                var profile_result = await this.api_actor.GetUserClient().ProfileAsync();
                // Either a status other than 200 or an empty body counts as not logged in. The
                // message carries the raw status code, for example "接口请求失败: 401".
                if (profile_result.StatusCode != 200 || profile_result.Result == null)
                {
                    this.IsLoggedIn = false;
                    this.Profile = null;
                    return new Result<ProfileResponseModel>(ResultCode.Exception, $"接口请求失败: {profile_result.StatusCode}");
                }
                else
                {
                    // 更新登录状态
                    this.IsLoggedIn = true;
                    // Profile is set before the config write, so if SetAsync throws, the general
                    // catch below clears it and reports 请求异常 even though the server call
                    // succeeded.
                    this.Profile = profile_result.Result;
                    // 保存账号信息
                    await this.config_actor.SetAsync("user_profile", profile_result.Result);

                    // 创建响应
                    return new Result<ProfileResponseModel>(ResultCode.Success)
                    {
                        Content = profile_result.Result,
                    };
                }
            }
            catch (ApiException e)
            {
                // Only a 422 with a non-empty body is parsed for the server's own code and
                // message. Any other ApiException status, or a 422 with an empty body, falls
                // through to the generic 请求失败 message further down.
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    // A body that is the JSON literal null deserializes to null, so the check
                    // below sends it to the generic message path.
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        // This early return clears the in-memory state but returns before the
                        // config removal further down runs.
                        this.IsLoggedIn = false;
                        this.Profile = null;
                        return new Result<ProfileResponseModel>(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                // 更新登录状态
                this.IsLoggedIn = false;
                // This path and the general one below clear both the in-memory state and the
                // persisted user_profile written on success.
                this.Profile = null;
                // 销毁账号信息
                this.config_actor.Remove("user_profile");

                // The three message prefixes tell callers which branch produced the error: 操作失败
                // for a parsed 422, 请求失败 for any other API error (for example a 401), and 请求异常 for
                // non-API failures such as a timeout.
                return new Result<ProfileResponseModel>(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                // 更新登录状态
                this.IsLoggedIn = false;
                this.Profile = null;
                // 销毁账号信息
                this.config_actor.Remove("user_profile");

                // This catch also covers failures thrown by config_actor.SetAsync on the success
                // path, because that call sits inside the same try.
                return new Result<ProfileResponseModel>(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// 手机验证码登录发送验证码
        /// </summary>
        public async ValueTask<Result> MobileLoginSendCodeAsync(string mobile)
        {
            // Sending a code changes no local state; success means only that the server answered
            // 200 with a body, and the body's contents are not read.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAuthenticationClient().MobileLoginSendCodeAsync(new MobileLoginSendCodeRequestModel()
                {
                    Mobile = mobile,
                });
                // A 200 with an empty body still counts as failure and is reported with the
                // status, as "接口请求失败: 200".
                if (result.StatusCode != 200 || result.Result == null)
                {
                    return new Result(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    return new Result(ResultCode.Success);
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// 使用手机验证码登录
        /// </summary>
        public async ValueTask<Result> MobileLoginAsync(string mobile, string code)
        {
            // The server call is a single request; the code itself is not checked locally, so an
            // empty mobile or code is passed straight through to the server.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAuthenticationClient().MobileLoginAsync(new MobileLoginRequestModel()
                {
                    Mobile = mobile,
                    Code = code,
                });
                // A login counts only if all four fields are present. For example, a 200 whose
                // body lacks Refresh_token gives "接口请求失败: 200", and nothing is stored and
                // IsLoggedIn does not change.
                if (result.StatusCode != 200 || result.Result == null || result.Result.Id == null || result.Result.Username == null || result.Result.Access_token == null || result.Result.Refresh_token == null)
                {
                    return new Result(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    // result.Result is known to be non-null here because the check above returned
                    // otherwise.
                    var login = result.Result;
                    // 保存使用者编号和用户名
                    await this.config_actor.SetAsync("user_id", login.Id.ToString() ?? string.Empty);
                    await this.config_actor.SetAsync("user_username", login.Username);
                    // 保存访问令牌和刷新令牌
                    await this.config_actor.SecureSetAsync("access_token", login.Access_token);
                    await this.config_actor.SecureSetAsync("refresh_token", login.Refresh_token);
                    // 更新登录状态
                    this.IsLoggedIn = true;

                    // Login does not load Profile; a following GetProfileAsync call is needed, and
                    // a cached profile from an earlier session would still be served if it is
                    // under 30 minutes old.
                    return new Result(ResultCode.Success);
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// 邮箱验证码登录发送验证码
        /// </summary>
        public async ValueTask<Result> EmailLoginSendCodeAsync(string email)
        {
            // Works like the mobile variant: no local state changes, and success requires status
            // 200 plus a non-null body.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAuthenticationClient().EmailLoginSendCodeAsync(new EmailLoginSendCodeRequestModel()
                {
                    Email = email,
                });
                // A missing body is treated like a bad status and reported with the numeric code.
                if (result.StatusCode != 200 || result.Result == null)
                {
                    return new Result(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    return new Result(ResultCode.Success);
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// 使用电子邮箱验证码登录
        /// </summary>
        public async ValueTask<Result> EmailLoginAsync(string email, string code)
        {
            // Mirrors the mobile-code login: the same four required fields, the same storage keys
            // and the same ordering, so code that reads user_id or access_token cannot tell which
            // method was used.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAuthenticationClient().EmailLoginAsync(new EmailLoginRequestModel()
                {
                    Email = email,
                    Code = code,
                });
                // All four of Id, Username, Access_token and Refresh_token must be present, or the
                // result is a failure with nothing persisted.
                if (result.StatusCode != 200 || result.Result == null || result.Result.Id == null || result.Result.Username == null || result.Result.Access_token == null || result.Result.Refresh_token == null)
                {
                    return new Result(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    // This is non-null by the check above.
                    var login = result.Result;
                    // 保存使用者编号和用户名
                    await this.config_actor.SetAsync("user_id", login.Id.ToString() ?? string.Empty);
                    await this.config_actor.SetAsync("user_username", login.Username);
                    // 保存访问令牌和刷新令牌
                    await this.config_actor.SecureSetAsync("access_token", login.Access_token);
                    await this.config_actor.SecureSetAsync("refresh_token", login.Refresh_token);
                    // 更新登录状态
                    this.IsLoggedIn = true;

                    // Profile is left untouched here; it is only refreshed by GetProfileAsync or
                    // GetProfileInternalAsync.
                    return new Result(ResultCode.Success);
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public async ValueTask<Result> LogoutAsync()
        {
            // The finally block below runs on every path, success, failed status and both catches
            // alike, so local sign-out always happens even when the server rejects or cannot be
            // reached. The returned Result only reports what the server said.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAuthenticationClient().LogoutAsync();
                // Here 204 is accepted alongside 200, unlike the login calls, which demand 200 and
                // a body.
                if (result.StatusCode != 200 && result.StatusCode != 204)
                {
                    return new Result(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    return new Result(ResultCode.Success);
                }
            }
            catch (ApiException e)
            {
                // A 204 is accepted on both paths, in the status check above and in this catch, so
                // whichever way the client reports it, the result is Success.
                if (e.StatusCode == 204)
                {
                    // 这个接口的返回 204 表示成功
                    return new Result(ResultCode.Success);
                }
                // The 422 parse comes after the 204 test, so a 204 never reaches the ErrorModel
                // parsing.
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
            finally
            {
                // These five keys are exactly the ones the login methods and
                // GetProfileInternalAsync write. The Remove and SecureRemove calls are not
                // awaited, while the cache removal after them is awaited. Removing the
                // "AccountActor"/"Profile" cache entry is what keeps GetProfileAsync from
                // returning the previous user's profile within the 30-minute window.
                this.config_actor.Remove("user_id");
                this.config_actor.Remove("user_username");
                this.config_actor.Remove("user_profile");
                this.config_actor.SecureRemove("access_token");
                this.config_actor.SecureRemove("refresh_token");
                // 销毁缓存
                await this.app_config_actor.RemoveCache("AccountActor", "Profile");
                // 更新登录状态
                this.IsLoggedIn = false;
                this.Profile = null;
            }
        }

        /// <summary>
        /// 使用密码登录
        /// </summary>
        public async ValueTask<Result> PasswordLoginAsync(string username, string password)
        {
            // Follows the same contract as the code logins: the same four required response
            // fields, the same storage keys, and IsLoggedIn set only after all writes succeed.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAuthenticationClient().PasswordLoginAsync(new PasswordLoginRequestModel()
                {
                    Username = username,
                    Password = password,
                });
                // A 200 with any of the four fields missing is reported as "接口请求失败: 200" and
                // leaves storage untouched.
                if (result.StatusCode != 200 || result.Result == null || result.Result.Id == null || result.Result.Username == null || result.Result.Access_token == null || result.Result.Refresh_token == null)
                {
                    return new Result(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    // This is non-null by the check above.
                    var login = result.Result;
                    // 保存使用者编号和用户名
                    await this.config_actor.SetAsync("user_id", login.Id.ToString() ?? string.Empty);
                    await this.config_actor.SetAsync("user_username", login.Username);
                    // 保存访问令牌和刷新令牌
                    await this.config_actor.SecureSetAsync("access_token", login.Access_token);
                    await this.config_actor.SecureSetAsync("refresh_token", login.Refresh_token);
                    // 更新登录状态
                    this.IsLoggedIn = true;

                    // Profile is not fetched here; callers wanting user details must call
                    // GetProfileAsync afterwards.
                    return new Result(ResultCode.Success);
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// 修改当前登录用户的密码
        /// </summary>
        public async ValueTask<Result> ChangePasswordAsync(string password_current, string password)
        {
            // The change is sent through the user client, and no stored token, cached profile or
            // IsLoggedIn value is touched on any outcome.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetUserClient().ChangePasswordAsync(new ChangePasswordRequestModel()
                {
                    Password_current = password_current,
                    Password = password,
                });
                // Both 200 and 204 are success; no body is required, unlike the login calls.
                if (result.StatusCode != 200 && result.StatusCode != 204)
                {
                    return new Result(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    return new Result(ResultCode.Success);
                }
            }
            catch (ApiException e)
            {
                // As in LogoutAsync, a 204 reported as an ApiException is still mapped to Success
                // before the 422 parsing is tried.
                if (e.StatusCode == 204)
                {
                    // 这个接口的返回 204 表示成功
                    return new Result(ResultCode.Success);
                }
                // A 422, for example a wrong current password, is shown with the server's own code
                // and message when the body parses.
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// 联盟兑换
        /// </summary>
        public async ValueTask<Result<RedeemResponseModel>> AffiliateRedeemAsync(long reward_id, long count = 1)
        {
            // reward_id and count are sent exactly as given, with count defaulting to 1; no local
            // range check is done, so zero or negative counts are left for the server to judge.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAffiliateClient().RedeemAsync(new RedeemRequestModel()
                {
                    Reward_id = reward_id,
                    Count = count,
                });
                // Success requires a 200 and a body, and the server's redeem response is handed
                // back unchanged as Content.
                if (result.StatusCode != 200 || result.Result == null)
                {
                    return new Result<RedeemResponseModel>(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    // No account state is refreshed after a redeem, so a cached Profile may not
                    // reflect the change until it expires or GetProfileAsync is forced.
                    return new Result<RedeemResponseModel>(ResultCode.Success)
                    {
                        Content = result.Result,
                    };
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result<RedeemResponseModel>(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result<RedeemResponseModel>(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result<RedeemResponseModel>(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// 订阅
        /// </summary>
        public async ValueTask<Result<SubscribeResponseModel>> SubscriptionSubscribeAsync(long subscription_id, long count = 1, PaymentMethod? payment_method = null, long? payment_channel = null)
        {
            // A Payment object is always sent, even when both payment_method and payment_channel
            // are null, so the request carries a payment with two null fields rather than no
            // payment at all.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetSubscriptionClient().SubscribeAsync(new SubscribeRequestModel()
                {
                    Subscription_id = subscription_id,
                    Count = count,
                    Payment = new PaymentModel()
                    {
                        Method = payment_method,
                        Channel = payment_channel,
                    }
                });
                // Only a 200 with a body counts; the subscription response is returned as Content
                // for the caller to act on, for example to continue a payment.
                if (result.StatusCode != 200 || result.Result == null)
                {
                    return new Result<SubscribeResponseModel>(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    // As with redeem, the cached profile is not invalidated here, so forcing
                    // GetProfileAsync is the way to see the new subscription straight away.
                    return new Result<SubscribeResponseModel>(ResultCode.Success)
                    {
                        Content = result.Result,
                    };
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result<SubscribeResponseModel>(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result<SubscribeResponseModel>(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result<SubscribeResponseModel>(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// UUID 生成
        /// UUID 有效期为半个小时
        /// </summary>
        public async ValueTask<Result<QrCodeScanRecordUuid>> QrCodeGetUuidAsync()
        {
            // Fetching a UUID needs no arguments and changes no local state; the returned record
            // is passed through unchanged for the caller to show as a QR code and later poll.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAuthenticationQrCodeClient().GetUuidAsync();
                // A missing body is treated as failure, so a Success result always has non-null
                // Content.
                if (result.StatusCode != 200 || result.Result == null)
                {
                    return new Result<QrCodeScanRecordUuid>(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    return new Result<QrCodeScanRecordUuid>(ResultCode.Success)
                    {
                        Content = result.Result,
                    };
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result<QrCodeScanRecordUuid>(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result<QrCodeScanRecordUuid>(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result<QrCodeScanRecordUuid>(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }

        /// <summary>
        /// UUID 状态查询
        /// </summary>
        public async ValueTask<Result<QrCodeScanRecordStatus>> QrCodeGetUuidStatusAsync(string uuid)
        {
            // Only reports the scan status for the given uuid; it stores no tokens and never sets
            // IsLoggedIn, so any sign-in that follows a confirmed scan has to be done by the
            // caller.
            try
            {
                // 调用接口
                var result = await this.api_actor.GetAuthenticationQrCodeClient().GetUuidStatusAsync(new UuidRequestModel()
                {
                    Uuid = uuid,
                });
                // Success means a 200 with a status body; an expired or unknown uuid shows up
                // either as that body's contents or as an API error from the server, depending on
                // the server's reply.
                if (result.StatusCode != 200 || result.Result == null)
                {
                    return new Result<QrCodeScanRecordStatus>(ResultCode.Exception, $"接口请求失败: {result.StatusCode}");
                }
                else
                {
                    return new Result<QrCodeScanRecordStatus>(ResultCode.Success)
                    {
                        Content = result.Result,
                    };
                }
            }
            catch (ApiException e)
            {
                if (e.StatusCode == 422 && string.IsNullOrEmpty(e.Response) == false)
                {
                    var response = ErrorModel.Parse(e.Response);
                    if (response != null)
                    {
                        return new Result<QrCodeScanRecordStatus>(ResultCode.Exception, $"操作失败: {response.Code} {response.Message}.");
                    }
                }
                return new Result<QrCodeScanRecordStatus>(ResultCode.Exception, $"请求失败: {e.Message}.");
            }
            catch (Exception e)
            {
                return new Result<QrCodeScanRecordStatus>(ResultCode.Exception, $"请求异常: {e.Message}.");
            }
        }
    }
}
