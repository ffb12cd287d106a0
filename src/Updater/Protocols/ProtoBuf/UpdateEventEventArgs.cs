/*
 * Event arguments carrying one decoded protobuf event message, set only at construction.
 */
using System;


namespace Updater.Protocols.ProtoBuf
{
    public class UpdateEventEventArgs<T> : EventArgs where T : Google.Protobuf.IMessage
    {
        public UpdateEventEventArgs(T evt)
        {
            this.Event = evt;
        }
        public T Event { get; private set; }
    }
}
