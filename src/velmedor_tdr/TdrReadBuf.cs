/*
 * Reads big-endian numbers and raw byte runs from a caller's array, tracking a read position.
 * Every integer and float read goes through readBigEndian. readBigEndian checks the bounds before
 * it reads anything, so a failed read changes neither the position nor the destination. The
 * overload of readUInt32 that takes pos reads at any offset without moving the position.
 */
using System;

namespace velmedor_tdr
{
    /// <summary>
    /// Reads network byte order (big-endian) values from the first length bytes of a buffer. A
    /// read past length returns TDR_ERR_SHORT_BUF_FOR_READ and leaves the position and the
    /// destination as they were.
    /// </summary>
    class TdrReadBuf
    {
        /// <summary>
        /// The caller's array itself, not a copy, so later changes to it show in later reads.
        /// </summary>
        private byte[] beginPtr;
        private int position;
        private int length;

        public TdrReadBuf(ref byte[] buf, int len)
        {
            beginPtr = buf;
            position = 0;
            // Reads stop at len, which may be shorter than the array.
            length = len;
        }

        public int getUsedSize()
        {
            return position;
        }

        public int getLeftSize()
        {
            return length - position;
        }

        public TdrError.ErrorType readUInt8(ref byte dest)
        {
            // dest is widened first so that, on failure, readBigEndian leaves value untouched and
            // the narrowing below writes the old dest back.
            uint value = (uint)dest;
            TdrError.ErrorType ret = readBigEndian(ref value, 1, position, true);
            dest = (byte)value;
            return ret;
        }

        public TdrError.ErrorType readUInt16(ref ushort dest)
        {
            uint value = (uint)dest;
            TdrError.ErrorType ret = readBigEndian(ref value, 2, position, true);
            dest = (ushort)value;
            return ret;
        }

        public TdrError.ErrorType readUInt32(ref uint dest)
        {
            return readBigEndian(ref dest, 4, position, true);
        }

        /// <summary>
        /// Reads at pos without moving the position.
        /// </summary>
        public TdrError.ErrorType readUInt32(ref uint dest, int pos)
        {
            return readBigEndian(ref dest, 4, pos, false);
        }

        public TdrError.ErrorType readInt32(ref int dest)
        {
            uint value = (uint)dest;
            TdrError.ErrorType ret = readBigEndian(ref value, 4, position, true);
            dest = (int)value;
            return ret;
        }

        public TdrError.ErrorType readFloat(ref float dest)
        {
            // The float's bits travel as a uint through the integer byte-order path. Both
            // conversions use the machine's byte order, so the bytes 3F 80 00 00 give 0x3F800000,
            // which is 1.0f.
            uint value = BitConverter.ToUInt32(BitConverter.GetBytes(dest), 0);
            TdrError.ErrorType ret = readBigEndian(ref value, 4, position, true);
            dest = BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
            return ret;
        }

        /// <summary>
        /// Copies the next count bytes into the start of dest.
        /// </summary>
        public TdrError.ErrorType readCString(ref byte[] dest, int count)
        {
            // A count larger than what remains fails before the copy, leaving dest and position as
            // they were.
            if (count > length - position)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            Array.Copy(beginPtr, position, dest, 0, count);
            position += count;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        private TdrError.ErrorType readBigEndian(ref uint dest, int size, int pos, bool advance)
        {
            // Compares size with the bytes left after pos. With length 6 and pos 4, a 4-byte read
            // fails because 4 > 2.
            if (pos < 0 || size > length - pos)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            uint value = 0;
            for (int i = 0; i < size; i++)
            {
                // Shifts in one byte at a time, most significant first: 0x12, 0x34 gives 0x12 and
                // then 0x1234.
                value = (value << 8) | beginPtr[pos + i];
            }
            dest = value;
            // Only the positional readUInt32 passes false.
            if (advance)
            {
                position += size;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }
}
