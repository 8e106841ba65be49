/*
 * Defines a request message holding one zero-terminated byte string, szPkg, in a 128-byte array.
 * pack writes a four-byte length prefix, then the string bytes and a zero terminator. unpack reads
 * that layout back into szPkg. It refuses a prefix that overruns the buffer or the array, is zero,
 * or does not match where the first zero byte falls.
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
class IsAnrReq : tsf4g_csharp_interface
{
	/// <summary>
	/// The content is the bytes before the first zero; pack neither writes nor checks anything
	/// after it in the array.
	/// </summary>
	public byte[] szPkg;

	public IsAnrReq()
	{
			szPkg = new byte[128];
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


		//@{ Pack szPkg

		int iSzPkgPos = destBuf.getUsedSize();
		// Holds four bytes for the length, which the write-at-position call fills once the string
		// is out.
		iRet = destBuf.reserve(4);
		if( TdrError.ErrorType.TDR_NO_ERROR !=  iRet ) return iRet;

		int iCurPos = destBuf.getUsedSize();

		int iCurLen_ = TdrTypeUtil.cstrlen(szPkg);
		// A string of 128 or more bytes before a zero fails, keeping the packed body within the
		// 128 bytes unpack accepts.
		if( 128 <= iCurLen_ )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szPkg,iCurLen_);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		iRet = destBuf.writeUInt8(0);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		int iPkgLen = destBuf.getUsedSize() - iCurPos;
		iRet = destBuf.writeUInt32((uint)iPkgLen, iSzPkgPos);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		//@} szPkg

		return iRet;
	}

	public TdrError.ErrorType unpack(
		ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if( 0 == cutVer || CURRVERSION < cutVer ) cutVer = CURRVERSION;
		if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		//@{ Unpack szPkg
		uint szPkgPackLen = (uint)0;
		iRet = srcBuf.readUInt32(ref szPkgPackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		if( szPkgPackLen > srcBuf.getLeftSize() )
		{ return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }

		if (szPkgPackLen > szPkg.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		if (1 > szPkgPackLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szPkg, (int)szPkgPackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		// For a prefix of 6, a five-byte name followed by 0 passes; a sixth byte that is not 0
		// fails this first test.
		if (szPkg[(int)szPkgPackLen - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		int iRealSzPkgLen = TdrTypeUtil.cstrlen(szPkg) + 1;
		if ((int64)szPkgPackLen != iRealSzPkgLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		
		//@} szPkg

		return iRet;
	}
}

}
