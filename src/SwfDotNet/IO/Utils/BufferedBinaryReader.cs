namespace SwfDotNet.IO.Utils
{
    using System.IO;

    /// <summary>
    /// A little-endian BinaryReader with bit reads on top. It reads no byte ahead of the ones it
    /// uses, so several readers can take turns on one stream.
    /// </summary>
    internal class BufferedBinaryReader : BinaryReader
    {
        private byte currentByte;
        private int bitsLeft;

        public BufferedBinaryReader(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// Reads the next bits, most significant first, going on inside the current byte. For
        /// example, 3 bits of 0xA0 give 5.
        /// </summary>
        public uint ReadUBits(uint bits)
        {
            uint value = 0;
            for (uint i = 0; i < bits; i++)
            {
                if (this.bitsLeft == 0)
                {
                    this.currentByte = this.ReadByte();
                    this.bitsLeft = 8;
                }

                this.bitsLeft--;
                value = (value << 1) | (uint)((this.currentByte >> this.bitsLeft) & 1);
            }

            return value;
        }

        /// <summary>
        /// As ReadUBits, sign-extended from the top bit read. For example, 3 bits of 0xE0 give -1.
        /// </summary>
        public int ReadSBits(uint bits)
        {
            int shift = 32 - (int)bits;
            return (int)(this.ReadUBits(bits) << shift) >> shift;
        }

        /// <summary>
        /// Drops the bits left in the current byte, so the next read starts at a byte boundary.
        /// </summary>
        public void SynchBits()
        {
            this.bitsLeft = 0;
        }
    }
}
