/*
 * Builds a byte packet by appending values to a growing list in the order they are added. It uses
 * BitConverter's machine byte order, one byte per bool, Guid.ToByteArray for guids, and a 32-bit
 * length prefix before UTF-8 strings. Data returns a fresh array on each call.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace com.minera.Mvvm.Utilities.ByteData
{
    public class ByteDataWriter
    {
        private List<byte> PacketData = new List<byte>();

        public ByteDataWriter()
        {

        }

        public void RestartBuilding()
        {
            PacketData.Clear();
        }

        public void Add(byte[] data)
        {
            PacketData.AddRange(data);
        }

        public void Add(System.Enum value)
        {
            // Enums are always written as 4 bytes; Convert.ToInt32 throws OverflowException for a
            // member value outside the int range.
            int intVal = Convert.ToInt32(value);

            Add(intVal);
        }

        public void Add(int value)
        {
            PacketData.AddRange(BitConverter.GetBytes(value));
        }

        public void Add(uint value)
        {
            PacketData.AddRange(BitConverter.GetBytes(value));
        }

        public void Add(Int16 value)
        {
            PacketData.AddRange(BitConverter.GetBytes(value));
        }

        public void Add(UInt16 value)
        {
            PacketData.AddRange(BitConverter.GetBytes(value));
        }

        public void Add(Int64 value)
        {
            PacketData.AddRange(BitConverter.GetBytes(value));
        }

        public void Add(UInt64 value)
        {
            PacketData.AddRange(BitConverter.GetBytes(value));
        }

        public void Add(byte value)
        {
            PacketData.Add(value);
        }

        public void Add(bool value)
        {
            byte byteValue = (byte)(value ? 1 : 0);

            PacketData.Add(byteValue);
        }

        public void Add(Guid value)
        {
            PacketData.AddRange(value.ToByteArray());
        }

        public static byte[] GetStringBytes(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        public void Add(string value)
        {
            byte[] textBytes = Encoding.UTF8.GetBytes(value);

            // The prefix counts bytes, not characters, so "é" is written as length 2 followed by
            // two bytes; a null string throws in GetBytes.
            Add(textBytes.Length);

            PacketData.AddRange(textBytes);
        }

        public byte[] Data
        {
            get { return PacketData.ToArray(); }
        }
    }
}
