/*
 * Serializes a request as a 32-bit operation type, a length-prefixed zero-terminated name, two
 * 32-bit values, 16 AutoPoint records and a trailing 32-bit count. pack and unpack take the fields
 * in exactly this order and hand the normalized cutVer down to every point. All 16 points are
 * always encoded whatever dwNum holds, so the message size depends only on the name length.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class AutoTravelActionReq : tsf4g_csharp_interface
{
  public AutoTravelActionReq( ){
    szName=new byte[256];
    // Every slot is filled here because pack and unpack call into each of the 16 points without a
    // null check.
    astPoints=new AutoPoint[16];
    for (int i = 0; i < 16; ++i)
    {
            astPoints[i] = new AutoPoint();
    }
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
    iRet = destBuf.writeUInt32( dwOptype );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    // Reserve the 4-byte length slot now and fill it in once the name and its terminator have been
    // written.
    iPkgLenOffset = destBuf.getUsedSize();
    iRet = destBuf.reserve(4);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iCurUsedSize = destBuf.getUsedSize();
    int iSzNameCount = TdrTypeUtil.cstrlen(szName);
    // The name must leave room for its terminator inside the 256-byte field, so 255 characters is
    // the most pack accepts.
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

    // For a name "ab" this is 2 + 1 = 3, written back into the reserved slot.
    iPkgLen = destBuf.getUsedSize() - iCurUsedSize;
    iRet = destBuf.writeUInt32((uint)iPkgLen, iPkgLenOffset);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = destBuf.writeUInt32( dwId );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = destBuf.writeUInt32( dwInterval );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    // Always 16 points of two floats each; dwNum is written afterwards and does not shorten this
    // loop.
    for(int i=0;i<16;i++)
    {
      iRet = astPoints[i].pack( ref destBuf,cutVer);
      if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }
    }
    iRet = destBuf.writeUInt32( dwNum );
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
    iRet = srcBuf.readUInt32( ref dwOptype );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;


    iRet = srcBuf.readUInt32(ref uiPkgLen);
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    // A prefix claiming more bytes than remain stops decoding before the name is touched.
    if( uiPkgLen > srcBuf.getLeftSize())
    {
      return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }

    uiSzNameCount = uiPkgLen;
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
    // The prefixed length must end exactly on the first zero byte, otherwise the name and the
    // prefix disagree.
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

    iRet = srcBuf.readUInt32( ref dwId );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    iRet = srcBuf.readUInt32( ref dwInterval );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;

    for(int i=0;i<16;i++)
    {
      // Points are decoded into the existing AutoPoint objects; an error stops the loop with
      // earlier points already replaced.
      iRet = astPoints[i].unpack( ref srcBuf,cutVer);
      if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }
    }
    iRet = srcBuf.readUInt32( ref dwNum );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;


    return iRet;
  }

  public uint dwOptype;

  public byte[] szName;
  public uint dwId;
  public uint dwInterval;

  public AutoPoint[] astPoints;
  /// <summary>
  /// Comes after the points on the wire, so a reader learns it only once all 16 points have been
  /// read.
  /// </summary>
  public uint dwNum;
}//AutoTravelActionReq
}//DalvaNor
