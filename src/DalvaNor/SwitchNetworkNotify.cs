/*
 * Serializes two zero-terminated strings, szSSID then szPassword, each held in a 32-byte array.
 * pack writes each one as a four-byte length slot, the text and a terminating zero, filling in the
 * slot once the byte count is known. unpack reads them in the same order and checks each prefix
 * against the remaining input, the 32-byte capacity, a minimum of one and the string's own
 * terminator. Any failure ends the call with that step's error.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class SwitchNetworkNotify
		class SwitchNetworkNotify : tsf4g_csharp_interface
		{
			public byte[] szSSID;
			public byte[] szPassword;
			public static readonly UInt32 BASEVERSION = 1;
			public static readonly UInt32 CURRVERSION = 1;
			/// <summary>
			/// Both arrays are 32 bytes, so each string holds at most 31 characters plus its
			/// terminator.
			/// </summary>
			public SwitchNetworkNotify()
			{
				szSSID = new byte[32];
				szPassword = new byte[32];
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
			
				// Saves the slot offset before reserving four bytes; the string's length is
				// written there later.
				int usedSize = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				int valueSize = destBuf.getUsedSize();
				int valueCount = TdrTypeUtil.cstrlen(szSSID);
				// 32 or more characters would leave no room for the terminator within the 32-byte
				// limit that unpack enforces.
				if (valueCount >= 32)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szSSID, valueCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				ret = destBuf.writeUInt8(0);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				// Bytes written since the string began: an 8-character SSID gives 9.
				int strLenSize = destBuf.getUsedSize() - valueSize;
				ret = destBuf.writeUInt32((UInt32)strLenSize, usedSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}	
			
				// The password repeats the slot, write and back-fill sequence, starting where the
				// SSID bytes ended.
				usedSize = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				valueSize = destBuf.getUsedSize();
				valueCount = TdrTypeUtil.cstrlen(szPassword);
				if (valueCount >= 32)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szPassword, valueCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				ret = destBuf.writeUInt8(0);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				strLenSize = destBuf.getUsedSize() - valueSize;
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
			
				UInt32 szSSIDSize = 0;
				ret = srcBuf.readUInt32(ref szSSIDSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				// The checks run in order: input remaining, then capacity, then at least 1;
				// szSSIDSize - 1 is used as an index only after all of them pass.
				if (szSSIDSize > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szSSIDSize > szSSID.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				if (szSSIDSize < 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				
				ret = srcBuf.readCString(ref szSSID, (int)szSSIDSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
	
				// The final byte must be zero, or the string is rejected as malformed.
				if (szSSID[szSSIDSize - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
								
				// Requiring cstrlen plus one to equal the prefix rejects any zero before the last
				// byte.
				int strLenSz = TdrTypeUtil.cstrlen(szSSID) + 1;
				if (szSSIDSize != strLenSz)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			
				// szPassword is read only after szSSID passes, since its prefix follows the SSID
				// bytes.
				UInt32 szPasswordSize = 0;
				ret = srcBuf.readUInt32(ref szPasswordSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				if (szPasswordSize > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szPasswordSize > szPassword.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				if (szPasswordSize < 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				
				ret = srcBuf.readCString(ref szPassword, (int)szPasswordSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
	
				if (szPassword[szPasswordSize - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
								
				int strLenSz1 = TdrTypeUtil.cstrlen(szPassword) + 1;
				if (szPasswordSize != strLenSz1)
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
