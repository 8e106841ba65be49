/*
 * Serializes a process ID and a zero-terminated package string held in a 128-byte array. pack
 * writes dwPid, reserves a four-byte length slot, writes the string and a terminating zero, then
 * back-fills the slot with the byte count including that zero. unpack reads dwPid, then checks the
 * length prefix against the remaining input, the array size and the string's terminator before
 * accepting szPkg.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class StartAppCrashCheckReq
		class StartAppCrashCheckReq : tsf4g_csharp_interface
		{
			public UInt32 dwPid;
			public byte[] szPkg;
			public static readonly UInt32 BASEVERSION = 1;
			public static readonly UInt32 CURRVERSION = 1;
			/// <summary>
			/// The 128-byte array caps the string at 127 characters plus its terminator, matching
			/// both the pack limit and the unpack capacity check.
			/// </summary>
			public StartAppCrashCheckReq()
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
			
				ret = destBuf.writeUInt32(dwPid);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				// usedSize is the offset of the length slot that is filled in later; valueSize,
				// taken after reserve, is where the string bytes start.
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
				
				// For a 10-character package name strLenSize is 11: the characters plus the zero.
				int strLenSize = destBuf.getUsedSize() - valueSize;
				ret = destBuf.writeUInt32((UInt32)strLenSize, usedSize);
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
			
				ret = srcBuf.readUInt32(ref dwPid);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				UInt32 szPkgSize = 0;
				ret = srcBuf.readUInt32(ref szPkgSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				if (szPkgSize > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szPkgSize > szPkg.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				// Zero is rejected so that szPkgSize - 1 below is a valid index.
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
								
				// A zero earlier inside the prefix makes cstrlen shorter, so the two lengths
				// disagree and embedded terminators fail.
				int strLenSz = TdrTypeUtil.cstrlen(szPkg) + 1;
				if (szPkgSize != strLenSz)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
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
