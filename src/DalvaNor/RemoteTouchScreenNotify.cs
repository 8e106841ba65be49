/*
 * Serializes a touch-screen event record: a four-byte device ID, a one-byte bType, then four
 * 16-bit coordinates wX1, wY1, wX2 and wY2, 13 bytes in all. pack writes and unpack reads the
 * fields in that one order after clamping cutVer the same way, and both return the first error
 * code the buffer reports. No field is range-checked, so any UInt16 value passes through.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class RemoteTouchScreenNotify
		class RemoteTouchScreenNotify : tsf4g_csharp_interface
		{
			public UInt32 dwDeviceID;
			public byte bType;
			public UInt16 wX1;
			public UInt16 wY1;
			public UInt16 wX2;
			public UInt16 wY2;
			public static readonly UInt32 BASEVERSION = 1;
			public static readonly UInt32 CURRVERSION = 1;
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
			
				// Zero, or anything above CURRVERSION, becomes CURRVERSION, so a caller passing 0
				// gets the current layout; BASEVERSION then rejects only values below 1.
				if (cutVer == 0 || CURRVERSION < cutVer)
				{
					cutVer = CURRVERSION;
				}
				
				if (BASEVERSION > cutVer)
				{
					return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}
			
				ret = destBuf.writeUInt32(dwDeviceID);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = destBuf.writeUInt8(bType);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				// Coordinates go out as two pairs, first point then second; unpack must read them
				// in the same sequence or the points swap.
				ret = destBuf.writeUInt16(wX1);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = destBuf.writeUInt16(wY1);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = destBuf.writeUInt16(wX2);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = destBuf.writeUInt16(wY2);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				return ret;
			}
			#endregion
			#region unpack methods
			/// <summary>
			/// Early returns leave the fields read so far updated, so a failed unpack can leave the
			/// object partly overwritten.
			/// </summary>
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
			
				ret = srcBuf.readUInt32(ref dwDeviceID);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = srcBuf.readUInt8(ref bType);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = srcBuf.readUInt16(ref wX1);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = srcBuf.readUInt16(ref wY1);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = srcBuf.readUInt16(ref wX2);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = srcBuf.readUInt16(ref wY2);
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
