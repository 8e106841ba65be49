/*
 * Binary messages with a fixed field order are turned into bytes and back. Each type's pack writes
 * its fields into a TdrWriteBuf in declaration order, and its unpack reads them from a TdrReadBuf
 * in that same order. Both stop at the first call that does not return TDR_NO_ERROR and hand that
 * code back. A string goes on the wire as a four-byte length, then its bytes, then a zero
 * terminator; the length slot is reserved first and filled in once the string has been written.
 * ATPkg chains an ATHead with an ATBody chosen by the head's wCmd, then writes the package's total
 * size over the head's leading four bytes.
 */
using System;
using velmedor_tdr;

namespace DalvaNor
{
    /// <summary>
    /// Header with a fixed size and no strings: 4 + 2 + 1 + 4 + 4 = 15 bytes on the wire, with no
    /// padding between fields.
    /// </summary>
    class ATHead : tsf4g_csharp_interface
    {

        public ATHead()
        { 
        }

        /// <summary>
        /// pack and unpack clamp the requested cutVer against these two bounds; both are 1 here, in
        /// every type of the file.
        /// </summary>
        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;
        /// <summary>
        /// When the header is packed through ATPkg.pack, this slot is overwritten afterwards with
        /// the byte count of header plus body, so the value set here is not what ends up in the
        /// buffer on that path.
        /// </summary>
        public  uint dwLen;
        /// <summary>
        /// ATPkg reads this value as the selector for its body, so it must match the body's
        /// contents before ATPkg.pack or ATPkg.unpack runs.
        /// </summary>
        public  ushort wCmd;
        public  byte bTarget;
        public  uint dwID;
        public  int iResult;

        /// <summary>
        /// Reports success without touching any field; the string-bearing types in this file
        /// allocate their byte arrays in their constructors instead.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        public TdrError.ErrorType pack(
                ref TdrWriteBuf destBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION, so 0 becomes 1
            // and 7 becomes 1.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            // This check runs before anything is written, so a rejected version leaves destBuf
            // untouched by this method.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Each write is checked at once. On the first failure that code is returned and none
            // of the later fields are written.
            iRet = destBuf.writeUInt32(dwLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt16(wCmd);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(bTarget);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(dwID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iResult);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }


