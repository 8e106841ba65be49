/*
 * Serializes an exception report made of an integer iSrc and three zero-terminated byte strings
 * held in fixed arrays of 256, 512 and 2048 bytes. pack writes iSrc, then for each string reserves
 * a four-byte length slot that it fills in after writing the text and a terminating zero, because
 * the length is only known once those bytes are out. unpack reverses this and checks each length
 * against the remaining input, the array size and the string's own terminator before accepting it.
 * Both methods stop at the first failing step and return its error.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class ReportExceptionReq
		class ReportExceptionReq : tsf4g_csharp_interface
		{
			public Int32 iSrc;
			public byte[] szType;
			public byte[] szMessage;
			public byte[] szStack;
			public static readonly UInt32 BASEVERSION = 1;
			public static readonly UInt32 CURRVERSION = 1;
			/// <summary>
			/// The array sizes set the limits in both directions: pack accepts at most size minus
			/// one characters, and unpack rejects any length prefix above the array size.
			/// </summary>
			public ReportExceptionReq()
			{
				szType = new byte[256];
				szMessage = new byte[512];
				szStack = new byte[2048];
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
			
				ret = destBuf.writeInt32(iSrc);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				// usedSize records where the length slot starts; reserve then claims four bytes
				// for it, and valueSize marks where the string bytes begin.
				int usedSize = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				int valueSize = destBuf.getUsedSize();
				int valueCount = TdrTypeUtil.cstrlen(szType);
				// Rejecting 256 or more characters leaves room for the terminator, so the prefix
				// never exceeds 256, the limit unpack checks against szType.
				if (valueCount >= 256)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szType, valueCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				// The explicit zero makes the written length count the terminator: a
				// three-character type gives a strLenSize of 4.
				ret = destBuf.writeUInt8(0);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				int strLenSize = destBuf.getUsedSize() - valueSize;
				// Writes the length back into the slot reserved at usedSize, not at the current
				// end of the buffer.
				ret = destBuf.writeUInt32((UInt32)strLenSize, usedSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}	
			
				// Same reserve, write and back-fill sequence for szMessage, with a 511-character
				// cap.
				usedSize = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				valueSize = destBuf.getUsedSize();
				valueCount = TdrTypeUtil.cstrlen(szMessage);
				if (valueCount >= 512)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szMessage, valueCount);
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
			
				// The same sequence again for szStack, capped at 2047 characters.
				usedSize = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				valueSize = destBuf.getUsedSize();
				valueCount = TdrTypeUtil.cstrlen(szStack);
				if (valueCount >= 2048)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szStack, valueCount);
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
			
				ret = srcBuf.readInt32(ref iSrc);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				// The length is checked first against the remaining input, then against array
				// capacity, then against a minimum of 1; the minimum guarantees that szTypeSize -
				// 1 below is a valid index.
				UInt32 szTypeSize = 0;
				ret = srcBuf.readUInt32(ref szTypeSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				if (szTypeSize > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szTypeSize > szType.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				if (szTypeSize < 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				
				ret = srcBuf.readCString(ref szType, (int)szTypeSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
	
				// The last byte read must be the terminator.
				if (szType[szTypeSize - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
								
				// cstrlen plus one must equal the prefix, so no zero may appear earlier: a prefix
				// of 4 with bytes 'a', 'b', 0, 0 gives 3 and fails with TDR_ERR_STR_LEN_CONFLICT.
				int strLenSz = TdrTypeUtil.cstrlen(szType) + 1;
				if (szTypeSize != strLenSz)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			
				// szMessage and szStack go through the same checks, each against its own capacity.
				UInt32 szMessageSize = 0;
				ret = srcBuf.readUInt32(ref szMessageSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				if (szMessageSize > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szMessageSize > szMessage.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				if (szMessageSize < 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				
				ret = srcBuf.readCString(ref szMessage, (int)szMessageSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
	
				if (szMessage[szMessageSize - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
								
				int strLenSz1 = TdrTypeUtil.cstrlen(szMessage) + 1;
				if (szMessageSize != strLenSz1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			
				UInt32 szStackSize = 0;
				ret = srcBuf.readUInt32(ref szStackSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
				
				if (szStackSize > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szStackSize > szStack.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				if (szStackSize < 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				
				ret = srcBuf.readCString(ref szStack, (int)szStackSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
	
				if (szStack[szStackSize - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
								
				int strLenSz2 = TdrTypeUtil.cstrlen(szStack) + 1;
				if (szStackSize != strLenSz2)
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
