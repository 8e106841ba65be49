/*
 * Checks ATPkg's binary encoding. Every body selector must round trip through pack and unpack, and
 * the head's length field and byte order are pinned down. Malformed strings and counts must be
 * refused, and a too-small output buffer must yield an error code. Pack, Unpack and Slice wrap
 * TdrWriteBuf and TdrReadBuf, while Fill and Sample populate a body through reflection and
 * AssertSame compares it with the unpacked copy field by field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using DalvaNor;
using velmedor_tdr;
using Xunit;

namespace VelmeDor.Tests
{
    public class ProtocolTests
    {
        // ATBody's selectors and the member each one carries.
        static readonly string[] Selectors =
        {
            "100 stOpAppReq", "101 stOpAppRes", "102 stFindElementReq", "103 stFindElementRes",
            "104 stTouchReq", "107 stGetElementBoundRes", "109 stGetElementTextRes",
            "110 stSetElementTextReq", "112 stCheckElementReq", "118 stATLoginReq",
            "121 stGetTopActivityRes", "122 stGetResolutionReq", "123 stGetResolutionRes",
            "129 stATTouchNotify", "130 stATNodeTreeNotify", "131 stPrintNodeTreeReq",
            "134 stGetElementImageRes", "136 stGetParentRes", "138 stGetChildrenRes",
            "140 stGetElementTypeRes", "141 stCleanUserInfoReq", "143 stElementHighlightReq",
            "145 stDoCommandReq", "148 stIsVisibleRes", "150 stIsEnableRes", "153 stKillProcessReq",
            "154 stKillProcessRes", "155 stIsProcessAliveReq", "156 stIsProcessAliveRes",
            "157 stGetPidByProcessNameReq", "158 stGetPidByProcessNameRes",
            "161 stGetElementByTypeReq", "162 stGetElementByTypeRes", "163 stLogMonitorReq",
            "168 stGetExceptionsRes", "169 stRegAppAgentReq", "171 stAppActionReq",
            "172 stAppActionRes", "173 stAttachAppReq", "175 stReportFPSReq",
            "176 stReportExceptionReq", "179 stGetClickableObjsRes", "303 stGetMobileInfoRes",
            "304 stInitDeviceReq", "306 stTouchScreenNotify", "308 stPressButtonNotify",
            "310 stStartCaptureServiceReq", "314 stInstallApkReq", "316 stUninstallApkReq",
            "320 stIsAnrReq", "322 stStartReportReq", "328 stSwitchNetworkNotify",
            "330 stInputStringNotify", "336 stIsAppAliveReq", "338 stIsAppInstalledReq",
            "340 stLaunchAppReq", "341 stLaunchAppRes", "353 stGetAppListRes",
            "356 stRemoteTouchScreenNotify", "359 stRemotePressButtonNotify", "360 stStatReportReq",
            "362 stIsAppCrashReq", "366 stRandomPlayReq", "370 stATLoginInGameReq", "372 stLSReq",
            "373 stLSRes", "374 stReadFileReq", "375 stReadFileRes", "376 stGetApkInfoReq",
            "377 stGetApkInfoRes", "378 stQueryWifiReq", "380 stQueryMemInfoReq",
            "381 stQueryMemInfoRes", "382 stQueryCPUReq", "383 stQueryCPURes",
            "386 stStartAppCrashCheckReq", "800 stElementPropertyReq", "801 stElementPropertyRes",
            "802 stAutoTravelPreDealReq", "805 stAutoTravelLayerStatusRes",
            "806 stAutoTravelActionReq", "901 stGetFreePosRes", "902 stMoveScreenReq",
            "904 stGetTilePosReq", "905 stGetTilePosRes",
        };

        /// <summary>
        /// Each selector entry becomes one theory case: the number before the space is parsed as
        /// the ushort wCmd, and the rest names the ATBody field for that command.
        /// </summary>
        public static IEnumerable<object[]> Bodies()
        {
            foreach (string entry in Selectors)
            {
                string[] parts = entry.Split(' ');
                yield return new object[] { ushort.Parse(parts[0]), parts[1] };
            }
        }

        [Theory]
        [MemberData(nameof(Bodies))]
        public void EveryBodyPacksIntoAnATPkgAndUnpacksEqual(ushort wCmd, string member)
        {
            FieldInfo field = typeof(ATBody).GetField(member);
            ATPkg sent = new ATPkg();
            sent.stHead.wCmd = wCmd;
            sent.stHead.dwID = 7;
            sent.stHead.iResult = -3;
            // The body starts from its type's constructor, so the arrays Sample changes in place
            // already exist at their fixed lengths.
            object body = Activator.CreateInstance(field.FieldType);
            Fill(body);
            field.SetValue(sent.stBody, body);

            byte[] wire = Pack(sent);
            ATPkg received = new ATPkg();
            TdrReadBuf rbuf = new TdrReadBuf(ref wire, wire.Length);
            Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, received.unpack(ref rbuf, 0));

            // Unpack must consume exactly the bytes pack wrote. dwLen, which the test never set,
            // must come back as that same length, so pack fills it in.
            Assert.Equal(wire.Length, rbuf.getUsedSize());
            Assert.Equal((uint)wire.Length, received.stHead.dwLen);
            Assert.Equal(wCmd, received.stHead.wCmd);
            Assert.Equal(7u, received.stHead.dwID);
            Assert.Equal(-3, received.stHead.iResult);
            AssertSame(body, field.GetValue(received.stBody), member);
        }

        [Fact]
        public void HeadLengthIsBigEndianAndCountsHeadAndBody()
        {
            ATPkg pkg = new ATPkg();
            pkg.stHead.wCmd = (ushort)ATCmd.AT_CMD_FIND_ELEMENT_REQ;
            pkg.stBody.stFindElementReq = new FindElementReq();
            pkg.stBody.stFindElementReq.szData = Encoding.UTF8.GetBytes("ab");
            byte[] wire = Pack(pkg);

            // 15-byte head, then bType, a 4-byte length and "ab\0".
            Assert.Equal(23, wire.Length);
            // Bytes 0 to 3 are dwLen 23 with the most significant byte first, and bytes 4 and 5
            // are wCmd 102 in the same order.
            Assert.Equal(new byte[] { 0, 0, 0, 23, 0, 102 }, Slice(wire, 0, 6));
            // Offset 16 skips the 15-byte head and bType. The prefix 3 counts the trailing 0 that
            // pack writes after "ab", though the two-byte array held no terminator.
            Assert.Equal(new byte[] { 0, 0, 0, 3, (byte)'a', (byte)'b', 0 }, Slice(wire, 16, 7));

            // A command whose body is missing is refused instead of sent empty.
            pkg.stBody.stFindElementReq = null;
            byte[] buf = new byte[100];
            TdrWriteBuf wbuf = new TdrWriteBuf(ref buf, buf.Length);
            Assert.Equal(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL, pkg.pack(ref wbuf, 0));
        }

        [Fact]
        public void MalformedStringsAndCountsAreRefused()
        {
            TlvItem item = new TlvItem();
            // With every byte of szValue set to 'x', no 0 lies inside the array, and pack reports
            // the string as too big for it.
            for (int i = 0; i < item.szValue.Length; i++)
            {
                item.szValue[i] = (byte)'x';
            }
            byte[] buf = new byte[1000];
            TdrWriteBuf wbuf = new TdrWriteBuf(ref buf, buf.Length);
            Assert.Equal(TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG, item.pack(ref wbuf, 0));

            // bType, then a length prefix and the string bytes.
            Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ,
                UnpackFind(new byte[] { 1, 0, 0, 0, 9, (byte)'a', 0 }));
            // Prefix 2 covers 'a','b' with no 0 after them, and prefix 3 over 'a',0,0 runs past
            // the first 0; in both cases the prefix disagrees with where the string ends.
            Assert.Equal(TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT,
                UnpackFind(new byte[] { 1, 0, 0, 0, 2, (byte)'a', (byte)'b' }));
            Assert.Equal(TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT,
                UnpackFind(new byte[] { 1, 0, 0, 0, 3, (byte)'a', 0, 0 }));
            // A prefix of 0 leaves no room even for the terminating 0.
            Assert.Equal(TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL,
                UnpackFind(new byte[] { 1, 0, 0, 0, 0 }));

            // A prefix of 2^31 or more is past what is left, not a negative count to copy.
            Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ,
                UnpackFind(new byte[] { 1, 0x80, 0, 0, 0, (byte)'a', 0 }));
            // These three bodies open directly with a string's length prefix and no bType, so the
            // same six bytes give each of them a prefix of 0x80000000.
            byte[] huge = { 0x80, 0, 0, 0, (byte)'a', 0 };
            Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ, Unpack(new LSReq(), huge));
            Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ, Unpack(new UninstallApkReq(), huge));
            Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ, Unpack(new GetApkInfoRes(), huge));
            // The first string, prefix 2 and 'a' with its 0, reads normally; the second prefix,
            // 0xffffffff, must be refused the same way.
            Assert.Equal(TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ, Unpack(new GetApkInfoRes(),
                new byte[] { 0, 0, 0, 2, (byte)'a', 0, 0xff, 0xff, 0xff, 0xff, (byte)'b', 0 }));

            // 129 is more than the array holds, so pack refuses it. Unpack refuses the one-byte
            // count before reading entries, since the buffer has nothing after it.
            AppList list = new AppList();
            list.bNum = 129;
            wbuf = new TdrWriteBuf(ref buf, buf.Length);
            Assert.Equal(TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT, list.pack(ref wbuf, 0));
            byte[] count = { 129 };
            TdrReadBuf rbuf = new TdrReadBuf(ref count, count.Length);
            Assert.Equal(TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT, new AppList().unpack(ref rbuf, 0));
        }

        [Fact]
        public void PackingIntoABufferTooSmallFailsWithoutThrowing()
        {
            ATPkg pkg = new ATPkg();
            pkg.stHead.wCmd = (ushort)ATCmd.AT_CMD_FIND_ELEMENT_REQ;
            pkg.stBody.stFindElementReq = new FindElementReq();
            pkg.stBody.stFindElementReq.szData = Encoding.UTF8.GetBytes("/Root/Panel/Button");
            // The encoded size is 39: a 15-byte head, bType, a 4-byte prefix, the 18 path bytes
            // and a 0. Every smaller buffer, down to zero bytes, must give an error code, and a
            // thrown exception would fail the test.
            for (int size = 0; size < 39; size++)
            {
                byte[] buf = new byte[size];
                TdrWriteBuf wbuf = new TdrWriteBuf(ref buf, size);
                Assert.NotEqual(TdrError.ErrorType.TDR_NO_ERROR, pkg.pack(ref wbuf, 0));
            }
            Assert.Equal(39, Pack(pkg).Length);
        }

        static TdrError.ErrorType UnpackFind(byte[] data)
        {
            return Unpack(new FindElementReq(), data);
        }

        /// <summary>
        /// Unpacks any body from the start of data and returns only the error code, without
        /// checking how many bytes were used.
        /// </summary>
        static TdrError.ErrorType Unpack(tsf4g_csharp_interface body, byte[] data)
        {
            TdrReadBuf rbuf = new TdrReadBuf(ref data, data.Length);
            return body.unpack(ref rbuf, 0);
        }

        internal static byte[] Pack(ATPkg pkg)
        {
            // The 300000-byte buffer is expected to fit every filled body. Pack must succeed, and
            // only the getUsedSize bytes it wrote are returned.
            byte[] buf = new byte[300000];
            TdrWriteBuf wbuf = new TdrWriteBuf(ref buf, buf.Length);
            Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.pack(ref wbuf, 0));
            return Slice(buf, 0, wbuf.getUsedSize());
        }

        static byte[] Slice(byte[] data, int offset, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(data, offset, part, 0, count);
            return part;
        }

        // Sets every field: numbers to 2 (so counts select two entries), strings to "ab", and the
        // first two entries of each array.
        static void Fill(object obj)
        {
            // Only public instance fields are visited. For a struct field GetValue yields a boxed
            // copy, which Sample changes and SetValue writes back.
            foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = f.GetValue(obj);
                f.SetValue(obj, Sample(f.FieldType, value));
            }
        }

        static object Sample(Type type, object current)
        {
            // A byte array is treated as a fixed-size string: a new array of the same length gets
            // 'a' and 'b' and stays zero after them, so it ends in 0 whenever its length is 3 or
            // more.
            if (type == typeof(byte[]))
            {
                byte[] text = new byte[((byte[])current).Length];
                text[0] = (byte)'a';
                text[1] = (byte)'b';
                return text;
            }
            if (type.IsArray)
            {
                // Other arrays are changed in place and only indices 0 and 1 are set, so every
                // array needs at least two entries; the rest keep their defaults.
                Array array = (Array)current;
                for (int i = 0; i < 2; i++)
                {
                    array.SetValue(Sample(type.GetElementType(), array.GetValue(i)), i);
                }
                return array;
            }
            if (type == typeof(float))
            {
                return 2.5f;
            }
            if (type.IsPrimitive)
            {
                // Every other primitive gets 2 converted to its own type, so a ushort count
                // becomes (ushort)2.
                return Convert.ChangeType(2, type);
            }
            // Anything else is filled field by field in place and then returned, so a value type's
            // changed box reaches the caller's SetValue.
            Fill(current);
            return current;
        }

        static void AssertSame(object expected, object actual, string path)
        {
            // The path grows as member.field[1] on each step down, so a failure names the exact
            // value.
            Assert.True(actual != null, path + " is null");
            Type type = expected.GetType();
            if (type.IsArray)
            {
                Array a = (Array)expected;
                Array b = (Array)actual;
                // All entries are compared, not only the two Sample set, so untouched entries must
                // come back as their defaults.
                Assert.Equal(a.Length, b.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    AssertSame(a.GetValue(i), b.GetValue(i), path + "[" + i + "]");
                }
            }
            else if (type.IsPrimitive)
            {
                Assert.True(expected.Equals(actual), path + ": " + expected + " != " + actual);
            }
            else
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    AssertSame(f.GetValue(expected), f.GetValue(actual), path + "." + f.Name);
                }
            }
        }
    }
}
