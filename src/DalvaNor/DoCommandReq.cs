/*
 * Serializes one command string of up to 255 characters as a 4-byte length followed by the text
 * and a zero byte. unpack reverses this, refusing lengths that are zero, exceed the remaining
 * buffer or the 256-byte field, or disagree with the terminator.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class DoCommandReq : tsf4g_csharp_interface
{
  public DoCommandReq( ){
    // 256 bytes: the command text plus its terminator.
    szCmd=new byte[256];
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
    

    // Capture the offset, then reserve 4 bytes that are overwritten once the string length is
    // known.
    iPkgLenOffset = destBuf.getUsedSize();
    iRet = destBuf.reserve(4);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iCurUsedSize = destBuf.getUsedSize();
    int iSzCmdCount = TdrTypeUtil.cstrlen(szCmd);
    if (iSzCmdCount >= 256)
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    iRet = destBuf.writeCString( szCmd,iSzCmdCount );
    if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    }
    // The terminator is written separately because writeCString is given only the text length.
    iRet = destBuf.writeUInt8(0);
    if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    }

    // Bytes written since the slot, e.g. "go" yields 2 + 1 = 3.
    iPkgLen = destBuf.getUsedSize() - iCurUsedSize;
    iRet = destBuf.writeUInt32((uint)iPkgLen, iPkgLenOffset);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;



    return iRet;
  }

  public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,uint cutVer )
  {
    TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;
    uint uiSzCmdCount;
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

    uiSzCmdCount = uiPkgLen;
    if ((int)uiSzCmdCount > szCmd.GetLength(0))
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
    // Checked after the capacity test; zero would leave no byte for the terminator.
    if (1 > uiSzCmdCount)
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
    } 
    iRet = srcBuf.readCString(ref szCmd, (int)uiSzCmdCount);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    {
      return iRet;
    } 
    // The declared length must end on the first zero, so a prefix of 4 over "ls\0\0" is refused.
    if (szCmd[uiSzCmdCount-1]!= 0 )
    {
      return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
    }
    else
    {
       int c = TdrTypeUtil.cstrlen(szCmd) + 1;
       if (uiSzCmdCount != c)
       {
         return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
       }
    }

    return iRet;
  }


  public byte[] szCmd;
}//DoCommandReq
}//DalvaNor
