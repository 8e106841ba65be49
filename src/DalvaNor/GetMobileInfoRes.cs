/*
 * Converts two short strings, a 20-byte version field and a 32-byte name field, followed by a
 * TlvList, to and from a TDR stream. Each string is written as a 4-byte length, its bytes and a
 * terminating zero, and the list is handled by its own pack and unpack. The order version, name,
 * list must match in both directions. unpack checks each string's declared length against the
 * input left and the field size, and requires the string to end exactly at its first zero. Any
 * failure returns at once with the error code, leaving earlier fields already written or read.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    // GetMobileInfoRes
    class GetMobileInfoRes : tsf4g_csharp_interface
    {
		///基础版本号
		public static readonly uint BASEVERSION = 1;

		///当前设计版本号
        public static readonly uint CURRVERSION = 1;

		/// 
		/// 成员原型
        /// CHAR szVersion[20] 
		/// <summary>
		/// SDK VERSION
		/// </summary>        
		public byte[] szVersion;

		/// 
		/// 成员原型
        /// CHAR szName[32] 
		/// <summary>
		/// SDK NAME
		/// </summary>        
		public byte[] szName;

		/// 
		/// 成员原型
        /// TlvList stTlvList 
		/// <summary>
		/// 信息列表
		/// </summary>        
		public TlvList stTlvList;


        public GetMobileInfoRes()
        {
            // Fields are allocated at full size so unpack can fill them without resizing.
            this.szVersion = new byte[20];
            this.szName = new byte[32];
            this.stTlvList = new TlvList();
        }

		/// construct: 初始化函数
		/// 返回TDR_NO_ERROR．
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


		/// pack: 打包函数, 将一个按机器平台排列的内存对象转换为按网络序列排列的
		///		网络数据流
		/// cutVer	版本号
		///                 被打包的结构的版本号。
		/// 			如果为0, 则表示不会进行版本剪裁.
		/// 如果打包成功，返回TDR_NO_ERROR．
		/// 如果目标缓冲不够，串行化失败。 
		/// 
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // 0 or a value above CURRVERSION selects the current version; the result is also
            // handed to stTlvList.
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // szVersion的打包 
            {
                // Save the prefix offset, reserve 4 bytes, and record where the string starts, so
                // the prefix can later hold just the string's size.
                Int32 iPkgLen = (Int32)destBuf.getUsedSize();

                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                Int32 iPkgLenOri = (Int32)destBuf.getUsedSize();
                Int32 strLen;

                strLen = TdrTypeUtil.cstrlen(this.szVersion);

                // At most 19 bytes of text fit, leaving one byte of the 20-byte field for the
                // terminator.
                if (strLen >= 20)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

                iRet = destBuf.writeCString(szVersion, strLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                {
                    // Example: a version "2.1.0" is 5 bytes, 6 are written with the zero, and 6 is
                    // stored in the prefix.
                    UInt32 dwStrPkgLen = (UInt32)destBuf.getUsedSize() - (UInt32)iPkgLenOri;
                    iRet = destBuf.writeUInt32(dwStrPkgLen, iPkgLen);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                }
            }

            
            // szName的打包 
            {
                // The name uses the same layout with a 32-byte limit, so it holds up to 31 bytes
                // of text.
                Int32 iPkgLen = (Int32)destBuf.getUsedSize();

                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                Int32 iPkgLenOri = (Int32)destBuf.getUsedSize();
                Int32 strLen;

                strLen = TdrTypeUtil.cstrlen(this.szName);

                if (strLen >= 32)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

                iRet = destBuf.writeCString(szName, strLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                {
                    UInt32 dwStrPkgLen = (UInt32)destBuf.getUsedSize() - (UInt32)iPkgLenOri;
                    iRet = destBuf.writeUInt32(dwStrPkgLen, iPkgLen);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                }
            }

            

            // The list follows both strings and is packed with the same version.
            iRet = stTlvList.pack(ref  destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;

            return iRet;
        }

		/// 
		/// unpack: 网络解码函数，将从网络上接收到的码流转化为按主机字节序组织的结构
		/// cutVer	版本号 
		/// 		传递0的合法性检查同pack().
		/// 如果解包成功，返回TDR_NO_ERROR．
		/// 如果读取缓冲中的数据不足，则返回TDR_ERR_SHORT_BUF_FOR_READ．
		/// 
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // szVersion的解包 
            {
                uint dwStrPkgLen = 0;
                Int32 lsize;

                lsize = (Int32)this.szVersion.GetLength(0);



                // The declared version length must be at least 1, no more than the bytes left, and
                // no more than 20.
                iRet = srcBuf.readUInt32(ref dwStrPkgLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;

                if (dwStrPkgLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                if (dwStrPkgLen > lsize)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (1 > dwStrPkgLen)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }


                iRet = srcBuf.readCString(ref szVersion, (Int32)dwStrPkgLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                // The length must end on the first zero: the last copied byte is zero and cstrlen
                // plus one equals the length. For a declared 6, the bytes "2.1.0" plus a zero
                // pass.
                if (this.szVersion[dwStrPkgLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                {
                    Int32 strLen;
                    strLen = TdrTypeUtil.cstrlen(this.szVersion)+1;
                    if (dwStrPkgLen != strLen)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    }
                }
            }

            
            // szName的解包 
            {
                uint dwStrPkgLen = 0;
                Int32 lsize;

                lsize = (Int32)this.szName.GetLength(0);



                // The name is validated the same way against its 32-byte field.
                iRet = srcBuf.readUInt32(ref dwStrPkgLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;

                if (dwStrPkgLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }
                if (dwStrPkgLen > lsize)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                if (1 > dwStrPkgLen)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }


                iRet = srcBuf.readCString(ref szName, (Int32)dwStrPkgLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                if (this.szName[dwStrPkgLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                {
                    Int32 strLen;
                    strLen = TdrTypeUtil.cstrlen(this.szName)+1;
                    if (dwStrPkgLen != strLen)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    }
                }
            }

            

            // The list is read last, after both strings, matching pack.
            iRet = stTlvList.unpack(ref  srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;

            return iRet;
        }


    };
}
