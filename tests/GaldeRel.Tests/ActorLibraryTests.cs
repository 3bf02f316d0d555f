/*
 * Tests run the actor classes against real files under the common application data folder and
 * against the local network stack: config values round trip and are removed, settings and cache
 * entries survive into a second instance, servers are chosen by tier and ping, byte counts are
 * formatted, QR codes are drawn as PNG, keypairs are generated and loopback is pinged. Parallel
 * runs are turned off because the tests share that folder, and one of them deletes and recreates
 * the "app_config" entry.
 */
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;
using Microsoft.Extensions.Logging.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GaldeRel.Tests
{
    public class ActorLibraryTests
    {
        [Fact]
        public async Task ConfigActor_round_trips_a_value_through_the_compressed_file_and_removes_it()
        {
            var actor = new ConfigActor(NullLogger<ConfigActor>.Instance);
            // A fresh Guid in every key keeps the test from reading entries left by other runs;
            // the test removes its key at the end.
            var key = "test_" + Guid.NewGuid().ToString("N");

            await actor.SetAsync(key, new List<long> { 3, 5 });
            Assert.Equal(new List<long> { 3, 5 }, await actor.GetAsync<List<long>>(key));

            // A secret is kept encrypted for the current user.
            await actor.SecureSetAsync(key, "token");
            Assert.Equal("token", await actor.SecureGetAsync(key));
            // Reading the same key as plain text must return the encrypted form, so the secret
            // must not appear in it.
            Assert.DoesNotContain("token", await actor.GetAsync(key));

            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Returnees", "Config", key + ".dat");
            // The stored file must not begin with a double quote, which shows the value is not
            // written out as plain JSON text.
            Assert.NotEqual((byte)'"', File.ReadAllBytes(path)[0]);

            Assert.True(actor.Remove(key));
            Assert.Null(await actor.GetAsync(key));
        }

        [Fact]
        public async Task AppConfigActor_keeps_settings_and_cache_entries_until_removed()
        {
            var key = "test_" + Guid.NewGuid().ToString("N");
            var actor = new AppConfigActor(NullLogger<AppConfigActor>.Instance);
            await actor.SetAsync(key, new AppConfig { ConnectionMode = ConnectionMode.Application });
            await actor.SetCacheAsync("Test", key, new CacheItem<string> { Value = "cached" });

            // A second instance must still return both values written through the first one.
            var reopened = new AppConfigActor(NullLogger<AppConfigActor>.Instance);
            Assert.Equal(ConnectionMode.Application, (await reopened.GetAsync<AppConfig>(key))!.ConnectionMode);
            Assert.Equal("cached", (await reopened.GetCacheAsync<CacheItem<string>>("Test", key))!.Value);

            // Both entries are removed, and the nulls below prove that a removed key reads back as
            // null.
            await reopened.RemoveCache("Test", key);
            await reopened.Remove(key);
            Assert.Null(await reopened.GetCacheAsync<CacheItem<string>>("Test", key));
            Assert.Null(await reopened.GetAsync<AppConfig>(key));
        }

        [Fact]
        public void ServerActor_picks_the_fastest_allowed_group_and_server()
        {
            var actor = new ServerActor(NullLogger<ServerActor>.Instance);
            // Builds a server with only the two fields the choice depends on.
            Server S(long id, long? ping) => new Server { Id = id, PingTimeMs = ping };
            var groups = new[]
            {
                new ServerGroup { Id = 1, Tier = VpnTier.Free, Servers = new[] { S(1, 40) } },
                new ServerGroup { Id = 2, Tier = VpnTier.Free, Servers = new[] { S(2, null) } },
                new ServerGroup { Id = 3, Tier = VpnTier.Basic, Servers = new[] { S(3, 35) } },
                new ServerGroup { Id = 4, Tier = VpnTier.Premium, Servers = new[] { S(4, 1) } },
            };

            // Free tier: scanned 2 (null score), then 1 (40) replaces it.
            Assert.Equal(1, actor.GetFastestServerGroup(groups, VpnTier.Free)!.Id);
            // Basic reaches the Basic group with 35, but not the Premium one.
            Assert.Equal(3, actor.GetFastestServerGroup(groups, VpnTier.Basic)!.Id);
            // An empty sequence yields null, even for the highest tier.
            Assert.Null(actor.GetFastestServerGroup(groups.Skip(2).Take(0), VpnTier.Ultimate));

            // Servers 2 and 3 tie at 20 ms, and here and with the two null pings below the lower
            // Id is expected to win.
            Assert.Equal(2, actor.GetFastestServer(new[] { S(1, 50), S(2, 20), S(3, 20) })!.Id);
            Assert.Equal(1, actor.GetFastestServer(new[] { S(5, null), S(1, null) })!.Id);
            Assert.Null(actor.GetFastestServer(Array.Empty<Server>()));
        }

        [Fact]
        public void ServerActor_formats_bytes()
        {
            var actor = new ServerActor(NullLogger<ServerActor>.Instance);
            Assert.Equal("512 B", actor.FormatBytes(512));
            // 1536 / 1024 = 1.5, printed with one decimal.
            Assert.Equal("1.5 KB", actor.FormatBytes(1536));
            // 2048 × 1024⁴ bytes stays at 2048 TB, so TB is the largest unit used.
            Assert.Equal("2048 TB", actor.FormatBytes(2048UL * 1024 * 1024 * 1024 * 1024));
        }

        [Fact]
        public async Task AppActor_saves_the_default_app_config_and_draws_qr_codes()
        {
            var config = new AppConfigActor(NullLogger<AppConfigActor>.Instance);
            // Deleting the entry first makes GetAppConfigAsync create a default config and save
            // it, which the next lines read back.
            await config.Remove("app_config");
            var actor = new AppActor(config, null!);

            var created = await actor.GetAppConfigAsync();
            Assert.NotNull(created.SupportLink);
            Assert.Equal(created.SupportLink, (await config.GetAsync<AppConfig>("app_config"))!.SupportLink);

            using var plain = actor.GetQrCodeAsDataImage("hello");
            using var payment = actor.GetQrCodeAsDataImageForPayment("hello", 201);
            var plain_bytes = new MemoryStream(); plain.CopyTo(plain_bytes);
            var payment_bytes = new MemoryStream(); payment.CopyTo(payment_bytes);
            // The first four bytes must be the PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, plain_bytes.ToArray().Take(4));
            Assert.NotEqual(plain_bytes.ToArray(), payment_bytes.ToArray());
            // The channel icons are read again for every payment code.
            Assert.Equal(payment_bytes.ToArray(), Convert.FromBase64String(actor.GetQrCodeAsDataImageBase64ForPayment("hello", 201).Substring("data:image/png;base64,".Length)));
        }

        [Fact]
        public void ConnectionActor_generates_a_keypair_of_two_32_byte_keys()
        {
            var actor = new ConnectionActor(NullLogger<ConnectionActor>.Instance, null!, null!);
            var (public_key, private_key) = actor.GenerateKeypair();
            // Both keys must decode from Base64 to exactly 32 bytes.
            Assert.Equal(32, Convert.FromBase64String(public_key).Length);
            Assert.Equal(32, Convert.FromBase64String(private_key).Length);
            Assert.NotEqual(public_key, private_key);
        }

        [Fact]
        public async Task NetworkActor_pings_the_loopback_address()
        {
            var actor = new NetworkActor(NullLogger<NetworkActor>.Instance);
            Assert.NotNull(await actor.PingAsync("127.0.0.1"));
        }
    }
}
