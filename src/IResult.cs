/*
 * Outcome of one send; PushId is the key that later state queries need.
 */
namespace TortaVia.Push
{
    public interface IResult
    {
        bool Success { get; }

        string Code { get; }

        string Message { get; }

        string PushId { get; }
    }
}
