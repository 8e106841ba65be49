/*
 * Packs two floats, x then y, and unpacks them in the same order. It has no length prefix, so a
 * fixed number of these can sit back to back inside a larger message.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class AutoPoint : tsf4g_csharp_interface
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
    // Out-of-range versions collapse to CURRVERSION, which is 1, so both callers end up with the
    // same version.
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    iRet = destBuf.writeFloat( x );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = destBuf.writeFloat( y );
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
    iRet = srcBuf.readFloat( ref x );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    // If reading y fails, x has already been overwritten from the buffer.
    iRet = srcBuf.readFloat( ref y );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;


    return iRet;
  }

  public float x;
  public float y;
}//AutoPoint
}//DalvaNor
