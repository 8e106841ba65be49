/*
 * Serializes a one-byte type and a zero-terminated byte string to and from a TDR buffer. The byte
 * goes first, then the string behind a 4-byte length prefix. pack and unpack walk the fields in
 * the same order, so what pack writes unpack reads back. Each step returns the first error it
 * meets, and fields already read stay overwritten.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class ATTouchNotify : tsf4g_csharp_interface
{
  public ATTouchNotify( ){
    // Fixed capacity of 256 bytes: pack needs a zero byte somewhere inside it, and unpack rejects
    // any prefixed length larger than it.
    szData=new byte[256];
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
    // A cutVer of 0 or above CURRVERSION is clamped to CURRVERSION; with both constants at 1 every
    // input ends as 1, so the check below cannot fail while they stay equal.
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    iRet = destBuf.writeUInt8( bType );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    // Remember where the length belongs and skip 4 bytes, because the length is only known after
    // the string is written and is patched in at this offset.
    iPkgLenOffset = destBuf.getUsedSize();
    iRet = destBuf.reserve(4);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iCurUsedSize = destBuf.getUsedSize();
    int iSzDataCount = TdrTypeUtil.cstrlen(szData);
    // A count of 256 means no zero byte was found in the 256-byte field, so there is no terminator
    // to send.
    if (iSzDataCount >= 256)
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    iRet = destBuf.writeCString( szData,iSzDataCount );
    if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    }
    iRet = destBuf.writeUInt8(0);
    if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    }

    // The length covers the text plus its terminator, e.g. "abc" gives 3 + 1 = 4.
    iPkgLen = destBuf.getUsedSize() - iCurUsedSize;
    iRet = destBuf.writeUInt32((uint)iPkgLen, iPkgLenOffset);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;



    return iRet;
  }

  public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,uint cutVer )
  {
    TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
    uint uiSzDataCount;
    uint uiPkgLen=0;
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    iRet = srcBuf.readUInt8( ref bType );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;


    iRet = srcBuf.readUInt32(ref uiPkgLen);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    // The length must fit in what is left of the buffer before any string byte is read.
    if( uiPkgLen > srcBuf.getLeftSize())
    {
      return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }

    uiSzDataCount = uiPkgLen;
    if ((int)uiSzDataCount > szData.GetLength(0))
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    if (1 > uiSzDataCount)
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
    } 
    iRet = srcBuf.readCString(ref szData, (int)uiSzDataCount);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    } 
    // The last byte read must be zero, and the first zero must sit there too: a length of 4 over
    // "ab\0\0" gives cstrlen 2 + 1 = 3 and is refused.
    if (szData[uiSzDataCount-1]!= 0 )
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
    }
    else
    {
       int c = TdrTypeUtil.cstrlen(szData) + 1;
       if (uiSzDataCount != c)
       {
         return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
       }
    }

    return iRet;
  }

  public byte bType;

  public byte[] szData;
}//ATTouchNotify
}//DalvaNor
