/*
 * Carries one 32-bit value, dwID, and writes or reads it as a single 4-byte field in a TDR buffer,
 * after the same cutVer normalisation used by the other message types.
 */
using velmedor_tdr;

namespace DalvaNor
{
	internal class FindElementRes : tsf4g_csharp_interface
	{
		public uint dwID;
		public FindElementRes()
		{
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;
			return Ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType Ret = TdrError.ErrorType.TDR_NO_ERROR;

			// 0 or a cutVer over CURRVERSION becomes CURRVERSION.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The whole body is this one unsigned 32-bit field.
			Ret = destBuf.writeUInt32(dwID);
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
			// Reads the 4 bytes straight into dwID.
			Ret = srcBuf.readUInt32(ref dwID);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }

			return Ret;
		}

	}
	

}
