/*
 * Wraps a System.IO.Ports.SerialPort configured in the constructor and forwards each data-arrival
 * notification from the port as a byte array through its own DataReceived event. A private lock
 * serializes reading, writing, opening, closing and break-state changes, so the receive handler on
 * the port's event thread does not interleave with callers. Callers must call Open before Write,
 * and release the port with Close or Dispose.
 */
using System;
using System.IO.Ports;

namespace Updater
{
    public class TransportDataReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new TransportDataReceivedEventArgs with the provided data.
        /// </summary>
        /// <param name="data">The byte array containing the new data.</param>
        public TransportDataReceivedEventArgs(byte[] data) => Data = data;

        /// <summary>
        /// Gets the buffer of data containing new data.
        /// </summary>
        public byte[] Data { get; private set; }

        /// <summary>
        /// Gets the buffer's length.
        /// </summary>
        public int Length => Data.Length;
    }

    public class SerialTransport : ISerialTransport
    {
        private SerialPort port;
        private bool disposed;

        /// <summary>
        /// Guards the port against concurrent use by the receive handler and by callers.
        /// </summary>
        private object portLock = new object(); 

        public string COMPort { get => port.PortName; }

        public bool IsOpen => port.IsOpen;

        /// <summary>
        /// Starts with an empty handler, so raising the event works even before anyone subscribes.
        /// </summary>
        public event EventHandler<TransportDataReceivedEventArgs> DataReceived = (b, e) => { };

        public SerialTransport(string comPort, int baudRate, 
            int dataBits = 8,  
            Parity parity = Parity.None, 
            StopBits stopBits = StopBits.One)
        {
            port = new SerialPort(comPort);
            port.BaudRate = baudRate;
            port.DataBits = dataBits;
            port.Parity = parity;
            port.StopBits = stopBits;

            port.DataReceived += Port_DataReceived;
        }

        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] buff;
            lock (portLock)
            {
                // The buffer is sized to the bytes pending at this moment; if none are pending, an
                // empty array is still raised to subscribers.
                buff = new byte[port.BytesToRead];
                port.Read(buff, 0, buff.Length);
            }
            // Raised after the lock is released, so slow subscribers do not hold up Write or Close
            // on other threads.
            DataReceived?.Invoke(this, new TransportDataReceivedEventArgs(buff));
        }

        /// <summary>
        /// Only marks the object disposed; the port itself is disposed only on the explicit Dispose
        /// path.
        /// </summary>
        ~SerialTransport()
        {
            Dispose(false);
        }

        public virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                port.Dispose();
            }

            disposed = true;
        }
        
        public void Close()
        {
            lock (portLock)
            {
                if (IsOpen) port.Close();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Drops pending bytes in both directions rather than sending them.
        /// </summary>
        public void Flush()
        {
            port.DiscardOutBuffer();
            port.DiscardInBuffer();
        }

        public void Open()
        {
            lock (portLock)
            {
                // Opening twice throws, whereas Close on a closed port does nothing.
                if (IsOpen) throw new Exception("Already open");
                port.Open();
            }
        }

        public void SerialBreak(bool state)
        {
            lock(portLock) port.BreakState = state;   
        }

        // returns number of written bytes
        public uint Write(byte[] data)
        {
            lock (portLock)
            {
                port.Write(data, 0, data.Length);
                // SerialPort.Write either writes the whole range or throws, so the full length is
                // reported.
                return (uint)data.Length;
            }
        }
    } // class SerialTransport
}
