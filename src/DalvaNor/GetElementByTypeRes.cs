/*
 * Converts a list of unsigned 32-bit element ids to and from a TDR stream, encoded as a count
 * followed by that many values. The ID array holds 1000 slots and dwNum says how many are in use.
 * pack and unpack both refuse counts above 1000 and write or read only the first dwNum entries.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    // GetElementByTypeRes
    class GetElementByTypeRes : tsf4g_csharp_interface
    {
		///基础版本号
		public static readonly uint BASEVERSION = 1;

		///当前设计版本号
        public static readonly uint CURRVERSION = 1;

		/// 
		/// 成员原型
        /// UINT dwNum 
		/// <summary>
		/// the number of id
		/// </summary>        
		public UInt32 dwNum;

		/// 
		/// 成员原型
        /// UINT ID[1000] 
		/// <summary>
		/// the id of element
		/// </summary>        
		public UInt32[] ID;


        public GetElementByTypeRes()
        {
            // Full capacity is allocated here, so unpack can store into ID by index without
            // growing it.
            this.ID = new UInt32[1000];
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

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // The count goes first so unpack knows how many ids follow; it is unsigned, so only
            // the upper bound needs checking.
            iRet = destBuf.writeUInt32(dwNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;


            if (dwNum > 1000)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            UInt32 ID_i;
            // Example: with dwNum 3 the output holds 4 + 3 × 4 = 16 bytes.
            for (ID_i = 0; ID_i < dwNum; ID_i++)
            {


                iRet = destBuf.writeUInt32(ID[ID_i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;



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



            // The count is bounded before the loop, so a value such as 5000 returns an error
            // instead of indexing past the 1000-slot array.
            iRet = srcBuf.readUInt32(ref dwNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;

            if (dwNum > 1000)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            UInt32 ID_i;
            for (ID_i = 0; ID_i < dwNum; ID_i++)
            {


                iRet = srcBuf.readUInt32(ref ID[ID_i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;



            }


            return iRet;
        }


    };
}
