/*
 * Serializes a fixed record of a device ID and two one-byte values to and from TDR buffers, six
 * bytes on the wire: four for dwDeviceID, then bButtonType, then bPressType. pack and unpack use
 * the same cutVer clamp and the same field order, so changing the order in one without the other
 * breaks round trips. Each step stops at the first buffer error and returns it.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class RemotePressButtonNotify
		class RemotePressButtonNotify : tsf4g_csharp_interface
		{
			public UInt32 dwDeviceID;
			public byte bButtonType;
			public byte bPressType;
			public static readonly UInt32 BASEVERSION = 1;
			public static readonly UInt32 CURRVERSION = 1;
			#region structure preprocess methods
			/// <summary>
			/// Does no setup and always reports TDR_NO_ERROR; the fields keep their C# defaults
			/// until they are set or unpacked.
			/// </summary>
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
			
				// A cutVer of zero or above CURRVERSION is clamped to CURRVERSION; with both
				// constants at 1, inputs of 0, 1 and 5 all become 1.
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
			
				ret = destBuf.writeUInt8(bButtonType);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = destBuf.writeUInt8(bPressType);
				
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				return ret;
			}
			#endregion
			#region unpack methods
			/// <summary>
			/// Reads fields in the order pack writes them; if a read fails, fields read before it
			/// already hold the new values.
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
			
				ret = srcBuf.readUInt8(ref bButtonType);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					return ret;
				}
			
				ret = srcBuf.readUInt8(ref bPressType);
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
