/*
 * Carries two text filters, one for messages and one for stacks, each stored in a 256-byte
 * zero-terminated buffer and sent as its own length-prefixed string. pack writes the message
 * filter, then the stack filter, backfilling each 4-byte prefix before starting the next. unpack
 * reads them in that order, applying the same prefix checks to each. An empty filter still takes 5
 * bytes: a prefix of 1 and a single zero byte.
 */
using System;
using velmedor_tdr;
namespace DalvaNor { 
internal class LogMonitorReq : tsf4g_csharp_interface
{
    public byte[] szMessageFilter; /* [head] ORDER-index=0 STRLEN-len=256 0x0 0 index_0 */
    public byte[] szStackFilter; /* [head] ORDER-index=1 STRLEN-len=256 0x0 0 index_0 */
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    
    public LogMonitorReq()
    {
        szMessageFilter = new byte[256];
        szStackFilter = new byte[256];
    }
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || LogMonitorReq.CURRVERSION < cutVer)
        {
            cutVer = LogMonitorReq.CURRVERSION;
        }
        if (LogMonitorReq.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // The first prefix slot starts at the current end of destBuf; its value covers only the
        // message filter bytes and their terminator.
        int iBegin = destBuf.getUsedSize();
        /* 预留4字节用于写本结构体cpsize字段占用的字节大小 */
        iRet = destBuf.reserve(4);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        int iCurBegin = destBuf.getUsedSize();
        int iszMessageFilterLen;
        iszMessageFilterLen = TdrTypeUtil.cstrlen(szMessageFilter);
        // Each filter is capped at 255 bytes so its terminator still fits in the 256-byte field.
        if (iszMessageFilterLen >= 256)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        iRet =  destBuf.writeCString(szMessageFilter, iszMessageFilterLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8((byte)0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // This prefix must be written before iBegin is reused for the second string; moving it
        // later would put the message size at the stack prefix's offset.
        int iCurSize = destBuf.getUsedSize() - iCurBegin;
        iRet = destBuf.writeUInt32((UInt32)iCurSize, iBegin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // iBegin, iCurBegin and iCurSize are reused for the stack filter, which goes through the
        // same reserve, write, terminate and backfill steps.
        iBegin = destBuf.getUsedSize();
        /* 预留4字节用于写本结构体cpsize字段占用的字节大小 */
        iRet = destBuf.reserve(4);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iCurBegin = destBuf.getUsedSize();
        int iszStackFilterLen;
        iszStackFilterLen = TdrTypeUtil.cstrlen(szStackFilter);
        if (iszStackFilterLen >= 256)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        iRet =  destBuf.writeCString(szStackFilter, iszStackFilterLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8((byte)0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // With filters "err" and "" the prefixes are 4 and 1, giving 4 + 4 + 4 + 1 = 13 bytes in
        // total.
        iCurSize = destBuf.getUsedSize() - iCurBegin;
        iRet = destBuf.writeUInt32((UInt32)iCurSize, iBegin);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || LogMonitorReq.CURRVERSION < cutVer)
        {
            cutVer = LogMonitorReq.CURRVERSION;
        }
        if (LogMonitorReq.BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        UInt32 szMessageFilterLenPvalue0 = 0;
        iRet = srcBuf.readUInt32(ref szMessageFilterLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // Before any copy, the message prefix is checked against the remaining input, then the
        // 256-byte array, then a minimum of 1.
        if (szMessageFilterLenPvalue0 > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)szMessageFilterLenPvalue0 > szMessageFilter.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        if (1 > szMessageFilterLenPvalue0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref szMessageFilter,(int)szMessageFilterLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // The terminator check and the real-length check together reject a filter with an embedded
        // zero byte, such as prefix 4 over a,0,b,0.
        if (0 != szMessageFilter[(int)szMessageFilterLenPvalue0 - 1])
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szMessageFilterRealLen = TdrTypeUtil.cstrlen(szMessageFilter) + 1;
        if (szMessageFilterLenPvalue0 != szMessageFilterRealLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // The stack filter is read only after the message filter passes every check; a failure
        // here leaves szMessageFilter already replaced.
        UInt32 szStackFilterLenPvalue0 = 0;
        iRet = srcBuf.readUInt32(ref szStackFilterLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (szStackFilterLenPvalue0 > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)szStackFilterLenPvalue0 > szStackFilter.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        if (1 > szStackFilterLenPvalue0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref szStackFilter,(int)szStackFilterLenPvalue0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (0 != szStackFilter[(int)szStackFilterLenPvalue0 - 1])
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szStackFilterRealLen = TdrTypeUtil.cstrlen(szStackFilter) + 1;
        // A stack filter sent as prefix 1 and one zero byte has a real length of 1 and passes as
        // an empty filter.
        if (szStackFilterLenPvalue0 != szStackFilterRealLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        return iRet;
    }
}
} // namespace DalvaNor
