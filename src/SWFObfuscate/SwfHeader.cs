/*
 * Reads the fixed opening fields of a SWF stream in order: three signature bytes, version, length,
 * frame rectangle, frame rate and frame count, leaving the stream positioned at the first tag.
 */
namespace SWFObfuscate
{
    using System;
    using System.IO;
    using SwfDotNet.IO.Utils;

    public class SwfHeader
    {
        public byte[] Data;
        public byte[] Sig;
        public byte Version;
        public uint Length;
        public SwfRect Size = new SwfRect();
        public ushort FrameRate;
        public ushort FrameCount;

        public void Read(Stream stream)
        {
            BufferedBinaryReader reader = new BufferedBinaryReader(stream);
            this.Sig = reader.ReadBytes(3);
            this.Version = reader.ReadByte();
            this.Length = reader.ReadUInt32();
            // The rectangle sits between the length and the frame rate and is read through its own
            // reader on the same stream.
            this.Size.Read(stream);
            this.FrameRate = reader.ReadUInt16();
            this.FrameCount = reader.ReadUInt16();
        }
    }
}
