using System;

namespace velmedor_tdr
{
    /// <summary>
    /// Writes values in network byte order (big-endian) into a caller's buffer. A write that does
    /// not fit returns TDR_ERR_SHORT_BUF_FOR_WRITE and leaves the position where it was.
    /// </summary>
    class TdrWriteBuf
    {
        private byte[] beginPtr;
        private int position;
        private int length;

        public TdrWriteBuf(ref byte[] buf, int size)
        {
            beginPtr = buf;
            position = 0;
            length = size;
        }

        public int getUsedSize()
        {
            return position;
        }

        /// <summary>
        /// Skips n bytes, to be patched later with writeUInt32(v, pos).
        /// </summary>
        public TdrError.ErrorType reserve(uint n)
        {
            if (n > (uint)(length - position))
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            }
            position += (int)n;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType writeUInt8(byte src)
        {
            return writeBigEndian(src, 1, position, true);
        }

        public TdrError.ErrorType writeUInt16(ushort src)
        {
            return writeBigEndian(src, 2, position, true);
        }

        public TdrError.ErrorType writeUInt32(uint src)
        {
            return writeBigEndian(src, 4, position, true);
        }

        /// <summary>
        /// Writes at pos without moving the position.
        /// </summary>
        public TdrError.ErrorType writeUInt32(uint src, int pos)
        {
            return writeBigEndian(src, 4, pos, false);
        }

        public TdrError.ErrorType writeInt32(int src)
        {
            return writeBigEndian((uint)src, 4, position, true);
        }

        public TdrError.ErrorType writeFloat(float src)
        {
            byte[] bytes = BitConverter.GetBytes(src);
            return writeBigEndian(BitConverter.ToUInt32(bytes, 0), 4, position, true);
        }

        /// <summary>
        /// Writes the first count bytes of src, with no terminator.
        /// </summary>
        public TdrError.ErrorType writeCString(byte[] src, int count)
        {
            if (count > length - position)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            }
            Array.Copy(src, 0, beginPtr, position, count);
            position += count;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        private TdrError.ErrorType writeBigEndian(uint src, int size, int pos, bool advance)
        {
            if (pos < 0 || size > length - pos)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            }
            for (int i = size - 1; i >= 0; i--)
            {
                beginPtr[pos + i] = (byte)(src & 0xFF);
                src >>= 8;
            }
            if (advance)
            {
                position += size;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }
}
