/*
 * Carries a counted list of up to 256 DirEntry items for a TDR stream. pack writes the count as a
 * UInt32, then each of the first count entries through DirEntry.pack. unpack reads them back in
 * the same order through DirEntry.unpack. The entry array is filled with 256 objects up front, so
 * unpack only overwrites existing entries.
 */
using System;
using velmedor_tdr;
namespace DalvaNor { 
internal class LSRes : tsf4g_csharp_interface
{
    public UInt32 dwDirEntryCount; /* [head] ORDER-index=0 0x0 0 index_0 */
    public DirEntry[] astDirEntrys; /* [item] ORDER-index=0 COUNTED-lengthinfo=dwDirEntryCount 0x0 0 index_0 */
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    
    public LSRes()
    {
        // The size of 256 matches the count limit checked in pack and unpack; entries at or beyond
        // dwDirEntryCount are neither written nor read, and unpack leaves them as they were.
        astDirEntrys = new DirEntry[256];
        for (int i = 0; i < 256; i++)
        {
            astDirEntrys[i] = new DirEntry();
        }
    }
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || LSRes.CURRVERSION < cutVer)
        {
            cutVer = LSRes.CURRVERSION;
        }
        if (LSRes.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet =  destBuf.writeUInt32(dwDirEntryCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // The count is written before it is checked, so on this error destBuf already holds those
        // 4 bytes.
        if (256 < dwDirEntryCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // With a count of 3 this packs astDirEntrys[0] to [2], stopping at the first entry that
        // fails without undoing earlier writes.
        for (int i = 0; i < (UInt32)dwDirEntryCount; i++)
        {
            iRet = astDirEntrys[i].pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }
        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || LSRes.CURRVERSION < cutVer)
        {
            cutVer = LSRes.CURRVERSION;
        }
        if (LSRes.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readUInt32(ref dwDirEntryCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // On this error dwDirEntryCount already holds the rejected value, for example 300, because
        // it was read straight into the field.
        if (256 < dwDirEntryCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i = 0; i < (UInt32)dwDirEntryCount; i++)
        {
            iRet = astDirEntrys[i].unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }
        return iRet;
    }
}
} // namespace DalvaNor
