/*
 * Serializes two zero-terminated strings, szMessage and then szStack, each preceded by a four-byte
 * length and each held in a fixed 256-byte buffer. pack handles each string the same way: save the
 * offset, reserve the length slot, write the characters and a terminator, then go back and fill
 * the slot with the byte count. unpack reads each length, checks it against the unread input, the
 * buffer size and the string's own terminator, and only then moves on. Any error ends the method
 * at once, so szStack is never read when szMessage fails.
 */
using System;
using velmedor_tdr;
namespace DalvaNor
{
    #region 元数据：U3DException
    /// <summary>
    /// (public attribute) (no key) 
    /// 
    /// </summary>
    internal class U3DException : tsf4g_csharp_interface
    {
        #region 各个版本使用的数据结构定义

        /// <summary>
        /// (tdr_string sz_message)
        /// 
        /// Define String Length!
        /// </summary>
        public byte[] szMessage;

        /// <summary>
        /// (tdr_string sz_stack)
        /// 
        /// Define String Length!
        /// </summary>
        public byte[] szStack;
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
        public U3DException()
        {
            // Both buffers are 256 bytes, which sets the limits: pack takes at most 255 characters
            // per string plus the terminator, and unpack accepts declared lengths from 1 to 256.
            this.szMessage = new byte[256];
            this.szStack = new byte[256];
        }

        #region 普通数据结构函数定义
        /// <summary>
        /// Performs no work and returns TDR_NO_ERROR.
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

            // Offset of the first length slot; writeUInt32 later writes the count back at this
            // position.
            int usedSize = destBuf.getUsedSize();

            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            int prepackSize = destBuf.getUsedSize();

            int cstrlenRet = TdrTypeUtil.cstrlen(this.szMessage);

            // A 255-character message packs as 4 + 255 + 1 = 260 bytes; 256 characters are refused
            // because the terminator would no longer fit the buffer.
            if (cstrlenRet >= 256)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(this.szMessage, cstrlenRet);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0x0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The count covers the characters and the terminator only, not the four-byte slot.
            int packSize = (int) (destBuf.getUsedSize() - prepackSize);

            iRet = destBuf.writeUInt32((UInt32) (packSize), usedSize);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // usedSize and prepackSize are reused for the second string, so the first string must
            // be finished and its slot filled before this point.
            usedSize = destBuf.getUsedSize();

            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            prepackSize = destBuf.getUsedSize();

            cstrlenRet = TdrTypeUtil.cstrlen(this.szStack);

            if (cstrlenRet >= 256)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(this.szStack, cstrlenRet);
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

            // Fills the second slot; the first was already written, so the two counts are
            // independent.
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

            UInt32 szMessageLen = 0;

            iRet = srcBuf.readUInt32(ref szMessageLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Compared with the unread input before it is used, so a corrupt count fails with
            // TDR_ERR_SHORT_BUF_FOR_READ instead of a partial read.
            if (szMessageLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if ((int)szMessageLen > this.szMessage.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            // A declared length of 0 is rejected because even an empty string carries its
            // terminator, giving a minimum of 1.
            if (1 > szMessageLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref this.szMessage, (int)szMessageLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The length must end on the terminator and match cstrlen plus one, so a zero byte
            // inside the string is refused: a length of 5 holding 'a', 'b', 0, 'c', 0 gives
            // cstrlen 2, and 3 is not 5.
            if (this.szMessage[szMessageLen - 1] != 0x0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            int cstrlenRet = TdrTypeUtil.cstrlen(this.szMessage) + 1;

            if (szMessageLen != cstrlenRet)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // The stack string starts right after the message's terminator, with its own four-byte
            // length.
            UInt32 szStackLen = 0;

            iRet = srcBuf.readUInt32(ref szStackLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (szStackLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if ((int)szStackLen > this.szStack.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (1 > szStackLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref this.szStack, (int)szStackLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The same terminator and embedded-zero checks as for szMessage apply here.
            if (this.szStack[szStackLen - 1] != 0x0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            cstrlenRet = TdrTypeUtil.cstrlen(this.szStack) + 1;

            if (szStackLen != cstrlenRet)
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