        public TdrError.ErrorType unpack(
                ref TdrReadBuf srcBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The reads follow exactly the write order in pack (uint32, uint16, uint8, uint32,
            // int32). Reordering either side would shift every later field.
            iRet = srcBuf.readUInt32(ref dwLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt16(ref wCmd);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt8(ref bTarget);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref dwID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // iResult is read as signed, unlike the other four fields, matching writeInt32 in
            // pack.
            iRet = srcBuf.readInt32(ref iResult);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
   

            return iRet;
        }
    };

    /// <summary>
    /// Request with one byte followed by three length-prefixed, zero-terminated strings. Their byte
    /// arrays hold 64, 64 and 128 bytes, terminator included.
    /// </summary>
    class ATLoginInGameReq : tsf4g_csharp_interface
    {

        public ATLoginInGameReq()
        {
            // These array lengths also act as the upper bound on incoming string sizes, because
            // unpack compares each length prefix with GetLength(0).
            szUserName = new byte[64];
            szPassword = new byte[64];
            szPkg = new byte[128];
        }

        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;
        public  byte bLoginType;
        public  byte[] szUserName;
        public  byte[] szPassword;
        public  byte[] szPkg;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        public TdrError.ErrorType pack(
                ref TdrWriteBuf destBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt8(bLoginType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Remembers where the four-byte length of szUserName will go, so it can be written
            // there once the string's size is known.
            int szUserNameSizePos12 = destBuf.getUsedSize();
            // Leaves four bytes as a placeholder; the string bytes follow right after them.
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The string bytes start at this offset. Subtracting it from the used size after the
            // terminator gives the length that is stored in the slot.
            int szUserNameUsedSize12 = destBuf.getUsedSize();

            // cstrlen counts the bytes before the first zero. A count of 64 or more is refused
            // because the 64-byte field must also hold the terminator, so at most 63 characters
            // fit.
            int szUserNameStrSize13 = TdrTypeUtil.cstrlen(szUserName);
            if (szUserNameStrSize13 >= 64)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // Only the counted bytes are copied; the zero written next is the terminator, and
            // unpack requires it.
            iRet = destBuf.writeCString(szUserName, szUserNameStrSize13);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Worked example: a name "abc" gives cstrlen 3, three bytes plus one zero byte, so the
            // actual size is 4, and 4 is stored in the reserved slot.
            int szUserNameActualSize12 = destBuf.getUsedSize() - szUserNameUsedSize12;
            // This overload takes a position, so the value goes into the placeholder reserved
            // earlier and not at the current end.
            iRet = destBuf.writeUInt32((uint)szUserNameActualSize12, szUserNameSizePos12);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // szPassword repeats the same reserve, write and back-fill sequence, with the same
            // 63-character limit.
            int szPasswordSizePos14 = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szPasswordUsedSize14 = destBuf.getUsedSize();

            int szPasswordStrSize15 = TdrTypeUtil.cstrlen(szPassword);
            if (szPasswordStrSize15 >= 64)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szPassword, szPasswordStrSize15);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            int szPasswordActualSize14 = destBuf.getUsedSize() - szPasswordUsedSize14;
            iRet = destBuf.writeUInt32((uint)szPasswordActualSize14, szPasswordSizePos14);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szPkgSizePos16 = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szPkgUsedSize16 = destBuf.getUsedSize();

            // szPkg's array is 128 bytes, so its limit is 127 characters plus the terminator.
            int szPkgStrSize17 = TdrTypeUtil.cstrlen(szPkg);
            if (szPkgStrSize17 >= 128)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szPkg, szPkgStrSize17);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // For an empty szPkg, cstrlen is 0 and only the terminator is written, so the stored
            // size is 1, the smallest size unpack accepts.
            int szPkgActualSize16 = destBuf.getUsedSize() - szPkgUsedSize16;
            iRet = destBuf.writeUInt32((uint)szPkgActualSize16, szPkgSizePos16);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }


        /// <summary>
        /// Reads bLoginType, then for each string a length prefix followed by that many bytes. Each
        /// string is checked for fit, size and termination before the next is read.
        /// </summary>
        public TdrError.ErrorType unpack(
                ref TdrReadBuf srcBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref bLoginType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The prefix counts the terminator too, so "abc" arrives as 4.
            UInt32 szUserNameActualSize12 = 0;
            
            iRet = srcBuf.readUInt32(ref szUserNameActualSize12);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Refuses a length larger than the bytes still unread, so a truncated buffer is
            // reported before any string bytes are copied.
            if ((UInt32) szUserNameActualSize12 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            // Refuses a length larger than the 64-byte destination array, so a prefix of 65 or
            // more fails here even when enough data is present.
            if ((UInt32) szUserNameActualSize12 > szUserName.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            // A length of 0 is refused because even an empty string needs its one terminator byte.
            if ((UInt32) 1 > szUserNameActualSize12)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            // Copies exactly the prefixed number of bytes into the start of szUserName.
            iRet = srcBuf.readCString(ref szUserName, (int) szUserNameActualSize12);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The last copied byte must be zero. With a size of 4, szUserName[3] is checked.
            if (0 != szUserName[szUserNameActualSize12-1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            // Also catches embedded zeros. Bytes "a\0b\0" give size 4 but cstrlen 1, and 1 + 1 !=
            // 4, so this returns TDR_ERR_STR_LEN_CONFLICT.
            Int32 szUserNameStrSize13 = TdrTypeUtil.cstrlen(szUserName);
            if ((UInt32) szUserNameActualSize12 != (szUserNameStrSize13 + 1))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            // The password prefix is read only after the name has passed every check, so a bad
            // name ends decoding before this point.
            UInt32 szPasswordActualSize14 = 0;
            
            iRet = srcBuf.readUInt32(ref szPasswordActualSize14);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if ((UInt32) szPasswordActualSize14 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            if ((UInt32) szPasswordActualSize14 > szPassword.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            if ((UInt32) 1 > szPasswordActualSize14)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            iRet = srcBuf.readCString(ref szPassword, (int) szPasswordActualSize14);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 != szPassword[szPasswordActualSize14-1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            Int32 szPasswordStrSize15 = TdrTypeUtil.cstrlen(szPassword);
            if ((UInt32) szPasswordActualSize14 != (szPasswordStrSize15 + 1))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            // The last string allows sizes up to 128, the length of szPkg's array, checked just
            // below.
            UInt32 szPkgActualSize16 = 0;
            
            iRet = srcBuf.readUInt32(ref szPkgActualSize16);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if ((UInt32) szPkgActualSize16 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            if ((UInt32) szPkgActualSize16 > szPkg.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            if ((UInt32) 1 > szPkgActualSize16)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            iRet = srcBuf.readCString(ref szPkg, (int) szPkgActualSize16);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 != szPkg[szPkgActualSize16-1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            Int32 szPkgStrSize17 = TdrTypeUtil.cstrlen(szPkg);
            if ((UInt32) szPkgActualSize16 != (szPkgStrSize17 + 1))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            

            return iRet;
        }
    };

    /// <summary>
    /// Same layout as ATLoginInGameReq without the trailing 128-byte string: one byte, then two
    /// strings of at most 63 characters each.
    /// </summary>
    class ATLoginReq : tsf4g_csharp_interface
    {

        public ATLoginReq()
        {
            szUserName = new byte[64];
            szPassword = new byte[64];
        }

        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;
        public  byte bLoginType;
        public  byte[] szUserName;
        public  byte[] szPassword;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        public TdrError.ErrorType pack(
                ref TdrWriteBuf destBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt8(bLoginType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Offset of the name's length slot. It is filled after the name and its terminator are
            // written, with the count of bytes written after the slot.
            int szUserNameSizePos12 = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szUserNameUsedSize12 = destBuf.getUsedSize();

            int szUserNameStrSize13 = TdrTypeUtil.cstrlen(szUserName);
            // 64 or more counted bytes is an error, since the 64-byte array must keep room for the
            // zero.
            if (szUserNameStrSize13 >= 64)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szUserName, szUserNameStrSize13);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // A name "ab" gives 2 + 1 = 3, which goes into the slot at szUserNameSizePos12.
            int szUserNameActualSize12 = destBuf.getUsedSize() - szUserNameUsedSize12;
            iRet = destBuf.writeUInt32((uint)szUserNameActualSize12, szUserNameSizePos12);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szPasswordSizePos14 = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szPasswordUsedSize14 = destBuf.getUsedSize();

            // The password is sized and limited the same way as the name.
            int szPasswordStrSize15 = TdrTypeUtil.cstrlen(szPassword);
            if (szPasswordStrSize15 >= 64)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szPassword, szPasswordStrSize15);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            int szPasswordActualSize14 = destBuf.getUsedSize() - szPasswordUsedSize14;
            iRet = destBuf.writeUInt32((uint)szPasswordActualSize14, szPasswordSizePos14);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }


        public TdrError.ErrorType unpack(
                ref TdrReadBuf srcBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Decoding order mirrors pack: bLoginType first, then the name, then the password.
            iRet = srcBuf.readUInt8(ref bLoginType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            UInt32 szUserNameActualSize12 = 0;
            
            iRet = srcBuf.readUInt32(ref szUserNameActualSize12);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Three range checks come in order: enough bytes left, no more than 64, at least 1.
            if ((UInt32) szUserNameActualSize12 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            if ((UInt32) szUserNameActualSize12 > szUserName.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            if ((UInt32) 1 > szUserNameActualSize12)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            iRet = srcBuf.readCString(ref szUserName, (int) szUserNameActualSize12);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Indexing with size − 1 is in range here because the checks above pin the size
            // between 1 and 64.
            if (0 != szUserName[szUserNameActualSize12-1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            // Size must equal cstrlen + 1, so the text holds no zero byte before its terminator.
            Int32 szUserNameStrSize13 = TdrTypeUtil.cstrlen(szUserName);
            if ((UInt32) szUserNameActualSize12 != (szUserNameStrSize13 + 1))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            UInt32 szPasswordActualSize14 = 0;
            
            iRet = srcBuf.readUInt32(ref szPasswordActualSize14);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if ((UInt32) szPasswordActualSize14 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            if ((UInt32) szPasswordActualSize14 > szPassword.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            if ((UInt32) 1 > szPasswordActualSize14)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            iRet = srcBuf.readCString(ref szPassword, (int) szPasswordActualSize14);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 != szPassword[szPasswordActualSize14-1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            // Same consistency test for the password; a password of "x" must arrive with a prefix
            // of exactly 2.
            Int32 szPasswordStrSize15 = TdrTypeUtil.cstrlen(szPassword);
            if ((UInt32) szPasswordActualSize14 != (szPasswordStrSize15 + 1))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            

            return iRet;
        }
    };

    /// <summary>
    /// Two uint32 values followed by one length-prefixed, zero-terminated string of up to 199,999
    /// characters.
    /// </summary>
    class ATNodeTreeNotify : tsf4g_csharp_interface
    {

        public ATNodeTreeNotify()
        {
            // Each instance allocates a 200,000-byte array, used as the pack limit and as the
            // unpack bound.
            szData = new byte[200000];
        }

        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;
        public  uint dwTotal;
        public  uint dwIndex;
        public  byte[] szData;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        public TdrError.ErrorType pack(
                ref TdrWriteBuf destBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // dwTotal and dwIndex are written as plain four-byte values; neither is checked
            // against the other here.
            iRet = destBuf.writeUInt32(dwTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt32(dwIndex);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The usual length slot: reserve four bytes, write the string and its zero, then store
            // the byte count at this offset.
            int szDataSizePos4 = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szDataUsedSize4 = destBuf.getUsedSize();

            int szDataStrSize5 = TdrTypeUtil.cstrlen(szData);
            // A string of 200,000 or more bytes before the first zero is refused, because the
            // terminator would not fit.
            if (szDataStrSize5 >= 200000)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szData, szDataStrSize5);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // For 10 text bytes this is 11 (10 plus the zero), stored as the length prefix.
            int szDataActualSize4 = destBuf.getUsedSize() - szDataUsedSize4;
            iRet = destBuf.writeUInt32((uint)szDataActualSize4, szDataSizePos4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }


        public TdrError.ErrorType unpack(
                ref TdrReadBuf srcBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt32(ref dwTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readUInt32(ref dwIndex);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            UInt32 szDataActualSize4 = 0;
            
            // The length prefix comes after the two uint32 fields, so those eight bytes are always
            // read first.
            iRet = srcBuf.readUInt32(ref szDataActualSize4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Checking against the unread bytes first means a prefix of, say, 150,000 fails as a
            // short buffer if fewer bytes remain, even though it is under the array limit.
            if ((UInt32) szDataActualSize4 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            // A prefix over 200,000 is refused before any copy into szData.
            if ((UInt32) szDataActualSize4 > szData.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            if ((UInt32) 1 > szDataActualSize4)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            iRet = srcBuf.readCString(ref szData, (int) szDataActualSize4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The final byte of the copied range must be the terminator.
            if (0 != szData[szDataActualSize4-1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            // cstrlen scans szData up to its first zero. The result plus one must equal the
            // prefix, which rules out zeros inside the text.
            Int32 szDataStrSize5 = TdrTypeUtil.cstrlen(szData);
            if ((UInt32) szDataActualSize4 != (szDataStrSize5 + 1))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            

            return iRet;
        }
    };

    /// <summary>
    /// Frame of a header and a body. On the wire the header's leading uint32 ends up holding the
    /// frame's total size in bytes.
    /// </summary>
    class ATPkg : tsf4g_csharp_interface
    {

        public ATPkg()
        {
            // Both parts are allocated here, so pack and unpack can use them without null checks.
            stHead = new ATHead();
            stBody = new ATBody();
        }

        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;
        public  ATHead stHead;
        public  ATBody stBody;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        public TdrError.ErrorType pack(
                ref TdrWriteBuf destBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The frame starts at this offset. The header's first four bytes will be written here,
            // and they are overwritten later with the frame size.
            int unionstPkgSizeRef = destBuf.getUsedSize();
            // The size is measured from the same starting point, so it covers the header itself
            // and not just the body.
            int stPkgUsedSize = destBuf.getUsedSize();
            iRet = stHead.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The head's command value is passed to the body as its selector, so the head must be
            // filled in before packing.
            long selectorstPkg2 = (int) stHead.wCmd;
            // The body is packed directly after the header's 15 bytes, using the selector and the
            // same clamped cutVer.
            iRet = stBody.pack(selectorstPkg2, ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Worked example: a 15-byte header followed by a 20-byte body gives 35.
            int stPkgActualSize = destBuf.getUsedSize() - stPkgUsedSize;
            // The total goes into the header's dwLen position. dwLen in the buffer is therefore
            // always the frame size, whatever stHead.dwLen held before.
            iRet = destBuf.writeUInt32((uint)stPkgActualSize, unionstPkgSizeRef);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }


        public TdrError.ErrorType unpack(
                ref TdrReadBuf srcBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The frame size is read from the current read position given by explicit offset.
            // stHead.unpack then reads the same four bytes again as dwLen.
            UInt32 stPkgActualSize6RefVar = 0;
            iRet = srcBuf.readUInt32(ref stPkgActualSize6RefVar, srcBuf.getUsedSize());
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // If fewer bytes remain than the frame declares, nothing is decoded and
            // TDR_ERR_SHORT_BUF_FOR_READ is returned. A partly received frame therefore fails here
            // instead of partway through the body.
            if (srcBuf.getLeftSize() < (UInt32) stPkgActualSize6RefVar)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // Here the version is clamped only after the size check, the reverse of pack, where
            // clamping comes first.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // After this call stHead.dwLen holds the size that was checked above, and stHead.wCmd
            // picks the body layout.
            iRet = stHead.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            long selectorstPkg2 = (int) stHead.wCmd;
            // The body is decoded with the command taken from the header that was just read, so
            // header and body cannot be decoded separately in this method.
            iRet = stBody.unpack(selectorstPkg2, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            

            return iRet;
        }
    };

    /// <summary>
    /// Two single-precision floats, 8 bytes in total with no length prefix.
    /// </summary>
    class ATPoint : tsf4g_csharp_interface
    {

        public ATPoint()
        { 
        }

        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;
        public  float X;
        public  float Y;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        public TdrError.ErrorType pack(
                ref TdrWriteBuf destBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // X is written before Y; unpack reads them in that same order.
            iRet = destBuf.writeFloat(X);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeFloat(Y);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }


        public TdrError.ErrorType unpack(
                ref TdrReadBuf srcBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Any failure reading X returns at once, leaving Y as it was.
            iRet = srcBuf.readFloat(ref X);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readFloat(ref Y);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
   

            return iRet;
        }
    };

    /// <summary>
    /// Two length-prefixed, zero-terminated strings, each in a 256-byte array, so at most 255
    /// characters apiece. There are no fixed fields before them.
    /// </summary>
    class AttachAppReq : tsf4g_csharp_interface
    {

        public AttachAppReq()
        {
            szProcessName = new byte[256];
            szPackageName = new byte[256];
        }

        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;
        public  byte[] szProcessName;
        public  byte[] szPackageName;

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }


        public TdrError.ErrorType pack(
                ref TdrWriteBuf destBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // With no fields ahead of it, the first length slot sits at the buffer's current end
            // when pack is called.
            int szProcessNameSizePos2 = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szProcessNameUsedSize2 = destBuf.getUsedSize();

            int szProcessNameStrSize3 = TdrTypeUtil.cstrlen(szProcessName);
            // 256 counted bytes would leave no room for the terminator, so it is refused.
            if (szProcessNameStrSize3 >= 256)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szProcessName, szProcessNameStrSize3);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // A process name of 12 characters produces 13, the text plus its zero.
            int szProcessNameActualSize2 = destBuf.getUsedSize() - szProcessNameUsedSize2;
            iRet = destBuf.writeUInt32((uint)szProcessNameActualSize2, szProcessNameSizePos2);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szPackageNameSizePos4 = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            int szPackageNameUsedSize4 = destBuf.getUsedSize();

            // szPackageName follows directly after the first string's terminator and uses the same
            // 255-character limit.
            int szPackageNameStrSize5 = TdrTypeUtil.cstrlen(szPackageName);
            if (szPackageNameStrSize5 >= 256)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szPackageName, szPackageNameStrSize5);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            int szPackageNameActualSize4 = destBuf.getUsedSize() - szPackageNameUsedSize4;
            iRet = destBuf.writeUInt32((uint)szPackageNameActualSize4, szPackageNameSizePos4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }


        public TdrError.ErrorType unpack(
                ref TdrReadBuf srcBuf, 
                uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The first four bytes read are the process name's length, terminator included.
            UInt32 szProcessNameActualSize2 = 0;
            
            iRet = srcBuf.readUInt32(ref szProcessNameActualSize2);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Checked in order: no more than the bytes left, no more than the array's 256, no less
            // than 1.
            if ((UInt32) szProcessNameActualSize2 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            if ((UInt32) szProcessNameActualSize2 > szProcessName.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            if ((UInt32) 1 > szProcessNameActualSize2)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            // Exactly the prefixed number of bytes is copied into the start of szProcessName.
            iRet = srcBuf.readCString(ref szProcessName, (int) szProcessNameActualSize2);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The copy must end in a zero byte, and cstrlen + 1 must then equal the prefix, so
            // embedded zeros are rejected as a conflict.
            if (0 != szProcessName[szProcessNameActualSize2-1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            Int32 szProcessNameStrSize3 = TdrTypeUtil.cstrlen(szProcessName);
            if ((UInt32) szProcessNameActualSize2 != (szProcessNameStrSize3 + 1))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            UInt32 szPackageNameActualSize4 = 0;
            
            iRet = srcBuf.readUInt32(ref szPackageNameActualSize4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The package name gets the same three bounds checks as the process name before any of
            // its bytes are copied.
            if ((UInt32) szPackageNameActualSize4 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            if ((UInt32) szPackageNameActualSize4 > szPackageName.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            
            if ((UInt32) 1 > szPackageNameActualSize4)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            iRet = srcBuf.readCString(ref szPackageName, (int) szPackageNameActualSize4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 != szPackageName[szPackageNameActualSize4-1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            // For a package name "app" the prefix must be 4: cstrlen gives 3, and 3 + 1 = 4.
            Int32 szPackageNameStrSize5 = TdrTypeUtil.cstrlen(szPackageName);
            if ((UInt32) szPackageNameActualSize4 != (szPackageNameStrSize5 + 1))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            

            return iRet;
        }
    };

}
