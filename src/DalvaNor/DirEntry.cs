/*
 * Serializes an entry made of a length-prefixed zero-terminated name followed by a one-byte type.
 * pack reserves the length, writes the name and terminator, patches the length and then writes the
 * type. unpack reads the same layout and checks that the prefix agrees with the terminator before
 * reading the type byte.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class DirEntry : tsf4g_csharp_interface
{
  public DirEntry( ){
    // Room for 255 characters and the terminator.
    szName=new byte[256];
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
    

    // The prefix slot is reserved before the name because its value is only known afterwards.
    iPkgLenOffset = destBuf.getUsedSize();
    iRet = destBuf.reserve(4);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iCurUsedSize = destBuf.getUsedSize();
    int iSzNameCount = TdrTypeUtil.cstrlen(szName);
    if (iSzNameCount >= 256)
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    iRet = destBuf.writeCString( szName,iSzNameCount );
    if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    }
    iRet = destBuf.writeUInt8(0);
    if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    }

    // Measured from just after the slot to the current end, e.g. "dir" yields 3 + 1 = 4.
    iPkgLen = destBuf.getUsedSize() - iCurUsedSize;
    iRet = destBuf.writeUInt32((uint)iPkgLen, iPkgLenOffset);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    // bType follows the variable-length name, so its offset depends on the name's length.
    iRet = destBuf.writeUInt8( bType );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;



    return iRet;
  }

  public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,uint cutVer )
  {
    TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
    uint uiSzNameCount;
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

    if( uiPkgLen > srcBuf.getLeftSize())
    {
      return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }

    uiSzNameCount = uiPkgLen;
    // Lengths above the 256-byte field are refused even when the buffer holds that many bytes.
    if ((int)uiSzNameCount > szName.GetLength(0))
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    if (1 > uiSzNameCount)
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
    } 
    iRet = srcBuf.readCString(ref szName, (int)uiSzNameCount);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    } 
    // A length of 3 over "ab\0" passes; a length of 3 over "a\0\0" fails because cstrlen + 1 is 2.
    if (szName[uiSzNameCount-1]!= 0 )
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
    }
    else
    {
       int c = TdrTypeUtil.cstrlen(szName) + 1;
       if (uiSzNameCount != c)
       {
         return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
       }
    }

    // Only reached when the name decoded cleanly, so bType is never read from the middle of a
    // string.
    iRet = srcBuf.readUInt8( ref bType );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;


    return iRet;
  }


  public byte[] szName;
  public byte bType;
}//DirEntry
}//DalvaNor
