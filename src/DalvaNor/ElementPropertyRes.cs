/*
 * Holds one zero-terminated byte string, szProperty, in a 256-byte field and converts it to and
 * from a TDR buffer. The wire layout is a 4-byte length, the string bytes, then a closing zero.
 * pack and unpack use the same layout. unpack accepts a length only if it fits the remaining
 * buffer and the field, and only if it matches where the terminator is.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
	internal class ElementPropertyRes : tsf4g_csharp_interface
	{
		public byte[] szProperty;
		public ElementPropertyRes()
		{
			szProperty = new byte[256];

		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Reports success without touching szProperty.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;
			return Ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;

			// 0 or any cutVer above CURRVERSION becomes CURRVERSION, so with both at 1 the method
			// goes on with cutVer 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The 4-byte length slot is reserved before the string and filled in once the written
			// size is known.
			int tdr_ext_info_lenPos = destBuf.getUsedSize();
			Ret = destBuf.reserve(((uint)4)); /* reserve for the value: _tdr_ext_info_len */

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			int tdr_ext_info_startPos = destBuf.getUsedSize();
			int szPropertyiLen = TdrTypeUtil.cstrlen(szProperty);
			// At most 255 bytes before the first zero, leaving room for the terminator.
			if (szPropertyiLen >= 256)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			Ret = destBuf.writeCString(szProperty,(int)szPropertyiLen);
			
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			{
				// add \0 for cstring
				Ret = destBuf.writeUInt8(0);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
			// For "hello" the bytes written are 5 plus the zero, so 6 goes into the reserved slot.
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

			// The declared length must be present in the buffer, fit in 256 bytes, and be at least
			// 1.
			if (tdr_ext_info_len > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)tdr_ext_info_len > szProperty.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > tdr_ext_info_len)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			Ret = srcBuf.readCString(ref szProperty, (int)tdr_ext_info_len);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			// The final byte read has to be the zero terminator.
			if (0 != (szProperty[tdr_ext_info_len - 1]))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// The length must equal cstrlen plus 1, which rules out a zero before the last byte.
			Int64 iLen = TdrTypeUtil.cstrlen(szProperty) + 1;
			if (tdr_ext_info_len != iLen)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

			}

			return Ret;
		}

	}
	

}
