/*
 * Encodes and decodes three message types to and from TDR buffers: two wrappers around one
 * null-terminated byte string, and a list of up to 128 PkgInfo entries. Each pack and unpack first
 * maps the requested cut version onto CURRVERSION and rejects versions below BASEVERSION before it
 * touches the buffer. The string messages write a 4-byte length placeholder, then the string bytes
 * and a zero terminator, and then write the body size back into the placeholder. Their unpack
 * reads that length, checks it against the remaining input and the 2048-byte field, and requires
 * the first zero to be the last body byte. AppList writes a one-byte count and then hands each
 * element to PkgInfo's own pack or unpack.
 */
using velmedor_tdr;

namespace DalvaNor
{
    class AppActionReq:tsf4g_csharp_interface
    {
       public static readonly uint BASEVERSION = 1;
       public static readonly uint CURRVERSION = 1;


       /// <summary>
       /// Holds a null-terminated string in 2048 bytes; pack sends only the bytes before the first
       /// zero, so at most 2047 characters can go out.
       /// </summary>
       public byte[] szAction;

       public AppActionReq()
       {

            // This 2048 is the capacity that unpack compares bodySize against through
            // GetLength(0).
            szAction = new byte[2048];

       }
 
        /// <summary>
        /// Returns success without clearing szAction, so an object that is reused keeps its earlier
        /// contents.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            return ret;
        }   

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0, or one newer than CURRVERSION, becomes CURRVERSION; with both
			// constants at 1 every cutVer ends up as 1, so the BASEVERSION check below cannot
			// fail.
			if ( 0 == cutVer || CURRVERSION < cutVer )
            {
                  cutVer = CURRVERSION;
           }  

             if (BASEVERSION > cutVer)
             {
                   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
             }
                        
			int posHead;
			int posBody;
			int bodySize;

			// posHead marks where the length prefix goes; reserve moves the used size past 4 bytes
			// so the body follows it, and the real length is written back at posHead once it is
			// known.
			posHead = destBuf.getUsedSize();
			ret = destBuf.reserve(sizeof(uint) );
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

			posBody = destBuf.getUsedSize();

            int actionLen;
		   actionLen = TdrTypeUtil.cstrlen(szAction);
            // Rejects lengths that would leave no room for the terminator within the 2048-byte
            // field that the receiver also uses.
            if (actionLen >= (2048 ) )
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(szAction, actionLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // The terminator is written explicitly so that unpack finds it as the last body byte;
            // for "abc" the body is 4 bytes.
            ret = destBuf.writeUInt8( 0);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

           

           // bodySize counts only the bytes after the prefix; for "abc" it is 4, so the message
           // takes 8 bytes in destBuf.
           bodySize = (int) (destBuf.getUsedSize()-posBody);
           ret = destBuf.writeUInt32( (uint)bodySize, posHead );
           if (TdrError.ErrorType.TDR_NO_ERROR != ret)
           {
               return ret;
           }
      
            return ret;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                 return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
             }

