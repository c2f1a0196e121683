/*
 * Reads values in sequence from a window of a byte array and advances a cursor after each read. It
 * matches ByteDataWriter's layout: integers in BitConverter's machine byte order, and strings as a
 * 32-bit length followed by UTF-8 bytes. RestartReading sets the window and must run before any
 * read; the parameterless constructor leaves the buffer null.
 */
using System;
using System.Text;

namespace com.minera.Mvvm.Utilities.ByteData
{
    public class ByteDataReader
    {
        private byte[] ReadData;

        private int ReadPosition;

        /// <summary>
        /// This is the index of the last readable byte, inclusive. A window with offset 4 and size
        /// 10 ends at 13, so BytesLeftToRead starts at 13 - 4 + 1 = 10.
        /// </summary>
        private int EndPosition;

        public int BytesLeftToRead
        {
            get { return EndPosition - ReadPosition + 1; }
        }

        public ByteDataReader()
        {
        }

        public ByteDataReader(byte[] packetData)
        {
            RestartReading(packetData, 0, packetData.Length);
        }

        public ByteDataReader(byte[] packetData, int offset, int packetSize)
        {
            RestartReading(packetData, offset, packetSize);
        }

        public void RestartReading(byte[] packetData, int offset, int packetSize)
        {
            ReadData = packetData;
            ReadPosition = offset;

            EndPosition = offset + packetSize - 1;
        }

        public short ReadInt16()
        {
            short data;
            data = BitConverter.ToInt16(ReadData, ReadPosition);
            Step(2);
            return data;
        }

        public ushort ReadUInt16()
        {
            ushort data;
            data = BitConverter.ToUInt16(ReadData, ReadPosition);
            Step(2);
            return data;
        }

        public int ReadInt32()
        {
            int data;
            data = BitConverter.ToInt32(ReadData, ReadPosition);
            Step(4);
            return data;
        }

        public uint ReadUint32()
        {
            uint data;
            data = BitConverter.ToUInt32(ReadData, ReadPosition);
            Step(4);
            return data;
        }

        public long ReadInt64()
        {
            long data;
            data = BitConverter.ToInt64(ReadData, ReadPosition);
            Step(8);
            return data;
        }

        public ulong ReadUInt64()
        {
            ulong data;
            data = BitConverter.ToUInt64(ReadData, ReadPosition);
            Step(8);
            return data;
        }

        public byte ReadByte()
        {
            byte data;
            data = ReadData[ReadPosition];
            Step(1);
            return data;
        }

        public bool ReadBool()
        {
            byte data = ReadByte();
            return data != 0 ? true : false;
        }

        public ushort ReadUshort()
        {
            ushort data;
            data = BitConverter.ToUInt16(ReadData, ReadPosition);
            Step(2);
            return data;
        }

        public int ReadUshortAsDeciSeconds()
        {
            ushort val = ReadUshort();

            // Scales the stored count by 100, so a stored 25 returns 2500; the ushort maximum of
            // 65535 gives 6553500, which fits in an int.
            return val * 100;
        }

        /// <summary>
        /// Uses the Guid byte-array constructor, which matches Guid.ToByteArray on the writer side;
        /// Array.Copy throws when fewer than 16 bytes remain in the array.
        /// </summary>
        public Guid ReadGuid()
        {
            byte[] guidBytes = new byte[16];
            Array.Copy(ReadData, ReadPosition, guidBytes, 0, guidBytes.Length);
            Guid data = new Guid(guidBytes);
            Step(16);
            return data;
        }

        public string ReadString()
        {
            // The length prefix is read first, and Step then skips the text; a negative length
            // makes GetString throw.
            int length = ReadInt32();

            string text = Encoding.UTF8.GetString(ReadData, ReadPosition, length);

            Step(length);

            return text;
        }

        public byte[] ReadByteArray(int arraySize)
        {
            byte[] data = new byte[arraySize];
            Array.Copy(ReadData, ReadPosition, data, 0, arraySize);
            Step(arraySize);

            return data;
        }

        public byte[] ReadByteArrayToEnd()
        {
            // Copies from the cursor through EndPosition and leaves the cursor one past it; when
            // nothing is left, it returns an empty array.
            return ReadByteArray(BytesLeftToRead);
        }

        /// <summary>
        /// The cursor may land exactly one past EndPosition, which marks the window as fully
        /// consumed. Going any further throws, and the cursor keeps the advanced value.
        /// </summary>
        public void Step(int steps)
        {
            ReadPosition += steps;

            if (ReadPosition > EndPosition + 1)
            {
                throw new Exception("Reading out of packet data");
            }
        }
    }
}
