/*
 * Serializes one element record for a TDR stream in a fixed order: a length-prefixed,
 * zero-terminated node name of up to 255 bytes, then a UInt32 dwId, then a single type byte. pack
 * backfills the name's 4-byte prefix before writing the fixed fields. unpack reads the same three
 * fields in the same order, validating the name prefix before and after the copy. LayerStatus
 * holds 128 of these and packs each in turn.
 */
using System;
using velmedor_tdr;
namespace DalvaNor { 
internal class LayerElement : tsf4g_csharp_interface
{
    public byte[] szNodename; /* [head] ORDER-index=0 STRLEN-len=256 0x0 0 index_0 */
    public UInt32 dwId; /* [head] ORDER-index=1 0x0 0 index_0 */
    public byte bType; /* [head] ORDER-index=2 0x0 0 index_0 */
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    
    public LayerElement()
    {
        szNodename = new byte[256];
    }
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || LayerElement.CURRVERSION < cutVer)
        {
            cutVer = LayerElement.CURRVERSION;
        }
        if (LayerElement.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // The prefix slot is reserved at the current end of destBuf, so when this element is
        // nested its offset depends on what was already written.
        int iBegin = destBuf.getUsedSize();
        /* 预留4字节用于写本结构体cpsize字段占用的字节大小 */
        iRet = destBuf.reserve(4);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        int iCurBegin = destBuf.getUsedSize();
        int iszNodenameLen;
        // A name length of 256 is refused; 255 bytes plus the terminator exactly fill the 256-byte
        // field.
        iszNodenameLen = TdrTypeUtil.cstrlen(szNodename);
        if (iszNodenameLen >= 256)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        iRet =  destBuf.writeCString(szNodename, iszNodenameLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8((byte)0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // The size counts the name bytes plus the terminator; the name "node" gives 5, written
        // into the 4 bytes at iBegin, and the whole element then takes 4 + 5 + 4 + 1 = 14 bytes.
        int iCurSize = destBuf.getUsedSize() - iCurBegin;
        iRet = destBuf.writeUInt32((UInt32)iCurSize, iBegin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // dwId and bType follow the backfilled name; unpack reads them in this same order, so
        // reordering either side breaks decoding.
        iRet =  destBuf.writeUInt32(dwId);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet =  destBuf.writeUInt8(bType);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || LayerElement.CURRVERSION < cutVer)
        {
            cutVer = LayerElement.CURRVERSION;
        }
        if (LayerElement.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        UInt32 szNodenameLenPvalue0 = 0;
        iRet = srcBuf.readUInt32(ref szNodenameLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // Before any bytes are copied into szNodename, the prefix must fit in the remaining input,
        // must not exceed the 256-byte array, and must be at least 1.
        if (szNodenameLenPvalue0 > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)szNodenameLenPvalue0 > szNodename.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        if (1 > szNodenameLenPvalue0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref szNodename,(int)szNodenameLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // A prefix of 5 over n,o,d,e,0 passes both checks; n,0,d,e,0 ends in zero, but its real
        // length of 2 differs from 5, so it is rejected as a conflict.
        if (0 != szNodename[(int)szNodenameLenPvalue0 - 1])
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szNodenameRealLen = TdrTypeUtil.cstrlen(szNodename) + 1;
        if (szNodenameLenPvalue0 != szNodenameRealLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // A failure from here on leaves szNodename already holding the new name.
        iRet = srcBuf.readUInt32(ref dwId);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bType);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
}
} // namespace DalvaNor
