/*
 * Serializes one record made of a one-byte bTid followed by a length-prefixed, zero-terminated
 * string kept in a fixed 128-byte buffer. pack writes bTid, reserves a four-byte slot, writes the
 * characters and a terminator, then goes back and fills the slot with the byte count. unpack reads
 * the same layout and checks the declared length against the unread input, the buffer size and
 * where the string's terminator actually falls. TlvList packs and unpacks arrays of these records
 * in order.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：TlvItem
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class TlvItem : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_uint8_t id)
        /// 
        /// </summary>
        public byte bTid;

        /// <summary>
        /// (tdr_string sz_value)
        /// 
        /// Define String Length!
        /// </summary>
        public byte[] szValue;
        #endregion

        #region construct, pack, unpack, cut, restore函数声明
        /// <summary>
        /// 基础版本(无修改)
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;

        /// <summary>
        /// 当前版本(无修改)
        /// </summary>
        public static readonly UInt32 CURRVERSION = 1;

        /// 构造函数
        public TlvItem()
        {
            // The 128-byte buffer sets the string limits: pack accepts at most 127 characters so
            // the terminator still fits, and unpack accepts a declared length of at most 128
            // bytes, terminator included.
            this.szValue = new byte[128];
        }

        #region 普通数据结构函数定义
        /// <summary>
        /// Does no initialization and always returns TDR_NO_ERROR; field defaults come from the
        /// constructor.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // With BASEVERSION and CURRVERSION both 1, every cutVer ends up as 1: 0 and 7 are both
            // clamped to 1 here, and no positive value is below 1.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt8(this.bTid);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // usedSize marks where the four-byte length slot starts, so the length can be written
            // there once the string has been written.
            int usedSize = destBuf.getUsedSize();

            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // prepackSize is the offset just past the slot, and the byte count is measured from
            // here, so the slot itself is not counted.
            int prepackSize = destBuf.getUsedSize();

            int cstrlenRet = TdrTypeUtil.cstrlen(this.szValue);

            if (cstrlenRet >= 128)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(this.szValue, cstrlenRet);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The terminating zero is written explicitly and counted in the length, so "abc" goes
            // out as 3 then 4 bytes, the length big-endian: 00 00 00 04 'a' 'b' 'c' 00.
            iRet = destBuf.writeUInt8(0x0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            int packSize = (int) (destBuf.getUsedSize() - prepackSize);

            // The two-argument writeUInt32 writes at the saved offset usedSize, filling the
            // reserved slot rather than appending.
            iRet = destBuf.writeUInt32((UInt32) (packSize), usedSize);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref this.bTid);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            UInt32 szValueLen = 0;

            iRet = srcBuf.readUInt32(ref szValueLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The declared length is checked against the unread input before it is used, so a
            // corrupt count fails here instead of during the read.
            if (szValueLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if ((int)szValueLen > this.szValue.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (1 > szValueLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref this.szValue, (int)szValueLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The last declared byte must be the terminator, and cstrlen plus one must equal the
            // length, so no zero may appear earlier: length 4 holding 'a', 0, 'c', 0 passes this
            // test, but cstrlen gives 1, and 2 is not 4.
            if (this.szValue[szValueLen - 1] != 0x0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            int cstrlenRet = TdrTypeUtil.cstrlen(this.szValue) + 1;

            if (szValueLen != cstrlenRet)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            return iRet;
        }

        #endregion

        #endregion
    }
    #endregion
}