            uint bodySize=0;
            // Reads the 4-byte body length that pack wrote back at posHead.
            ret = srcBuf.readUInt32( ref bodySize );
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // These checks run before any copy, so a prefix larger than the remaining input or the
            // 2048-byte field fails without reading the body.
            if ( bodySize > srcBuf.getLeftSize() )
            {
            	return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if ( bodySize > szAction.GetLength(0) )
            {
               return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            // A zero body is rejected because even an empty string carries its one terminator
            // byte.
            if (1 > bodySize )
            {
               return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            ret = srcBuf.readCString( ref szAction, (int)bodySize );
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
               return ret;
            }

            // The body must end in the zero that pack appends, so a body with no terminator at its
            // end is refused.
            if ( 0 != szAction[bodySize-1])
            {
               return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

			int actionLen;
            // Adding 1 covers the terminator; the first zero must be the final byte, so a body
            // "a\0b\0" gives 1+1=2, which is not 4, and is rejected.
            actionLen = TdrTypeUtil.cstrlen(szAction)+1;
            if (bodySize != actionLen )
            {
               return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

          
                	return ret;
		}  
    }

  
    /// <summary>
    /// Follows the same wire layout and checks as AppActionReq, with szResult in place of szAction.
    /// </summary>
    class AppActionRes:tsf4g_csharp_interface
    {
       public static readonly uint BASEVERSION = 1;
       public static readonly uint CURRVERSION = 1;


       public byte[] szResult;

       public AppActionRes()
       {

            szResult = new byte[2048];

       }
 
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            return ret;
        }   

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			if ( 0 == cutVer || CURRVERSION < cutVer )
            {
                  cutVer = CURRVERSION;
           }  

             if (BASEVERSION > cutVer)
             {
                   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
             }
                        
			int posHead;
			int posBody;
			int bodySize;

			posHead = destBuf.getUsedSize();
			// Reserves the 4-byte prefix that is filled in with the body size at the end of pack.
			ret = destBuf.reserve(sizeof(uint) );
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

			posBody = destBuf.getUsedSize();

            int resultLen;
		   resultLen = TdrTypeUtil.cstrlen(szResult);
            if (resultLen >= (2048 ) )
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(szResult, resultLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeUInt8( 0);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

           

           bodySize = (int) (destBuf.getUsedSize()-posBody);
           ret = destBuf.writeUInt32( (uint)bodySize, posHead );
           if (TdrError.ErrorType.TDR_NO_ERROR != ret)
           {
               return ret;
           }
      
            return ret;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                 return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
             }

            uint bodySize=0;
            ret = srcBuf.readUInt32( ref bodySize );
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            if ( bodySize > srcBuf.getLeftSize() )
            {
            	return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if ( bodySize > szResult.GetLength(0) )
            {
               return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (1 > bodySize )
            {
               return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            // Reads bodySize bytes into szResult; the checks above have already limited that count
            // to 1..2048.
            ret = srcBuf.readCString( ref szResult, (int)bodySize );
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
               return ret;
            }

            if ( 0 != szResult[bodySize-1])
            {
               return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

			int resultLen;
            // As in AppActionReq, a zero earlier in the body makes this length disagree with
            // bodySize.
            resultLen = TdrTypeUtil.cstrlen(szResult)+1;
            if (bodySize != resultLen )
            {
               return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

          
                	return ret;
		}  
    }

  
 class AppList:tsf4g_csharp_interface
   {
      public static readonly uint BASEVERSION = 1;
      public static readonly uint CURRVERSION = 1;



      /// <summary>
      /// 128 preallocated entries; pack and unpack touch only the first bNum of them.
      /// </summary>
      public PkgInfo[] astPkg;
      public byte bNum;


       public AppList()
       {
            // Every slot is created up front so that pack and unpack can call into any index below
            // 128 without a null check.
            astPkg = new PkgInfo[128];
			for (int i = 0; i < 128; i++)
			{
				astPkg[i] = new PkgInfo();
			}

       }
      


     public TdrError.ErrorType construct()
     {
         TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

         return ret;
     }   



      public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
       {
           TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

       	if ( 0 == cutVer || CURRVERSION < cutVer )
           {
                 cutVer = CURRVERSION;
          }  

            if (BASEVERSION > cutVer)
            {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

     
       	
           // The count byte is written before the bound check, so when bNum exceeds 128 the error
           // comes back with that byte already in destBuf.
           ret = destBuf.writeUInt8( (byte) bNum);
           if (TdrError.ErrorType.TDR_NO_ERROR != ret)
           {
               return ret;
           }


        


       if ( 128 < bNum )
       {
           return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
       }
       // Elements are appended one after another with the same cutVer and no per-element length
       // prefix, so unpack must decode them in the same order.
       for (int i = 0; i < (int)bNum; i++ )
       {
             ret = astPkg[i].pack( ref destBuf, cutVer);
             if (TdrError.ErrorType.TDR_NO_ERROR != ret)
             {
                 return ret;
             }
       }
 
      


           return ret;
       }

       public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
       {
           TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

       	if (0 == cutVer || CURRVERSION < cutVer)
           {
               cutVer = CURRVERSION;
           }

           if (BASEVERSION > cutVer)
           {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

       	
           // bNum is overwritten from the input before it is checked, so a rejected count above
           // 128 stays in bNum.
           ret = srcBuf.readUInt8( ref bNum);
           if (TdrError.ErrorType.TDR_NO_ERROR != ret)
           {
               return ret;
           }


        


       if ( 128 < bNum )
       {
           return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
       }
       for (int i = 0; i < bNum; i++ )
       {
          
           // Each PkgInfo consumes its own bytes from srcBuf; entries at or beyond bNum keep
           // whatever they held before.
           ret = astPkg[i].unpack(ref srcBuf, cutVer);
           if (TdrError.ErrorType.TDR_NO_ERROR != ret)
           {
               return ret;
           }

       }
       return ret;
      }
  }
}
