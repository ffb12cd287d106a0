/*
 * Base for the command handlers: it holds the transport they send on and whether the handler owns
 * it, and on Dispose it disposes the transport only when it does.
 */
using System;


namespace Updater.Protocols
{
    public class CmdHandler : IDisposable
    {
        protected ITransport transport;
        protected bool transportOwner;

        protected CmdHandler(ITransport transport, bool transportOwner = false)
        {
            this.transport = transport;
            this.transportOwner = transportOwner;
        }

        #region IDisposable Support
        /// <summary>
        /// Makes Dispose run its work once, so a second call does not dispose an owned transport
        /// again.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (transportOwner)
                        transport.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
