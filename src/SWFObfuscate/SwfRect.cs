/*
 * Reads a bit-packed rectangle: a 5-bit width, then four signed values of that width, then skips
 * to the next byte boundary.
 */
namespace SWFObfuscate
{
    using System.IO;
    using SwfDotNet.IO.Utils;

    public class SwfRect
    {
        public int[] Size;
        public byte[] Data;

        public void Read(Stream stream)
        {
            BufferedBinaryReader reader = new BufferedBinaryReader(stream);

            uint bits = reader.ReadUBits(5);
            this.Size = new int[4];
            this.Size[0] = reader.ReadSBits(bits);
            this.Size[1] = reader.ReadSBits(bits);
            this.Size[2] = reader.ReadSBits(bits);
            this.Size[3] = reader.ReadSBits(bits);
            // With a width of 15, 5 + 60 bits are consumed and aligned up to 9 bytes.
            reader.SynchBits();
        }
    }
}
