/*
 * Serializes four fixed-width fields in a set order, bType, bIndex, X and Y, giving 1 + 1 + 2 + 2
 * = 6 bytes per record. pack and unpack mirror each other field by field and return the first
 * error the buffer reports, skipping the fields after it. No length or count is sent, so both
 * sides must agree on the field order exactly.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：TouchReq
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class TouchReq : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_uint8_t type)
        /// 
        /// </summary>
        public byte bType;

        /// <summary>
        /// (tdr_uint8_t index)
        /// 
        /// </summary>
        public byte bIndex;

        /// <summary>
        /// (tdr_uint16_t x)
        /// 
        /// </summary>
        public UInt16 X;

        /// <summary>
        /// (tdr_uint16_t y)
        /// 
        /// </summary>
        public UInt16 Y;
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
        public TouchReq()
        {
        }

        #region 普通数据结构函数定义
        /// <summary>
        /// Does nothing and returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The same clamp as in the other records: a cutVer of 0 or above 1 becomes 1.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The field order here must match unpack exactly; swapping X and Y in only one method
            // would decode each coordinate into the other field.
            iRet = destBuf.writeUInt8(this.bType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(this.bIndex);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // X and Y are unsigned 16-bit, so each is limited to 0 through 65535.
            iRet = destBuf.writeUInt16(this.X);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt16(this.Y);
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

            // A failure on any read returns at once, so the fields after the failing one are not
            // read.
            iRet = srcBuf.readUInt8(ref this.bType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt8(ref this.bIndex);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt16(ref this.X);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt16(ref this.Y);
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
