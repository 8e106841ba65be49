/*
 * Carries one type string of up to 127 bytes in a 128-byte field and converts it to and from a TDR
 * stream. pack writes a 4-byte length, then the string bytes and a terminating zero. unpack reads
 * that layout back into the same fixed buffer and checks that the length and the terminator agree.
 * Both methods return the first error code they meet.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    // GetElementByTypeReq
    class GetElementByTypeReq : tsf4g_csharp_interface
    {
		///基础版本号
		public static readonly uint BASEVERSION = 1;

		///当前设计版本号
        public static readonly uint CURRVERSION = 1;

		/// 
		/// 成员原型
        /// CHAR szType[128] 
		/// <summary>
		/// etype
		/// </summary>        
		public byte[] szType;


        /// <summary>
        /// The buffer is allocated at its full 128 bytes so unpack can read straight into it.
        /// </summary>
        public GetElementByTypeReq()
        {
            this.szType = new byte[128];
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
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // 0 and any value above CURRVERSION both select the current version, 1.
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // szType的打包 
            {
                // Reserve the length slot first and keep both its offset and the position just
                // after it, so the prefix can be back-filled with the number of bytes written
                // after it.
                Int32 iPkgLen = (Int32)destBuf.getUsedSize();

                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                Int32 iPkgLenOri = (Int32)destBuf.getUsedSize();
                Int32 strLen;

                strLen = TdrTypeUtil.cstrlen(this.szType);

                // The text may be at most 127 bytes, so that it and its terminator fit in 128.
                if (strLen >= 128)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

                iRet = destBuf.writeCString(szType, strLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                {
                    // Example: a type "Button" gives strLen 6, seven bytes are written with the
                    // zero, and 7 is stored in the reserved slot.
                    UInt32 dwStrPkgLen = (UInt32)destBuf.getUsedSize() - (UInt32)iPkgLenOri;
                    iRet = destBuf.writeUInt32(dwStrPkgLen, iPkgLen);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                }
            }

            return iRet;
        }

		/// 
		/// unpack: 网络解码函数，将从网络上接收到的码流转化为按主机字节序组织的结构
		/// cutVer	版本号 
		/// 		传递0的合法性检查同pack().
		/// 如果解包成功，返回TDR_NO_ERROR．
		/// 如果读取缓冲中的数据不足，则返回TDR_ERR_SHORT_BUF_FOR_READ．
		/// 
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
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

            // szType的解包 
            {
                UInt32 dwStrPkgLen = 0;
                Int32 lsize;

                // The destination capacity, 128, is the largest length the stream may declare.
                lsize = (Int32)this.szType.GetLength(0);



                // Before anything is copied into szType, the declared length is checked against
                // the bytes left, the 128-byte capacity and a minimum of 1.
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


                iRet = srcBuf.readCString(ref szType, (Int32)dwStrPkgLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                // The declared length must end exactly at the first zero: the last byte has to be
                // zero and cstrlen plus one must equal the length, so a stream with an extra zero
                // inside is rejected.
                if (this.szType[dwStrPkgLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                {
                    Int32 strLen;
                    strLen = TdrTypeUtil.cstrlen(this.szType)+1;
                    if (dwStrPkgLen != strLen)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    }
                }
            }

            return iRet;
        }


    };
}
