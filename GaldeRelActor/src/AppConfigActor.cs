/*
 * Persists values as Brotli-compressed UTF-8 JSON files, one per key, under a machine-wide data
 * folder that the constructor creates. Settings go to the Config folder as key.dat. Cache entries
 * go to the Preferences folder as category_key.dat and are also held in a concurrent dictionary
 * keyed by that full path. All file access goes through ReadStringFromFile and WriteStringToFile,
 * which log failures instead of throwing, so an unreadable file reaches callers as default(T).
 */
using System.IO.Compression;
using BrotliSharpLib;
using System.Text;
using System.Text.Json;

using Microsoft.Extensions.Logging;

namespace GaldeRel.Actor;

public class AppConfigActor : IAppConfigActor {
    /// <summary>
    /// Creates the base folder before its two subfolders, so every later file open has a parent
    /// directory.
    /// </summary>
    public AppConfigActor( ILogger<AppConfigActor> logger )
    {
        this.logger = logger;

        if(!Directory.Exists(base_data_dir)) {
            Directory.CreateDirectory(base_data_dir);
        }
        if(!Directory.Exists(config_dir)) {
            Directory.CreateDirectory(config_dir);
        }
        if(!Directory.Exists(cache_dir)) {
            Directory.CreateDirectory(cache_dir);
        }
    }


    /// <summary>
    /// Returns default(T) both when the file is absent and when reading it failed, so callers
    /// cannot tell these cases apart. For key "theme" the file is Config/theme.dat.
    /// </summary>
    public async ValueTask<T?> GetAsync<T>(string key)
    {
        string config_file_path = Path.Combine(config_dir, $"{key}.dat");
        if(!File.Exists(config_file_path)) {
            return default(T);
        }

        string? data = await ReadStringFromFile(config_file_path);
        if(data == null) {
            return default(T);
        }

        return JsonSerializer.Deserialize<T>(data);
    }

    /// <summary>
    /// Overwrites any earlier value for the same key; write errors are only logged.
    /// </summary>
    public async ValueTask SetAsync<T>(string key, T value)
    {
        string config_file_path = Path.Combine(config_dir, $"{key}.dat");
        string data = JsonSerializer.Serialize(value);

        await WriteStringToFile(config_file_path, data);
    }

    public async ValueTask Remove(string key)
    {
        string config_file_path = Path.Combine(config_dir, $"{key}.dat");

        if(File.Exists(config_file_path)) {
            File.Delete(config_file_path);
        }
    }


    /// <summary>
    /// The memory entry is tried first. If it holds an object that is not a T, the file is read
    /// instead. For category "user" and key "42" the path is
    /// Preferences/user_42.dat.
    /// </summary>
    public async ValueTask<T?> GetCacheAsync<T>(string category, string key)
    where T : class
    {
        string config_file_path = Path.Combine(cache_dir, $"{category}_{key}.dat");
        try {
            if(cache_dic.ContainsKey(config_file_path)) {
                if(cache_dic[config_file_path] is T result) {
                    return result;
                }
            }

            if(!File.Exists(config_file_path)) {
                return default(T);
            }

            string? data = await ReadStringFromFile(config_file_path);
            if(data == null) {
                return default(T);
            }

            return JsonSerializer.Deserialize<T>(data);
        }
        catch(Exception ex) {
            logger.LogError($"{nameof(GetCacheAsync)} {config_file_path}: {ex.Message}.");
            return default(T);
        }
    }

    public async ValueTask SetCacheAsync<T>(string category, string key, T value)
    where T : class
    {
        string config_file_path = Path.Combine(cache_dir, $"{category}_{key}.dat");

        try {
            // The memory entry is stored before the file write, so it stays in place even if the
            // write fails. It holds the caller's own object, not a snapshot.
            cache_dic[config_file_path] = value;

            string data = JsonSerializer.Serialize(value);

            await WriteStringToFile(config_file_path, data);
        }
        catch(Exception ex) {
            logger.LogError($"{nameof(SetCacheAsync)} {config_file_path}: {ex.Message}.");
        }
    }

    public async ValueTask RemoveCache(string category, string key)
    {
        string config_file_path = Path.Combine(cache_dir, $"{category}_{key}.dat");

        try {
            // Drops the memory entry first, so a later GetCacheAsync cannot return it once the
            // file is gone.
            cache_dic.TryRemove(config_file_path, out _);

            if(File.Exists(config_file_path)) {
                File.Delete(config_file_path);
            }
        }
        catch(Exception ex) {
            logger.LogError($"{nameof(RemoveCache)} {config_file_path}: {ex.Message}.");
        }
    }


    protected async ValueTask<string?> ReadStringFromFile(string path)
    {
        try {
            // FileShare.ReadWrite lets this read open the file while another handle has it open
            // for writing.
            using(var file_stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using(var stream = new BrotliStream(file_stream, CompressionMode.Decompress))
            using(var reader = new StreamReader(stream, Encoding.UTF8)) {
                return await reader.ReadToEndAsync();
            }
        }
        catch(Exception ex) {
            logger.LogError($"{nameof(ReadStringFromFile)} {path}: {ex.Message}.");
            return null;
        }
    }

    protected async ValueTask WriteStringToFile(string path, string content)
    {
        try {
            // FileMode.Create truncates an existing file. Disposing the writer and then the Brotli
            // stream writes the final compressed block, so the nesting order matters.
            using(var file_stream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            using(var stream = new BrotliStream(file_stream, CompressionMode.Compress))
            using(var writer = new StreamWriter(stream, Encoding.UTF8)) {
                await writer.WriteAsync(content);
                await writer.FlushAsync();
            }
        }
        catch(Exception ex) {
            logger.LogError($"{nameof(WriteStringToFile)} {path}: {ex.Message}.");
        }
    }


    protected static readonly string base_data_dir = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        @"Returnees"
        );

    protected static readonly string config_dir = Path.Combine(base_data_dir, "Config");

    protected static readonly string cache_dir = Path.Combine(base_data_dir, "Preferences");

    protected readonly ILogger<AppConfigActor> logger;
    protected System.Collections.Concurrent.ConcurrentDictionary<string, object> cache_dic = new();

}
