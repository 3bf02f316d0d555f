// Stand-in for the client's back end, its VPN nodes' API and its update feed, which can't be had here: the real ones are private services on the internet, so this serves the same routes from memory for tests and manual runs.
//
// Run: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080 [--access-ttl-seconds N] [--seed path]
// (or STUB_ACCESS_TTL_SECONDS=N). State starts from seed.json beside the binary; POST /stub/reset goes back to it.
// Text messages, e-mails and payments are stand-ins: codes are printed to the console and readable at
// GET /stub/codes/{to}, orders are never paid, and POST /stub/qrcode/confirm plays the phone app.
using System.Security;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

// Builds a minimal ASP.NET Core app whose JSON is snake_case with nulls left out, and keeps all
// mutable state in one Store, loaded from the seed, with a 30-day second lifetime and an
// access-token lifetime that falls back to 3600 seconds when the setting is missing, unparsable or
// not positive. Handlers that read or change that state run under st.Gate, either through Locked
// or through Authed, which also resolves the bearer token to a user and session. Refusals are 422
// with a code and message. A middleware logs each request and records 500 when the pipeline
// throws.
var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:5080");
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
builder.Services.ConfigureHttpJsonOptions(o =>
{
    o.SerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower;
    o.SerializerOptions.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
    o.SerializerOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
});

var ttlText = builder.Configuration["access-ttl-seconds"] ?? Environment.GetEnvironmentVariable("STUB_ACCESS_TTL_SECONDS");
var accessTtl = int.TryParse(ttlText, out var ttl) && ttl > 0 ? ttl : 3600;
var st = new Store(builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"),
    TimeSpan.FromSeconds(accessTtl), TimeSpan.FromDays(30));
st.Reset();

var app = builder.Build();
app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine(
    $"[stub] {string.Join(", ", app.Urls)}; access tokens live {accessTtl}s; feed version {st.FeedVersion}; users: {string.Join(", ", st.Seed.Users.Select(u => $"{u.Username}/{u.Password}"))}"));

