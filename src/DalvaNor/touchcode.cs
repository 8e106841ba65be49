/*
 * Serializes a type byte, a count byte bNum and then bNum TouchCodeVal entries from a fixed array
 * of 10. Both directions handle the two header bytes in the same order, type first, then walk
 * astCodeVal from index 0 up to bNum, stopping at the first failing entry and returning its error.
 * Entries beyond bNum keep whatever they held and are not sent.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：TouchCode
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class TouchCode : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_uint8_t type)
        /// 
        /// </summary>
        public byte bType;

        /// <summary>
        /// (tdr_uint8_t count)
        /// 
        /// </summary>
        public byte bNum;

        /// <summary>
        /// (TOUCH_CODE_VAL id)
        /// 
        /// </summary>
        public TouchCodeVal[] astCodeVal;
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
        public TouchCode()
        {
            // Ten entries are allocated ahead of time so unpack can decode into existing objects;
            // the limit of 10 checked in pack and unpack matches this length.
            this.astCodeVal = new TouchCodeVal[10];
            for (int i = 0; i < 10; ++i)
            {
                this.astCodeVal[i] = new TouchCodeVal();
            }

        }

        #region 普通数据结构函数定义
        /// <summary>
        /// No setup is done; it returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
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

            iRet = destBuf.writeUInt8(this.bType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(this.bNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Counts from 11 to 255 fit the byte but not the array, so they are rejected; a count
            // of 0 writes only the two header bytes.
            if (10 < this.bNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < this.bNum; ++i)
            {
                // Each entry adds three UInt32 values, 12 bytes, so a count of 3 gives 2 + 36 = 38
                // bytes for the whole record.
                iRet = this.astCodeVal[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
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

            iRet = srcBuf.readUInt8(ref this.bType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // bType must be read before bNum because pack writes them in that order.
            iRet = srcBuf.readUInt8(ref this.bNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Validated before the loop decodes anything into astCodeVal.
            if (10 < this.bNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < this.bNum; ++i)
            {
                iRet = this.astCodeVal[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        #endregion

        #endregion
    }
    #endregion
}
