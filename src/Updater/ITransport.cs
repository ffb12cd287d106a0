/*
 * Byte link contract: open, close, flush, write bytes, and report received bytes by event.
 */
using System;


namespace Updater
{
    public interface ITransport : IDisposable
    {
        void Open();
        void Close();
        void Flush();
        UInt32 Write(byte[] data);
        event EventHandler<TransportDataReceivedEventArgs> DataReceived;

        bool IsOpen { get; }
    }
}
