/*
 * Extracts text frames from a byte stream: 0x09 empties the buffer and starts collecting, 0x02
 * stops collecting and returns the buffer as text, and any other byte is kept only while
 * collecting.
 */
using System.Text;


namespace Updater.Protocols
{
    public class Parser : IFrameParser<string>
    {
        private StringBuilder jsonBuffer = new StringBuilder();
        private bool readingJson = false;

        public string Add(byte b)
        {
            if (b == 0x09)
            {
                jsonBuffer = new StringBuilder();
                readingJson = true;
                return null;

            }
            if (b == 0x02)
            {
                readingJson = false;
                return jsonBuffer.ToString();
            }
            if (readingJson)
            {
                jsonBuffer.Append((char)b);
            }
            return null;
        }
    }
}
