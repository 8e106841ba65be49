/*
 * Serializes a layer snapshot for a TDR stream: a length-prefixed, zero-terminated layer name of
 * up to 127 bytes, a signed 32-bit iNum, then all 128 LayerElement records in array order. pack
 * and unpack walk the fields in the same sequence. Each node goes through LayerElement.pack or
 * LayerElement.unpack with the clamped version. iNum is carried as a plain value and does not
 * limit how many nodes are written or read.
 */
using System;
using velmedor_tdr;
namespace DalvaNor { 
internal class LayerStatus : tsf4g_csharp_interface
{
    public byte[] szLayername; /* [head] ORDER-index=0 STRLEN-len=128 0x0 0 index_0 */
    public Int32 iNum; /* [head] ORDER-index=1 0x0 0 index_0 */
    public LayerElement[] astNodes; /* [item] ORDER-index=0 COUNTED-count=128 0x0 0 index_0 */
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    
    public LayerStatus()
    {
        szLayername = new byte[128];
        // All 128 nodes are created up front because pack and unpack visit every slot, and a null
        // slot would throw a NullReferenceException there.
        astNodes = new LayerElement[128];
        for (int i = 0; i < 128; i++)
        {
            astNodes[i] = new LayerElement();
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
        if (0 == cutVer || LayerStatus.CURRVERSION < cutVer)
        {
            cutVer = LayerStatus.CURRVERSION;
        }
        if (LayerStatus.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        int iBegin = destBuf.getUsedSize();
        /* 预留4字节用于写本结构体cpsize字段占用的字节大小 */
        iRet = destBuf.reserve(4);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        int iCurBegin = destBuf.getUsedSize();
        int iszLayernameLen;
        iszLayernameLen = TdrTypeUtil.cstrlen(szLayername);
        // The layer name field is 128 bytes, half the size of a node name, so the limit here is
        // 127 bytes plus the terminator.
        if (iszLayernameLen >= 128)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        iRet =  destBuf.writeCString(szLayername, iszLayernameLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8((byte)0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        int iCurSize = destBuf.getUsedSize() - iCurBegin;
        iRet = destBuf.writeUInt32((UInt32)iCurSize, iBegin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // iNum is written as a signed 32-bit value and may be negative; nothing here compares it
        // with the node count.
        iRet =  destBuf.writeInt32(iNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // Every slot is packed even if unused, so the smallest encoding is 1289 bytes: 5 for an
        // empty name, 4 for iNum, and 128 × 10 for empty nodes.
        for (int i = 0; i < 128; i++)
        {
            iRet = astNodes[i].pack(ref destBuf, cutVer);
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
        if (0 == cutVer || LayerStatus.CURRVERSION < cutVer)
        {
            cutVer = LayerStatus.CURRVERSION;
        }
        if (LayerStatus.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        UInt32 szLayernameLenPvalue0 = 0;
        iRet = srcBuf.readUInt32(ref szLayernameLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (szLayernameLenPvalue0 > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        // This check uses the 128-byte array, so a prefix of 129 is refused even if the input
        // holds that many bytes.
        if ((int)szLayernameLenPvalue0 > szLayername.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        if (1 > szLayernameLenPvalue0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref szLayername,(int)szLayernameLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (0 != szLayername[(int)szLayernameLenPvalue0 - 1])
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szLayernameRealLen = TdrTypeUtil.cstrlen(szLayername) + 1;
        if (szLayernameLenPvalue0 != szLayernameRealLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // iNum is read as is; it does not decide how many of the following nodes are read.
        iRet = srcBuf.readInt32(ref iNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        for (int i = 0; i < 128; i++)
        {
            // Nodes are read in index order; if node 40 fails, nodes 0 to 39 already hold new data
            // and nodes 41 onward are left untouched.
            iRet = astNodes[i].unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }
        return iRet;
    }
}
} // namespace DalvaNor
