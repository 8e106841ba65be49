/*
 * Holds one path in a fixed 256-byte zero-terminated buffer and converts it to and from a TDR byte
 * stream. pack writes a 4-byte length prefix, then the string bytes, then one zero byte. unpack
 * reads that layout back into the same buffer, checking the prefix before and after the copy. Both
 * first clamp the requested version to the one this type supports.
 */
using System;
using velmedor_tdr;
namespace DalvaNor { 
internal class LSReq : tsf4g_csharp_interface
{
    public byte[] szPath; /* [head] ORDER-index=0 STRLEN-len=256 0x0 0 index_0 */
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    
    public LSReq()
    {
        // The capacity of 256 bytes is what unpack compares each incoming prefix against, through
        // GetLength(0).
        szPath = new byte[256];
    }
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        // A cutVer of 0, or one above CURRVERSION, is treated as CURRVERSION, so 0 and 5 both
        // become 1 here.
        if (0 == cutVer || LSReq.CURRVERSION < cutVer)
        {
            cutVer = LSReq.CURRVERSION;
        }
        if (LSReq.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // iBegin marks where the 4-byte prefix goes; the slot is filled only after the string is
        // written, once its size is known.
        int iBegin = destBuf.getUsedSize();
        /* 预留4字节用于写本结构体cpsize字段占用的字节大小 */
        iRet = destBuf.reserve(4);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        int iCurBegin = destBuf.getUsedSize();
        int iszPathLen;
        iszPathLen = TdrTypeUtil.cstrlen(szPath);
        // A length of 256 is refused so the zero byte still fits; the longest accepted path is 255
        // bytes, giving a prefix of 256.
        if (iszPathLen >= 256)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        iRet =  destBuf.writeCString(szPath, iszPathLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8((byte)0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // The prefix counts the string bytes plus the zero byte, not the prefix itself: for "abc"
        // it is 4, and the whole encoding is 8 bytes.
        int iCurSize = destBuf.getUsedSize() - iCurBegin;
        iRet = destBuf.writeUInt32((UInt32)iCurSize, iBegin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || LSReq.CURRVERSION < cutVer)
        {
            cutVer = LSReq.CURRVERSION;
        }
        if (LSReq.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        UInt32 szPathLenPvalue0 = 0;
        iRet = srcBuf.readUInt32(ref szPathLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // A prefix above what is left, 2^31 or more included, is refused here.
        if (szPathLenPvalue0 > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)szPathLenPvalue0 > szPath.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        // A prefix of 0 is refused because even an empty string is sent as one zero byte.
        if (1 > szPathLenPvalue0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref szPath,(int)szPathLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // The last byte read must be the terminator, and the next check also requires that no zero
        // byte comes earlier: a,0,c,0 with prefix 4 gives a real length of 2 and is rejected, with
        // szPath already overwritten.
        if (0 != szPath[(int)szPathLenPvalue0 - 1])
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szPathRealLen = TdrTypeUtil.cstrlen(szPath) + 1;
        if (szPathLenPvalue0 != szPathRealLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        return iRet;
    }
}
} // namespace DalvaNor
