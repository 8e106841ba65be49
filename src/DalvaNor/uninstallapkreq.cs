/*
 * Serializes a single zero-terminated string, szPkg, preceded by a four-byte length and held in a
 * fixed 128-byte buffer. pack reserves the length slot, writes the characters and a terminator,
 * and then writes the measured byte count back into the slot. unpack reads the count, checks it
 * against the unread input and the buffer, reads the bytes and confirms that the terminator sits
 * exactly at the end.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：UninstallApkReq
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class UninstallApkReq : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_string sz_pkg)
        /// 
        /// Define String Length!
        /// </summary>
        public byte[] szPkg;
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
        public UninstallApkReq()
        {
            // The 128-byte buffer caps the string at 127 characters plus the terminator in pack,
            // and caps the declared length at 128 in unpack.
            this.szPkg = new byte[128];
        }

        #region 普通数据结构函数定义
        /// <summary>
        /// Returns TDR_NO_ERROR and changes nothing.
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

            // Saved before reserve(4), so it points at the length slot that writeUInt32 fills
            // later.
            int usedSize = destBuf.getUsedSize();

            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            int prepackSize = destBuf.getUsedSize();

            int cstrlenRet = TdrTypeUtil.cstrlen(this.szPkg);

            // For a 10-character string, cstrlenRet is 10 and passes; the record then takes 4 + 10
            // + 1 = 15 bytes.
            if (cstrlenRet >= 128)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(this.szPkg, cstrlenRet);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0x0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Only the characters and the terminator are counted: 11 for the 10-character example.
            int packSize = (int) (destBuf.getUsedSize() - prepackSize);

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

            UInt32 szPkgLen = 0;

            iRet = srcBuf.readUInt32(ref szPkgLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Checking the declared count against the unread input first keeps a corrupt length
            // from driving the read.
            if (szPkgLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if ((int)szPkgLen > this.szPkg.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            // Zero is refused because every valid string carries at least its terminator.
            if (1 > szPkgLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref this.szPkg, (int)szPkgLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (this.szPkg[szPkgLen - 1] != 0x0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // cstrlen stops at the first zero byte, so adding one must land exactly on the
            // declared length; any earlier zero makes the two differ and returns
            // TDR_ERR_STR_LEN_CONFLICT.
            int cstrlenRet = TdrTypeUtil.cstrlen(this.szPkg) + 1;

            if (szPkgLen != cstrlenRet)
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
