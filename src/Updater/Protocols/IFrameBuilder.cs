/*
 * Encodes one value of T as the bytes of a complete frame.
 */
namespace Updater.Protocols
{
    public interface IFrameBuilder<T>
    {
        byte[] BuildFrame(T data);
    }
}
