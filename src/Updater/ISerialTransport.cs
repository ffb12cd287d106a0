/*
 * Adds serial break control to the byte transport contract.
 */
using System;


namespace Updater
{
    public interface ISerialTransport : ITransport, IDisposable
    {
        void SerialBreak(bool state);
    }

}
