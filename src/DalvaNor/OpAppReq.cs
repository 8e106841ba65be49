/*
 * Packs a request made of one type byte and a package name held in a 128-byte zero-terminated
 * buffer, and unpacks it in the same order. The name is sent with a 4-byte length prefix, which
 * pack fills in after writing the bytes and terminator. unpack checks that prefix against the
 * input left, the buffer size and the terminator position.
 */
using System;
using velmedor_tdr;
namespace DalvaNor { 
internal class OpAppReq : tsf4g_csharp_interface
{
    public byte bType; /* [head] ORDER-index=0 0x0 0 index_0 */
    public byte[] szPkg; /* [head] ORDER-index=1 STRLEN-len=128 0x0 0 index_0 */
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    
    public OpAppReq()
    {
        szPkg = new byte[128];
    }
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || OpAppReq.CURRVERSION < cutVer)
        {
            cutVer = OpAppReq.CURRVERSION;
        }
        if (OpAppReq.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // The type byte goes first, so the name's prefix sits at offset 1 from the start of this
        // request.
        iRet = destBuf.writeUInt8(bType);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        int iBegin = destBuf.getUsedSize();
        /* 预留4字节用于写本结构体cpsize字段占用的字节大小 */
        iRet = destBuf.reserve(4);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        int iCurBegin = destBuf.getUsedSize();
        int iszPkgLen;
        iszPkgLen = TdrTypeUtil.cstrlen(szPkg);
        // Names are capped at 127 bytes so the terminator fits in the 128-byte field.
        if (iszPkgLen >= 128)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        iRet =  destBuf.writeCString(szPkg, iszPkgLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8((byte)0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // For the name "ab" the size is 3, so the request takes 1 + 4 + 3 = 8 bytes.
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
        if (0 == cutVer || OpAppReq.CURRVERSION < cutVer)
        {
            cutVer = OpAppReq.CURRVERSION;
        }
        if (OpAppReq.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // bType is stored before any name check, so it keeps the new value even when the name is
        // then rejected.
        iRet = srcBuf.readUInt8(ref bType);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        UInt32 szPkgLenPvalue0 = 0;
        iRet = srcBuf.readUInt32(ref szPkgLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (szPkgLenPvalue0 > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        // A prefix of up to 128 is allowed here, matching 127 name bytes plus the terminator.
        if ((int)szPkgLenPvalue0 > szPkg.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        if (1 > szPkgLenPvalue0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref szPkg,(int)szPkgLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // Together these two checks require the zero byte at the end and nowhere before it;
        // a,0,b,0 with prefix 4 fails the second.
        if (0 != szPkg[(int)szPkgLenPvalue0 - 1])
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szPkgRealLen = TdrTypeUtil.cstrlen(szPkg) + 1;
        if (szPkgLenPvalue0 != szPkgRealLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        return iRet;
    }
}
} // namespace DalvaNor
