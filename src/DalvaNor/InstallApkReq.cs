/*
 * Defines a request message with two zero-terminated byte strings, szFilePath and szPkgName, each
 * in a 128-byte array, followed by one flag byte. pack writes each string as a four-byte length
 * prefix, its bytes and a zero terminator, then writes bIsClearData. unpack reads the three fields
 * back in that order with the same length checks for each string. Any failing step returns at
 * once, so later fields are left unwritten or unread.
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
class InstallApkReq : tsf4g_csharp_interface
{
	public byte[] szFilePath;
	public byte[] szPkgName;
	/// <summary>
	/// Written as a plain byte after both strings; its value is not checked.
	/// </summary>
	public byte bIsClearData;

	public InstallApkReq()
	{
			szFilePath = new byte[128];
			szPkgName = new byte[128];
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


		//@{ Pack szFilePath

		int iSzFilePathPos = destBuf.getUsedSize();
		// Reserves the prefix for szFilePath; the value is filled in only after the string and
		// terminator, once the length can be measured.
		iRet = destBuf.reserve(4);
		if( TdrError.ErrorType.TDR_NO_ERROR !=  iRet ) return iRet;

		int iCurPos = destBuf.getUsedSize();

		int iCurLen_ = TdrTypeUtil.cstrlen(szFilePath);
		// At most 127 bytes, so the prefixes pack writes range from 1 for an empty path to 128.
		if( 128 <= iCurLen_ )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szFilePath,iCurLen_);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		iRet = destBuf.writeUInt8(0);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		// Counts the bytes written since iCurPos: for "a/b" that is 3 plus the terminator, giving
		// 4.
		int iPkgLen = destBuf.getUsedSize() - iCurPos;
		iRet = destBuf.writeUInt32((uint)iPkgLen, iSzFilePathPos);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		//@} szFilePath

		//@{ Pack szPkgName

		int iSzPkgNamePos = destBuf.getUsedSize();
		// szPkgName's prefix follows directly after szFilePath's terminator; iCurPos and iPkgLen
		// are reused.
		iRet = destBuf.reserve(4);
		if( TdrError.ErrorType.TDR_NO_ERROR !=  iRet ) return iRet;

		iCurPos = destBuf.getUsedSize();

		iCurLen_ = TdrTypeUtil.cstrlen(szPkgName);
		if( 128 <= iCurLen_ )
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szPkgName,iCurLen_);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		iRet = destBuf.writeUInt8(0);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;
		iPkgLen = destBuf.getUsedSize() - iCurPos;
		iRet = destBuf.writeUInt32((uint)iPkgLen, iSzPkgNamePos);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) return iRet;

		//@} szPkgName

		iRet = destBuf.writeUInt8(bIsClearData);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;

		return iRet;
	}

	public TdrError.ErrorType unpack(
		ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if( 0 == cutVer || CURRVERSION < cutVer ) cutVer = CURRVERSION;
		if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		//@{ Unpack szFilePath
		uint szFilePathPackLen = (uint)0;
		iRet = srcBuf.readUInt32(ref szFilePathPackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		// The checks run in order: the prefix must fit what is left in srcBuf, fit the 128-byte
		// array, and be at least 1 for the terminator.
		if( szFilePathPackLen > srcBuf.getLeftSize() )
		{ return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }

		if (szFilePathPackLen > szFilePath.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		if (1 > szFilePathPackLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szFilePath, (int)szFilePathPackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		// A prefix of 4 over 'x','y',0,0 ends in zero, but cstrlen gives 2, so 2 + 1 = 3 differs
		// from 4 and the string is refused.
		if (szFilePath[(int)szFilePathPackLen - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		int iRealSzFilePathLen = TdrTypeUtil.cstrlen(szFilePath) + 1;
		if ((int64)szFilePathPackLen != iRealSzFilePathLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		
		//@} szFilePath

		//@{ Unpack szPkgName
		uint szPkgNamePackLen = (uint)0;
		iRet = srcBuf.readUInt32(ref szPkgNamePackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		if( szPkgNamePackLen > srcBuf.getLeftSize() )
		{ return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }

		if (szPkgNamePackLen > szPkgName.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		if (1 > szPkgNamePackLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref szPkgName, (int)szPkgNamePackLen);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;
		if (szPkgName[(int)szPkgNamePackLen - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		int iRealSzPkgNameLen = TdrTypeUtil.cstrlen(szPkgName) + 1;
		if ((int64)szPkgNamePackLen != iRealSzPkgNameLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		
		//@} szPkgName

		iRet = srcBuf.readUInt8(ref bIsClearData);
		// The flag byte comes last, after both strings passed their checks, matching pack's order.
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet ) return iRet;

		return iRet;
	}
}

}
