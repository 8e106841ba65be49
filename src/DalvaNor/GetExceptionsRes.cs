/*
 * Converts up to 10 exception records to and from a TDR stream, written as an unsigned count
 * followed by each record in order. The records are U3DException objects created by the
 * constructor. pack and unpack hand each of the first dwCount records the same buffer and version,
 * so the nested layout is whatever those records produce. A count above 10 stops either method
 * with an error.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    // GetExceptionsRes
    class GetExceptionsRes : tsf4g_csharp_interface
    {
		///基础版本号
		public static readonly uint BASEVERSION = 1;

		///当前设计版本号
        public static readonly uint CURRVERSION = 1;

		/// 
		/// 成员原型
        /// UINT dwCount 
		/// <summary>
		/// the Exceptions count
		/// </summary>        
		public UInt32 dwCount;

		/// 
		/// 成员原型
        /// U3DException astExceptions[10] 
		/// <summary>
		/// the exceptions in Scene
		/// </summary>        
		public U3DException[] astExceptions;


        public GetExceptionsRes()
        {
            // Each slot gets an object, so unpack can fill every record in place.
            this.astExceptions = new U3DException[10] ;
            for (int i0 = 0; i0 < 10; i0++ )
            {
                this.astExceptions[i0] = new U3DException();
            }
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

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            iRet = destBuf.writeUInt32(dwCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;


            // The limit of 10 matches the array length; an unsigned count cannot be negative, so
            // no lower bound is needed.
            if (dwCount > 10)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            UInt32 astExceptions_i;
            for (astExceptions_i = 0; astExceptions_i < dwCount; astExceptions_i++)
            {



                // The normalized cutVer is passed down, so nested records are encoded at the same
                // version.
                iRet = astExceptions[astExceptions_i].pack(ref  destBuf, cutVer);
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



            // The count is checked before the loop, so a stream claiming 11 records fails before
            // any record is read.
            iRet = srcBuf.readUInt32(ref dwCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;

            if (dwCount > 10)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            UInt32 astExceptions_i;
            for (astExceptions_i = 0; astExceptions_i < dwCount; astExceptions_i++)
            {



                // Records at index dwCount and above are left as they were.
                iRet = astExceptions[astExceptions_i].unpack(ref  srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;


            }


            return iRet;
        }


    };
}
