/*
 * Converts a single unsigned 32-bit parent id to and from a TDR stream; as the only field, that
 * one value is the whole encoded form.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    // GetParentRes
    class GetParentRes : tsf4g_csharp_interface
    {
		///基础版本号
		public static readonly uint BASEVERSION = 1;

		///当前设计版本号
        public static readonly uint CURRVERSION = 1;

		/// 
		/// 成员原型
        /// UINT dwParent 
		/// <summary>
		/// the Clickable GameObject's Parent Id value 
		/// </summary>        
		public UInt32 dwParent;


        /// <summary>
        /// No arrays or nested objects need allocating, so the constructor is empty.
        /// </summary>
        public GetParentRes()
        {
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

            // Treat 0 or any version above CURRVERSION as the current version.
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // Any failure from the write buffer is returned unchanged.
            iRet = destBuf.writeUInt32(dwParent);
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



            // Reads back the value pack wrote; an error from the read is returned unchanged.
            iRet = srcBuf.readUInt32(ref dwParent);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;


            return iRet;
        }


    };
}
