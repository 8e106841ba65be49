/*
 * Converts a scene name and up to 256 object names to and from a TDR byte stream. pack writes the
 * scene string, then a signed 32-bit count, then that many name strings. unpack reads them back in
 * the same order into the preallocated arrays, so the two methods must stay in step field for
 * field. Each string goes on the wire as a 4-byte length, its bytes and a terminating zero. The
 * length counts the bytes and the zero but not the prefix itself. Both methods stop at the first
 * error and return its code, leaving anything already written or read in place.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    // GetClickableObjsRes
    class GetClickableObjsRes : tsf4g_csharp_interface
    {
		///基础版本号
		public static readonly uint BASEVERSION = 1;

		///当前设计版本号
        public static readonly uint CURRVERSION = 1;

		/// 
		/// 成员原型
        /// CHAR szScene[512] 
		/// <summary>
		/// the Clickable Object's Scene name
		/// </summary>        
		public byte[] szScene;

		/// 
		/// 成员原型
        /// INT iObjCount 
		/// <summary>
		/// the count of GameObject
		/// </summary>        
		public int iObjCount;

		/// 
		/// 成员原型
        /// CHAR aszClickableObjs[256][512] 
		/// <summary>
		/// the clickable GameObject's name 
		/// </summary>        
		public byte[][] aszClickableObjs;


        /// <summary>
        /// Allocates every buffer at full capacity up front: 512 bytes for the scene and 256 rows
        /// of 512 bytes each. unpack can then read into them in place, and only the first iObjCount
        /// rows carry meaning.
        /// </summary>
        public GetClickableObjsRes()
        {
            this.szScene = new byte[512];
            this.aszClickableObjs = new byte[256][];
            for (int i0 = 0; i0 < 256; i0++ )
            {
                this.aszClickableObjs[i0] = new byte[512];
            }
        }

		/// construct: 初始化函数
		/// 返回TDR_NO_ERROR．
        public TdrError.ErrorType construct()
        {
            // Returns success without touching any field, so the object keeps whatever the
            // constructor or earlier calls left in it.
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

            // A cutVer of 0, or any value above CURRVERSION, is taken as the current version; with
            // both constants at 1, a call with 0 or 5 proceeds as version 1.
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // szScene的打包 
            {
                // Remember where the 4-byte length prefix goes, reserve it, and note the position
                // after it; the prefix is filled in only once the string's size is known.
                Int32 iPkgLen = (Int32)destBuf.getUsedSize();

                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                Int32 iPkgLenOri = (Int32)destBuf.getUsedSize();
                Int32 strLen;

                // cstrlen counts bytes before the first zero; a length of 512 or more leaves no
                // room for the terminator inside the 512-byte field, so it is rejected.
                strLen = TdrTypeUtil.cstrlen(this.szScene);

                if (strLen >= 512)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

                iRet = destBuf.writeCString(szScene, strLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                // The terminating zero is appended separately, because only strLen bytes are taken
                // from the array.
                iRet = destBuf.writeUInt8(0);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                {
                    // Example: for "Cube" strLen is 4, four bytes plus the zero are written, so 5
                    // is stored at the reserved offset iPkgLen.
                    uint dwStrPkgLen = (uint)destBuf.getUsedSize() - (uint)iPkgLenOri;
                    iRet = destBuf.writeUInt32(dwStrPkgLen, iPkgLen);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                }
            }



            // The count is written as a signed 32-bit value and must lie in 0..256, the number of
            // rows in aszClickableObjs; a negative or larger count returns an error code.
            iRet = destBuf.writeInt32(iObjCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;


            if (iObjCount < 0)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (iObjCount > 256)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            Int32 iObjCount_i;
            // Each of the first iObjCount names uses the same length-prefixed layout as the scene
            // name; rows past the count are not sent.
            for (iObjCount_i = 0; iObjCount_i < iObjCount; iObjCount_i++)
            {
                // aszClickableObjs[iObjCount_i]的打包 
                {
                    Int32 iPkgLen = (Int32)destBuf.getUsedSize();

                    iRet = destBuf.reserve(4);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }

                    Int32 iPkgLenOri = (Int32)destBuf.getUsedSize();
                    Int32 strLen;

                    strLen = TdrTypeUtil.cstrlen(this.aszClickableObjs[iObjCount_i]);

                    if (strLen >= 512)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                    iRet = destBuf.writeCString(aszClickableObjs[iObjCount_i], strLen);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                    iRet = destBuf.writeUInt8(0);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                    {
                        uint dwStrPkgLen = (uint)destBuf.getUsedSize() - (uint)iPkgLenOri;
                        iRet = destBuf.writeUInt32(dwStrPkgLen, iPkgLen);
                        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                    }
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

            // Same version rule as pack, so both sides agree on the layout for a given cutVer.
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // szScene的解包 
            {
                uint dwStrPkgLen = 0;
                Int32 lsize;

                // lsize is the capacity of the destination array, 512 here, and bounds the length
                // the stream may claim.
                lsize = (Int32)this.szScene.GetLength(0);



                // The declared length must fit in the unread bytes, must not exceed the array, and
                // must be at least 1 so there is room for the required terminating zero.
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


                iRet = srcBuf.readCString(ref szScene, (Int32)dwStrPkgLen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                // After the copy, the last received byte must be zero and no earlier byte may be
                // zero. For a declared length of 5, the bytes "Cube" plus a zero pass, while "Cu",
                // a zero, "e" and a zero fail because cstrlen plus one gives 3, not 5.
                if (this.szScene[dwStrPkgLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
                {
                    Int32 strLen;
                    strLen = TdrTypeUtil.cstrlen(this.szScene)+1;
                    if (dwStrPkgLen != strLen)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    }
                }
            }



            // The count read here is held to the same 0..256 range as in pack before any row is
            // touched, so a bad count cannot index past the 256 rows.
            iRet = srcBuf.readInt32(ref iObjCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;

            if (iObjCount < 0)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (iObjCount > 256)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            Int32 iObjCount_i;
            // Each row is validated and filled exactly like the scene name; only rows below
            // iObjCount are overwritten, and later rows keep their earlier contents.
            for (iObjCount_i = 0; iObjCount_i < iObjCount; iObjCount_i++)
            {




                // aszClickableObjs[iObjCount_i]的解包 
                {
                    uint dwStrPkgLen = 0;
                    Int32 lsize;

                    lsize = (Int32)this.aszClickableObjs[iObjCount_i].GetLength(0);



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


                    iRet = srcBuf.readCString(ref aszClickableObjs[iObjCount_i], (Int32)dwStrPkgLen);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
                    if (this.aszClickableObjs[iObjCount_i][dwStrPkgLen - 1] != 0)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    }
                    {
                        Int32 strLen;
                        strLen = TdrTypeUtil.cstrlen(this.aszClickableObjs[iObjCount_i]) + 1;
                        if (dwStrPkgLen != strLen)
                        {
                            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                        }
                    }
                }
                
            }

            // Reached only when every field was read without error.
            return iRet;
        }


    };
}
