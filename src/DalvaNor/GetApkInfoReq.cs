/*
 * Holds one zero-terminated byte string, szPkgName, in 256 bytes and converts it to and from a TDR
 * buffer. The wire layout is a 4-byte length, then the bytes, then a zero. pack reserves the
 * length slot before the string and fills it in afterwards. unpack reverses the steps and rejects
 * lengths that overrun the buffer or field, are 0, or disagree with where the first zero is.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
	internal class GetApkInfoReq : tsf4g_csharp_interface
	{
		public byte[] szPkgName;
		public GetApkInfoReq()
		{
			szPkgName = new byte[256];

		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Returns success; szPkgName is unchanged.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;
			return Ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;

			// cutVer values of 0 or above CURRVERSION collapse to CURRVERSION, which is 1 here.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The slot position is kept so the length can be written back into it after the
			// string.
			int tdr_ext_info_lenPos = destBuf.getUsedSize();
			Ret = destBuf.reserve(((uint)4)); /* reserve for the value: _tdr_ext_info_len */

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			int tdr_ext_info_startPos = destBuf.getUsedSize();
			int szPkgNameiLen = TdrTypeUtil.cstrlen(szPkgName);
			// 255 bytes is the most text that leaves room for the terminator.
			if (szPkgNameiLen >= 256)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			Ret = destBuf.writeCString(szPkgName,(int)szPkgNameiLen);
			
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			{
				// add \0 for cstring
				Ret = destBuf.writeUInt8(0);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
			// Text plus terminator: a 10-byte name gives 11.
			Int64 tdr_ext_info_len = destBuf.getUsedSize() - tdr_ext_info_startPos;
			Ret = destBuf.writeUInt32((uint)tdr_ext_info_len, tdr_ext_info_lenPos);
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			return Ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			uint tdr_ext_info_len = 0;
			Ret = srcBuf.readUInt32(ref tdr_ext_info_len);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			// Rejects a length that passes the unread bytes, exceeds 256, or is 0.
			if (tdr_ext_info_len > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)tdr_ext_info_len > szPkgName.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > tdr_ext_info_len)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			Ret = srcBuf.readCString(ref szPkgName, (int)tdr_ext_info_len);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			// The terminator must sit at the last position read.
			if (0 != (szPkgName[tdr_ext_info_len - 1]))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// A zero earlier in the bytes makes cstrlen plus 1 smaller than the length and fails
			// here.
			Int64 iLen = TdrTypeUtil.cstrlen(szPkgName) + 1;
			if (tdr_ext_info_len != iLen)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

			}

			return Ret;
		}

	}
	

}
