/*
 * Reads one tag record from a stream: a 16-bit header packing code and length, an optional 32-bit
 * length, then the body copied into a memory stream that can be read back as text.
 */
namespace SWFObfuscate
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using SwfDotNet.IO.Utils;

    public class SwfTag
    {
        public ushort TagCode;
        public Stream Data;
        public uint TagLength;
        public bool LongTag;

        private long _start;

        public TagType type
        {
            get
            {
                return (TagType)this.TagCode;
            }
        }

        /// <summary>
        /// Rewinds Data and maps each byte to the char with the same numeric value, so 0x41 becomes
        /// 'A'.
        /// </summary>
        public string GetData()
        {
            this.Data.Position = 0;
            byte[] buffer = new byte[this.Data.Length];
            this.Data.Read(buffer, 0, buffer.Length);

            string text = "";
            foreach (byte value in buffer)
            {
                text += (char)value;
            }

            return text;
        }

        public void Read(Stream stream)
        {
            this._start = stream.Position;

            BufferedBinaryReader reader = new BufferedBinaryReader(stream);

            ushort code = reader.ReadUInt16();
            // The upper ten bits give the code and the lower six the short length, so 0x0305 gives
            // code 12 and length 5.
            this.TagCode = Convert.ToUInt16(code >> 6);
            this.TagLength = Convert.ToUInt32(code - (this.TagCode << 6));

            // A short length of 63 means the real length follows as a 32-bit value.
            if (this.TagLength == 63)
            {
                this.TagLength = reader.ReadUInt32();
                this.LongTag = true;
            }
            else
            {
                this.LongTag = false;
            }

            if (this.TagCode > 91) MessageBox.Show(this.TagCode + ":" + this.TagLength + ":" + this.LongTag);

            this.Data = new MemoryStream();

            uint remaining = this.TagLength;
            // Copies in chunks of at most 1,000,000 bytes, and if the stream ends early Data holds
            // fewer than TagLength bytes.
            byte[] buffer = new byte[Math.Min(remaining, 1000000u)];
            while (remaining != 0)
            {
                int count = stream.Read(buffer, 0, (int)Math.Min(remaining, (uint)buffer.Length));
                if (count <= 0) break;

                remaining -= (uint)count;

                this.Data.Write(buffer, 0, count);
            }
        }

        public override string ToString()
        {
            // The start offset appears as hyphenated hex bytes in machine byte order.
            return ((TagType)this.TagCode) + "s:" + BitConverter.ToString(BitConverter.GetBytes(this._start)) + " l:" + this.TagLength;
        }
    }
}
