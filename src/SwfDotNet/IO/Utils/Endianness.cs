namespace SwfDotNet.IO.Utils
{
    /// <summary>
    /// The order of the bytes of a number.
    /// </summary>
    internal enum Endianness
    {
        LittleEndian,
        BigEndian
    }
}
