/*
 * Serializes one zero-terminated byte string as a 4-byte length followed by the text and its
 * terminator. On reading, it checks the length against the remaining buffer, the 128-byte field
 * and where the terminator actually sits.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class CleanUserInfoReq : tsf4g_csharp_interface
{
  public CleanUserInfoReq( ){
    // 128 bytes hold at most 127 characters plus the zero terminator.
    szPkg=new byte[128];
  }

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
    int  iCurUsedSize=0;
    int  iPkgLenOffset=0;
    int  iPkgLen=0;
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    

    // No other field precedes the string, so the length slot is the first thing this type writes.
    iPkgLenOffset = destBuf.getUsedSize();
    iRet = destBuf.reserve(4);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iCurUsedSize = destBuf.getUsedSize();
    int iSzPkgCount = TdrTypeUtil.cstrlen(szPkg);
    // cstrlen reaching 128 means no terminator was found in the field, which pack refuses.
    if (iSzPkgCount >= 128)
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    iRet = destBuf.writeCString( szPkg,iSzPkgCount );
    if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    }
    iRet = destBuf.writeUInt8(0);
    if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    }

    // The length covers the text and its trailing zero, e.g. 5 characters give 6.
    iPkgLen = destBuf.getUsedSize() - iCurUsedSize;
    iRet = destBuf.writeUInt32((uint)iPkgLen, iPkgLenOffset);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;



    return iRet;
  }

  public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,uint cutVer )
  {
    TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
    uint uiSzPkgCount;
    uint uiPkgLen=0;
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    

    iRet = srcBuf.readUInt32(ref uiPkgLen);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    // A length larger than the bytes still unread is refused before anything is copied into szPkg.
    if( uiPkgLen > srcBuf.getLeftSize())
    {
      return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }

    uiSzPkgCount = uiPkgLen;
    if ((int)uiSzPkgCount > szPkg.GetLength(0))
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    // A length of 0 cannot hold even the terminator, so it is refused.
    if (1 > uiSzPkgCount)
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
    } 
    iRet = srcBuf.readCString(ref szPkg, (int)uiSzPkgCount);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    } 
    // The final byte must be zero and must also be the first zero, so embedded zeros inside the
    // declared length fail.
    if (szPkg[uiSzPkgCount-1]!= 0 )
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
    }
    else
    {
       int c = TdrTypeUtil.cstrlen(szPkg) + 1;
       if (uiSzPkgCount != c)
       {
         return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
       }
    }

    return iRet;
  }


  public byte[] szPkg;
}//CleanUserInfoReq
}//DalvaNor
