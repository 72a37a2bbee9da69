/*
 * Converts between integers and byte arrays with the most significant byte first.
 */
namespace SwfDotNet.IO.Utils
{
    internal sealed class BigEndianBitConverter : EndianBitConverter
    {
        public sealed override Endianness Endianness
        {
            get
            {
                return Endianness.BigEndian;
            }

        }

        public sealed override bool IsLittleEndian()
        {
            return false;
        }

        /// <summary>
        /// Fills from the last slot backwards, one low byte per step, so 0x0102 over two bytes
        /// gives 0x01 then 0x02.
        /// </summary>
        protected override void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
        {
            int last = index + bytes - 1;
            for (int i = 0; i < bytes; i++)
            {
                buffer[last - i] = (byte)(value & 0xffL);
                value = value >> 8;
            }
        }

        /// <summary>
        /// Shifts each byte in after the earlier ones, so bytes 0x01, 0x02 give 258.
        /// </summary>
        protected override long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
        {
            long num = 0;
            for (int i = 0; i < bytesToConvert; i++)
            {
                num = num << 8 | buffer[startIndex + i];
            }
            return num;
        }
    }
}
