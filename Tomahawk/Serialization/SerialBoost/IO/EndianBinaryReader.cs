using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Tomahawk.Serialization.SerialBoost.IO
{
    /// <summary>
    /// Reads the big-endian data that EndianBinaryWriter writes. Reading past the end of the
    /// stream throws EndOfStreamException.
    /// </summary>
    public class EndianBinaryReader
    {
        private readonly Stream stream;
        private readonly byte[] buffer = new byte[4];

        public EndianBinaryReader(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Any byte other than 0 reads as true.
        /// </summary>
        public bool ReadBoolean()
        {
            return this.ReadByte() != 0;
        }

        public byte ReadByte()
        {
            int value = this.stream.ReadByte();
            if (value < 0)
                throw new EndOfStreamException();
            return (byte)value;
        }

        public int ReadInt32()
        {
            this.stream.ReadExactly(this.buffer, 0, 4);
            return BinaryPrimitives.ReadInt32BigEndian(this.buffer);
        }

        public float ReadSingle()
        {
            return BitConverter.Int32BitsToSingle(this.ReadInt32());
        }

        public string ReadString()
        {
            byte[] bytes = new byte[this.ReadInt32()];
            this.stream.ReadExactly(bytes, 0, bytes.Length);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
