/*
 * Builds SWF files as byte arrays in memory, runs SwfParser over them and checks the parsed header
 * fields and tag list. Parse joins the byte parts in order into one stream, and AssertTag compares
 * a tag's type, declared length and body bytes. The cases cover short tags, a long tag, a final
 * tag whose body runs past the end of the data, and the text from GetData and ToString.
 */
namespace SWFObfuscate.Tests
{
    using System.IO;
    using System.Linq;
    using Xunit;

    public class SwfParserTests
    {
        /// <summary>
        /// "FWS", version 10, length 0, a rectangle with no fields, frame rate 0 and 1 frame.
        /// </summary>
        private static readonly byte[] PlainHeader = { 0x46, 0x57, 0x53, 10, 0, 0, 0, 0, 0, 0, 0, 1, 0 };

        private static SwfParser Parse(params byte[][] parts)
        {
            SwfParser parser = new SwfParser();
            parser.Read(new MemoryStream(parts.SelectMany(part => part).ToArray()));
            return parser;
        }

        /// <summary>
        /// The cast assumes the parser keeps each tag body in a MemoryStream.
        /// </summary>
        private static void AssertTag(SwfTag tag, TagType type, uint length, params byte[] data)
        {
            Assert.Equal(type, tag.type);
            Assert.Equal(length, tag.TagLength);
            Assert.Equal(data, ((MemoryStream)tag.Data).ToArray());
        }

        [Fact]
        public void ReadsHeaderAndShortTags()
        {
            // Each tag header is a little-endian 16-bit word: the top ten bits are the type and
            // the low six bits are the length. For example, 0x43 0x02 gives 0x0243, which is type
            // 9 with length 3. The first five bits of 0x57 give 10 bits per rectangle field.
            SwfParser parser = Parse(new byte[]
            {
                0x46, 0x57, 0x53, 8, 0x78, 0x56, 0x34, 0x12,
                // 10-bit fields: -20, 300, 10, 200.
                0x57, 0xD8, 0x96, 0x01, 0x46, 0x40,
                0x00, 0x0C, 0x02, 0x01,
                0x43, 0x02, 0x11, 0x22, 0x33,
                0x40, 0x00,
                0x00, 0x00,
            });

            SwfHeader header = parser.Header;
            Assert.Equal("FWS", new string(header.Sig.Select(b => (char)b).ToArray()));
            Assert.Equal(8, header.Version);
            Assert.Equal(0x12345678u, header.Length);
            Assert.Equal(new[] { -20, 300, 10, 200 }, header.Size.Size);
            Assert.Equal(0x0C00, header.FrameRate);
            Assert.Equal(0x0102, header.FrameCount);
            Assert.Equal(3, parser.Tags.Count);
            AssertTag(parser.Tags[0], TagType.SetBackgroundColor, 3, 0x11, 0x22, 0x33);
            AssertTag(parser.Tags[1], TagType.ShowFrame, 0);
            AssertTag(parser.Tags[2], TagType.End, 0);
            Assert.False(parser.Tags[0].LongTag);
        }

        [Fact]
        public void ReadsLongTagAndStopsAtEndOfStream()
        {
            byte[] payload = Enumerable.Range(0, 200).Select(i => (byte)i).ToArray();
            // 0x3F 0x05 gives type 20 with length 63, which marks a long tag whose real length of
            // 200 follows in four bytes. The last tag claims 10 bytes, but only 4 remain.
            SwfParser parser = Parse(
                PlainHeader,
                new byte[] { 0x3F, 0x05, 200, 0, 0, 0 },
                payload,
                new byte[] { 0x4A, 0x02, 1, 2, 3, 4 });

            Assert.Equal(2, parser.Tags.Count);
            AssertTag(parser.Tags[0], TagType.DefineBitsLossless, 200, payload);
            Assert.True(parser.Tags[0].LongTag);
            AssertTag(parser.Tags[1], TagType.SetBackgroundColor, 10, 1, 2, 3, 4);
        }

        [Fact]
        public void GetDataAndToStringDescribeTag()
        {
            // 0x02 0x09 gives type 36 with length 2. GetData turns each body byte into one char.
            SwfTag tag = Parse(PlainHeader, new byte[] { 0x02, 0x09, 0xFF, 0x41 }).Tags[0];

            Assert.Equal("\u00FFA", tag.GetData());
            Assert.Equal("DefineBitsLossless2s:0D-00-00-00-00-00-00-00 l:2", tag.ToString());
        }
    }
}
