/*
 * Gives cached access to backend data. Each public Get method first looks in the app config cache
 * under the "CommonActor" section and returns the stored value if it is at most thirty minutes
 * old. Otherwise it calls its protected Internal counterpart and writes the outcome back with the
 * current UTC time. Only the Internal methods touch the API clients, and they turn non-200
 * replies, missing bodies, 422 error payloads and exceptions from the client call into failed
 * Result values instead of throwing. Because the cache is shared across calls, a list stored by
 * SetServerGroupListAsync is what the next unforced GetServerGroupListAsync returns.
 */
using GaldeRel.Actor.Internal.Core;

namespace GaldeRel.Actor;

/// <summary>
/// Implements ICommonActor by pairing each cached public getter with one protected fetcher that
/// never reads or writes the cache, so a subclass can call the fetchers directly to get a live
/// answer.
/// </summary>
public class CommonActor : ICommonActor
{
    protected readonly IConfigActor config_actor;
    /// <summary>
    /// Supplies the per-area API clients; a client is requested on every fetch rather than held in
    /// a field.
    /// </summary>
    protected readonly IApiActor api_actor;
    /// <summary>
    /// Holds the cache. Every entry here lives in the "CommonActor" section under a per-method key,
    /// so keys must stay distinct across methods or one response type would overwrite another's
    /// entry.
    /// </summary>
    protected readonly IAppConfigActor app_config_actor;
    public CommonActor(IConfigActor config_actor, IApiActor api_actor, IAppConfigActor app_config_actor)
    {
        this.config_actor = config_actor;
        this.api_actor = api_actor;
        this.app_config_actor = app_config_actor;
    }

    /// <summary>
    /// Returns the download list, from the "DownloadList" entry when it is fresh, otherwise from
    /// the server. With force true the cache read is skipped but the result is still stored, so a
    /// forced call also refreshes what later unforced calls see.
    /// </summary>
    public async ValueTask<Result<DownloadListResponseModel>> GetDownloadListAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<DownloadListResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<DownloadListResponseModel>>("CommonActor", "DownloadList");
            // All three checks must pass for a hit. A missing entry, a null Value (such as one
            // written after a failed fetch) or a missing timestamp all fall through to a network
            // fetch.
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                // The window is inclusive, with now minus 30 minutes as the cutoff. An entry
                // written 29 minutes ago is served, one written exactly 30 minutes ago is still
                // served, and one written 31 minutes ago causes a refetch.
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    // A cache hit is always reported as Success with no message, whatever call
                    // produced the entry.
                    return new Result<DownloadListResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // Reached on force, on a miss, or on a stale entry.
        Result<DownloadListResponseModel> response = await GetDownloadListInternalAsync();
        // Written whether or not the fetch succeeded. A failed Result is built without setting
        // Content, and if its Content is null the next unforced call treats the entry as a miss
        // and fetches again instead of serving an empty success.
        await app_config_actor.SetCacheAsync<CacheItem<DownloadListResponseModel>>("CommonActor", "DownloadList", new CacheItem<DownloadListResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        // Returns the fetched Result itself, so callers still see the failure message; the cache
        // keeps only Content and the time.
        return response;
    }

