/*
 * Serializes two zero-terminated strings in order, szName then szPassword, each with a four-byte
 * length before it and each kept in a fixed 256-byte buffer. pack runs the same reserve, write and
 * backfill sequence twice, reusing its offset variables, so the first string's slot is filled
 * before the second begins. unpack decodes both strings with identical checks on unread input,
 * buffer size, minimum length and terminator position, and returns the first error it meets,
 * leaving szPassword unread if szName fails.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：WifiEntry
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class WifiEntry : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_string sz_name)
        /// 
        /// Define String Length!
        /// </summary>
        public byte[] szName;

        /// <summary>
        /// (tdr_string sz_Password)
        /// 
        /// Define String Length!
        /// </summary>
        public byte[] szPassword;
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
        public WifiEntry()
        {
            // Each 256-byte buffer allows up to 255 characters plus the terminator when packing,
            // and a declared length of up to 256 when unpacking.
            this.szName = new byte[256];
            this.szPassword = new byte[256];
        }

        #region 普通数据结构函数定义
        /// <summary>
        /// Does no setup; returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Clamped like every record here: 0 or any value above 1 becomes 1.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Marks the first length slot before reserve(4) moves past it.
            int usedSize = destBuf.getUsedSize();

            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            int prepackSize = destBuf.getUsedSize();

            int cstrlenRet = TdrTypeUtil.cstrlen(this.szName);

            // Checked on the character count alone; the terminator added below brings a
            // 255-character string to 256 bytes.
            if (cstrlenRet >= 256)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(this.szName, cstrlenRet);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0x0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // For szName holding 5 characters this is 6, which is written into the slot at
            // usedSize.
            int packSize = (int) (destBuf.getUsedSize() - prepackSize);

            iRet = destBuf.writeUInt32((UInt32) (packSize), usedSize);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // usedSize is taken again so the second length slot starts right after the first
            // string's terminator.
            usedSize = destBuf.getUsedSize();

            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            prepackSize = destBuf.getUsedSize();

            cstrlenRet = TdrTypeUtil.cstrlen(this.szPassword);

            if (cstrlenRet >= 256)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(this.szPassword, cstrlenRet);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0x0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            packSize = (int) (destBuf.getUsedSize() - prepackSize);

            // Writes back the second count; the first slot is not touched again.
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

            UInt32 szNameLen = 0;

            iRet = srcBuf.readUInt32(ref szNameLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Each declared length is checked against the unread input, then the buffer size, then
            // the minimum of 1, all before any string byte is read.
            if (szNameLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if ((int)szNameLen > this.szName.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (1 > szNameLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref this.szName, (int)szNameLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Both checks together require exactly one zero byte, at the end: length 3 holding
            // 'a', 0, 0 passes the first test, but cstrlen gives 1, and 2 is not 3.
            if (this.szName[szNameLen - 1] != 0x0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            int cstrlenRet = TdrTypeUtil.cstrlen(this.szName) + 1;

            if (szNameLen != cstrlenRet)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // Reached only after szName decoded completely, so the second length starts right
            // after its terminator.
            UInt32 szPasswordLen = 0;

            iRet = srcBuf.readUInt32(ref szPasswordLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (szPasswordLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if ((int)szPasswordLen > this.szPassword.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (1 > szPasswordLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref this.szPassword, (int)szPasswordLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The same terminator and embedded-zero rules as for szName apply.
            if (this.szPassword[szPasswordLen - 1] != 0x0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            cstrlenRet = TdrTypeUtil.cstrlen(this.szPassword) + 1;

            if (szPasswordLen != cstrlenRet)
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
