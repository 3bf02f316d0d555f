/*
 * The outcome of an actor call: a code, an optional message and, for Result<T>, the content.
 */
namespace GaldeRel
{
    public enum ResultCode
    {
        Success = 0,
        Failed = 1,
        Exception = 2,
        IOError = 3,
        InvalidParameter = 4,
        InvalidToken = 5,
        RefreshTokenInvalid = 6,
    }

    public class Result
    {
        public Result(ResultCode code, string? message = null)
        {
            Code = code;
            Message = message;
        }

        public ResultCode Code { get; set; }

        public string? Message { get; set; }

        public bool IsSucceeded => Code == ResultCode.Success;
    }

    public class Result<T> : Result
    {
        public Result(ResultCode code, string? message = null) : base(code, message)
        {
        }

        public T? Content { get; set; }
    }
}
