/*
 * Defines a response message with two zero-terminated byte strings, szPkg and szActivity, each in
 * a 128-byte array. pack writes each as a four-byte length prefix, the string bytes and a zero
 * terminator, szPkg first. unpack reads them in that order and applies the same checks to each, so
 * a failure on szPkg returns before szActivity is read.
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
class GetTopActivityRes : tsf4g_csharp_interface
{
	/// <summary>
	/// The constructor creates both arrays at 128 bytes, which limits pack to 127 characters and
	/// unpack to 128 bytes including the terminator.
	/// </summary>
	public byte[] szPkg;
	public byte[] szActivity;

	public GetTopActivityRes()
	{
			szPkg = new byte[128];
			szActivity = new byte[128];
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
		// Reserves the prefix slot at iSzPkgPos; the real length is written there only after the
		// string, because it is not known before.
		iRet = destBuf.reserve(4);
		if( TdrError.ErrorType.TDR_NO_ERROR !=  iRet ) return iRet;

		int iCurPos = destBuf.getUsedSize();

		int iCurLen_ = TdrTypeUtil.cstrlen(szPkg);
		// Refuses 128 or more bytes so the string plus its terminator never exceeds the 128 bytes
		// unpack allows.
		if( 128 <= iCurLen_ )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szPkg,iCurLen_);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		iRet = destBuf.writeUInt8(0);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		// For a five-byte szPkg this gives 6: the five bytes plus the zero written just above.
		int iPkgLen = destBuf.getUsedSize() - iCurPos;
		iRet = destBuf.writeUInt32((uint)iPkgLen, iSzPkgPos);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		//@} szPkg

		//@{ Pack szActivity

		int iSzActivityPos = destBuf.getUsedSize();
		// The second string starts right after the first one's terminator with its own prefix
		// slot; iCurPos and iPkgLen are reused for it.
		iRet = destBuf.reserve(4);
		if( TdrError.ErrorType.TDR_NO_ERROR !=  iRet ) return iRet;

		iCurPos = destBuf.getUsedSize();

		iCurLen_ = TdrTypeUtil.cstrlen(szActivity);
		if( 128 <= iCurLen_ )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szActivity,iCurLen_);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		iRet = destBuf.writeUInt8(0);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		iPkgLen = destBuf.getUsedSize() - iCurPos;
		iRet = destBuf.writeUInt32((uint)iPkgLen, iSzActivityPos);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		//@} szActivity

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
		// The prefix may not claim more bytes than remain in srcBuf or than the 128-byte array
		// holds, and it may not be zero, since even an empty string carries its terminator.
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
		// The body must end in zero with no earlier zero, e.g. a prefix of 1 over a single 0 byte
		// is an empty string and passes, since cstrlen gives 0 and 0 + 1 = 1.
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

		//@{ Unpack szActivity
		uint szActivityPackLen = (uint)0;
		// szActivity's prefix is read only after szPkg passed every check, matching the order in
		// which pack wrote them.
		iRet = srcBuf.readUInt32(ref szActivityPackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		if( szActivityPackLen > srcBuf.getLeftSize() )
		{ return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }

		if (szActivityPackLen > szActivity.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		if (1 > szActivityPackLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szActivity, (int)szActivityPackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		if (szActivity[(int)szActivityPackLen - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		int iRealSzActivityLen = TdrTypeUtil.cstrlen(szActivity) + 1;
		if ((int64)szActivityPackLen != iRealSzActivityLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		
		//@} szActivity

		return iRet;
	}
}

}
