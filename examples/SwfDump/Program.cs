namespace SwfDump
{
    using System;
    using System.IO;
    using System.Text;
    using SWFObfuscate;

    /// <summary>
    /// Prints the header fields of the uncompressed SWF file named on the command line, then one
    /// line per tag.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            SwfParser parser = new SwfParser();
            using (FileStream stream = File.OpenRead(args[0]))
            {
                parser.Read(stream);
            }

            SwfHeader header = parser.Header;
            Console.WriteLine("Signature: " + Encoding.ASCII.GetString(header.Sig));
            Console.WriteLine("Version: " + header.Version);
            Console.WriteLine("Length: " + header.Length);
            Console.WriteLine("Frame (twips): " + string.Join(" ", header.Size.Size));
            Console.WriteLine("Frame rate: " + (header.FrameRate / 256.0));
            Console.WriteLine("Frame count: " + header.FrameCount);
            foreach (SwfTag tag in parser.Tags)
            {
                Console.WriteLine(tag);
            }
        }
    }
}
