/*
 * Serializes a single signed 32-bit frame-rate value, iFps; pack writes it and unpack reads it
 * after the usual cutVer clamp, returning the buffer's error code on failure.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class ReportFPSReq
		class ReportFPSReq : tsf4g_csharp_interface
		{
			public Int32 iFps;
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
			
				// A cutVer of 0 or above CURRVERSION becomes CURRVERSION, here 1, so every
				// accepted call packs version 1.
				if (cutVer == 0 || CURRVERSION < cutVer)
				{
					cutVer = CURRVERSION;
				}
				
				if (BASEVERSION > cutVer)
				{
					return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}
			
				ret = destBuf.writeInt32(iFps);
				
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
			
				// No range check is applied, so any Int32, including a negative one, is accepted.
				ret = srcBuf.readInt32(ref iFps);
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
