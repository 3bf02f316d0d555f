/*
 * The constants, exceptions, cache wrapper and app settings that the actors share.
 */
namespace GaldeRel.Actor.Internal.Core
{
    public static class AppConstants
    {
        public const string Version = "1.0.0";
    }

    /// <summary>
    /// Thrown by the API clients for any status other than 200 and 204; Response holds the body.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(string message, int statusCode, string? response) : base(message)
        {
            StatusCode = statusCode;
            Response = response;
        }

        public int StatusCode { get; }

        public string? Response { get; }
    }

    public class OpenApiResponse<T>
    {
        public OpenApiResponse(int statusCode, T? result)
        {
            StatusCode = statusCode;
            Result = result;
        }

        public int StatusCode { get; }

        public T? Result { get; }
    }

    public class CacheItem<T>
    {
        public T? Value { get; set; }

        public DateTimeOffset? ValueUpdateTime { get; set; }
    }

    public class AppConfig
    {
        public string? SupportLink { get; set; }

        public ConnectionMode ConnectionMode { get; set; }

        public long? ConnectionServerGroupId { get; set; }

        public long? ConnectionServerId { get; set; }
    }
}
