/*
 * Packs four signed 32-bit integers X, Y, W and H in that order, 16 bytes with no prefix, and
 * unpacks them in the same order. Any error stops at that field and returns it, with earlier
 * fields already overwritten.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class ElementBound : tsf4g_csharp_interface
{

  public static readonly uint BASEVERSION=1;
  public static readonly uint CURRVERSION=1;
  public TdrError.ErrorType construct()
  {
    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    return iRet;
  }

  public TdrError.ErrorType pack( ref TdrWriteBuf destBuf,uint cutVer )
  {
    TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
    // Versions outside 1 to CURRVERSION are clamped before the lower-bound check.
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    // Values are written as signed, so negative coordinates or sizes pass through unchanged.
    iRet = destBuf.writeInt32( X );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = destBuf.writeInt32( Y );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = destBuf.writeInt32( W );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = destBuf.writeInt32( H );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;



    return iRet;
  }

  public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,uint cutVer )
  {
    TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    // The read order must match pack exactly, because the fields carry no tags and are told apart
    // only by their position.
    iRet = srcBuf.readInt32( ref X );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = srcBuf.readInt32( ref Y );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = srcBuf.readInt32( ref W );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = srcBuf.readInt32( ref H );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;


    return iRet;
  }

  public int X;
  public int Y;
  public int W;
  public int H;
}//ElementBound
}//DalvaNor
