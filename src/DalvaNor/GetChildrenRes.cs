/*
 * Holds a count, wNum, and up to 1000 unsigned 32-bit values in Child, and converts them to and
 * from a TDR buffer. The layout is wNum as 2 bytes followed by wNum 4-byte values. Only the first
 * wNum entries of Child are written or read.
 */
using velmedor_tdr;

namespace DalvaNor
{
	internal class GetChildrenRes : tsf4g_csharp_interface
	{
		public ushort wNum;
		public uint[] Child;
		public GetChildrenRes()
		{
			// Fixed at 1000 slots, the largest count pack and unpack accept.
			Child = new uint[1000];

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

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The 2-byte count precedes the values: wNum 3 gives 2 + 3*4 = 14 bytes.
			Ret = destBuf.writeUInt16(wNum);
			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			if (1000 < wNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < wNum; i++)
			{
				Ret = destBuf.writeUInt32(Child[i]);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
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
			// A count above 1000 is rejected before any value is read into Child.
			Ret = srcBuf.readUInt16(ref wNum);

			if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			if (1000 < wNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Fills Child from index 0; entries at index wNum and above keep their earlier values.
			for (int i = 0; i < wNum; i++)
			{
				Ret = srcBuf.readUInt32(ref Child[i]);
				if ((TdrError.ErrorType)0 != Ret) { return Ret; }
			}
			return Ret;
		}

	}
	

}
