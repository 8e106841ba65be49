/*
 * Moves one image string, held in a 512-byte buffer, to and from a TDR stream. pack writes a
 * 4-byte length, then the string's bytes and a terminating zero. unpack reads the length, checks
 * it against the bytes left and the buffer size, copies the bytes and confirms that the string
 * ends exactly at the declared length. Only strings shorter than 512 bytes can be sent, since the
 * terminator must fit in the same buffer.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    // GetElementImageRes
    class GetElementImageRes : tsf4g_csharp_interface
    {
		///基础版本号
		public static readonly uint BASEVERSION = 1;

		///当前设计版本号
        public static readonly uint CURRVERSION = 1;

		/// 
		/// 成员原型
        /// CHAR szImage[512] 
		/// <summary>
		/// image(pngbase64)
		/// </summary>        
		public byte[] szImage;


        /// <summary>
        /// Allocates the whole 512-byte buffer once; unpack reuses it in place.
        /// </summary>
        public GetElementImageRes()
        {
            this.szImage = new byte[512];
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

            // A version of 0 or one above CURRVERSION is treated as the current version.
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // szImage的打包 
            {
                // The length prefix is reserved before the string is written. iPkgLen is its
                // offset and iPkgLenOri the position after it, so their difference later gives
                // only the string's size.
                Int32 iPkgLen = (Int32)destBuf.getUsedSize();

                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                Int32 iPkgLenOri = (Int32)destBuf.getUsedSize();
                Int32 strLen;

                strLen = TdrTypeUtil.cstrlen(this.szImage);

                // Text of 512 bytes or more is rejected because it would leave no room for the
                // terminator.
                if (strLen >= 512)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

                iRet = destBuf.writeCString(szImage, strLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                {
                    // Example: a 100-byte string writes 101 bytes including the zero, and 101 is
                    // placed at offset iPkgLen.
                    uint dwStrPkgLen = (uint)destBuf.getUsedSize() - (uint)iPkgLenOri;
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

            // szImage的解包 
            {
                uint dwStrPkgLen = 0;
                Int32 lsize;

                lsize = (Int32)this.szImage.GetLength(0);



                // A length larger than the remaining input or the 512-byte buffer is rejected
                // before copying, and so is a length of 0.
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


                iRet = srcBuf.readCString(ref szImage, (Int32)dwStrPkgLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                // The copied bytes must end in a zero and contain no earlier zero, so the declared
                // length equals cstrlen plus one.
                if (this.szImage[dwStrPkgLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                {
                    Int32 strLen;
                    strLen = TdrTypeUtil.cstrlen(this.szImage)+1;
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
