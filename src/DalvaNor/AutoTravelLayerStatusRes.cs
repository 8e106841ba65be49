/*
 * Serializes four LayerStatus records followed by a one-byte count. Each record is encoded by its
 * own pack or unpack, which gets the normalized cutVer. All four records are always processed,
 * whatever bNum holds.
 */
namespace DalvaNor
{
using velmedor_tdr;

internal class AutoTravelLayerStatusRes : tsf4g_csharp_interface
{
  public AutoTravelLayerStatusRes( ){
    // All four slots are created up front because both loops call into every element.
    astLayerStatusArr=new LayerStatus[4];
    for (int i = 0; i < 4; ++i)
    {
            astLayerStatusArr[i] = new LayerStatus();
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
    if ((0 == cutVer) || (CURRVERSION < cutVer)) 
    	cutVer = CURRVERSION;

    if( BASEVERSION>cutVer )
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    // The fixed bound of 4 is independent of bNum; the count is written only after the records.
    for(int i=0;i<4;i++)
    {
      iRet = astLayerStatusArr[i].pack( ref destBuf,cutVer);
      if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }
    }
    iRet = destBuf.writeUInt8( bNum );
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
    for(int i=0;i<4;i++)
    {
      iRet = astLayerStatusArr[i].unpack( ref srcBuf,cutVer);
      if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
      {
        return iRet;
      }
    }
    // bNum is read last, so it never limits how many records were consumed before it.
    iRet = srcBuf.readUInt8( ref bNum );
    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
    	return iRet;


    return iRet;
  }

  public LayerStatus[] astLayerStatusArr;
  public byte bNum;
}//AutoTravelLayerStatusRes
}//DalvaNor
