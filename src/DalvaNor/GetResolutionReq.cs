/*
 * Defines a request message of one byte, bType, written and read as a single uint8 with no prefix,
 * so a packed message is exactly one byte long.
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
class GetResolutionReq : tsf4g_csharp_interface
{
	/// <summary>
	/// The value is not checked here; any byte from 0 to 255 packs and unpacks as it is.
	/// </summary>
	public byte bType;

	public GetResolutionReq()
	{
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

		// cutVer is clamped to CURRVERSION before use, though no field here depends on it.
		if( 0 == cutVer || CURRVERSION < cutVer ) cutVer = CURRVERSION;
		if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		iRet = destBuf.writeUInt8(bType);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;

		return iRet;
	}

	public TdrError.ErrorType unpack(
		ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if( 0 == cutVer || CURRVERSION < cutVer ) cutVer = CURRVERSION;
		if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		iRet = srcBuf.readUInt8(ref bType);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;

		return iRet;
	}
}

}
