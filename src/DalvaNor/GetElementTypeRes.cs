/*
 * Converts one element type string, up to 127 bytes in a 128-byte field, to and from a TDR stream.
 * The wire form is a 4-byte length followed by the bytes and a terminating zero, and the length
 * includes the zero. unpack applies the reverse steps and rejects any length that disagrees with
 * the bytes actually received.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    // GetElementTypeRes
    class GetElementTypeRes : tsf4g_csharp_interface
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
        /// Sized to the full 128 bytes so unpack can copy into it without reallocating.
        /// </summary>
        public GetElementTypeRes()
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
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Versions of 0 or above CURRVERSION are normalized to the current one.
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
                // The 4-byte slot is reserved before the text so its value can be written back
                // once the text's size is known.
                Int32 iPkgLen = (Int32)destBuf.getUsedSize();

                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                Int32 iPkgLenOri = (Int32)destBuf.getUsedSize();
                Int32 strLen;

                strLen = TdrTypeUtil.cstrlen(this.szType);

                // Reject 128 bytes or more, since the field also needs a byte for the terminator.
                if (strLen >= 128)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

                iRet = destBuf.writeCString(szType, strLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                {
                    // Example: "Image" is 5 bytes, 6 are written with the zero, and 6 goes into
                    // the slot at iPkgLen.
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

            // szType的解包 
            {
                uint dwStrPkgLen = 0;
                Int32 lsize;

                lsize = (Int32)this.szType.GetLength(0);



                // The length read here must be at least 1, no more than what remains in srcBuf,
                // and no more than 128.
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
                // Both checks tie the declared length to the first zero: the final byte must be
                // zero and no zero may come before it.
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
