/*
 * Wraps a TlvList and hands both packing and unpacking to it with the clamped cutVer, so this
 * record's wire form is exactly the list's.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
		// Class StatReportReq
		class StatReportReq : tsf4g_csharp_interface
		{
			public TlvList stTlvList;
			public static readonly UInt32 BASEVERSION = 1;
			public static readonly UInt32 CURRVERSION = 1;
			/// <summary>
			/// The list is created here so that pack and unpack do not meet a null stTlvList on a
			/// freshly constructed request.
			/// </summary>
			public StatReportReq()
			{
				stTlvList = new TlvList();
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
			
				// The normalized cutVer, not the caller's raw value, is passed on, so a 0 reaches
				// TlvList as CURRVERSION.
				ret = stTlvList.pack(ref destBuf, cutVer);
				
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
			
				// Errors from TlvList are returned unchanged.
				ret = stTlvList.unpack(ref srcBuf, cutVer);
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
