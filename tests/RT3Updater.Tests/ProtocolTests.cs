/*
 * Checks the wire framing of both device protocols. Protobuf messages are framed by
 * CmdHandlerProtoBuf.BuildFrame under their type name and read back by the protobuf Parser one
 * byte at a time. A JSON command is captured from a transport that only records writes and is read
 * back with the JSON Parser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Updater;
using Updater.Protocols;
using Updater.Protocols.ProtoBuf;
using Xunit;

namespace RT3Updater.Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// Add returns null until a frame is complete, so the last non-null result is the message
        /// the bytes end with.
        /// </summary>
        static IMessage FeedAll(IFrameParser<IMessage> parser, IEnumerable<byte> bytes)
        {
            IMessage last = null;
            foreach (var b in bytes)
                last = parser.Add(b) ?? last;
            return last;
        }

        static byte[] Frame(IMessage msg) => CmdHandlerProtoBuf.BuildFrame(msg.Descriptor.Name, msg.ToByteArray());

        [Fact]
        public void EveryMessageOfTheProtocolSurvivesFramingAndParsing()
        {
            var messages = new IMessage[]
            {
                new RPCError { Reqtype = "StartUpdate", Message = "no file" },
                new RPCSuccess { Reqtype = "StartUpdate" },
                new GetInfoHwSw(),
                new RespInfoHwSw { Serialno = 42, Hostname = "rt3", Csd = 7, AppVerMajor = 1, AppVerMinor = 2, AppVerRevision = 3,
                    UpdaterVerMajor = 4, UpdaterVerMinor = 5, UpdaterVerRevision = 6, TuVerMajor = 7, TuVerMinor = 8, TuVerRevision = 9,
                    OsBuildDate = 1700000000, RecoveryOsBuildDate = 1600000000 },
                new SendFile { Filename = "fwsystem", Md5 = "abc", HasMore = true, Offset = 300, Size = 3, Data = ByteString.CopyFrom(1, 2, 3) },
                new StartUpdate(),
                new GetStatus(),
                new RespStatus { MscConnected = true, UpdateReady = true, LowBattery = true },
                new ShutdownReq(),
                new EvtStatusChanged { Status = new RespStatus { UpdateReady = true } },
                new EvtUpdateInProgress { Progress = 300, Type = "copy" },
                new EvtUpdateResult { Result = UpdateResult.UpdresChksum, ErrMsg = "bad", Reboot = true },
                new SetDeviceData { Serialno = 42, Csd = 1 },
            };
            // This check fails when a message type is added to the protocol but not to this list.
            Assert.Equal(UpdaterReflection.Descriptor.MessageTypes.Count, messages.Length);
            // One parser is reused for every message, so each frame must parse cleanly after the
            // one before it.
            var parser = new Updater.Protocols.ProtoBuf.Parser();
            foreach (var msg in messages)
            {
                var parsed = FeedAll(parser, Frame(msg));
                Assert.Equal(msg, parsed);
            }
        }

        [Fact]
        public void FrameWithoutEtxIsDroppedAndTheNextFrameParses()
        {
            var broken = Frame(new RPCSuccess { Reqtype = "x" });
            // The last byte, where the end marker sits, is overwritten, so this frame never
            // closes.
            broken[broken.Length - 1] = 0x00;
            var good = new EvtUpdateInProgress { Progress = 5 };
            var parser = new Updater.Protocols.ProtoBuf.Parser();

            Assert.Null(FeedAll(parser, broken));
            // The parser must drop the broken frame and still read the next frame whole.
            Assert.Equal(good, FeedAll(parser, Frame(good)));
        }

        [Fact]
        public void UnknownMessageTypeYieldsNull()
        {
            // A frame whose type name matches no protocol message yields nothing instead of an
            // error.
            var frame = CmdHandlerProtoBuf.BuildFrame("NoSuchMessage", new byte[] { 8, 1 });
            Assert.Null(FeedAll(new Updater.Protocols.ProtoBuf.Parser(), frame));
        }

        class RecordingTransport : ITransport
        {
            public List<byte> Written = new List<byte>();
            public bool IsOpen { get; private set; }
            /// <summary>
            /// Subscriptions are ignored, so the handler never gets a reply; only what it writes is
            /// checked.
            /// </summary>
            public event EventHandler<TransportDataReceivedEventArgs> DataReceived { add { } remove { } }
            public void Open() => IsOpen = true;
            public void Close() => IsOpen = false;
            public void Flush() { }
            public void Dispose() => Close();
            public uint Write(byte[] data) { Written.AddRange(data); return (uint)data.Length; }
        }

        [Fact]
        public void BootToRecoveryModeFrameParsesBackToItsJson()
        {
            var transport = new RecordingTransport();
            using (var handler = new CmdHandlerJson(transport, true))
                handler.BootToRecoveryMode();

            var parser = new Updater.Protocols.Parser();
            // The JSON parser also yields null until a frame ends, so the last non-null string is
            // the whole command.
            var json = transport.Written.Select(parser.Add).Last(s => s != null);
            Assert.Equal("{\"Data\":[{}],\"Header\":{\"ID\":\"0\",\"Section\":\"BootToRecoveryMode\",\"Type\":\"System\"}}", json);
            // Disposing the handler is expected to leave the transport closed.
            Assert.False(transport.IsOpen);
        }
    }
}
