/*
 * Each test builds a RouterFile from key=value settings, drives DUTUtil against it, and checks
 * both the return code and the text or struct that comes back. The tests cover several rules.
 * Replies longer than a first buffer come back whole. Replies just over a buffer survive the
 * single 1.5x retry. Empty input is refused before anything is written. Non-ASCII text survives
 * the round trip. Refusals map to fixed negative codes. Array fields of records such as AP lists
 * and WEP keys land at their offsets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static SelnoNia.Tests.RouterFile;

namespace SelnoNia.Tests
{
    /// <summary>The rules and branches that reading, writing and marshalling rest on.</summary>
    public class DUTUtilRuleTests
    {
        /// <summary>A JSON text of about n characters.</summary>
        static string Json(int n) => "{\"list\":\"" + new string('x', n) + "\"}";

        /// <summary>
        /// Func&lt;&gt; cannot take a ref parameter, so the getter table needs its own delegate
        /// type.
        /// </summary>
        delegate int Getter(DUTUtil dut, ref string json);

        [Fact]
        public void GrowAndRetry_ReadsRepliesLongerThanTheFirstBuffer()
        {
            // Longer than every first buffer below (256 to 8192 bytes).
            string big = Json(12000);
            // Json(12000) is 12011 characters: a 9-character prefix, 12000 x's and a 2-character
            // end. That is longer than any first buffer. Each getter has its own key, so one
            // router serves all eight.
            using var router = new RouterFile("DUT_RT_ClientList=" + big, "DUT_RT_AllClientList=" + big, "DUT_RT_ClientListName=" + big,
                "DUT_RT_APList=" + big, "DUT_RT_RoamingAssist=" + big, "DUT_RT_RepeaterConfig=" + big, "DUT_RT_WirelessConfig=" + big,
                "DUTUtil_LoginRemainingLockTime=" + big, "ProductID=" + new string('R', 2000));
            var dut = Login();
            var getters = new Dictionary<string, Getter>
            {
                ["RT_ClientList"] = (DUTUtil d, ref string j) => d.RT_ClientList(ref j),
                ["RT_getAllClientList"] = (DUTUtil d, ref string j) => d.RT_getAllClientList(ref j),
                ["RT_getClientListName"] = (DUTUtil d, ref string j) => d.RT_getClientListName(ref j),
                ["RT_getAPList"] = (DUTUtil d, ref string j) => d.RT_getAPList(ref j),
                ["RT_getRoamingAssist"] = (DUTUtil d, ref string j) => d.RT_getRoamingAssist(ref j),
                ["RT_getRepeaterConfig"] = (DUTUtil d, ref string j) => d.RT_getRepeaterConfig(ref j),
                ["RT_getWirelessConfig"] = (DUTUtil d, ref string j) => d.RT_getWirelessConfig(ref j),
                ["loginRemainingLockTime"] = (DUTUtil d, ref string j) => d.loginRemainingLockTime(ref j),
            };
            // Assert.True with the name as message makes a failure say which getter broke, which
            // Assert.Equal inside a loop would not.
            foreach (var (name, get) in getters)
            {
                string json = null;
                Assert.True(0 == get(dut, ref json), name);
                Assert.True(big == json, name);
            }

            // RT_getConfigFileDecodeData reads a local file, not the router. The 5000-character
            // value checks that its output buffer also grows.
            string cfg = router.Local("Settings.CFG"), decoded = null, found = null;
            File.WriteAllText(cfg, "wl0_ssid=" + new string('s', 5000) + "\n");
            Assert.Equal(0, DUTUtil.RT_getConfigFileDecodeData(cfg, "wl0_ssid", ref decoded));
            Assert.Equal("{\"wl0_ssid\":\"" + new string('s', 5000) + "\"}", decoded);
            Assert.Equal(0, DUTUtil.infosvDiscover(100, ref found));
            // The 2000-character ProductID must appear whole in the discovery reply.
            Assert.Contains(new string('R', 2000), found);
        }

        [Fact]
        public void SizeQueryGetters_ReadTheWholeReply()
        {
            // A 20011-character reply and a two-character one go through the same getters. The
            // check is that neither is padded nor truncated.
            string big = Json(20000), small = "{}";
            using var router = new RouterFile("DUT_RT_USBInfo=" + big, "DUT_RT_WakeOnLanList=" + small,
                "DUT_Hive_NetworkTopology=" + big, "DUT_RT_PortForward=" + big, "DUT_RT_PortForward.enable=1", "DUT_RT_NVRAM=" + small);
            var dut = Login();
            string usb = null, wol = null, topology = null, rules = null, nvram = null;
            uint enable = 0;
            Assert.Equal(0, dut.RT_usbInfo(ref usb));
            Assert.Equal(0, dut.RT_getWakeOnLanList(ref wol));
            Assert.Equal(0, dut.Hive_getNetworkTopology(ref topology));
            // RT_getPortForward fills two outputs from two keys: the rule text from
            // DUT_RT_PortForward and the flag from its .enable key.
            Assert.Equal(0, dut.RT_getPortForward(ref enable, ref rules));
            Assert.Equal(0, dut.RT_getNVRAM("lan_ipaddr", ref nvram));
            // One tuple comparison shows all six outputs in a single failure message.
            Assert.Equal((big, small, big, big, 1u, small), (usb, wol, topology, rules, enable, nvram));
        }

        [Fact]
        public void BufferTooSmall_IsRetriedOnceWithOneAndAHalfTimesTheBuffer()
        {
            // 4096 and 8192 bytes are too small for these, 6144 and 12288 are not.
            string guest = Json(5000), parental = Json(10000);
            // Json(5000) is 5011 characters: more than 4096 but under 6144, which is 4096 x 1.5.
            // Json(10000) is 10011 characters: more than 8192 but under 12288. Each call therefore
            // succeeds only through the one retry.
            using var router = new RouterFile("DUT_RT_GuestWireless=" + guest, "DUT_RT_ParentalControl=" + parental);
            var dut = Login();
            string json = null;
            Assert.Equal(0, dut.RT_getGuestWireless(0, 1, ref json));
            Assert.Equal(guest, json);
            // json is reused. The getter overwrites it instead of appending.
            Assert.Equal(0, dut.RT_getParentalControl(ref json));
            Assert.Equal(parental, json);
        }

        [Fact]
        public void EmptyInput_IsRefusedWithoutReachingTheRouter()
        {
            using var router = new RouterFile("DUT_RT_WirelessConfig=old", "DUT_RT_GuestWireless=old", "DUT_RT_ClientListName=old",
                "DUT_RT_RepeaterConfig=old", "DUT_RT_OperationMode=old", "DUT_RT_ClientListFamilyGroup=old");
            var dut = Login();
            // A snapshot of the whole settings file. Comparing it after both rounds shows that no
            // refused setter wrote anything, not even the same value back.
            string before = File.ReadAllText(router.Path);
            // "" and null are both treated as empty, and each setter must return -3 for both.
            foreach (string empty in new[] { "", null })
            {
                Assert.Equal(-3, dut.RT_setWirelessConfig(empty));
                Assert.Equal(-3, dut.RT_setGuestWireless(0, 1, empty));
                Assert.Equal(-3, dut.RT_setClientListName(empty));
                Assert.Equal(-3, dut.RT_setRepeaterConfig(empty));
                Assert.Equal(-3, dut.RT_setOperationMode(1, empty));
                Assert.Equal(-3, dut.RT_setClientListFamilyGroup(1, empty));
            }
            Assert.Equal(before, File.ReadAllText(router.Path));
        }

        [Fact]
        public void Utf8Text_ReachesTheRouterAndComesBack()
        {
            // The value mixes accented Latin, CJK and a character outside the Basic Multilingual
            // Plane. That character is a surrogate pair in UTF-16 and four bytes in UTF-8, so
            // every conversion step on the way in and out is exercised.
            const string json = "{\"ssid\":\"Café Wi-Fi 網路 😀\"}";
            using var router = new RouterFile();
            var dut = Login();
            Assert.Equal(0, dut.RT_setWirelessConfig(json));
            Assert.Equal(0, dut.RT_setGuestWireless(0, 1, json));
            Assert.Equal(0, dut.RT_setClientListName(json));
            Assert.Equal(0, dut.RT_setRepeaterConfig(json));
            Assert.Equal(0, dut.RT_setOperationMode(1, json));
            Assert.Equal(0, dut.RT_setClientListFamilyGroup(1, json));
            foreach (string key in new[] { "DUT_RT_WirelessConfig", "DUT_RT_GuestWireless", "DUT_RT_ClientListName",
                                           "DUT_RT_RepeaterConfig", "DUT_RT_OperationMode", "DUT_RT_ClientListFamilyGroup" })
                Assert.True(json == router[key], key);
            string back = null;
            // Reading back through a getter checks the return path as well as the write.
            Assert.Equal(0, dut.RT_getClientListName(ref back));
            Assert.Equal(json, back);
        }

        [Fact]
        public void RouterRefusals_ComeBackAsTheLibraryCodes()
        {
            // A stored token lets the token login be refused for a wrong token rather than for a
            // missing one.
            using var router = new RouterFile("token=t0k3n", "ProductID=LV-AX58");
            var dut = new DUTUtil();
            int code = 0, curl = 0, status = 0;

            // Wrong account, by password and by token.
            Assert.Equal(0, dut.hostAddress(Ip, Port, Http));
            // A wrong password and a wrong token both give -42.
            Assert.Equal(-42, dut.authorization(User, "wrong"));
            Assert.Equal(-42, dut.authorizationWithToken("{\"username\":\"admin\",\"token\":\"wrong\"}"));

            // Wrong port: nothing answers there; RT_getInfo leaves the caller's record as it was.
            Assert.Equal(0, dut.hostAddress(Ip, 8443, Http));
            Assert.Equal(-9, dut.authorization(User, Password));
            // getLastError itself returns 0 and reports the failed call's code through code.
            Assert.Equal(0, dut.getLastError(ref code, ref curl, ref status));
            Assert.Equal(-9, code);
            // The record is filled in beforehand, so "kept" afterwards shows that a failed
            // RT_getInfo did not clear it.
            var info = new DUTUtil.APP_GET_INFO { ProductID = "kept" };
            Assert.Equal(-9, DUTUtil.RT_getInfo(Ip, 8443, Http, 3, ref info));
            Assert.Equal("kept", info.ProductID);

            // Missing setting: a size-query getter leaves the caller's text as it was.
            dut = Login();
            // Pre-filled, so the test can see that a failing getter does not touch its output.
            string json = "kept";
            Assert.Equal(-32, dut.RT_usbInfo(ref json));
            Assert.Equal("kept", json);
            // DUT_RT_LEDGScheme is not set either, so this getter also returns -32, and
            // getLastError then reports -32.
            Assert.Equal(-32, dut.RT_getLEDGScheme(ref json));
            Assert.Equal(0, dut.getLastError(ref code, ref curl, ref status));
            Assert.Equal(-32, code);
        }

        [Fact]
        public void GetAPList_ReadsEveryRecordAtItsOffset()
        {
            // Three records with some fields left out: wireless_mode is missing from the first two
            // and connect_status from the first and third. Both are expected to come back as 0.
            using var router = new RouterFile(
                "ap.0.ssid=First", "ap.0.channel=1", "ap.0.band=0", "ap.0.singal=-40", "ap.0.bssid=00:11:22:33:44:01",
                "ap.1.ssid=Second", "ap.1.channel=36", "ap.1.band=1", "ap.1.singal=-55", "ap.1.bssid=00:11:22:33:44:02", "ap.1.connect_status=1",
                "ap.2.ssid=Third", "ap.2.channel=149", "ap.2.band=2", "ap.2.singal=-80", "ap.2.bssid=00:11:22:33:44:03", "ap.2.wireless_mode=7");
            var dut = Login();
            var aps = new List<DUTUtil.SCANRESULT_INFO>();
            Assert.Equal(0, dut.getAPList(ref aps));
            // Tuples are in the order ssid, channel, band, singal, wireless_mode, connect_status,
            // one per record, in index order.
            Assert.Equal(new[] { ("First", 1u, 0, -40, 0, 0), ("Second", 36u, 1, -55, 0, 1), ("Third", 149u, 2, -80, 7, 0) },
                aps.Select(a => (a.ssid, a.channel, a.band, a.singal, a.wireless_mode, a.connect_status)));
            // bssid is 8 bytes: the six from the MAC text followed by two zero bytes.
            Assert.Equal(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x03, 0, 0 }, aps[2].bssid);
        }

        [Fact]
        public void WepKeys_AreMarshalledForPAPCheckAndRepeaterSetup()
        {
            const string wep = "0123456789ABC";
            using var router = new RouterFile("ap.0.ssid=Legacy", "ap.0.key=" + wep);
            var dut = Login();
            // The 13-character key goes in as ASCII at the start of a 128-byte array, with zeros
            // after it.
            var key = new byte[128];
            Encoding.ASCII.GetBytes(wep).CopyTo(key, 0);
            var pap = new DUTUtil.PAP_INFO { auth = 2, encrypt = 0, use_wepkey_index = 1, ssid = "Legacy", bssid = new byte[8], wepkey = key };
            var ap = new DUTUtil.AP_INFO { auth = 2, use_wepkey_index = 1, ssid = "Extender", wepkey = key };
            int result = 0;
            // result is 1 because the key in wepkey matches the stored ap.0.key.
            Assert.Equal(0, dut.checkPAPAuth(0, 6, pap));
            Assert.Equal(0, dut.checkPAPAuthResult(ref result));
            Assert.Equal(1, result);
            // setupRepeater takes null for the account strings and still returns 0.
            Assert.Equal(0, dut.setupRepeater(pap, pap, ap, ap, null, null));
            Assert.Equal("1", router["DUT_DetectPAPConnected.pap0"]);
        }
    }
}
