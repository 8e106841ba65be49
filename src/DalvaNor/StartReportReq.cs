/*
 * Serializes a length-prefixed, zero-terminated package string from a 128-byte array, followed by
 * a one-byte interval. pack writes the text and terminator, back-fills the string's four-byte
 * length, then appends bInterval. unpack must consume and validate the string first, because where
 * bInterval sits depends on the string's length.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class StartReportReq
		class StartReportReq : tsf4g_csharp_interface
		{
			public byte[] szPkg;
			public byte bInterval;
			public static readonly UInt32 BASEVERSION = 1;
			public static readonly UInt32 CURRVERSION = 1;
			/// <summary>
			/// A capacity of 128 limits the string to 127 characters on pack and the prefix to 128
			/// on unpack.
			/// </summary>
			public StartReportReq()
			{
				szPkg = new byte[128];
			}
			#region structure preprocess methods
			public  TdrError.ErrorType construct()
			{
				TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				return ret;
			}
			#endregion
			#region pack methods
			public  TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
			{
				TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
				if (cutVer == 0 || CURRVERSION < cutVer)
				{
					cutVer = CURRVERSION;
				}
				
				if (BASEVERSION > cutVer)
				{
					return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}
			
				// The length slot comes before the string; its offset is saved so the real size
				// can be written there once it is known.
				int usedSize = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				int valueSize = destBuf.getUsedSize();
				int valueCount = TdrTypeUtil.cstrlen(szPkg);
				if (valueCount >= 128)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szPkg, valueCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				ret = destBuf.writeUInt8(0);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				// Counts the bytes written since the slot, terminator included: an empty szPkg
				// gives 1.
				int strLenSize = destBuf.getUsedSize() - valueSize;
				ret = destBuf.writeUInt32((UInt32)strLenSize, usedSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}	
			
				// bInterval lands right after the string, so its offset varies: with a 5-character
				// package it starts 4 + 6 = 10 bytes into this record.
				ret = destBuf.writeUInt8(bInterval);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				return ret;
			}
			#endregion
			#region unpack methods
			public  TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
			{
				TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
				if (cutVer == 0 || CURRVERSION < cutVer)
				{
					cutVer = CURRVERSION;
				}
				
				if (BASEVERSION > cutVer)
				{
					return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}
			
				UInt32 szPkgSize = 0;
				ret = srcBuf.readUInt32(ref szPkgSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				// The prefix must fit the remaining input and the array, and must be at least 1 so
				// that the terminator index below exists.
				if (szPkgSize > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szPkgSize > szPkg.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				if (szPkgSize < 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				
				ret = srcBuf.readCString(ref szPkg, (int)szPkgSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
	
				if (szPkg[szPkgSize - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
								
				// The prefix and the measured length must match exactly; since the last byte is
				// zero, a mismatch means a zero appears earlier.
				int strLenSz = TdrTypeUtil.cstrlen(szPkg) + 1;
				if (szPkgSize != strLenSz)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			
				// Read only after the string is fully validated, since a bad prefix would misplace
				// this byte.
				ret = srcBuf.readUInt8(ref bInterval);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				return ret;
			}
			#endregion
			#region print methods
			#endregion
			#region check methods
			#endregion
		}
}
