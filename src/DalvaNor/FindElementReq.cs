/*
 * Carries a one-byte bType and a zero-terminated byte string, szData, held in 256 bytes, and
 * converts them to and from a TDR buffer. Order on the wire is bType as a single byte, then szData
 * as a 4-byte length, its bytes and a closing zero. unpack reads in the same order, so the two
 * methods must keep matching sequences.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
	internal class FindElementReq : tsf4g_csharp_interface
	{
		public byte bType;
		public byte[] szData;
		public FindElementReq()
		{
			// bType needs no setup; only the 256-byte string field is allocated.
			szData = new byte[256];

		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Returns success and leaves bType and szData as they are.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;
			return Ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0, or above CURRVERSION, is read as CURRVERSION, that is 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// bType goes first, before the length prefix.
			Ret = destBuf.writeUInt8(bType);
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			// The length slot sits after bType; it is reserved now and filled in once szData is
			// written.
			int tdr_ext_info_lenPos = destBuf.getUsedSize();
			Ret = destBuf.reserve(((uint)4)); /* reserve for the value: _tdr_ext_info_len */

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			int tdr_ext_info_startPos = destBuf.getUsedSize();
			int szDataiLen = TdrTypeUtil.cstrlen(szData);
			// The string must stay below 256 bytes so that its terminator fits.
			if (szDataiLen >= 256)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			Ret = destBuf.writeCString(szData,(int)szDataiLen);
			
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			{
				// add \0 for cstring
				Ret = destBuf.writeUInt8(0);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
			// For "id" this yields 3: two text bytes and the zero.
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
			// Reads bType before the length, mirroring pack.
			Ret = srcBuf.readUInt8(ref bType);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			uint tdr_ext_info_len = 0;
			Ret = srcBuf.readUInt32(ref tdr_ext_info_len);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			// The length must fit the unread bytes and the 256-byte field, and cannot be 0.
			if (tdr_ext_info_len > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)tdr_ext_info_len > szData.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > tdr_ext_info_len)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			Ret = srcBuf.readCString(ref szData, (int)tdr_ext_info_len);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			// The last byte must be zero, and the first zero must be the last byte.
			if (0 != (szData[tdr_ext_info_len - 1]))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			Int64 iLen = TdrTypeUtil.cstrlen(szData) + 1;
			if (tdr_ext_info_len != iLen)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

			}

			return Ret;
		}

	}
	

}