    /// <summary>
    /// Same cache-then-fetch flow as GetDownloadListAsync, under the key "AnnouncementRecentList".
    /// Unless force is passed, what callers see can therefore be up to thirty minutes behind the
    /// server.
    /// </summary>
    public async ValueTask<Result<RecentListResponseModel>> GetAnnouncementRecentListAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<RecentListResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<RecentListResponseModel>>("CommonActor", "AnnouncementRecentList");
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<RecentListResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // Any body the server returns counts as success here, since the internal fetch checks no
        // list inside it.
        Result<RecentListResponseModel> response = await GetAnnouncementRecentListInternalAsync();
        // Stamps the entry with the time of the fetch, not the time of the original request, so
        // the thirty-minute window starts when the reply arrives.
        await app_config_actor.SetCacheAsync<CacheItem<RecentListResponseModel>>("CommonActor", "AnnouncementRecentList", new CacheItem<RecentListResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Shares the "ServerGroupList" key with SetServerGroupListAsync. An entry put there by that
    /// method counts as a fresh server response for thirty minutes.
    /// </summary>
    public async ValueTask<Result<ServerGroupListResponseModel>> GetServerGroupListAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<ServerGroupListResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<ServerGroupListResponseModel>>("CommonActor", "ServerGroupList");
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<ServerGroupListResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // The internal fetch also fails when Server_groups is null, so a successful result here
        // always carries a list object.
        Result<ServerGroupListResponseModel> response = await GetServerGroupListInternalAsync();
        // A failed fetch replaces whatever SetServerGroupListAsync or an earlier fetch stored
        // under this key.
        await app_config_actor.SetCacheAsync<CacheItem<ServerGroupListResponseModel>>("CommonActor", "ServerGroupList", new CacheItem<ServerGroupListResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Overwrites the cached server group list with caller-supplied groups and stamps it with the
    /// current time. GetServerGroupListAsync then returns these groups without a network call for
    /// the next thirty minutes unless force is used.
    /// </summary>
    public async ValueTask SetServerGroupListAsync(ICollection<ServerGroup> server_groups)
    {
        // Only Server_groups is set on the wrapper model, so any other members of
        // ServerGroupListResponseModel keep whatever values a new instance starts with.
        await app_config_actor.SetCacheAsync<CacheItem<ServerGroupListResponseModel>>("CommonActor", "ServerGroupList", new CacheItem<ServerGroupListResponseModel>()
        {
            Value = new ServerGroupListResponseModel()
            {
                Server_groups = server_groups,
            },
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });
    }

    /// <summary>
    /// Cached under the fixed key "AffiliateRewardList". The key takes no arguments, so one entry
    /// serves every call.
    /// </summary>
    public async ValueTask<Result<RewardListResponseModel>> GetAffiliateRewardListAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<RewardListResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<RewardListResponseModel>>("CommonActor", "AffiliateRewardList");
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<RewardListResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // A reply without Rewards fails in the internal method, so only a populated list reaches
        // the cache as a usable value.
        Result<RewardListResponseModel> response = await GetAffiliateRewardListInternalAsync();
        await app_config_actor.SetCacheAsync<CacheItem<RewardListResponseModel>>("CommonActor", "AffiliateRewardList", new CacheItem<RewardListResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Caches one entry per combination of currency_id and plan by building both into the key.
    /// </summary>
    public async ValueTask<Result<SubscriptionListResponseModel>> GetSubscriptionSubscriptionListAsync(long? currency_id, VpnTier? plan, bool force = false)
    {
        // Null nullable arguments format as empty text. Currency_id 3 with plan null gives
        // "SubscriptionSubscriptionList_3_", and both null gives "SubscriptionSubscriptionList__".
        // Each distinct pair has its own entry and its own thirty-minute timer.
        string cache_key = $"SubscriptionSubscriptionList_{currency_id}_{plan}";
        if (!force)
        {
            CacheItem<SubscriptionListResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<SubscriptionListResponseModel>>("CommonActor", cache_key);
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<SubscriptionListResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // The same arguments used for the key are forwarded to the request, so a cached entry
        // always answers the request that produced it.
        Result<SubscriptionListResponseModel> response = await GetSubscriptionSubscriptionListInternalAsync(currency_id, plan);
        // Stored under the per-argument key, so refreshing one currency and plan pair leaves the
        // entries for other pairs untouched.
        await app_config_actor.SetCacheAsync<CacheItem<SubscriptionListResponseModel>>("CommonActor", cache_key, new CacheItem<SubscriptionListResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Keyed per currency like the subscription list, but with its own prefix and no plan part.
    /// </summary>
    public async ValueTask<Result<SubscriptionPaymentListResponseModel>> GetSubscriptionSubscriptionPaymentListAsync(long? currency_id, bool force = false)
    {
        // For currency_id 7 the key is "SubscriptionPaymentList_7". A null currency_id yields
        // "SubscriptionPaymentList_", which is separate from every numbered entry.
        string cache_key = $"SubscriptionPaymentList_{currency_id}";
        if (!force)
        {
            CacheItem<SubscriptionPaymentListResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<SubscriptionPaymentListResponseModel>>("CommonActor", cache_key);
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<SubscriptionPaymentListResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // Fails in the internal method when Payments is null.
        Result<SubscriptionPaymentListResponseModel> response = await GetSubscriptionSubscriptionPaymentListInternalAsync(currency_id);
        await app_config_actor.SetCacheAsync<CacheItem<SubscriptionPaymentListResponseModel>>("CommonActor", cache_key, new CacheItem<SubscriptionPaymentListResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// A single fixed "CurrencyList" entry. Callers that turn a currency into a currency_id for the
    /// subscription getters may hold a list up to thirty minutes old.
    /// </summary>
    public async ValueTask<Result<CurrencyListResponseModel>> GetCurrencyListAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<CurrencyListResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<CurrencyListResponseModel>>("CommonActor", "CurrencyList");
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<CurrencyListResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // Fails in the internal method when Currencies is null, so a successful Content always has
        // a currency collection.
        Result<CurrencyListResponseModel> response = await GetCurrencyListInternalAsync();
        await app_config_actor.SetCacheAsync<CacheItem<CurrencyListResponseModel>>("CommonActor", "CurrencyList", new CacheItem<CurrencyListResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Unlike the list getters, the internal fetch checks only that a body came back. A success
    /// here may still have unset members inside ClientConfigResponseModel.
    /// </summary>
    public async ValueTask<Result<ClientConfigResponseModel>> GetClientConfigAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<ClientConfigResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<ClientConfigResponseModel>>("CommonActor", "ClientConfig");
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<ClientConfigResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // Forced refreshes still go through the cache write below, keeping later unforced reads in
        // step with the newest configuration.
        Result<ClientConfigResponseModel> response = await GetClientConfigInternalAsync();
        await app_config_actor.SetCacheAsync<CacheItem<ClientConfigResponseModel>>("CommonActor", "ClientConfig", new CacheItem<ClientConfigResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Cached under "ClientRouteConfig", separately from "ClientConfig", so the two expire and
    /// refresh independently even though both come from the common client.
    /// </summary>
    public async ValueTask<Result<ClientRouteConfigResponseModel>> GetClientRouteConfigAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<ClientRouteConfigResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<ClientRouteConfigResponseModel>>("CommonActor", "ClientRouteConfig");
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<ClientRouteConfigResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // Like the client config, only the body's presence is checked before it is cached.
        Result<ClientRouteConfigResponseModel> response = await GetClientRouteConfigInternalAsync();
        await app_config_actor.SetCacheAsync<CacheItem<ClientRouteConfigResponseModel>>("CommonActor", "ClientRouteConfig", new CacheItem<ClientRouteConfigResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Cached under "AffiliateInformation". This fixed key never matches the currency-keyed
    /// "SubscriptionInformation_" entries, so the two Information models cannot overwrite each
    /// other.
    /// </summary>
    public async ValueTask<Result<InformationResponseModel>> GetAffiliateInformationAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<InformationResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<InformationResponseModel>>("CommonActor", "AffiliateInformation");
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<InformationResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // Calls the affiliate client, not the subscription client, even though both expose an
        // InformationAsync.
        Result<InformationResponseModel> response = await GetAffiliateInformationInternalAsync();
        await app_config_actor.SetCacheAsync<CacheItem<InformationResponseModel>>("CommonActor", "AffiliateInformation", new CacheItem<InformationResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Keyed per currency. Currency_id 5 gives "SubscriptionInformation_5", and null gives
    /// "SubscriptionInformation_".
    /// </summary>
    public async ValueTask<Result<InformationResponseModel2>> GetSubscriptionInformationAsync(long? currency_id, bool force = false)
    {
        string cache_key = $"SubscriptionInformation_{currency_id}";
        if (!force)
        {
            CacheItem<InformationResponseModel2>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<InformationResponseModel2>>("CommonActor", cache_key);
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<InformationResponseModel2>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // The response type is InformationResponseModel2, distinct from the affiliate getter's
        // InformationResponseModel, so the two cached values are not interchangeable.
        Result<InformationResponseModel2> response = await GetSubscriptionInformationInternalAsync(currency_id);
        await app_config_actor.SetCacheAsync<CacheItem<InformationResponseModel2>>("CommonActor", cache_key, new CacheItem<InformationResponseModel2>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Cached for thirty minutes like the rest, so a different answer from the server is seen only
    /// after the entry ages out or force is passed.
    /// </summary>
    public async ValueTask<Result<GeoLocationResponseModel>> GetGeoLocationAsync(bool force = false)
    {
        if (!force)
        {
            CacheItem<GeoLocationResponseModel>? cache_result = await this.app_config_actor.GetCacheAsync<CacheItem<GeoLocationResponseModel>>("CommonActor", "GeoLocation");
            if (cache_result is not null && cache_result.Value is not null && cache_result.ValueUpdateTime.HasValue)
            {
                if (cache_result.ValueUpdateTime.Value >= DateTimeOffset.UtcNow.AddMinutes(-30.0))
                {
                    return new Result<GeoLocationResponseModel>(ResultCode.Success) { Content = cache_result.Value };
                }
            }
        }
        // Fetched through the user client rather than the common client.
        Result<GeoLocationResponseModel> response = await GetGeoLocationInternalAsync();
        await app_config_actor.SetCacheAsync<CacheItem<GeoLocationResponseModel>>("CommonActor", "GeoLocation", new CacheItem<GeoLocationResponseModel>()
        {
            Value = response.Content,
            ValueUpdateTime = DateTimeOffset.UtcNow,
        });

        return response;
    }

    /// <summary>
    /// Makes one network call for the download list without touching the cache. Every outcome
    /// becomes a Result, either Success with the body or Failed with a message, so callers need no
    /// try/catch around the client call.
    /// </summary>
    protected async ValueTask<Result<DownloadListResponseModel>> GetDownloadListInternalAsync()
    {
        try
        {
            // A client is requested from api_actor on each call.
            OpenApiResponse<DownloadListResponseModel> openApiResult = await api_actor.GetAppClient().DownloadListAsync();
            // Any status other than 200 counts as failure, including other 2xx codes, and so does
            // a missing body. The message carries the numeric status, for example 204.
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null)
            {
                return new Result<DownloadListResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            // On success the body object itself becomes Content, which is what the caller then
            // stores in the cache.
            return new Result<DownloadListResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            // Only a 422 with a non-empty body is parsed into ErrorModel. Its Code and Message
            // then replace the exception text in the failure message.
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                // Uses the default JsonSerializer options, which match property names
                // case-sensitively, so the body's field names must match ErrorModel's property
                // names or any naming attributes on them.
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                // A body that is the JSON literal null deserializes to null and falls through to
                // the generic message below.
                if (error is not null)
                {
                    return new Result<DownloadListResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            // Any other ApiException, or a 422 without a usable body, reports the exception's own
            // message.
            return new Result<DownloadListResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            // This clause must stay after the ApiException clause, since C# rejects a general
            // catch placed before a more specific one.
            return new Result<DownloadListResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Same structure as GetDownloadListInternalAsync, against the announcement client. Only the
    /// body itself is checked, not any list inside it.
    /// </summary>
    protected async ValueTask<Result<RecentListResponseModel>> GetAnnouncementRecentListInternalAsync()
    {
        try
        {
            OpenApiResponse<RecentListResponseModel> openApiResult = await api_actor.GetAnnouncementClient().RecentListAsync();
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null)
            {
                return new Result<RecentListResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<RecentListResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<RecentListResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<RecentListResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<RecentListResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Stricter than the plain fetchers. Besides status 200 and a body, Server_groups must be
    /// non-null, or the call fails even though the server answered.
    /// </summary>
    protected async ValueTask<Result<ServerGroupListResponseModel>> GetServerGroupListInternalAsync()
    {
        try
        {
            OpenApiResponse<ServerGroupListResponseModel> openApiResult = await api_actor.GetServerClient().ServerGroupListAsync();
            // A 200 reply whose body lacks Server_groups still fails, with a message that shows
            // 200 as the status.
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null || openApiResult.Result.Server_groups is null)
            {
                return new Result<ServerGroupListResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<ServerGroupListResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            // 422 handling is the same as in every other fetcher, with the parsed error code and
            // message taking the place of the exception text.
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<ServerGroupListResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<ServerGroupListResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<ServerGroupListResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Requires Rewards to be non-null on top of the status and body checks.
    /// </summary>
    protected async ValueTask<Result<RewardListResponseModel>> GetAffiliateRewardListInternalAsync()
    {
        try
        {
            OpenApiResponse<RewardListResponseModel> openApiResult = await api_actor.GetAffiliateClient().RewardListAsync();
            // An empty but non-null Rewards collection passes, so callers can get Success with
            // zero rewards.
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null || openApiResult.Result.Rewards is null)
            {
                return new Result<RewardListResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<RewardListResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<RewardListResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<RewardListResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<RewardListResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Sends currency_id and plan in a SubscriptionListRequestModel, with nulls passed through
    /// unchanged.
    /// </summary>
    protected async ValueTask<Result<SubscriptionListResponseModel>> GetSubscriptionSubscriptionListInternalAsync(long? currency_id, VpnTier? plan)
    {
        try
        {
            OpenApiResponse<SubscriptionListResponseModel> openApiResult = await api_actor.GetSubscriptionClient().SubscriptionListAsync(new SubscriptionListRequestModel() { Currency_id = currency_id, Plan = plan });
            // Subscriptions must be present. As with the other list checks, an empty but non-null
            // collection still counts as success.
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null || openApiResult.Result.Subscriptions is null)
            {
                return new Result<SubscriptionListResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<SubscriptionListResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<SubscriptionListResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<SubscriptionListResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<SubscriptionListResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Wraps currency_id alone in SubscriptionPaymentListRequestModel; plan plays no part in this
    /// request.
    /// </summary>
    protected async ValueTask<Result<SubscriptionPaymentListResponseModel>> GetSubscriptionSubscriptionPaymentListInternalAsync(long? currency_id)
    {
        try
        {
            OpenApiResponse<SubscriptionPaymentListResponseModel> openApiResult = await api_actor.GetSubscriptionClient().SubscriptionPaymentListAsync(new SubscriptionPaymentListRequestModel() { Currency_id = currency_id });
            // Fails when Payments is null, in addition to the usual status and body checks.
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null || openApiResult.Result.Payments is null)
            {
                return new Result<SubscriptionPaymentListResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<SubscriptionPaymentListResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<SubscriptionPaymentListResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<SubscriptionPaymentListResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<SubscriptionPaymentListResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Uses the common client and requires Currencies to be non-null.
    /// </summary>
    protected async ValueTask<Result<CurrencyListResponseModel>> GetCurrencyListInternalAsync()
    {
        try
        {
            OpenApiResponse<CurrencyListResponseModel> openApiResult = await api_actor.GetCommonClient().CurrencyListAsync();
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null || openApiResult.Result.Currencies is null)
            {
                return new Result<CurrencyListResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<CurrencyListResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<CurrencyListResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<CurrencyListResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<CurrencyListResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Calls the common client's ClientConfigAsync with no arguments and checks only the status and
    /// the body.
    /// </summary>
    protected async ValueTask<Result<ClientConfigResponseModel>> GetClientConfigInternalAsync()
    {
        try
        {
            OpenApiResponse<ClientConfigResponseModel> openApiResult = await api_actor.GetCommonClient().ClientConfigAsync();
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null)
            {
                return new Result<ClientConfigResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<ClientConfigResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<ClientConfigResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<ClientConfigResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<ClientConfigResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Checks only the status and the body, like the client config fetch.
    /// </summary>
    protected async ValueTask<Result<ClientRouteConfigResponseModel>> GetClientRouteConfigInternalAsync()
    {
        try
        {
            OpenApiResponse<ClientRouteConfigResponseModel> openApiResult = await api_actor.GetCommonClient().ClientRouteConfigAsync();
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null)
            {
                return new Result<ClientRouteConfigResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<ClientRouteConfigResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<ClientRouteConfigResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<ClientRouteConfigResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<ClientRouteConfigResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Uses the user client's GeoLocationAsync and checks only the status and the body, so whatever
    /// location fields the server fills in are passed on as given.
    /// </summary>
    protected async ValueTask<Result<GeoLocationResponseModel>> GetGeoLocationInternalAsync()
    {
        try
        {
            OpenApiResponse<GeoLocationResponseModel> openApiResult = await api_actor.GetUserClient().GeoLocationAsync();
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null)
            {
                return new Result<GeoLocationResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<GeoLocationResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<GeoLocationResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<GeoLocationResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<GeoLocationResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Calls the affiliate client's InformationAsync with no arguments.
    /// </summary>
    protected async ValueTask<Result<InformationResponseModel>> GetAffiliateInformationInternalAsync()
    {
        try
        {
            OpenApiResponse<InformationResponseModel> openApiResult = await api_actor.GetAffiliateClient().InformationAsync();
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null)
            {
                return new Result<InformationResponseModel>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<InformationResponseModel>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<InformationResponseModel>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<InformationResponseModel>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            return new Result<InformationResponseModel>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }

    /// <summary>
    /// Wraps currency_id in an InformationRequestModel for the subscription client. The same-named
    /// call on the affiliate client in GetAffiliateInformationInternalAsync takes no request model.
    /// </summary>
    protected async ValueTask<Result<InformationResponseModel2>> GetSubscriptionInformationInternalAsync(long? currency_id)
    {
        try
        {
            OpenApiResponse<InformationResponseModel2> openApiResult = await api_actor.GetSubscriptionClient().InformationAsync(new InformationRequestModel() { Currency_id = currency_id });
            // Only the status and the body are checked, so nested members of
            // InformationResponseModel2 may still be null on success.
            if (openApiResult.StatusCode != 200 || openApiResult.Result is null)
            {
                return new Result<InformationResponseModel2>(ResultCode.Failed, $"接口请求失败: {openApiResult.StatusCode}");
            }
            return new Result<InformationResponseModel2>(ResultCode.Success)
            {
                Content = openApiResult.Result
            };
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 422 && !string.IsNullOrEmpty(ex.Response))
            {
                ErrorModel? error = ErrorModel.Parse(ex.Response);
                if (error is not null)
                {
                    return new Result<InformationResponseModel2>(ResultCode.Failed, $"操作失败: {error.Code} {error.Message}.");
                }
            }
            return new Result<InformationResponseModel2>(ResultCode.Failed, "请求失败: " + ex.Message + ".");
        }
        catch (Exception ex)
        {
            // Exceptions from the subscription client itself end up here as failed results
            // carrying the exception's message.
            return new Result<InformationResponseModel2>(ResultCode.Failed, "请求异常: " + ex.Message + ".");
        }
    }
}
