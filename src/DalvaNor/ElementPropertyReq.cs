/*
 * Holds two zero-terminated byte strings, szComponent and szAttributeName, and converts them to
 * and from a TDR byte buffer. pack writes szComponent first, then szAttributeName. Each goes out
 * as a 4-byte length, then the string bytes, then a closing zero. unpack reads the same layout
 * back in the same order and checks each length against the remaining buffer, the 256-byte field
 * and the terminator. Both methods stop at the first error, and nothing here undoes steps already
 * done.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
	internal class ElementPropertyReq : tsf4g_csharp_interface
	{
		/// <summary>
		/// Zero-terminated text. pack accepts at most 255 bytes before the first zero, so the
		/// terminator still fits in the 256 bytes.
		/// </summary>
		public byte[] szComponent;
		public byte[] szAttributeName;
		public ElementPropertyReq()
		{
			// Both fields are 256 bytes, the bound that pack and unpack check against; unpack
			// passes them to readCString by ref.
			szComponent = new byte[256];
			szAttributeName = new byte[256];

		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Does no work and reports success, so the fields keep their constructor values.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;
			return Ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 or above CURRVERSION is taken as CURRVERSION. With both versions at 1,
			// every call goes on with cutVer 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The length is only known after the string is written, so its 4-byte slot is reserved
			// here, its position kept, and it is filled in afterwards.
			int tdr_ext_info_lenPos = destBuf.getUsedSize();
			Ret = destBuf.reserve(((uint)4)); /* reserve for the value: _tdr_ext_info_len */

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			int tdr_ext_info_startPos = destBuf.getUsedSize();
			int szComponentiLen = TdrTypeUtil.cstrlen(szComponent);
			// A length of 256 would leave no room for the terminator in a 256-byte field.
			if (szComponentiLen >= 256)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			Ret = destBuf.writeCString(szComponent,(int)szComponentiLen);
			
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			{
				// add \0 for cstring
				Ret = destBuf.writeUInt8(0);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
			// Counts the string bytes plus the zero: for "ab" this is 3, which is written into the
			// reserved slot.
			Int64 tdr_ext_info_len = destBuf.getUsedSize() - tdr_ext_info_startPos;
			Ret = destBuf.writeUInt32((uint)tdr_ext_info_len, tdr_ext_info_lenPos);
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			// szAttributeName uses the same reserve, write, backfill steps, with its own slot
			// position.
			int tdr_ext_info_lenPos_1 = destBuf.getUsedSize();
			Ret = destBuf.reserve(((uint)4)); /* reserve for the value: _tdr_ext_info_len */

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			int tdr_ext_info_startPos_1 = destBuf.getUsedSize();
			int szAttributeNameiLen = TdrTypeUtil.cstrlen(szAttributeName);
			if (szAttributeNameiLen >= 256)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			Ret = destBuf.writeCString(szAttributeName,(int)szAttributeNameiLen);
			
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			{
				// add \0 for cstring
				Ret = destBuf.writeUInt8(0);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
			Int64 tdr_ext_info_len_1 = destBuf.getUsedSize() - tdr_ext_info_startPos_1;
			Ret = destBuf.writeUInt32((uint)tdr_ext_info_len_1, tdr_ext_info_lenPos_1);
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

			// The declared length must be available in the buffer, fit in the 256-byte field, and
			// be at least 1 so a terminator can exist.
			if (tdr_ext_info_len > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)tdr_ext_info_len > szComponent.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > tdr_ext_info_len)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			Ret = srcBuf.readCString(ref szComponent, (int)tdr_ext_info_len);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			// The last byte read must be the terminator.
			if (0 != (szComponent[tdr_ext_info_len - 1]))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// Rejects a zero earlier in the string: with length 4 holding 'a',0,'b',0, cstrlen
			// gives 1, and 2 does not match 4.
			Int64 iLen = TdrTypeUtil.cstrlen(szComponent) + 1;
			if (tdr_ext_info_len != iLen)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

			}

			// szAttributeName is read next with the same checks; its prefix starts right after
			// szComponent's terminator.
			uint tdr_ext_info_len_1 = 0;
			Ret = srcBuf.readUInt32(ref tdr_ext_info_len_1);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			if (tdr_ext_info_len_1 > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)tdr_ext_info_len_1 > szAttributeName.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if (1 > tdr_ext_info_len_1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			Ret = srcBuf.readCString(ref szAttributeName, (int)tdr_ext_info_len_1);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			if (0 != (szAttributeName[tdr_ext_info_len_1 - 1]))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			Int64 iLen_1 = TdrTypeUtil.cstrlen(szAttributeName) + 1;
			if (tdr_ext_info_len_1 != iLen_1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

			}

			return Ret;
		}

	}
	

}
