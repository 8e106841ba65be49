/*
 * Serializes a single unsigned 32-bit interval, dwInterval, writing and reading it as four bytes
 * after the shared cutVer clamp, and returns the first buffer error.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class StartCaptureServiceReq
		class StartCaptureServiceReq : tsf4g_csharp_interface
		{
			public UInt32 dwInterval;
			public static readonly UInt32 BASEVERSION = 1;
			public static readonly UInt32 CURRVERSION = 1;
			#region structure preprocess methods
			/// <summary>
			/// Does nothing and returns TDR_NO_ERROR.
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
			
				// With BASEVERSION and CURRVERSION both 1, a cutVer of 0, 1 or 7 is normalized to
				// 1 and passes the base check.
				if (cutVer == 0 || CURRVERSION < cutVer)
				{
					cutVer = CURRVERSION;
				}
				
				if (BASEVERSION > cutVer)
				{
					return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}
			
				ret = destBuf.writeUInt32(dwInterval);
				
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
			
				// No bounds are placed on dwInterval; zero is accepted.
				ret = srcBuf.readUInt32(ref dwInterval);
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
