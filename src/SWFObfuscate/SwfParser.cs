/*
 * Parses a whole stream by reading the header, then tags one after another in file order until the
 * position reaches the stream length, so the stream must report its Length.
 */
namespace SWFObfuscate
{
    using System.Collections.Generic;
    using System.IO;

    public class SwfParser
    {
        public List<SwfTag> Tags = new List<SwfTag>();
        public SwfHeader Header = new SwfHeader();

        public void Read(Stream stream)
        {
            this.Header.Read(stream);

            while (stream.Position < stream.Length)
            {
                SwfTag tag = new SwfTag();
                tag.Read(stream);
                this.Tags.Add(tag);
            }
        }
    }
}
