/*
 * Defines fixed-layout wire messages, each exposing construct, pack and unpack through
 * tsf4g_csharp_interface and built on the velmedor_tdr buffer types. pack writes the fields in
 * declaration order to a TdrWriteBuf, and unpack reads them back from a TdrReadBuf in exactly that
 * order, so the two methods of a class must change together. Byte-array strings travel as a 4-byte
 * size, then the characters, then a zero byte. Variable arrays travel as a count followed by that
 * many elements. Every step returns the first non-success code at once and does not undo earlier
 * writes or reads.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
	/// <summary>
	/// Holds two text fields in 128-byte buffers. Each is packed as its own size-prefixed C string,
	/// name first and description second.
	/// </summary>
	class PkgInfo: tsf4g_csharp_interface
	{
		/// <summary>
		/// Every pack and unpack here clamps cutVer against these two values. A cutVer of 0, or one
		/// above CURRVERSION, becomes CURRVERSION. Because both values are 1, any cutVer resolves
		/// to 1 and TDR_ERR_CUTVER_TOO_SMALL cannot be returned while they stay equal.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// The capacity is 128 bytes including the terminator. pack therefore accepts at most 127
		/// characters, and unpack accepts a size of at most 128.
		/// </summary>
		public byte[] szPkgName;	/* 安装包名 */
		public byte[] szPkgDesc;	

		/// <summary>
		/// unpack reads into these arrays in place and checks the incoming size against their
		/// length, so they must exist at 128 bytes before unpack is called.
		/// </summary>
		public PkgInfo()
		{
			this.szPkgName = new byte[128];
			this.szPkgDesc = new byte[128];
		}

		/// <summary>
		/// Returns success and leaves every field as it is; it sets no defaults.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// Writes two size-prefixed strings back to back. Each size is only known after the string
		/// is written, so a 4-byte slot is reserved first and filled in afterwards.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
			int iSizeInfoOff;
			int iBeginOff;
			int iNetSize;
			int iCstrLen;

			// For example, cutVer 0 or 7 both become 1 here.
			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			// Records where the size slot starts and reserves 4 bytes for it. iBeginOff then marks
			// the first string byte. Example: with 10 bytes already used, the slot is bytes 10 to
			// 13 and the string starts at 14.
			iSizeInfoOff = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			iBeginOff = destBuf.getUsedSize();

			// A length of 128 or more would leave no room for the terminator in a 128-byte field,
			// so pack stops here with TDR_ERR_STR_LEN_TOO_BIG. The reserved slot is already in the
			// buffer at that point.
			iCstrLen = velmedor_tdr.TdrTypeUtil.cstrlen(this.szPkgName);
			if(iCstrLen >= 128)
			{

				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			// Only iCstrLen bytes are written, and the zero byte is added by the next call. The
			// recorded size therefore always includes the terminator.
			iRet = destBuf.writeCString(this.szPkgName,iCstrLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeUInt8((byte)0);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			
			// The size counts the string and its terminator but not the 4-byte prefix. Continuing
			// the example, "abc" moves the used size from 14 to 18, so 4 is written at offset 10.
			iNetSize = destBuf.getUsedSize() - iBeginOff;
			iRet = destBuf.writeUInt32((uint)iNetSize,iSizeInfoOff);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			
			// The description follows directly after the name with its own reserved slot. The
			// offsets are recomputed because the name changed the used size.
			iSizeInfoOff = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			iBeginOff = destBuf.getUsedSize();

			iCstrLen = velmedor_tdr.TdrTypeUtil.cstrlen(this.szPkgDesc);
			if(iCstrLen >= 128)
			{

				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(this.szPkgDesc,iCstrLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeUInt8((byte)0);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			
			iNetSize = destBuf.getUsedSize() - iBeginOff;
			iRet = destBuf.writeUInt32((uint)iNetSize,iSizeInfoOff);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Mirrors pack. It reads name then description, each as a 4-byte size followed by that
		/// many bytes, and validates the size before and after reading.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
			
			UInt32  stInfoSize = 0;
			int iCstrLenTemp;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			// stInfoSize is reused for both strings and holds the size prefix just read.
			iRet = srcBuf.readUInt32(ref stInfoSize);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			// Rejects a size larger than the bytes still unread, before anything is copied into
			// the field.
			if (stInfoSize > srcBuf.getLeftSize())
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			// A size above the field length of 128 would overflow szPkgName, so it is refused.
			if ((int)stInfoSize > this.szPkgName.GetLength(0))
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			// A size of 0 cannot hold the terminator. Rejecting it also keeps the index
			// stInfoSize-1 below from going negative.
			if ( 1u >  stInfoSize )
			{	
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			// Copies exactly stInfoSize bytes into the field. Bytes past that point keep whatever
			// the array held before.
			iRet = srcBuf.readCString(ref this.szPkgName,(int)stInfoSize);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			// The last byte covered by the size must be the terminator written by pack.
			if (0 != this.szPkgName[stInfoSize-1])
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// The first zero must also be that last byte. For example, size 4 with bytes a, b, 0,
			// 0 gives a length of 2, so 2+1 = 3 does not match 4 and TDR_ERR_STR_LEN_CONFLICT is
			// returned. On this or any later error, szPkgName has already been overwritten.
			iCstrLenTemp = velmedor_tdr.TdrTypeUtil.cstrlen(this.szPkgName)+ 1;
			if (stInfoSize != iCstrLenTemp)
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// The description goes through the same sequence of checks against its own 128-byte
			// buffer.
			iRet = srcBuf.readUInt32(ref stInfoSize);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			if (stInfoSize > srcBuf.getLeftSize())
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)stInfoSize > this.szPkgDesc.GetLength(0))
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if ( 1u >  stInfoSize )
			{	
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref this.szPkgDesc,(int)stInfoSize);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			// Same terminator rule as the name: the byte at stInfoSize-1 must be zero.
			if (0 != this.szPkgDesc[stInfoSize-1])
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// An embedded zero before the end makes the length disagree with the size prefix. On
			// this error, szPkgDesc has already been overwritten.
			iCstrLenTemp = velmedor_tdr.TdrTypeUtil.cstrlen(this.szPkgDesc)+ 1;
			if (stInfoSize != iCstrLenTemp)
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			return iRet;
		}		

	}

	/// <summary>
	/// Two single-byte fields, always exactly 2 bytes on the wire, button type first.
	/// </summary>
	class PressButtonNotify: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public byte bButtonType;	/* 键的类型 */
		public byte bPressType;	/* 按下起来的情况 */

		public PressButtonNotify()
		{
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// No size prefix is used. The fields are written as raw bytes in declaration order.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeUInt8(this.bButtonType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeUInt8(this.bPressType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Reads the two bytes in the same order pack wrote them. A short buffer surfaces as the
		/// error from readUInt8.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readUInt8(ref this.bButtonType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref this.bPressType);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}		

	}

	/// <summary>
	/// A single byte on the wire, with no prefix or length.
	/// </summary>
	class PrintNodeTreeReq: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public byte bStart;	

		public PrintNodeTreeReq()
		{
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// Writes bStart as is; no range check is applied to its value.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeUInt8(this.bStart);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// On success, bStart holds the one byte read from srcBuf.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readUInt8(ref this.bStart);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}		

	}

	/// <summary>
	/// One signed 32-bit field, always 4 bytes on the wire. Negative values such as -1 are carried
	/// unchanged.
	/// </summary>
	class QueryCPUReq: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public Int32 iPid;	/* 要获取信息的进程id * -1表示整机 */

		public QueryCPUReq()
		{
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// Uses writeInt32 rather than writeUInt32, so the sign of iPid is kept.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeInt32(this.iPid);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Reads the 4 bytes back as a signed value into iPid.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readInt32(ref this.iPid);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}		

	}

	/// <summary>
	/// One signed 32-bit field, 4 bytes on the wire. Neither pack nor unpack checks its range.
	/// </summary>
	class QueryCPURes: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public Int32 iCpuusage;	/* CPU使用率(百分比) */

		public QueryCPURes()
		{
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// iCpuusage is written exactly as held, with no clamping to a percentage range.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeInt32(this.iCpuusage);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Any value read from srcBuf is accepted as is.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readInt32(ref this.iCpuusage);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}		

	}

	/// <summary>
	/// Same layout as QueryCPUReq: one signed 32-bit iPid, 4 bytes on the wire.
	/// </summary>
	class QueryMemInfoReq: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public Int32 iPid;	/* 要获取内存信息进程ID * -1表示整机 */

		public QueryMemInfoReq()
		{
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// Writes iPid as signed, so -1 keeps its meaning on the wire.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeInt32(this.iPid);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Reads the signed iPid back from srcBuf.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readInt32(ref this.iPid);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}		

	}

	/// <summary>
	/// Seven signed 32-bit fields packed in declaration order, 28 bytes in all. Reordering any
	/// field in pack or unpack alone shifts every later value.
	/// </summary>
	class QueryMemInfoRes: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public Int32 iVss;
		public Int32 iRss;
		public Int32 iPss;
		public Int32 iUss;
		public Int32 iNative;
		public Int32 iDalvik;
		public Int32 iTotal;

		public QueryMemInfoRes()
		{
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// Writes iVss through iTotal one after another. A failure partway leaves the earlier
		/// fields in destBuf.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeInt32(this.iVss);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iRss);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iPss);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iUss);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iNative);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iDalvik);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeInt32(this.iTotal);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Reads the seven values in the same order. If one read fails, the fields before it are
		/// already overwritten and the rest keep their old values.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readInt32(ref this.iVss);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iRss);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iPss);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iUss);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iNative);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iDalvik);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iTotal);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}		

	}

	/// <summary>
	/// A one-byte count followed by that many WifiEntry records. The record format itself comes
	/// from WifiEntry.pack and WifiEntry.unpack.
	/// </summary>
	class QueryWifiReq: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// The number of entries in astWifiEntries that are meaningful. It must stay at or below
		/// 10.
		/// </summary>
		public byte bWifiCount;
		public WifiEntry[] astWifiEntries;	/* wifi info */

		public QueryWifiReq()
		{
			// Ten entries are created up front so unpack can fill them in place by index. The
			// array length of 10 matches the limit checked in pack and unpack.
			this.astWifiEntries = new WifiEntry[10];
			
			for(int iIter0=0;iIter0< 10;++iIter0 )
			{
				this.astWifiEntries[iIter0] = new WifiEntry();
			}
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// The count byte comes first so the reader knows how many entries follow.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeUInt8(this.bWifiCount);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			
			// A count above 10 would index past the array, so it returns
			// TDR_ERR_REFER_SURPASS_COUNT.
			if(this.bWifiCount > ((uint)(10)))
			{	
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only the first bWifiCount entries are written. For example, a count of 3 packs
			// entries 0 to 2 and ignores 3 to 9. cutVer is passed on already clamped.
			for(int i=0;i <  this.bWifiCount;i++)
			{
				iRet = this.astWifiEntries[i].pack(ref destBuf,cutVer);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
	
					return iRet;
				}

			}

			return iRet;
		}

		/// <summary>
		/// Reads the count, checks it, then fills that many entries in order from the start of the
		/// array.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readUInt8(ref this.bWifiCount);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			
			// Checked before the loop so a count such as 11 cannot index past the 10-element
			// array.
			if(this.bWifiCount > ((uint)(10)))
			{	
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Entries at or beyond the count are not touched and keep their earlier contents.
			for(int i=0;i <  this.bWifiCount;i++)
			{
				iRet = this.astWifiEntries[i].unpack(ref srcBuf,cutVer);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
	
					return iRet;
				}

			}

			return iRet;
		}		

	}

	/// <summary>
	/// One unsigned 32-bit field, 4 bytes on the wire.
	/// </summary>
	class RandomPlayReq: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public UInt32 dwLastTime;

		public RandomPlayReq()
		{
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// dwLastTime is written as is, with no range check.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeUInt32(this.dwLastTime);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Reads the 4 bytes back as unsigned into dwLastTime.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readUInt32(ref this.dwLastTime);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}		

	}

	/// <summary>
	/// One size-prefixed C string in a 256-byte buffer, using the same encoding as PkgInfo's
	/// fields.
	/// </summary>
	class ReadFileReq: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// The capacity is 256 bytes including the terminator. pack allows up to 255 characters,
		/// and unpack allows a size up to 256.
		/// </summary>
		public byte[] szPath;	/* 要读取的文件路径 */

		public ReadFileReq()
		{
			this.szPath = new byte[256];
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// Reserves a 4-byte size slot, writes the path and a zero byte, then fills the slot with
		/// string length plus 1. Example: "/a" is written as size 3, then 3 bytes.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
			int iSizeInfoOff;
			int iBeginOff;
			int iNetSize;
			int iCstrLen;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iSizeInfoOff = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			iBeginOff = destBuf.getUsedSize();

			iCstrLen = velmedor_tdr.TdrTypeUtil.cstrlen(this.szPath);
			// The limit is 256 here, matching the szPath array, rather than the 128 used in
			// PkgInfo.
			if(iCstrLen >= 256)
			{

				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(this.szPath,iCstrLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeUInt8((byte)0);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			
			iNetSize = destBuf.getUsedSize() - iBeginOff;
			iRet = destBuf.writeUInt32((uint)iNetSize,iSizeInfoOff);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Reads and validates the path the same way PkgInfo.unpack does, against a 256-byte
		/// buffer.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
			
			UInt32  stInfoSize = 0;
			int iCstrLenTemp;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readUInt32(ref stInfoSize);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			if (stInfoSize > srcBuf.getLeftSize())
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			// A size above 256 would not fit szPath and is refused before any copy.
			if ((int)stInfoSize > this.szPath.GetLength(0))
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			// A size of 0 is rejected, since there must be room for the terminator and the index
			// below needs stInfoSize of at least 1.
			if ( 1u >  stInfoSize )
			{	
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref this.szPath,(int)stInfoSize);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			if (0 != this.szPath[stInfoSize-1])
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// The first zero must be the final byte covered by the size; an earlier zero gives
			// TDR_ERR_STR_LEN_CONFLICT.
			iCstrLenTemp = velmedor_tdr.TdrTypeUtil.cstrlen(this.szPath)+ 1;
			if (stInfoSize != iCstrLenTemp)
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			return iRet;
		}		

	}

	/// <summary>
	/// A size-prefixed path, then a 4-byte length dwLen, then dwLen raw bytes taken from szData.
	/// </summary>
	class ReadFileRes: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public byte[] szPath;	/* 原文件路径 */
		public UInt32 dwLen;	/* 文件数据内容长度 */
		/// <summary>
		/// Only the first dwLen bytes of this 200000-byte buffer are carried on the wire.
		/// </summary>
		public byte[] szData;	/* 文件数据内容 */

		public ReadFileRes()
		{
			this.szPath = new byte[256];
			this.szData = new byte[200000];
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// The path uses the back-filled size slot. The data that follows has its own explicit
		/// length, so no second slot is reserved. Total bytes are 4 + path length + 1 + 4 + dwLen.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
			int iSizeInfoOff;
			int iBeginOff;
			int iNetSize;
			int iCstrLen;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iSizeInfoOff = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			iBeginOff = destBuf.getUsedSize();

			iCstrLen = velmedor_tdr.TdrTypeUtil.cstrlen(this.szPath);
			// Same 256-byte limit as ReadFileReq, so a path from a request also fits here.
			if(iCstrLen >= 256)
			{

				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(this.szPath,iCstrLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			iRet = destBuf.writeUInt8((byte)0);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			
			iNetSize = destBuf.getUsedSize() - iBeginOff;
			iRet = destBuf.writeUInt32((uint)iNetSize,iSizeInfoOff);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			// The length is written before the range check below, so the reader always finds dwLen
			// right after the path.
			iRet = destBuf.writeUInt32(this.dwLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			
			// A dwLen above 200000 would read past szData, so TDR_ERR_REFER_SURPASS_COUNT is
			// returned before any data byte is written.
			if(this.dwLen > ((uint)(200000)))
			{	
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Writes one byte per call. For example, dwLen 5 writes szData[0] to szData[4], and a
			// dwLen of 0 writes no data at all.
			for(int i=0;i <  this.dwLen;i++)
			{
				iRet = destBuf.writeUInt8(this.szData[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
	
					return iRet;
				}

			}

			return iRet;
		}

		/// <summary>
		/// Reads the path with the same checks as ReadFileReq.unpack, then dwLen, then that many
		/// data bytes into szData.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
			
			UInt32  stInfoSize = 0;
			int iCstrLenTemp;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readUInt32(ref stInfoSize);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			if (stInfoSize > srcBuf.getLeftSize())
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ((int)stInfoSize > this.szPath.GetLength(0))
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			if ( 1u >  stInfoSize )
			{	
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref this.szPath,(int)stInfoSize);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}
			if (0 != this.szPath[stInfoSize-1])
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iCstrLenTemp = velmedor_tdr.TdrTypeUtil.cstrlen(this.szPath)+ 1;
			if (stInfoSize != iCstrLenTemp)
			{
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			// dwLen is stored in the field before it is checked, so after a
			// TDR_ERR_REFER_SURPASS_COUNT error it still holds the rejected value.
			iRet = srcBuf.readUInt32(ref this.dwLen);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			
			// The check runs before the loop, so a length over 200000 never indexes past szData.
			if(this.dwLen > ((uint)(200000)))
			{	
	
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Fills szData one byte at a time. Bytes at or beyond dwLen keep their previous
			// contents, and a failed read leaves the earlier bytes already replaced.
			for(int i=0;i <  this.dwLen;i++)
			{
				iRet = srcBuf.readUInt8(ref this.szData[i]);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
	
					return iRet;
				}

			}

			return iRet;
		}		

	}

	/// <summary>
	/// One signed 32-bit iPid, 4 bytes on the wire, with the same layout as the other pid requests.
	/// </summary>
	class RegAppAgentReq: tsf4g_csharp_interface
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public Int32 iPid;	/* 注册进程 请求 */

		public RegAppAgentReq()
		{
		}

		public velmedor_tdr.TdrError.ErrorType construct ()
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
	
			return iRet;
		}

		/// <summary>
		/// Writes iPid as signed without any range check.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType pack(ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if((uint)BASEVERSION > cutVer) 
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = destBuf.writeInt32(this.iPid);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Reads iPid back as a signed 32-bit value; on failure, the error from readInt32 is
		/// returned unchanged.
		/// </summary>
		public velmedor_tdr.TdrError.ErrorType unpack(ref velmedor_tdr.TdrReadBuf srcBuf,uint cutVer)
		{
			velmedor_tdr.TdrError.ErrorType iRet = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;

			if ((cutVer == 0) || ((uint)CURRVERSION < cutVer))
				cutVer = CURRVERSION;

			if ((uint)BASEVERSION > cutVer)
				return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			iRet = srcBuf.readInt32(ref this.iPid);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
	
				return iRet;
			}

			return iRet;
		}		

	}
}
