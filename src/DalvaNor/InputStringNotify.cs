/*
 * Defines a notification message with a type byte followed by one zero-terminated byte string held
 * in a 128-byte array. pack writes bType, then a four-byte length prefix, the string bytes and a
 * zero terminator. unpack reads bType and then the string in that same order, checking the prefix
 * before it copies any string bytes.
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
class InputStringNotify : tsf4g_csharp_interface
{
	public byte bType;
	/// <summary>
	/// Holds up to 127 bytes ahead of a zero terminator; the 128-byte size from the constructor is
	/// the upper bound unpack checks.
	/// </summary>
	public byte[] szValue;

	public InputStringNotify()
	{
			szValue = new byte[128];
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

		iRet = destBuf.writeUInt8(bType);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;


		//@{ Pack szValue

		int iSzValuePos = destBuf.getUsedSize();
		// The prefix slot is reserved after bType, so it sits one byte past where this message's
		// output began.
		iRet = destBuf.reserve(4);
		if( TdrError.ErrorType.TDR_NO_ERROR !=  iRet ) return iRet;

		int iCurPos = destBuf.getUsedSize();

		int iCurLen_ = TdrTypeUtil.cstrlen(szValue);
		// A value of 127 bytes packs with a prefix of 128; a length of 128 or more is refused.
		if( 128 <= iCurLen_ )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szValue,iCurLen_);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		iRet = destBuf.writeUInt8(0);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		int iPkgLen = destBuf.getUsedSize() - iCurPos;
		iRet = destBuf.writeUInt32((uint)iPkgLen, iSzValuePos);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		//@} szValue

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

		//@{ Unpack szValue
		uint szValuePackLen = (uint)0;
		iRet = srcBuf.readUInt32(ref szValuePackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		// Rejects a prefix longer than what is left in srcBuf or than the array, and rejects zero,
		// since the terminator always takes one byte.
		if( szValuePackLen > srcBuf.getLeftSize() )
		{ return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }

		if (szValuePackLen > szValue.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		if (1 > szValuePackLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szValue, (int)szValuePackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		// The last byte must be zero and must also be the first zero, so that the prefix equals
		// cstrlen + 1.
		if (szValue[(int)szValuePackLen - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		int iRealSzValueLen = TdrTypeUtil.cstrlen(szValue) + 1;
		if ((int64)szValuePackLen != iRealSzValueLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		
		//@} szValue

		return iRet;
	}
}

}
