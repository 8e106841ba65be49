/*
 * Defines request and response messages that write their public fields into a TdrWriteBuf and read
 * them back from a TdrReadBuf, each through tsf4g_csharp_interface. Every pack and unpack first
 * clamps the cut version. It then handles the fields in declaration order and returns the first
 * TdrError code that is not TDR_NO_ERROR. Integer fields use fixed-width writes and reads.
 * Byte-array strings go out as a UInt32 length, then their bytes, then a zero terminator. unpack
 * must consume exactly the layout pack produces, so a change to field order or string capacity has
 * to be made in both methods together.
 */
#pragma warning disable 1591

using System;
using velmedor_tdr;

namespace DalvaNor
{
    /// <summary>
    /// Carries one byte-array string, szPkg. On the wire it is a UInt32 length prefix followed by
    /// the string bytes and a zero, and the prefix counts that zero.
    /// </summary>
    class IsAppAliveReq : tsf4g_csharp_interface
    {
        /// <summary>
        /// Both constants are 1, so the clamping at the top of pack and unpack turns every cutVer
        /// into 1: 0 becomes 1, 5 becomes 1, and 1 stays 1.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        /// <summary>
        /// unpack reads into this array and checks the received length against its size. pack sends
        /// only the first cstrlen bytes, not the whole array.
        /// </summary>
        public byte[] szPkg;

        public IsAppAliveReq()
        {
            // This size is also the limit the methods enforce. pack refuses a cstrlen of 128 or
            // more, and unpack refuses a prefix above the array length, so at most 127 bytes plus
            // the terminator round-trip. The literal 128 in pack must change with this allocation.
            szPkg = new byte[128];
        }

        /// <summary>
        /// Reports success without touching any field; the starting values come from the
        /// constructor alone.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 means the current version, and a value newer than CURRVERSION is also
            // reduced to it.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            // Rejects a cut version older than the first one this layout supports.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // pos1 marks where the length prefix goes. Four bytes are reserved now and filled in
            // later, because the length is known only after the string and its terminator are
            // written.
            int pos1 = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(UInt32));
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // pos2 is the first byte of the string body, the point from which the prefix length is
            // measured.
            int pos2 = destBuf.getUsedSize();
            int iActualLen = TdrTypeUtil.cstrlen(szPkg);

            // A cstrlen of 128 would leave no room for the terminator inside the 128 bytes unpack
            // accepts.
            if (iActualLen >= 128)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            // Only the cstrlen bytes are copied, not the rest of the 128-byte array.
            iRet = destBuf.writeCString(szPkg, iActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0);   // write cstring terminal
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // For example, a three-byte string takes 3 body bytes plus the terminator, so used
            // size minus pos2 is 4.
            int siActualLen = (int)(destBuf.getUsedSize() - pos2);

