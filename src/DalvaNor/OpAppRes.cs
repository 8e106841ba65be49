/*
 * Carries a single unsigned 32-bit process id, written and read as one 4-byte field with no length
 * prefix.
 */
using System;
using velmedor_tdr;
namespace DalvaNor { 
internal class OpAppRes : tsf4g_csharp_interface
{
    public UInt32 dwPid; /* [head] ORDER-index=0 0x0 0 index_0 */
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    
    public OpAppRes()
    {
    }
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || OpAppRes.CURRVERSION < cutVer)
        {
            cutVer = OpAppRes.CURRVERSION;
        }
        if (OpAppRes.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // This is the only field, so a successful pack adds exactly these 4 bytes and unpack
        // consumes the same 4.
        iRet =  destBuf.writeUInt32(dwPid);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || OpAppRes.CURRVERSION < cutVer)
        {
            cutVer = OpAppRes.CURRVERSION;
        }
        if (OpAppRes.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // The value read replaces dwPid directly, and no range check follows, so any 32-bit value
        // is accepted.
        iRet = srcBuf.readUInt32(ref dwPid);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
}
} // namespace DalvaNor
