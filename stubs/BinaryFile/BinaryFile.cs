// Stand-in for the BinaryFile library that the program calls: written from its callers, on
// System.IO's BinaryReader and BinaryWriter.
using System;
using System.IO;
using System.Text;

namespace BinaryFile
{
    public class BinaryFile
    {
        private BinaryReader reader;
        private BinaryWriter writer;

        /// <summary>
        /// Reads and writes the stream; strings, which the program doesn't use, would be UTF-8
        /// when unicode is true and ASCII otherwise.
        /// </summary>
        public BinaryFile(Stream stream, bool unicode)
        {
            Encoding encoding = unicode ? Encoding.UTF8 : Encoding.ASCII;
            reader = new BinaryReader(stream, encoding);
            writer = new BinaryWriter(stream, encoding);
        }

        public short ReadInt16()
        {
            return reader.ReadInt16();
        }

        /// <summary>
        /// Reads up to count bytes into buffer and returns how many were read.
        /// </summary>
        public int ReadBytes(byte[] buffer, int count)
        {
            return reader.Read(buffer, 0, count);
        }

        public void WriteInt16(short value)
        {
            writer.Write(value);
        }

        public void WriteBytes(byte[] data)
        {
            writer.Write(data);
        }
    }
}
