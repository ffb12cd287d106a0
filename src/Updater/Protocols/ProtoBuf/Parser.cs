/*
 * Rebuilds protobuf messages from a byte stream, one byte per Add call: wait for 0x02, read a
 * 4-byte little-endian total length, collect the type name up to '\n', collect the body, then
 * require 0x03. This is the layout CmdHandlerProtoBuf.BuildFrame writes, where total length = name
 * bytes + body bytes + 7. A finished body is decoded by the class Updater.<name>; a malformed
 * frame drops back to waiting for 0x02.
 */
using Google.Protobuf;
using System;
using System.IO;


namespace Updater.Protocols.ProtoBuf
{
    public class Parser : IFrameParser<IMessage>
    {
        class Frame
        {
            public uint Length;
            public string MsgType;
            public int MsgLength;
            public MemoryStream Content;
            public byte[] Msg;
        }

        /// <summary>
        /// 0 waits for the start byte, 1 reads the length, 2 the name, 3 the body and end byte; the
        /// state carries over between calls, so one instance must see a stream's bytes in order.
        /// </summary>
        private int parseState;
        private Frame parseFrame;
        private int parseIdx;

        /// <summary>
        /// For complete "frame" parsing
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public IMessage Add(byte b)
        {
            bool parsed = false;

            switch (parseState)
            {
                case 0: // wait for STX
                    if (b == 2)
                    {
                        parseFrame = new Frame();
                        parseIdx = 0;
                        parseState++;
                    }
                    break;
                case 1: // parse length
                    // Bytes 0x27, 0, 0, 0 give 39: a 12-character name, a 20-byte body and 7.
                    parseFrame.Length += (uint)b << (parseIdx * 8);
                    if (++parseIdx == 4)
                    {
                        parseState = (parseFrame.Length <= 7) ? 0 : 2;
                    }
                    break;
                case 2: // parse Message type
                    if (b == '\n')
                    {
                        // The 7 are the start byte, four length bytes, '\n' and the end byte;
                        // Length 39 with a 12-character name leaves 39 - 7 - 12 = 20.
                        uint msgLen = parseFrame.Length - 7 - (uint)parseFrame.MsgType.Length;
                        if (msgLen > int.MaxValue)
                        {
                            parseState = 0;
                        }
                        else
                        {
                            parseFrame.MsgLength = (int)msgLen;
                            parseFrame.Content = new MemoryStream();
                            parseIdx = 0;
                            parseState++;
                        }
                    }
                    else
                    {
                        parseFrame.MsgType += ((char)b).ToString();
                        if (parseFrame.MsgType.Length > (parseFrame.Length - 7))
                            parseState = 0;
                    }
                    break;
                case 3: // parse content
                    if (parseIdx < parseFrame.MsgLength)
                    {
                        parseFrame.Content.WriteByte(b);
                        parseIdx++;
                    }
                    else
                    {
                        // This byte is consumed whether or not it is 0x03, so it cannot also start
                        // the next frame.
                        parsed = (b == 0x03); // ETX
                        if (parsed)
                            parseFrame.Msg = parseFrame.Content.ToArray();
                        parseState = 0; // expect another header
                    }
                    break;
            }

            if (parsed)
            {
                return ParseMessageFromFrame(parseFrame);
            }
            return null;
        }

        /// <summary>
        /// Unknown names, a missing Parser property and undecodable bytes all throw inside the try,
        /// are printed to debug output and give null, the same result as an incomplete frame.
        /// </summary>
        private IMessage ParseMessageFromFrame(Frame frame)
        {
            IMessage msg = null;
            try
            {
                Type protoClazz = Type.GetType(string.Format("Updater.{0}", frame.MsgType));
                // Sanity check
                if (protoClazz == null)
                    throw new Exception("Unknown message type received, " + frame.MsgType);


                var prop = protoClazz.GetProperty("Parser", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
                var pbParser = prop.GetValue(null) as MessageParser;
                msg = pbParser.ParseFrom(frame.Msg);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.ToString());
                // ignore inconsistent messages
            }
            return msg;
        }
    }
}
