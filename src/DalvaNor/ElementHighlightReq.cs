/*
 * Carries a single byte, bType, written and read after cutVer is normalized. The wire form is that
 * one byte alone.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class ElementHighlightReq : tsf4g_csharp_interface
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
    // 0 means "use the current version", and higher values are capped to it.
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    iRet = destBuf.writeUInt8( bType );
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
    // A failed read returns its error and leaves bType as it was.
    iRet = srcBuf.readUInt8( ref bType );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;


    return iRet;
  }

  public byte bType;
}//ElementHighlightReq
}//DalvaNor
