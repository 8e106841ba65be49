/*
 * Packs a screen movement request as an ATPoint offset followed by a float duration, and unpacks
 * the same two fields in the same order. The offset's own pack and unpack receive the version
 * already clamped here.
 */
using System;
using velmedor_tdr;
namespace DalvaNor { 
internal class MoveScreenReq : tsf4g_csharp_interface
{
    public ATPoint stOffset;/* [head] ORDER-index=0 0x0 0 index_0 */
    public float fDuration; /* [head] ORDER-index=1 0x0 0 index_0 */
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    
    public MoveScreenReq()
    {
        // stOffset is created here so unpack has an object to fill; fDuration starts at 0.
        stOffset = new ATPoint();
    }
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || MoveScreenReq.CURRVERSION < cutVer)
        {
            cutVer = MoveScreenReq.CURRVERSION;
        }
        if (MoveScreenReq.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // The offset's encoding comes first, so its size decides where fDuration lands in the
        // stream.
        iRet = stOffset.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeFloat(fDuration);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || MoveScreenReq.CURRVERSION < cutVer)
        {
            cutVer = MoveScreenReq.CURRVERSION;
        }
        if (MoveScreenReq.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = stOffset.unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // This read runs only after stOffset.unpack has succeeded, and a failure here does not
        // undo that call.
        iRet = srcBuf.readFloat(ref fDuration);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
}
} // namespace DalvaNor
