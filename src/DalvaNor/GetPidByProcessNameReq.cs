/*
 * Defines a request message that carries one zero-terminated byte string in a 256-byte array and
 * converts it to and from a TDR buffer. pack writes a four-byte length prefix, then the string
 * bytes and a zero terminator. unpack reads the same layout back into the array and refuses
 * lengths that do not fit or that disagree with where the terminator falls.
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
class GetPidByProcessNameReq : tsf4g_csharp_interface
{
	/// <summary>
	/// Holds the string as the bytes before the first zero; the 256-byte size set by the
	/// constructor is also the largest prefix unpack accepts.
	/// </summary>
	public byte[] szProcessname;

	public GetPidByProcessNameReq()
	{
			szProcessname = new byte[256];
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

		// A cutVer of 0 or above CURRVERSION becomes CURRVERSION, e.g. 0 becomes 1 and 7 becomes
		// 1; a value still below BASEVERSION is refused.
		if( 0 == cutVer || CURRVERSION < cutVer ) cutVer = CURRVERSION;
		if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


		//@{ Pack szProcessname

		int iSzProcessnamePos = destBuf.getUsedSize();
		// Holds four bytes at iSzProcessnamePos for the length prefix, which is filled in once the
		// string size is known; iCurPos then marks where the string starts.
		iRet = destBuf.reserve(4);
		if( TdrError.ErrorType.TDR_NO_ERROR !=  iRet ) return iRet;

		int iCurPos = destBuf.getUsedSize();

		int iCurLen_ = TdrTypeUtil.cstrlen(szProcessname);
		// Allows at most 255 bytes so that, with the terminator, the packed body fits the 256
		// bytes unpack takes.
		if( 256 <= iCurLen_ )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szProcessname,iCurLen_);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		iRet = destBuf.writeUInt8(0);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		// Counts the string bytes plus the terminator, e.g. a three-byte name gives 4, and writes
		// that back into the reserved prefix.
		int iPkgLen = destBuf.getUsedSize() - iCurPos;
		iRet = destBuf.writeUInt32((uint)iPkgLen, iSzProcessnamePos);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		//@} szProcessname

		return iRet;
	}

	public TdrError.ErrorType unpack(
		ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if( 0 == cutVer || CURRVERSION < cutVer ) cutVer = CURRVERSION;
		if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		//@{ Unpack szProcessname
		uint szProcessnamePackLen = (uint)0;
		iRet = srcBuf.readUInt32(ref szProcessnamePackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		if( szProcessnamePackLen > srcBuf.getLeftSize() )
		{ return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }

		// A prefix above 256 would overrun the array, and a prefix of 0 cannot hold even the
		// terminator.
		if (szProcessnamePackLen > szProcessname.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		if (1 > szProcessnamePackLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szProcessname, (int)szProcessnamePackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		// The body must end in zero with no earlier zero: for a prefix of 4, 'a','b','c',0 passes
		// because cstrlen gives 3 and 3 + 1 = 4, while 'a',0,'c',0 gives 2 and is refused.
		if (szProcessname[(int)szProcessnamePackLen - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		int iRealSzProcessnameLen = TdrTypeUtil.cstrlen(szProcessname) + 1;
		if ((int64)szProcessnamePackLen != iRealSzProcessnameLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		
		//@} szProcessname

		return iRet;
	}
}

}
