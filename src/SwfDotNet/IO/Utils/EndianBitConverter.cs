namespace SwfDotNet.IO.Utils
{
    /// <summary>
    /// The base of the byte order converters: each names its byte order and converts between
    /// numbers and bytes in it.
    /// </summary>
    internal abstract class EndianBitConverter
    {
        public abstract Endianness Endianness { get; }

        public abstract bool IsLittleEndian();

        protected abstract void CopyBytesImpl(long value, int bytes, byte[] buffer, int index);

        protected abstract long FromBytes(byte[] buffer, int startIndex, int bytesToConvert);
    }
}
