/*
 * Serializes a type byte followed by two coordinate pairs, wX1, wY1 and wX2, wY2, each an unsigned
 * 16-bit value, for 1 + 4 × 2 = 9 bytes per record. pack writes and unpack reads them in this
 * exact order, and each returns the first error reported by the buffer. No length or count prefix
 * is written, so both ends must agree on the layout.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：TouchScreenNotify
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class TouchScreenNotify : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_uint8_t type)
        /// 
        /// </summary>
        public byte bType;

        /// <summary>
        /// (tdr_uint16_t x1)
        /// 
        /// </summary>
        public UInt16 wX1;

        /// <summary>
        /// (tdr_uint16_t y1)
        /// 
        /// </summary>
        public UInt16 wY1;

        /// <summary>
        /// (tdr_uint16_t x2)
        /// 
        /// </summary>
        public UInt16 wX2;

        /// <summary>
        /// (tdr_uint16_t y2)
        /// 
        /// </summary>
        public UInt16 wY2;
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
        public TouchScreenNotify()
        {
        }

        #region 普通数据结构函数定义
        /// <summary>
        /// Always returns TDR_NO_ERROR; no state is touched.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // cutVer is clamped as in the other records and ends as 1 for any input that passes.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt8(this.bType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Coordinates go out as X1, Y1, X2, Y2, pairing each x with its y rather than both x
            // values first; unpack must read them in the same sequence.
            iRet = destBuf.writeUInt16(this.wX1);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt16(this.wY1);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt16(this.wX2);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Each coordinate is a UInt16, so values above 65535 cannot be stored in these fields.
            iRet = destBuf.writeUInt16(this.wY2);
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

            // Reads mirror the write order, and each value lands directly in its field by ref.
            iRet = srcBuf.readUInt8(ref this.bType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt16(ref this.wX1);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt16(ref this.wY1);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt16(ref this.wX2);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The final read needs 2 more bytes; with only 7 bytes of input, the first four fields
            // decode and this read reports the buffer's error.
            iRet = srcBuf.readUInt16(ref this.wY2);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        #endregion

        #endregion
    }
    #endregion
}
