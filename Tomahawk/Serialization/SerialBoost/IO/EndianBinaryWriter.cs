using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Tomahawk.Serialization.SerialBoost.IO
{
    /// <summary>
    /// Writes package data in big-endian byte order, so the same bytes are read back on any
    /// machine. EndianBinaryReader reads what this class writes.
    /// </summary>
    public class EndianBinaryWriter
    {
        private readonly Stream stream;
        private readonly byte[] buffer = new byte[4];

        public EndianBinaryWriter(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// One byte: 1 for true, 0 for false.
        /// </summary>
        public void Write(bool value)
        {
            this.stream.WriteByte(value ? (byte)1 : (byte)0);
        }

        public void Write(byte value)
        {
            this.stream.WriteByte(value);
        }

        public void Write(int value)
        {
            BinaryPrimitives.WriteInt32BigEndian(this.buffer, value);
            this.stream.Write(this.buffer, 0, 4);
        }

        /// <summary>
        /// The four bytes of the IEEE single, in the same order as an Int32.
        /// </summary>
        public void Write(float value)
        {
            this.Write(BitConverter.SingleToInt32Bits(value));
        }

        /// <summary>
        /// The UTF-8 byte count as an Int32, then the bytes. A null string is not accepted; the
        /// serializers write "" in its place.
        /// </summary>
        public void Write(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            this.Write(bytes.Length);
            this.stream.Write(bytes, 0, bytes.Length);
        }
    }
}