// One console line per request.
app.Use(async (ctx, next) =>
{
    var status = "500";
    try { await next(ctx); status = ctx.Response.StatusCode.ToString(); }
    finally { Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {ctx.Request.Method} {ctx.Request.Path}{ctx.Request.QueryString} -> {status}"); }
});

static IResult Refuse(string code, string message) => Results.Json(new { code, message }, statusCode: 422);
static IResult Unauthorized(HttpContext ctx) { ctx.Response.Headers.WWWAuthenticate = "Bearer"; return Results.StatusCode(401); }
static string? Bearer(HttpContext ctx)
{
    var h = ctx.Request.Headers.Authorization.ToString();
    return h.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? h[7..].Trim() : null;
}
string ContactKey(string to) => to.Contains('@') ? to.Trim().ToLowerInvariant() : Store.NormalizeMobile(to);
object Vpn(User u) => new { plan = u.Plan, plan_expire_in = u.PlanExpireIn };

// Runs an authorised handler under the state lock; 401 with an empty body for a missing, unknown or expired token.
IResult Authed(HttpContext ctx, Func<User, string, IResult> handler)
{
    lock (st.Gate)
    {
        var u = st.ByAccess(Bearer(ctx), out var session);
        return u == null || session == null ? Unauthorized(ctx) : handler(u, session);
    }
}
IResult Locked(Func<IResult> handler) { lock (st.Gate) return handler(); }

// ---- common, announcements, app ----
app.MapGet("/api/common/currency/list", () => Locked(() =>
    Results.Ok(new { currencies = st.Seed.Currencies.Select(c => new { c.Id, c.Name }) })));
app.MapGet("/api/common/client/config", () => Results.Ok(new { wire_guard = new { default_ports = new[] { 51820 } } }));
app.MapGet("/api/common/client/route-config", () => Results.Ok(new { }));
app.MapGet("/api/announcement/recent", () => Locked(() => Results.Ok(new
{
    announcements = st.Seed.Announcements.OrderByDescending(a => a.Id).Select(a => new
    { a.Id, a.Title, a.Content, publish_time = DateTimeOffset.UtcNow.AddDays(-a.DaysAgo).ToUnixTimeSeconds() }),
})));
app.MapGet("/api/app/download/list", () => Locked(() => Results.Ok(new { downloads = new[] { new { type = 1, version = st.FeedVersion } } })));

// ---- sign-in ----
app.MapPost("/api/auth/login/password", (PasswordLogin? b) => Locked(() =>
{
    var u = st.FindUser(b?.Username);
    if (u == null) return Refuse("user_not_found", "用户不存在");
    if (u.Password == null) return Refuse("password_not_set", "该账号未设置密码，请使用验证码登录");
    return u.Password == b?.Password ? Results.Ok(st.SignIn(u)) : Refuse("password_incorrect", "密码错误");
}));

app.MapPost("/api/auth/login/mobile/send-code", (CodeLogin? b) => Locked(() =>
{
    var to = Store.NormalizeMobile(b?.Mobile ?? "");
    if (to.Count(char.IsDigit) < 5) return Refuse("mobile_invalid", "手机号格式错误");
    Console.WriteLine($"[sms] {to} code {st.NewCode(to)}");
    return Results.Ok(new { });
}));
app.MapPost("/api/auth/login/mobile", (CodeLogin? b) => Locked(() =>
{
    var to = Store.NormalizeMobile(b?.Mobile ?? "");
    if (to.Length == 0) return Refuse("mobile_invalid", "手机号格式错误");
    return st.TakeCode(to, b?.Code) ? Results.Ok(st.SignIn(st.UserForContact(to, null))) : Refuse("code_incorrect", "验证码错误");
}));
app.MapPost("/api/auth/login/email/send-code", (CodeLogin? b) => Locked(() =>
{
    var to = (b?.Email ?? "").Trim().ToLowerInvariant();
    if (!Regex.IsMatch(to, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")) return Refuse("email_invalid", "邮箱格式错误");
    Console.WriteLine($"[email] {to} code {st.NewCode(to)}");
    return Results.Ok(new { });
}));
app.MapPost("/api/auth/login/email", (CodeLogin? b) => Locked(() =>
{
    var to = (b?.Email ?? "").Trim().ToLowerInvariant();
    if (to.Length == 0) return Refuse("email_invalid", "邮箱格式错误");
    return st.TakeCode(to, b?.Code) ? Results.Ok(st.SignIn(st.UserForContact(null, to))) : Refuse("code_incorrect", "验证码错误");
}));

// An unknown refresh token is a 401, like any rejected credential.
app.MapPost("/api/auth/refresh", (HttpContext ctx, RefreshRequest? b) => Locked(() =>
    st.RefreshPair(b?.RefreshToken) is { } pair ? Results.Ok(pair) : Unauthorized(ctx)));
app.MapPost("/api/auth/logout", (HttpContext ctx) => Authed(ctx, (u, session) => { st.EndSession(session); return Results.NoContent(); }));

// ---- QR sign-in ----
app.MapPost("/api/auth/qrcode/uuid", () => Locked(() =>
{
    var uuid = Guid.NewGuid().ToString();
    st.Qr[uuid] = new QrSignIn { Created = DateTimeOffset.UtcNow };
    return Results.Ok(new { uuid });
}));
app.MapPost("/api/auth/qrcode/status", (UuidRequest? b) => Locked(() =>
{
    if (b?.Uuid == null || !st.Qr.TryGetValue(b.Uuid, out var q)) return Refuse("uuid_invalid", "二维码无效");
    if (q.Status != 2 && q.Created < DateTimeOffset.UtcNow.AddMinutes(-30)) return Refuse("uuid_expired", "二维码已过期");
    if (q.Status == 2 && q.Login == null) q.Login = st.SignIn(st.Seed.Users.First(u => u.Id == q.UserId));
    return Results.Ok(new { status = q.Status, login = q.Login });
}));
app.MapPost("/stub/qrcode/scan", (QrConfirm? b) => Locked(() =>
{
    if (b?.Uuid == null || !st.Qr.TryGetValue(b.Uuid, out var q)) return Refuse("uuid_invalid", "二维码无效");
    if (q.Status == 0) q.Status = 1;
    return Results.Ok(new { status = q.Status });
}));
app.MapPost("/stub/qrcode/confirm", (QrConfirm? b) => Locked(() =>
{
    if (b?.Uuid == null || !st.Qr.TryGetValue(b.Uuid, out var q)) return Refuse("uuid_invalid", "二维码无效");
    var u = st.FindUser(b.Username);
    if (u == null) return Refuse("user_not_found", "用户不存在");
    if (q.Status == 2 && q.UserId != u.Id) return Refuse("uuid_used", "二维码已被确认");
    (q.Status, q.UserId) = (2, u.Id);
    Console.WriteLine($"[qrcode] {b.Uuid} confirmed by {u.Username}");
    return Results.Ok(new { status = q.Status });
}));
app.MapGet("/stub/codes/{to}", (string to) => Locked(() =>
    st.Codes.TryGetValue(ContactKey(to), out var c) ? Results.Ok(new { code = c.Code }) : Results.NotFound()));

// ---- user ----
app.MapGet("/api/user/profile", (HttpContext ctx) => Authed(ctx, (u, _) => Results.Ok(new
{
    id = u.Id, username = u.Username, mobile = u.Mobile, email = u.Email, password_set = u.Password != null, vpn = Vpn(u),
})));
app.MapPost("/api/user/password", (HttpContext ctx, ChangePassword? b) => Authed(ctx, (u, _) =>
{
    if (string.IsNullOrEmpty(b?.Password)) return Refuse("password_empty", "新密码不能为空");
    if (b.Password.Length < 6) return Refuse("password_too_short", "密码至少 6 位");
    if (u.Password != null && u.Password != b.PasswordCurrent) return Refuse("password_current_incorrect", "当前密码错误");
    u.Password = b.Password;
    return Results.NoContent();
}));
app.MapGet("/api/user/geo-location", (HttpContext ctx) =>
{
    var ip = ctx.Connection.RemoteIpAddress;
    return Results.Ok(new { ip = (ip?.IsIPv4MappedToIPv6 == true ? ip.MapToIPv4() : ip)?.ToString() ?? "127.0.0.1", country = "中国" });
});

// ---- servers and the node API (nodes are this same process) ----
app.MapGet("/api/server/group/list", (HttpContext ctx) => Locked(() => Results.Ok(new
{
    server_groups = st.Seed.ServerGroups.Select(g => new
    {
        g.Id, g.Name, g.CountryCode, g.Country, g.Region, g.City, g.Tier, g.LoadPercent,
        servers = g.Servers.Select(s => new { s.Id, s.Name, ip = "127.0.0.1", port = 51820, api_port = ctx.Connection.LocalPort }),
    }),
})));
app.MapPost("/api/common/echo", async (HttpRequest req) =>   // any content type, like a bare node would take it
{
    long? ts = null;
    try { ts = (await JsonSerializer.DeserializeAsync<Echo>(req.Body, Store.Json))?.Timestamp; } catch (JsonException) { }
    return Results.Ok(new { timestamp = ts ?? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
});
app.MapPost("/api/server/connect", (HttpContext ctx, Connect? b) => Authed(ctx, (u, _) =>
{
    var key = new byte[48];
    if (string.IsNullOrWhiteSpace(b?.PublicKey) || !Convert.TryFromBase64String(b.PublicKey.Trim(), key, out var n) || n != 32)
        return Refuse("public_key_invalid", "公钥无效");
    if (b.Protocol is int p && p != 1) return Refuse("protocol_unsupported", "不支持的协议");
    if (u.PlanExpireIn is long exp && exp < Store.Now) return Refuse("plan_expired", "套餐已过期");
    var address = st.AddressFor(b.PublicKey.Trim());
    Console.WriteLine($"[node] {u.Username} connected as {address}");
    return Results.Ok(new
    {
        server_public_key = st.NodePublicKey,
        pre_shared_key = Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32)),
        address,
    });
}));

// ---- subscriptions (orders are made, never paid) ----
app.MapPost("/api/subscription/list", (CurrencyRequest? b) => Locked(() =>
{
    if (b?.CurrencyId is long c && st.Seed.Currencies.All(x => x.Id != c)) return Refuse("currency_invalid", "不支持的货币");
    return Results.Ok(new
    {
        subscriptions = st.Seed.Subscriptions
            .Where(s => (b?.CurrencyId == null || s.CurrencyId == b.CurrencyId) && (b?.Plan == null || s.Plan == b.Plan))
            .Select(s => new { s.Id, s.Name, s.Price, s.Period, s.PeriodCount }),
    });
}));
app.MapPost("/api/subscription/payment/list", (CurrencyRequest? b) => Locked(() =>
{
    if (b?.CurrencyId is not long c || st.Seed.Currencies.All(x => x.Id != c)) return Refuse("currency_invalid", "不支持的货币");
    return Results.Ok(new { payments = st.Seed.Payments.Where(p => p.CurrencyId == c).Select(p => new { p.Code, p.Name, p.Method, p.Channel }) });
}));
app.MapPost("/api/subscription/information", (HttpContext ctx, CurrencyRequest? b) => Authed(ctx, (u, _) => Results.Ok(Vpn(u))));
app.MapPost("/api/subscription/subscribe", (HttpContext ctx, SubscribeRequest? b) => Authed(ctx, (u, _) =>
{
    var s = st.Seed.Subscriptions.FirstOrDefault(x => x.Id == b?.SubscriptionId);
    if (s == null) return Refuse("subscription_invalid", "套餐不存在");
    var count = b!.Count ?? 1;
    if (count < 1 || count > 100) return Refuse("count_invalid", "购买数量无效");
    var pay = st.Seed.Payments.FirstOrDefault(p => p.CurrencyId == s.CurrencyId && p.Method == b.Payment?.Method
        && (b.Payment?.Channel == null || p.Channel == b.Payment.Channel));
    if (pay == null) return Refuse("payment_invalid", "该支付方式不可用");
    var o = st.NewOrder(u, s, count, pay);
    Console.WriteLine($"[pay] order {o.Id}: {u.Username} {s.Name} x{count} {o.Amount} {o.Currency.Code} via {pay.Code} (unpaid)");
    return Results.Ok(new
    {
        receipt = pay.Method == 3
            ? new { type = 0, content = $"http://127.0.0.1:{ctx.Connection.LocalPort}/stub/pay/{o.Id}" }
            : new { type = 2, content = $"stub-pay://order/{o.Id}?amount={o.Amount}&currency={o.Currency.Code}&channel={pay.Channel}" },
    });
}));
app.MapGet("/stub/pay/{id}", (string id) => Locked(() =>
{
    if (!st.Orders.TryGetValue(id, out var o)) return Results.NotFound();
    static string E(object v) => SecurityElement.Escape(v.ToString()) ?? "";
    return Results.Content($"""
        <!doctype html><html lang="zh-CN"><head><meta charset="utf-8"><title>订单 {E(o.Id)}</title></head>
        <body><h1>订单 {E(o.Id)}</h1><p>{E(o.Sub.Name)} × {o.Count}，金额 {E(o.Amount)} {E(o.Currency.Code)}，支付方式 {E(o.Payment.Name)}</p>
        <p><strong>未支付</strong>（测试桩：此订单不会被标记为已支付）</p></body></html>
        """, "text/html; charset=utf-8", Encoding.UTF8);
}));

// ---- affiliate points ----
app.MapGet("/api/affiliate/information", (HttpContext ctx) => Authed(ctx, (u, _) => Results.Ok(new { platform_credit = u.Points })));
app.MapGet("/api/affiliate/reward/list", () => Locked(() => Results.Ok(new { rewards = st.Seed.Rewards })));
app.MapPost("/api/affiliate/redeem", (HttpContext ctx, RedeemRequest? b) => Authed(ctx, (u, _) =>
{
    var r = st.Seed.Rewards.FirstOrDefault(x => x.Id == b?.RewardId);
    if (r == null) return Refuse("reward_invalid", "奖励不存在");
    var count = b!.Count ?? 1;
    if (count < 1 || count > 100) return Refuse("count_invalid", "兑换数量无效");
    if (u.Points < r.Price * count) return Refuse("points_insufficient", "积分不足");
    u.Points -= r.Price * count;
    if (u.Plan == 0) u.Plan = 1;
    u.PlanExpireIn = Store.Extend(u.PlanExpireIn, r.SubscriptionPeriod, r.SubscriptionPeriodCount * count);
    Console.WriteLine($"[points] {u.Username} redeemed {r.Name} x{count}: {u.Points} left, plan {u.Plan} until {DateTimeOffset.FromUnixTimeSeconds(u.PlanExpireIn.Value):u}");
    return Results.Ok(new { platform_credit = u.Points });
}));

// ---- update feed ----
app.MapGet("/app/{folder}/appcast.xml", (string folder, HttpContext ctx) => Locked(() =>
{
    if (!Regex.IsMatch(folder, "^[A-Za-z0-9_-]+$")) return Results.NotFound();
    var v = SecurityElement.Escape(st.FeedVersion);
    var url = $"http://127.0.0.1:{ctx.Connection.LocalPort}/app/download/Returnees-{v}.exe";
    return Results.Content($"""
        <?xml version="1.0" encoding="utf-8"?>
        <rss version="2.0" xmlns:sparkle="http://www.andymatuschak.org/xml-namespaces/sparkle">
          <channel>
            <title>GaldeRel ({folder})</title>
            <language>zh-CN</language>
            <item>
              <title>Version {v}</title>
              <pubDate>{DateTimeOffset.UtcNow:R}</pubDate>
              <sparkle:version>{v}</sparkle:version>
              <enclosure url="{url}" sparkle:version="{v}" sparkle:os="windows" length="0" type="application/octet-stream" />
            </item>
          </channel>
        </rss>
        """, "application/xml; charset=utf-8", Encoding.UTF8);
}));
app.MapGet("/app/download/{file}", (string file) => Results.Text($"{file}: the stand-in has no installers", statusCode: 404));

// ---- stub-only controls ----
app.MapPost("/stub/feed-version", (FeedVersion? b) => Locked(() =>
{
    if (string.IsNullOrWhiteSpace(b?.Version)) return Refuse("version_empty", "版本号不能为空");
    st.FeedVersion = b.Version.Trim();
    Console.WriteLine($"[feed] version {st.FeedVersion}");
    return Results.Ok(new { version = st.FeedVersion });
}));
app.MapPost("/stub/reset", () => Locked(() => { st.Reset(); Console.WriteLine("[stub] state reset to the seed"); return Results.NoContent(); }));

app.Run();

record PasswordLogin(string? Username, string? Password);
record CodeLogin(string? Mobile, string? Email, string? Code);
record RefreshRequest(string? RefreshToken);
record UuidRequest(string? Uuid);
record QrConfirm(string? Uuid, string? Username);
record ChangePassword(string? PasswordCurrent, string? Password);
record CurrencyRequest(long? CurrencyId, int? Plan);
record PaymentRequest(int? Method, long? Channel);
record SubscribeRequest(long? SubscriptionId, long? Count, PaymentRequest? Payment);
record RedeemRequest(long? RewardId, long? Count);
record Echo(long? Timestamp);
record Connect(int? Protocol, string? PublicKey);
record FeedVersion(string? Version);
