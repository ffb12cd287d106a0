/*
 * Consumes one byte per call; yields a T once a frame completes.
 */
namespace Updater.Protocols
{
    public interface IFrameParser<T>
    {
        T Add(byte b);
    }
}
