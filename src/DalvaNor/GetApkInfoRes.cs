/*
 * Holds szPackageName and szVersionName, two zero-terminated byte strings of up to 255 bytes each,
 * plus a signed 32-bit iVersionCode, and converts them to and from a TDR buffer. pack writes the
 * two strings in that order, each as a 4-byte length, its bytes and a zero, then iVersionCode as 4
 * bytes. unpack reads back in exactly that order and applies the buffer, field size and terminator
 * checks to each string. Both methods stop at the first error.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
	internal class GetApkInfoRes : tsf4g_csharp_interface
	{
		public byte[] szPackageName;
		public byte[] szVersionName;
		public int iVersionCode;
		public GetApkInfoRes()
		{
			// Both strings get 256 bytes, the limit pack and unpack check.
			szPackageName = new byte[256];
			szVersionName = new byte[256];

		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Does nothing and reports success.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;
			return Ret;
		}

		public TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;

			// Both a cutVer of 0 and one above CURRVERSION are taken as CURRVERSION, so the call
			// proceeds with 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// szPackageName's length slot is reserved first and backfilled after its bytes and
			// terminator are written.
			int tdr_ext_info_lenPos = destBuf.getUsedSize();
			Ret = destBuf.reserve(((uint)4)); /* reserve for the value: _tdr_ext_info_len */

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			int tdr_ext_info_startPos = destBuf.getUsedSize();
			int szPackageNameiLen = TdrTypeUtil.cstrlen(szPackageName);
			// Must be under 256 bytes so the terminator fits.
			if (szPackageNameiLen >= 256)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			Ret = destBuf.writeCString(szPackageName,(int)szPackageNameiLen);
			
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			{
				// add \0 for cstring
				Ret = destBuf.writeUInt8(0);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
			// For "a.b" this is 4: three bytes plus the zero.
			Int64 tdr_ext_info_len = destBuf.getUsedSize() - tdr_ext_info_startPos;
			Ret = destBuf.writeUInt32((uint)tdr_ext_info_len, tdr_ext_info_lenPos);
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			// szVersionName gets its own reserved slot, placed right after szPackageName's
			// terminator.
			int tdr_ext_info_lenPos_1 = destBuf.getUsedSize();
			Ret = destBuf.reserve(((uint)4)); /* reserve for the value: _tdr_ext_info_len */

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			int tdr_ext_info_startPos_1 = destBuf.getUsedSize();
			int szVersionNameiLen = TdrTypeUtil.cstrlen(szVersionName);
			if (szVersionNameiLen >= 256)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			Ret = destBuf.writeCString(szVersionName,(int)szVersionNameiLen);
			
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			{
				// add \0 for cstring
				Ret = destBuf.writeUInt8(0);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
			// For "1.0" the value is 4.
			Int64 tdr_ext_info_len_1 = destBuf.getUsedSize() - tdr_ext_info_startPos_1;
			Ret = destBuf.writeUInt32((uint)tdr_ext_info_len_1, tdr_ext_info_lenPos_1);
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			// iVersionCode comes last, with no length prefix.
			Ret = destBuf.writeInt32(iVersionCode);
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			return Ret;
		}

		public TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf, uint cutVer)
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

			// szPackageName's length must fit the unread bytes and 256, and be at least 1.
			if (tdr_ext_info_len > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)tdr_ext_info_len > szPackageName.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > tdr_ext_info_len)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			Ret = srcBuf.readCString(ref szPackageName, (int)tdr_ext_info_len);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			// The last byte read must be zero, and cstrlen plus 1 must match the length, so no
			// earlier zero is allowed.
			if (0 != (szPackageName[tdr_ext_info_len - 1]))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			Int64 iLen = TdrTypeUtil.cstrlen(szPackageName) + 1;
			if (tdr_ext_info_len != iLen)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

			}

			// szVersionName is read next with the same checks.
			uint tdr_ext_info_len_1 = 0;
			Ret = srcBuf.readUInt32(ref tdr_ext_info_len_1);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			if (tdr_ext_info_len_1 > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)tdr_ext_info_len_1 > szVersionName.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > tdr_ext_info_len_1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			Ret = srcBuf.readCString(ref szVersionName, (int)tdr_ext_info_len_1);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			if (0 != (szVersionName[tdr_ext_info_len_1 - 1]))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			Int64 iLen_1 = TdrTypeUtil.cstrlen(szVersionName) + 1;
			if (tdr_ext_info_len_1 != iLen_1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

			}

			// The final 4 bytes are iVersionCode, read only after both strings pass.
			Ret = srcBuf.readInt32(ref iVersionCode);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			return Ret;
		}

	}
	

}
