/*
 * Stores each setting as its own file, named after the key plus ".dat", in a Config folder under
 * the machine-wide application data directory. Values are serialized with System.Text.Json,
 * encoded as UTF-8 and Brotli-compressed on write, and the same steps run in reverse on read. The
 * constructor creates the folders, so every later call relies on them existing. I/O failures are
 * logged and become a default value or a silent no-op instead of an exception.
 */
using Microsoft.Extensions.Logging;
using System.IO.Compression;
using BrotliSharpLib;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace GaldeRel.Actor
{
    public class ConfigActor : IConfigActor
    {
        public ConfigActor(ILogger<ConfigActor> logger)
        {
            this.logger = logger;

            if (!Directory.Exists(base_data_dir)) Directory.CreateDirectory(base_data_dir);
            if (!Directory.Exists(config_dir)) Directory.CreateDirectory(config_dir);
            if (!Directory.Exists(cache_dir)) Directory.CreateDirectory(cache_dir);
        }

        /// <summary>
        /// Returns default both when the file is missing and when reading fails. A file that
        /// decompresses but holds invalid JSON still throws from Deserialize.
        /// </summary>
        public async ValueTask<T?> GetAsync<T>(string key)
        {
            var path = Path.Combine(config_dir, key + ".dat");
            if (!File.Exists(path)) return default;

            var content = await ReadStringFromFile(path);
            if (content is null) return default;

            return JsonSerializer.Deserialize<T>(content);
        }

        public async ValueTask SetAsync<T>(string key, T value)
        {
            var path = Path.Combine(config_dir, key + ".dat");
            var content = JsonSerializer.Serialize(value);
            await WriteStringToFile(path, content);
        }

        public async ValueTask<string?> GetAsync(string key) => (await GetAsync<string>(key))!;

        public async ValueTask SetAsync(string key, string value) => await SetAsync<string>(key, value);

        /// <summary>
        /// Returns true whether or not a file existed, so callers cannot tell a removal from a
        /// no-op.
        /// </summary>
        public bool Remove(string key)
        {
            var path = Path.Combine(config_dir, key + ".dat");
            if (File.Exists(path)) File.Delete(path);
            return true;
        }

        /// <summary>
        /// The Secure variants keep the value in the same key file, encrypted for the current
        /// user with DPAPI, so other users of the machine-wide folder cannot read it. A value that
        /// does not decrypt reads as missing.
        /// </summary>
        public async ValueTask<string?> SecureGetAsync(string key)
        {
            var value = await GetAsync(key);
            if (value is null) return null;
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException)
            {
                return null;
            }
        }

        public async ValueTask SecureSetAsync(string key, string value) => await SetAsync(key, Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser)));

        public bool SecureRemove(string key) => Remove(key);

        protected async ValueTask<string?> ReadStringFromFile(string path)
        {
            try
            {
                using var file_stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using var stream = new BrotliStream(file_stream, CompressionMode.Decompress);

                using var reader = new StreamReader(stream, Encoding.UTF8);

                return await reader.ReadToEndAsync();
            }
            catch (Exception e)
            {
                logger.LogError($"ReadStringFromFile {path}: {e.Message}.");


                return null;
            }
        }

        protected async ValueTask WriteStringToFile(string path, string content)
        {
            try
            {
                // FileMode.Create truncates any earlier content before the new compressed data is
                // written.
                using var file_stream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                using var stream = new BrotliStream(file_stream, CompressionMode.Compress);

                // The using declarations dispose in reverse order: writer, then BrotliStream, then
                // file. Disposing the BrotliStream writes its final compressed block, so the file
                // is complete only once this scope is left.
                using var writer = new StreamWriter(stream, Encoding.UTF8);
                await writer.WriteAsync(content);
                await writer.FlushAsync();
            }
            catch (Exception e)
            {
                logger.LogError($"WriteStringToFile {path}: {e.Message}.");
            }
        }

        protected readonly ILogger<ConfigActor> logger;

        protected static readonly string base_data_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Returnees");
        protected static readonly string config_dir = Path.Combine(base_data_dir, "Config");
        protected static readonly string cache_dir = Path.Combine(base_data_dir, "Preferences");
    }
}
