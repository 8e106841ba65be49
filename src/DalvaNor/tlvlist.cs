/*
 * Serializes a count byte bNum followed by that many TlvItem records, taken from a fixed array of
 * 30 pre-built items. pack and unpack walk astItem from index 0 up to bNum and stop at the first
 * item that reports an error, returning that error. Items past bNum are neither written nor read,
 * and unpack decodes into the existing item objects in place.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：TlvList
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class TlvList : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_uint8_t count)
        /// 
        /// </summary>
        public byte bNum;

        /// <summary>
        /// (TLVITEM id)
        /// 
        /// </summary>
        public TlvItem[] astItem;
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
        public TlvList()
        {
            // All 30 items are created up front, so unpack can fill astItem[i] without allocating
            // and no slot below 30 is null.
            this.astItem = new TlvItem[30];
            for (int i = 0; i < 30; ++i)
            {
                this.astItem[i] = new TlvItem();
            }

        }

        #region 普通数据结构函数定义
        /// <summary>
        /// Does nothing beyond returning TDR_NO_ERROR.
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

            iRet = destBuf.writeUInt8(this.bNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The array holds 30 items, so a count of 31 to 255 is rejected before the loop would
            // index past the end.
            if (30 < this.bNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // The already clamped cutVer is passed down, so each item runs its own version check
            // on the same value.
            for (int i = 0; i < this.bNum; ++i)
            {
                iRet = this.astItem[i].pack(ref destBuf, cutVer);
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

            iRet = srcBuf.readUInt8(ref this.bNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Checked before any item is read, so an oversized count from the input cannot index
            // past astItem.
            if (30 < this.bNum)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < this.bNum; ++i)
            {
                iRet = this.astItem[i].unpack(ref srcBuf, cutVer);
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