            // Fills the slot reserved at pos1 with the measured length, which is why pos1 had to
            // be captured before reserve.
            iRet = destBuf.writeUInt32((UInt32)siActualLen, pos1);

            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            UInt32 siActualLen = 0;
            // The prefix includes the terminator, so a value of 4 announces three string bytes and
            // a zero.
            iRet=srcBuf.readUInt32(ref siActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Fails before reading any string bytes if the announced length runs past what is left
            // in the buffer.
            if (siActualLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // The announced length may not exceed the array it lands in, 128 bytes here.
            if (siActualLen > szPkg.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            // A zero length is refused because even an empty string carries its terminator byte,
            // so the smallest valid prefix is 1.
            if (1 > siActualLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref szPkg, (int)siActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The last received byte must be zero; otherwise the array would not end in a
            // terminator at the announced length.
            if (szPkg[siActualLen-1] != 0 )
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // A prefix of 4 passes only when cstrlen reports 3 on the received bytes. Both the
            // final byte and cstrlen must agree with the prefix. On any failure from here on,
            // szPkg may already hold bytes from this message.
            int unActualLen = (int)(TdrTypeUtil.cstrlen(szPkg) + sizeof(byte));
            if ((UInt32)(siActualLen) != unActualLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            return iRet;
        }

    }

    /// <summary>
    /// Holds only dwPid, packed as one fixed-width UInt32 with no length prefix.
    /// </summary>
    class IsAppCrashReq : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public UInt32 dwPid;

        public IsAppCrashReq()
        {
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // This single write is the whole message; unpack reads the value back from the same
            // position with readUInt32.
            iRet = destBuf.writeUInt32(dwPid);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // A read failure is returned unchanged; there is no further field to read.
            iRet = srcBuf.readUInt32(ref dwPid);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

    }

    /// <summary>
    /// Same wire layout and checks as IsAppAliveReq: one terminated string in a 128-byte array,
    /// preceded by its UInt32 length.
    /// </summary>
    class IsAppInstalledReq : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public byte[] szPkg;

        public IsAppInstalledReq()
        {
            // Capacity must stay in step with the literal 128 tested in pack, or pack could emit
            // strings that unpack rejects.
            szPkg = new byte[128];
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Reserve-then-backfill: the prefix slot is taken now and written once the string
            // length is measured from pos2.
            int pos1 = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(UInt32));
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            int pos2 = destBuf.getUsedSize();
            int iActualLen = TdrTypeUtil.cstrlen(szPkg);

            // Refuses 128 or more so that body plus terminator fits in the 128 bytes unpack will
            // accept.
            if (iActualLen >= 128)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(szPkg, iActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0);   // write cstring terminal
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Measured length includes the terminator; an empty szPkg gives 1.
            int siActualLen = (int)(destBuf.getUsedSize() - pos2);

            iRet = destBuf.writeUInt32((UInt32)siActualLen, pos1);

            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            UInt32 siActualLen = 0;
            iRet=srcBuf.readUInt32(ref siActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Guards against a prefix larger than the unread part of the buffer.
            if (siActualLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if (siActualLen > szPkg.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            // Rejects 0, since every encoded string has at least its terminator.
            if (1 > siActualLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref szPkg, (int)siActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The byte at position length minus one must be the terminator.
            if (szPkg[siActualLen-1] != 0 )
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // cstrlen plus one must equal the prefix. A prefix of 5 with cstrlen 2 fails with
            // TDR_ERR_STR_LEN_CONFLICT.
            int unActualLen = (int)(TdrTypeUtil.cstrlen(szPkg) + sizeof(byte));
            if ((UInt32)(siActualLen) != unActualLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            return iRet;
        }

    }

    /// <summary>
    /// A one-byte result message: pack writes bResult with writeUInt8 and unpack reads it back, so
    /// the encoding is that single byte.
    /// </summary>
    class IsEnableRes : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public byte bResult;

        public IsEnableRes()
        {
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt8(bResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // On failure bResult is left to whatever readUInt8 did with it, and the error code is
            // returned.
            iRet = srcBuf.readUInt8(ref bResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

    }

    /// <summary>
    /// Same single-UInt32 layout as IsAppCrashReq and KillProcessReq. Nothing in the bytes tells
    /// these three apart, so the receiver has to know which one to unpack.
    /// </summary>
    class IsProcessAliveReq : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public UInt32 dwPid;

        public IsProcessAliveReq()
        {
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Writes dwPid as the only content; unpack expects exactly these four bytes.
            iRet = destBuf.writeUInt32(dwPid);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt32(ref dwPid);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

    }

    /// <summary>
    /// One-byte result message with the same layout as IsEnableRes, IsVisibleRes and
    /// KillProcessRes.
    /// </summary>
    class IsProcessAliveRes : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public byte bResult;

        public IsProcessAliveRes()
        {
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The entire encoding is bResult.
            iRet = destBuf.writeUInt8(bResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref bResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

    }

    /// <summary>
    /// One byte on the wire, bResult, encoded the same way as the other result messages here.
    /// </summary>
    class IsVisibleRes : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public byte bResult;

        public IsVisibleRes()
        {
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt8(bResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Reads the one byte pack wrote; there is no length or version data in the stream.
            iRet = srcBuf.readUInt8(ref bResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

    }

    /// <summary>
    /// Carries one UInt32, dwPid, encoded exactly like IsProcessAliveReq.
    /// </summary>
    class KillProcessReq : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public UInt32 dwPid;

        public KillProcessReq()
        {
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt32(dwPid);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Reads the single field in the position pack wrote it.
            iRet = srcBuf.readUInt32(ref dwPid);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

    }

    /// <summary>
    /// One-byte result message; bResult is written and read with the UInt8 calls.
    /// </summary>
    class KillProcessRes : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public byte bResult;

        public KillProcessRes()
        {
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt8(bResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref bResult);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

    }

    /// <summary>
    /// Encodes four fields in order: szPkg as a length-prefixed string, bLoginType as one byte,
    /// then szUserName and szPassword as length-prefixed strings. For package "ab", login type 1,
    /// user "u" and an empty password, that is 4+3, 1, 4+2 and 4+1 bytes, 19 in total.
    /// </summary>
    class LaunchAppReq : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public byte[] szPkg;
        /// <summary>
        /// A plain byte written between the package string and the user name; unpack reads it in
        /// the same slot.
        /// </summary>
        public byte bLoginType;
        public byte[] szUserName;
        public byte[] szPassword;

        public LaunchAppReq()
        {
            szPkg = new byte[128];
            // The two 64-byte arrays cap the later strings at 63 bytes plus terminator each. The
            // literal 64 in pack must match these sizes.
            szUserName = new byte[64];
            szPassword = new byte[64];
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // First of three reserve-then-backfill blocks; each string gets its own pair of
            // positions so no backfill writes over another field.
            int pos1 = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(UInt32));
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            int pos2 = destBuf.getUsedSize();
            int iActualLen = TdrTypeUtil.cstrlen(szPkg);

            // The limit 128 matches szPkg's allocation in the constructor.
            if (iActualLen >= 128)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(szPkg, iActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0);   // write cstring terminal
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            int siActualLen = (int)(destBuf.getUsedSize() - pos2);

            iRet = destBuf.writeUInt32((UInt32)siActualLen, pos1);

            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // bLoginType goes out only after the szPkg prefix has been backfilled, so the byte
            // follows the string body directly.
            iRet = destBuf.writeUInt8(bLoginType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // pos3 holds the user name prefix slot and pos4 the start of its body.
            int pos3 = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(UInt32));
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            int pos4 = destBuf.getUsedSize();
            int iActualLen1 = TdrTypeUtil.cstrlen(szUserName);

            // 64 matches szUserName's array size; a cstrlen of 64 would leave no room for the
            // terminator.
            if (iActualLen1 >= 64)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(szUserName, iActualLen1);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0);   // write cstring terminal
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Example: user name "u" gives 1 body byte plus terminator, so 2 is written at pos3.
            int siActualLen1 = (int)(destBuf.getUsedSize() - pos4);

            iRet = destBuf.writeUInt32((UInt32)siActualLen1, pos3);

            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // pos5 and pos6 repeat the same pattern for szPassword.
            int pos5 = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(UInt32));
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            int pos6 = destBuf.getUsedSize();
            int iActualLen2 = TdrTypeUtil.cstrlen(szPassword);

            // Same 63-byte content cap as the user name, set by the 64-byte array.
            if (iActualLen2 >= 64)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(szPassword, iActualLen2);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt8(0);   // write cstring terminal
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            int siActualLen2 = (int)(destBuf.getUsedSize() - pos6);

            // Last backfill; after it the buffer holds the full four-field message.
            iRet = destBuf.writeUInt32((UInt32)siActualLen2, pos5);

            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Each string is read with the same checks in the same order: prefix fits in the
            // buffer, fits in the array, is at least 1, ends in zero, and matches cstrlen plus
            // one.
            UInt32 siActualLen = 0;
            iRet=srcBuf.readUInt32(ref siActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (siActualLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            if (siActualLen > szPkg.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (1 > siActualLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref szPkg, (int)siActualLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (szPkg[siActualLen-1] != 0 )
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            int unActualLen = (int)(TdrTypeUtil.cstrlen(szPkg) + sizeof(byte));
            if ((UInt32)(siActualLen) != unActualLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // Read only after szPkg has passed every check, mirroring the write order in pack.
            iRet = srcBuf.readUInt8(ref bLoginType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Any failure from here on returns with szPkg and bLoginType possibly already holding
            // values from this message.
            UInt32 siActualLen1 = 0;
            iRet=srcBuf.readUInt32(ref siActualLen1);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (siActualLen1 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // Bounded by szUserName's 64-byte array rather than by a literal.
            if (siActualLen1 > szUserName.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (1 > siActualLen1)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref szUserName, (int)siActualLen1);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (szUserName[siActualLen1-1] != 0 )
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // A prefix of 2 passes only if cstrlen reports 1 on the received user name bytes.
            int unActualLen1 = (int)(TdrTypeUtil.cstrlen(szUserName) + sizeof(byte));
            if ((UInt32)(siActualLen1) != unActualLen1)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            UInt32 siActualLen2 = 0;
            iRet=srcBuf.readUInt32(ref siActualLen2);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (siActualLen2 > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // Bounded by szPassword's 64-byte array.
            if (siActualLen2 > szPassword.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (1 > siActualLen2)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString(ref szPassword, (int)siActualLen2);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (szPassword[siActualLen2-1] != 0 )
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // Final consistency check; success here means all four fields were decoded.
            int unActualLen2 = (int)(TdrTypeUtil.cstrlen(szPassword) + sizeof(byte));
            if ((UInt32)(siActualLen2) != unActualLen2)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            return iRet;
        }

    }

    /// <summary>
    /// Two UInt32 fields back to back, dwPid then dwLaunchTime, with no prefix. Swapping their
    /// order in only one of pack or unpack would swap the values on decode.
    /// </summary>
    class LaunchAppRes : tsf4g_csharp_interface
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public UInt32 dwPid;
        public UInt32 dwLaunchTime;

        public LaunchAppRes()
        {
        }

        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // dwPid is written first and read first in unpack.
            iRet = destBuf.writeUInt32(dwPid);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // dwLaunchTime follows immediately; the message has no padding or separators.
            iRet = destBuf.writeUInt32(dwLaunchTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt32(ref dwPid);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Reached only if dwPid was read without error.
            iRet = srcBuf.readUInt32(ref dwLaunchTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

    }

}

#pragma warning restore 1591
