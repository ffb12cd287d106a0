// Stand-in for System.IO.Ports.SerialPort, compiled into Updater when it is not built on Windows:
// there is no serial hardware here, Mono's SerialPort cannot open a pseudo-terminal and never raises
// DataReceived. It carries the bytes over a TCP connection on this machine instead; the port name is
// "<host>:<tcp port>" (as the WMI stand-in's Win32_SerialPort DeviceID gives it, e.g. localhost:5000).
// Only the members SerialTransport calls are here.
using System.Net.Sockets;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort : IDisposable
    {
        private TcpClient client;
        private NetworkStream stream;
        private readonly MemoryStream received = new MemoryStream();
        private readonly object sync = new object();
        private bool breakState;

        public SerialPort(string portName) => PortName = portName;

        public string PortName { get; set; }
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; } = Parity.None;
        public StopBits StopBits { get; set; } = StopBits.One;

        public bool IsOpen => client != null;

        /// <summary>Raised on the reader thread whenever bytes have arrived.</summary>
        public event SerialDataReceivedEventHandler DataReceived;

        public bool BreakState
        {
            get => breakState;
            set { CheckOpen(); breakState = value; }
        }

        public int BytesToRead
        {
            get { lock (sync) return (int)received.Length; }
        }

        public void Open()
        {
            if (IsOpen) throw new InvalidOperationException("The port is already open.");
            int colon = PortName.LastIndexOf(':');
            try
            {
                client = new TcpClient(PortName.Substring(0, colon), int.Parse(PortName.Substring(colon + 1)));
            }
            catch (Exception ex) when (ex is SocketException || ex is FormatException || ex is ArgumentException)
            {
                throw new IOException("The port '" + PortName + "' does not exist.", ex);
            }
            stream = client.GetStream();
            new Thread(ReadLoop) { IsBackground = true, Name = "SerialPort " + PortName }.Start(stream);
        }

        private void ReadLoop(object state)
        {
            var input = (NetworkStream)state;
            var buffer = new byte[4096];
            try
            {
                int n;
                // A port that was closed, or closed and opened again, raises nothing more from this connection.
                while ((n = input.Read(buffer, 0, buffer.Length)) > 0 && input == stream)
                {
                    lock (sync) received.Write(buffer, 0, n);
                    // SerialTransport does not read the event's arguments, which have no public constructor.
                    DataReceived?.Invoke(this, null);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            lock (sync)
            {
                byte[] data = received.ToArray();
                int n = Math.Min(count, data.Length);
                Array.Copy(data, 0, buffer, offset, n);
                received.SetLength(0);
                received.Write(data, n, data.Length - n);
                return n;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            stream.Write(buffer, offset, count);
        }

        public void DiscardInBuffer()
        {
            CheckOpen();
            lock (sync) received.SetLength(0);
        }

        /// <summary>Writes go straight to the connection, so nothing waits to be discarded.</summary>
        public void DiscardOutBuffer() => CheckOpen();

        public void Close()
        {
            client?.Close();
            client = null;
            stream = null;
        }

        public void Dispose() => Close();

        private void CheckOpen()
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
        }
    }
}
