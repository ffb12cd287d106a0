using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace Updater.Protocols.ProtoBuf
{
    public class CmdHandlerProtoBuf : CmdHandler
    {
        /// <summary>
        /// A public field, used in StartUpdate as seconds, so 300 gives a wait of 300000 ms.
        /// </summary>
        public int UPDATE_TIMEOUT_SECS = 300; // 5 min

        public CmdHandlerProtoBuf(ITransport transport, bool transportOwner = false) : base(transport, transportOwner)
        {
        }

        /// <summary>
        /// Generic method for sending requests and waiting for responses
        /// </summary>
        /// <typeparam name="TResp"></typeparam>
        /// <param name="req"></param>
        /// <param name="timeoutMs"></param>
        /// <returns></returns>
        private async Task<IMessage> SendAndWaitResponse<TResp>(IMessage req, int timeoutMs = 500)
        {
            // Each request gets its own parser, separate from the event parser, so partial state
            // never carries over between calls.
            Parser parser = new Parser();
            IMessage result = null;
            // use semaphore to enable cancellation of await
            var sema = new SemaphoreSlim(0);

            // RX wait block
            EventHandler<TransportDataReceivedEventArgs> rxEvtHdlr = (sender, e) =>
            {
                for (int i = 0; i < e.Length; i++)
                {
                    // Every complete frame releases the semaphore and replaces result, so when
                    // replies arrive back to back, the last one parsed wins.
                    IMessage msg = parser.Add(e.Data[i]);
                    if (msg != null)
                    {
                        result = msg;
                        sema.Release();
                    }
                }
            };
            // The handler is attached before the write so that a fast reply cannot be missed.
            transport.DataReceived += rxEvtHdlr;
            try
            {
                if (transportOwner && !transport.IsOpen)
                {
                    transport.Open();
                }

                var frame = BuildFrame(req.Descriptor.Name, req.ToByteArray());
                transport.Write(frame);
                // Returns false once timeoutMs has passed, which defaults to 500 ms.
                var received = await sema.WaitAsync(timeoutMs);

                if (!received)
                    throw new Exception("Timeout waiting for response");

                // RPCError replies are turned into exceptions before the type check runs.
                if (result is RPCError)
                    throw new Exception("Device error response: " + ((RPCError)result).Message);

                if (!(result is TResp))
                    throw new Exception("Device returned unexpected response, " + result.GetType().Name);

                return result;
            }
            finally
            {
                // The handler is always detached, so a late reply will not update a finished call.
                transport.DataReceived -= rxEvtHdlr;
            }
        }
        /// <summary>
        /// Request HW/SW info from device
        /// </summary>
        public async Task<RespInfoHwSw> GetInfoHwSw()
        {
            var req = new GetInfoHwSw();
            return await SendAndWaitResponse<RespInfoHwSw>(req) as RespInfoHwSw;
        }
        /// <summary>
        /// Initiate update
        /// </summary>
        public async Task<IMessage> StartUpdate()
        {
            var req = new StartUpdate();
            // IMessage is passed as the type argument, so any non-error reply is accepted.
            return await SendAndWaitResponse<IMessage>(req, UPDATE_TIMEOUT_SECS * 1000);
        }
        /// <summary>
        /// RX event handler for event listening
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RxEventHandler(object sender, TransportDataReceivedEventArgs e)
        {
            // This parser is kept across calls so that an event split over several receive
            // callbacks still parses.
            for (int i = 0; i < e.Length; i++)
            {
                IMessage msg = evtParser.Add(e.Data[i]);
                if (msg != null)
                {
                    if (msg is EvtUpdateInProgress)
                        UpdateInProgress?.Invoke(this, new UpdateEventEventArgs<EvtUpdateInProgress>(msg as EvtUpdateInProgress));
                    if (msg is EvtUpdateResult)
                        UpdateCompleted?.Invoke(this, new UpdateEventEventArgs<EvtUpdateResult>(msg as EvtUpdateResult));
                }
            }
        }
        /// <summary>
        /// Start listening to update events
        /// </summary>
        public void ListenToUpdateEvents()
        {
            // Subscribing twice attaches the handler twice, and each event is then raised twice.
            transport.DataReceived += RxEventHandler;
        }
        /// <summary>
        /// Stop listening to update events
        /// </summary>
        public void StopListenToUpdateEvents()
        {
            transport.DataReceived -= RxEventHandler;

        }

        /// <summary>
        /// A disposed handler stops listening, so a transport that outlives it raises no more of its events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                StopListenToUpdateEvents();
            base.Dispose(disposing);
        }

        private Parser evtParser = new Parser();

        /// <summary>
        /// Event in progress handler
        /// </summary>
        public event EventHandler<UpdateEventEventArgs<EvtUpdateInProgress>> UpdateInProgress;
        /// <summary>
        /// Event completed handler
        /// </summary>
        public event EventHandler<UpdateEventEventArgs<EvtUpdateResult>> UpdateCompleted;

        /// <summary>
        /// Layout is STX, a 4-byte little-endian total length, the type name, a 0x0A delimiter, the
        /// protobuf bytes, then ETX, which adds 7 bytes of overhead. For example, type
        /// "GetInfoHwSw" (10 bytes) with 0 payload bytes gives 17 bytes.
        /// </summary>
        public static byte[] BuildFrame(string msgType, byte[] protobufMsg)
        {
            var msgTypeBytes = System.Text.Encoding.UTF8.GetBytes(msgType);
            byte[] msgFrame; // Protocol message frame
            // The length counts the whole frame, including STX and ETX.
            uint msgLen = (uint)(msgTypeBytes.Length + protobufMsg.Length + 7); // Length of whole message
            msgFrame = new byte[msgLen];

            msgFrame[0] = 0x02; // STX

            msgFrame[4] = (byte)((msgLen & 0xFF000000) >> 0x18); //MSB
            msgFrame[3] = (byte)((msgLen & 0x00FF0000) >> 0x10); //2nd
            msgFrame[2] = (byte)((msgLen & 0x0000FF00) >> 0x8); //3rd
            msgFrame[1] = (byte) (msgLen & 0x000000FF); //LSB

            Array.Copy(msgTypeBytes, 0, msgFrame, 5, msgTypeBytes.Length);

            // This is index 5 + type length, placed right after the type name.
            msgFrame[4 + msgTypeBytes.Length + 1] = 0x0A; // type to content delimiter

            // The payload is copied backward from ETX, so it ends just before the last byte.
            Array.Copy(protobufMsg, 0, msgFrame, msgFrame.Length - 1 - protobufMsg.Length, protobufMsg.Length);

            msgFrame[msgFrame.Length - 1] = 0x03; // ETX
            return msgFrame;
        }

    }
}
