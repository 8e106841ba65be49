/*
 * Serializes exactly three UInt32 values held in Val, with no count or length prefix, so every
 * packed instance has the same size of 12 bytes. TouchCode holds an array of these and calls pack
 * and unpack on each one in turn.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：TouchCodeVal
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class TouchCodeVal : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_uint32_t val)
        /// 
        /// </summary>
        public UInt32[] Val;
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
        public TouchCodeVal()
        {
            // The length 3 is fixed and must match the loop bound in pack and unpack; a shorter
            // array would fail with an index error there.
            this.Val = new UInt32[3];
        }

        #region 普通数据结构函数定义
        /// <summary>
        /// Returns TDR_NO_ERROR without doing any work.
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

            // Values go out in index order, Val[0] first, and the first failed write ends the
            // method with that error.
            for (int i = 0; i < 3; ++i)
            {
                iRet = destBuf.writeUInt32(this.Val[i]);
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

            for (int i = 0; i < 3; ++i)
            {
                // Each value is read directly into its array slot by ref, in the same index order
                // pack used.
                iRet = srcBuf.readUInt32(ref this.Val[i]);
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
