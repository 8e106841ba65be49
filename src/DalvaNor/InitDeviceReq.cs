/*
 * Defines a request message with a device id, a count and up to five TouchCode entries. pack
 * writes dwDeviceID, then the count byte, then the first bCodeNum entries, each packing itself
 * with the same cutVer. unpack reads the same sequence into the entries the constructor created.
 */
using System;
using velmedor_tdr;
using uint8 = System.Byte;
using int32 = System.Int32;
using int64 = System.Int64;
using uint32 = System.UInt32;
using uint64 = System.UInt64;

namespace DalvaNor
{
class InitDeviceReq : tsf4g_csharp_interface
{
	public uint dwDeviceID;
	public byte bCodeNum;
	/// <summary>
	/// Always has five slots; only the first bCodeNum are sent or filled.
	/// </summary>
	public TouchCode[] astTouchCode;

	public InitDeviceReq()
	{
			// The entries are created up front because unpack calls unpack on each slot it fills,
			// and a null slot there would throw.
			astTouchCode = new TouchCode[5];
			for (int j = 0; j < 5; ++j)
			{
				  astTouchCode[j] = new TouchCode();
			}
	}

	public readonly static uint BASEVERSION = 1;
	public readonly static uint CURRVERSION = 1;

	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		return iRet;
	}

	public TdrError.ErrorType pack(
		ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if( 0 == cutVer || CURRVERSION < cutVer ) cutVer = CURRVERSION;
		if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		iRet = destBuf.writeUInt32(dwDeviceID);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;

		iRet = destBuf.writeUInt8(bCodeNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		// The count byte is already in destBuf when this check runs; a value of 6 or more ends
		// pack with an error instead of indexing past the five slots.
		if (5 < bCodeNum)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int i = 0; i < bCodeNum; ++i)  
		{
			iRet = astTouchCode[i].pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		}

		return iRet;
	}

	public TdrError.ErrorType unpack(
		ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if( 0 == cutVer || CURRVERSION < cutVer ) cutVer = CURRVERSION;
		if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		iRet = srcBuf.readUInt32(ref dwDeviceID);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;

		iRet = srcBuf.readUInt8(ref bCodeNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		// A received count above 5 is refused before any entry is read.
		if (5 < bCodeNum)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int i = 0; i < bCodeNum; ++i)
		{
			iRet = astTouchCode[i].unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		}

		return iRet;
	}
}

}
