/*
 * Drives DUTUtil through the calls a caller makes, one area per test, each against its own
 * RouterFile of key=value settings. Every call is expected to return 0. The value it hands back,
 * or the setting it leaves readable as router[key], is then compared with what the test put in.
 * Static calls such as RT_getInfo, discovery and the utilities take address, port and protocol on
 * each call and need no session. Most instance calls start from Login().
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Xunit;
using static SelnoNia.Tests.RouterFile;

namespace SelnoNia.Tests
{
    /// <summary>SelnoNia.DUTUtil used as a caller uses it: sessions, discovery, settings, actions, transfers, clients, site survey and utilities.</summary>
    public class DUTUtilUsageTests
    {
        [Fact]
        public void Session_LogsIn_ReportsLastError_ChangesAccount()
        {
            // token serves the token login, auth_base the overload with a ref byte, and the
            // lock-time JSON loginRemainingLockTime.
            using var router = new RouterFile("token=t0k3n", "auth_base=1", "DUTUtil_LoginRemainingLockTime={\"lock_time\":0}");
            var dut = new DUTUtil();
            Assert.Equal(0, dut.hostAddress(Ip, Port, Http));
            Assert.Equal(0, dut.connectTimeout(3));
            Assert.Equal(0, dut.authorization(User, Password));
            byte authBase = 0;
            // This overload also reports the stored auth_base, here 1.
            Assert.Equal(0, dut.authorization(User, Password, ref authBase));
            Assert.Equal(1, authBase);
            Assert.Equal(0, dut.authorizationWithToken("{\"username\":\"admin\",\"token\":\"t0k3n\"}"));
            // auth_base64 is the Base64 of "user:password" in UTF-8, sent in place of a token.
            string auth64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(User + ":" + Password));
            Assert.Equal(0, dut.authorizationWithToken("{\"username\":\"admin\",\"auth_base64\":\"" + auth64 + "\"}"));

            string lockTime = null;
            Assert.Equal(0, dut.loginRemainingLockTime(ref lockTime));
            Assert.Equal("{\"lock_time\":0}", lockTime);

            // Three ways of changing the account are chained. RT_setAuthChangeLoginAccount takes
            // the current pair and the new one, and only the last pair, root3/pass3, stays stored.
            Assert.Equal(0, dut.changeLoginAccount("root", "pass1"));
            Assert.Equal(0, dut.RT_changeLoginAccount("root2", "pass2"));
            Assert.Equal(0, dut.RT_setAuthChangeLoginAccount("root2", "pass2", "root3", "pass3"));
            Assert.Equal(("root3", "pass3"), (router["user"], router["password"]));

            // The old account is refused now, and the session says why.
            Assert.Equal(-42, dut.authorization(User, Password));
            // curl starts at -1, so reading 0 afterwards proves getLastError wrote it. The
            // expected status is 401.
            int code = 0, curl = -1, status = 0;
            Assert.Equal(0, dut.getLastError(ref code, ref curl, ref status));
            Assert.Equal((-42, 0, 401), (code, curl, status));
            // The text for the failure code must be non-empty and differ from the text for 0.
            Assert.False(string.IsNullOrEmpty(DUTUtil.strError(code)));
            Assert.NotEqual(DUTUtil.strError(0), DUTUtil.strError(code));
            Assert.Equal(0, dut.authorization("root3", "pass3"));
        }

        [Fact]
        public void FindRouter_ByAddressAndByDiscovery()
        {
            using var router = new RouterFile("ProductID=LV-AX58", "LabelMac=04:D4:C4:12:34:56", "ExtendNo=50510-g6a4e3b6",
                "RtInfo=0x486030B0", "FirmwareVersion=3.0.0.4", "SSID=Home", "NetMask=255.255.255.0",
                "MacAddress=04:D4:C4:12:34:57", "AppHttpPort=9999", "AiHOMEAPILevel=5",
                "DUTUtil_RT_ImagePath={\"image\":\"/images/LV-AX58.png\"}",
                "DUTUtil_RT_AiHomeAPILevel.retLevel=7", "DUTUtil_RT_HttpdAiHomeVer.retVer=2");

            var info = new DUTUtil.APP_GET_INFO();
            // The timeout argument is 3, as RouterClient passes. The record is filled with no
            // session.
            Assert.Equal(0, DUTUtil.RT_getInfo(Ip, Port, Http, 3, ref info));
            Assert.Equal(("LV-AX58", "04:D4:C4:12:34:56", "50510-g6a4e3b6", 0x486030B0u),
                (info.ProductID, info.LabelMac, info.ExtendNo, info.RtInfo));
            var pkt = info.DutPktGetInfo.pkt_get_info;
            Assert.Equal(("3.0.0.4", "Home", "LV-AX58"), (pkt.FirmwareVersion, pkt.SSID, pkt.ProductID));
            // pkt.MacAddress comes from MacAddress (ending 57), not LabelMac (ending 56), and is
            // parsed into six bytes.
            Assert.Equal(new byte[] { 0x04, 0xD4, 0xC4, 0x12, 0x34, 0x57 }, pkt.MacAddress);
            // The IP is stored as the number inetAtoN gives for the same text.
            Assert.Equal(DUTUtil.inetAtoN(Ip), info.DutPktGetInfo.ip);
            var storage = info.DutPktGetInfo.storage_info;
            Assert.Equal((9999, 5), (storage.AppHttpPort, storage.dev.sw.AiHOMEAPILevel));

            string image = null;
            Assert.Equal(0, DUTUtil.RT_getImagePath(Ip, Port, Http, 3, ref image));
            Assert.Equal("{\"image\":\"/images/LV-AX58.png\"}", image);
            byte level = 0, version = 0;
            // Level and version come from the .retLevel and .retVer settings, 7 and 2, not from
            // AiHOMEAPILevel, which is 5.
            Assert.Equal(0, DUTUtil.RT_getAiHomeAPILevel(Ip, Port, Http, 3, ref level));
            Assert.Equal(0, DUTUtil.RT_getHttpdAiHomeVer(Ip, Port, Http, 3, ref version));
            Assert.Equal((7, 2), (level, version));

            string found = null;
            Assert.Equal(0, DUTUtil.infosvDiscover(100, ref found));
            Assert.Contains("\"ProductID\":\"LV-AX58\"", found);
            // found is reset between calls, so each Contains shows that this call wrote the reply.
            found = null;
            Assert.Equal(0, DUTUtil.infosvDiscovers(100, 3, ref found));
            Assert.Contains("\"LabelMac\":\"04:D4:C4:12:34:56\"", found);
            found = null;
            Assert.Equal(0, DUTUtil.infosvDiscoverBySubnet(100, 2, "192.168.50.255", ref found));
            Assert.Contains("\"ProductID\":\"LV-AX58\"", found);
            // found is not reset here. "[]" shows that a subnet with no router replaces the
            // earlier reply rather than adding to it.
            Assert.Equal(0, DUTUtil.infosvDiscoverBySubnet(100, 2, "10.0.0.255", ref found));
            Assert.Equal("[]", found);
        }

        [Fact]
        public void ReadsSettingsAndStatus()
        {
            using var router = new RouterFile("DUT_RT_LEDGScheme={\"scheme\":2}", "DUT_RT_SystemStatus={\"cpu_usage\":12}",
                "DUT_RT_QoS.enable=1", "DUT_RT_QoS.qos_type=2", "DUT_RT_OperationMode.mode=3", "DUT_RT_OperationMode={\"sw_mode\":1}");
            var dut = Login();
            string json = null;
            Assert.Equal(0, dut.RT_getLEDGScheme(ref json));
            Assert.Equal("{\"scheme\":2}", json);
            Assert.Equal(0, dut.RT_getSystemStatus(ref json));
            Assert.Equal("{\"cpu_usage\":12}", json);
            uint enable = 0, type = 0, mode = 0;
            Assert.Equal(0, dut.RT_getQoS(ref enable, ref type));
            Assert.Equal((1u, 2u), (enable, type));
            Assert.Equal(0, dut.RT_getOperationMode(ref mode, ref json));
            Assert.Equal((3u, "{\"sw_mode\":1}"), (mode, json));
        }

        [Fact]
        public void WritesSettings()
        {
            using var router = new RouterFile();
            var dut = Login();
            Assert.Equal(0, dut.RT_setWirelessConfig("{\"wl0_ssid\":\"Home\"}"));
            Assert.Equal(0, dut.RT_setGuestWireless(1, 0, "{\"wl1.1_ssid\":\"Guest\"}"));
            // The mode argument 1 is stored in the .mode key, apart from the JSON.
            Assert.Equal(0, dut.RT_setOperationMode(1, "{\"sw_mode\":3}"));
            // RT_setQoS writes two keys, .enable and .qos_type.
            Assert.Equal(0, dut.RT_setQoS(1, 2));
            Assert.Equal("{\"wl1.1_ssid\":\"Guest\"}", router["DUT_RT_GuestWireless"]);
            Assert.Equal(("{\"sw_mode\":3}", "1"), (router["DUT_RT_OperationMode"], router["DUT_RT_OperationMode.mode"]));
            Assert.Equal(("1", "2"), (router["DUT_RT_QoS.enable"], router["DUT_RT_QoS.qos_type"]));
            string json = null;
            // The read uses the getter rather than router[], which shows that setter and getter
            // use the same key.
            Assert.Equal(0, dut.RT_getWirelessConfig(ref json));
            Assert.Equal("{\"wl0_ssid\":\"Home\"}", json);
        }

        [Fact]
        public void RouterActions()
        {
            // Two service flags are ORed together. The pending set is a bit mask.
            const ulong both = DUTUtil.START_SERVICE_WIRELESS | DUTUtil.START_SERVICE_QOS;
            using var router = new RouterFile("DUT_RT_QueryRestartServices.services=" + both, "DUT_RT_WirelessWPSStatus.status=1");
            var dut = Login();
            ulong pending = 0;
            Assert.Equal(0, dut.RT_queryRestartServices(ref pending));
            Assert.Equal(both, pending);
            // Starting one service clears only its own bit, leaving START_SERVICE_WIRELESS
            // pending.
            Assert.Equal(0, dut.RT_startSingleService(DUTUtil.START_SERVICE_QOS));
            Assert.Equal(0, dut.RT_queryRestartServices(ref pending));
            Assert.Equal(DUTUtil.START_SERVICE_WIRELESS, pending);
            // RT_restartService clears every pending bit, so the mask drops to 0.
            Assert.Equal(0, dut.RT_restartService());
            Assert.Equal(0, dut.RT_queryRestartServices(ref pending));
            Assert.Equal(0ul, pending);

            // An empty argument is accepted here, unlike the JSON setters that return -3 for empty
            // input.
            Assert.Equal(0, dut.RT_startWirelessWPS(""));
            // last_action holds the most recent action's key. Each following check reads it right
            // after its call.
            Assert.Equal("DUT_RT_StartWirelessWPS", router["last_action"]);
            uint wps = 0;
            Assert.Equal(0, dut.RT_getWirelessWPSStatus(ref wps));
            Assert.Equal(1u, wps);
            Assert.Equal(0, dut.RT_wol("AA:BB:CC:DD:EE:FF"));
            Assert.Equal(("DUT_RT_WOL", "AA:BB:CC:DD:EE:FF"), (router["last_action"], router["DUT_RT_WOL"]));
            Assert.Equal(0, dut.RT_usbEject("sda1"));
            Assert.Equal(("DUT_RT_USBEject", "sda1"), (router["last_action"], router["DUT_RT_USBEject"]));
            Assert.Equal(0, dut.RT_systemReboot());
            Assert.Equal("DUT_RT_SystemReboot", router["last_action"]);
            Assert.Equal(0, dut.RT_factoryDefault());
            Assert.Equal("DUT_RT_FactoryDefault", router["last_action"]);
        }

        [Fact]
        public void FileTransfers_ReportProgress_AndAbort()
        {
            using var router = new RouterFile(@"DUT_RT_Syslog_Download=boot\nwan up\n", @"DUT_RT_FeedbackLog_Download=feedback\tlog");
            var dut = Login();
            var progress = new List<double>();
            // Progress is recorded as the fraction now/total, for example 4096 of 10000 gives
            // 0.4096.
            dut.FileTransferProgressEvent += (total, now, user) => progress.Add(now / total);

            string config = router.Local("Settings.CFG"), syslog = router.Local("syslog.txt"), feedback = router.Local("feedback.txt");
            Assert.Equal(0, dut.RT_config_Download(config));
            // The downloaded config is a byte-for-byte copy of the router's settings file.
            Assert.Equal(File.ReadAllBytes(router.Path), File.ReadAllBytes(config));
            Assert.Equal((0.0, 1.0), (progress.First(), progress.Last()));

            // Lines in key=value form uploaded as config become router settings.
            File.WriteAllText(config, "DUT_RT_LEDGScheme={\"scheme\":1}\n");
            progress.Clear();
            Assert.Equal(0, dut.RT_config_Upload(config));
            Assert.Equal("{\"scheme\":1}", router["DUT_RT_LEDGScheme"]);
            Assert.Equal(1.0, progress.Last());

            string firmware = router.Local("LV-AX58_3.0.0.4.trx");
            File.WriteAllBytes(firmware, new byte[10000]);
            progress.Clear();
            Assert.Equal(0, dut.RT_firmwareUpgrade(firmware, 60));
            // The router keeps the firmware's file name without its folder, and its size as text.
            Assert.Equal(("LV-AX58_3.0.0.4.trx", "10000"), (router["DUT_RT_FirmwareUpgrade"], router["DUT_RT_FirmwareUpgrade.size"]));
            // 10000 bytes are sent in 4096-byte steps: 0, then 4096, then 8192, then the last 1808
            // bytes, reported as 1.
            Assert.Equal(new[] { 0, 4096 / 10000.0, 8192 / 10000.0, 1 }, progress);

            // The stored setting is verbatim text with a backslash and n. The downloaded file has
            // real newline and tab characters.
            Assert.Equal(0, dut.RT_syslog_Download(syslog));
            Assert.Equal("boot\nwan up\n", File.ReadAllText(syslog));
            Assert.Equal(0, dut.RT_getFeedbackLog_Download(feedback));
            Assert.Equal("feedback\tlog", File.ReadAllText(feedback));

            string profile = router.Local("client.ovpn");
            File.WriteAllText(profile, "client\nremote vpn.example.org 1194\n");
            // The upload goes the other way: real newlines in the profile are stored as
            // backslash-n text, and the index 2 is stored as "2".
            Assert.Equal(0, dut.RT_uploadOpenVPNProfile(2, profile));
            Assert.Equal((@"client\nremote vpn.example.org 1194\n", "2"),
                (router["DUT_RT_UploadOpenVPNProfile"], router["DUT_RT_UploadOpenVPNProfile.index"]));

            // A caller aborts from the progress callback; the transfer stops and leaves no file.
            dut.FileTransferProgressEvent += (total, now, user) => dut.RT_abortFileTransfer();
            // The earlier syslog.txt is deleted first, so the False check shows that the aborted
            // download left no file of its own.
            File.Delete(syslog);
            Assert.Equal((int)DUTUtil.DUT_RESULT.DUT_RESULT_FILE_TRANSFER_ABORTED, dut.RT_syslog_Download(syslog));
            Assert.False(File.Exists(syslog));
        }

        [Fact]
        public void ClientList_NamesIconsFamilyGroups()
        {
            using var router = new RouterFile();
            var dut = Login();
            const string names = "{\"AA:BB:CC:00:11:22\":{\"name\":\"Laptop\"}}";
            Assert.Equal(0, dut.RT_setClientListName(names));
            string json = null;
            Assert.Equal(0, dut.RT_getClientListName(ref json));
            Assert.Equal(names, json);

            // Binary data with zero bytes in it, as a PNG has.
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0xFF, 0x00, 0x7F };
            uint png_type = (uint)DUTUtil.IMAGE_TYPE.PNG, setCrc = 0, type = 0, size = 0, crc = 0;
            // The icon is set under a lower-case MAC and read under the upper-case one, so MAC
            // matching ignores case. setCrc, returned at set time, must equal the crc returned on
            // read.
            Assert.Equal(0, dut.RT_setClientListIcon("aa:bb:cc:00:11:22", 0, png_type, png, ref setCrc));
            // The buffer is larger than the 15-byte icon. size tells how much of it is valid, and
            // the zero bytes inside the icon must survive.
            var buffer = new byte[256];
            Assert.Equal(0, dut.RT_getClientListIcon("AA:BB:CC:00:11:22", ref type, buffer, ref size, ref crc));
            Assert.Equal((png_type, (uint)png.Length, setCrc), (type, size, crc));
            Assert.Equal(png, buffer.Take((int)size));
            // The query has a dot after the MAC, while the reply is keyed by the MAC alone. The
            // value is the lower-case hex MD5 of the icon bytes.
            Assert.Equal(0, dut.RT_getClientListIconMD5("AA:BB:CC:00:11:22.", ref json));
            Assert.Equal("{\"AA:BB:CC:00:11:22\":\"" + Convert.ToHexStringLower(MD5.HashData(png)) + "\"}", json);
            Assert.Equal(0, dut.RT_clearClientListIcon("AA:BB:CC:00:11:22"));
            // After clearing, reading the icon gives -32, the same code as a missing setting.
            Assert.Equal(-32, dut.RT_getClientListIcon("AA:BB:CC:00:11:22", ref type, buffer, ref size, ref crc));

            const string group = "{\"group_name\":\"Kids\",\"mac_list\":[\"AA:BB:CC:00:11:22\"]}";
            Assert.Equal(0, dut.RT_setClientListFamilyGroup(1, group));
            // The mode argument 1 is stored in the .action_mode key, and the group JSON is stored
            // verbatim.
            Assert.Equal((group, "1"), (router["DUT_RT_ClientListFamilyGroup"], router["DUT_RT_ClientListFamilyGroup.action_mode"]));
        }

        [Fact]
        public void SiteSurveyAndRepeater()
        {
            // ap.0.key is what checkPAPAuth compares against. DUT_RT_APList is the JSON list. The
            // .pap0, .pap1 and .flag keys feed linkQuality and getRadioOnOff.
            using var router = new RouterFile("ap.0.ssid=Upstairs", "ap.0.channel=6", "ap.0.key=wpa-secret",
                "DUT_RT_APList=[{\"ssid\":\"Upstairs\"}]", "DUT_LinkQuality.pap0=80", "DUT_LinkQuality.pap1=65", "DUT_RadioOnOff.flag=1");
            var dut = Login();
            var aps = new List<DUTUtil.SCANRESULT_INFO>();
            Assert.Equal(0, dut.getAPList(ref aps));
            // Assert.Single fails unless the scan holds exactly one record.
            Assert.Equal(("Upstairs", 6u), (Assert.Single(aps).ssid, aps[0].channel));
            string json = null;
            // After RT_startAPList, RT_getAPList returns the stored list text verbatim.
            Assert.Equal(0, dut.RT_startAPList());
            Assert.Equal(0, dut.RT_getAPList(ref json));
            Assert.Equal("[{\"ssid\":\"Upstairs\"}]", json);

            var pap = new DUTUtil.PAP_INFO { auth = 4, encrypt = 1, ssid = "Upstairs", wpakey = "wrong" };
            int result = 0;
            Assert.Equal(0, dut.checkPAPAuth(0, 6, pap));
            Assert.Equal(0, dut.checkPAPAuthResult(ref result));
            // checkPAPAuthResult returns 0 either way, and the outcome is in result: -1 for the
            // wrong WPA key, 1 once it matches.
            Assert.Equal(-1, result);
            pap.wpakey = "wpa-secret";
            Assert.Equal(0, dut.checkPAPAuth(0, 6, pap));
            Assert.Equal(0, dut.checkPAPAuthResult(ref result));
            Assert.Equal(1, result);

            var ap = new DUTUtil.AP_INFO { auth = 4, encrypt = 1, ssid = "Extender", wpakey = "ext-secret" };
            // setupRepeater records the four SSIDs in the order pap0, pap1, ap0, ap1. It changes
            // the account to admin2/pass2 and sets OperationMode to "1".
            Assert.Equal(0, dut.setupRepeater(pap, pap, ap, ap, "admin2", "pass2"));
            Assert.Equal("{\"pap0\":\"Upstairs\",\"pap1\":\"Upstairs\",\"ap0\":\"Extender\",\"ap1\":\"Extender\"}", router["DUT_SetupRepeater"]);
            Assert.Equal(("admin2", "pass2", "1"), (router["user"], router["password"], router["OperationMode"]));
            uint pap0 = 0, pap1 = 0;
            Assert.Equal(0, dut.detectPAPConnected(ref pap0, ref pap1));
            Assert.Equal((1u, 1u), (pap0, pap1));
            // Client mode records only the two pap SSIDs and sets OperationMode to "3".
            Assert.Equal(0, dut.setupClientMode(pap, pap, null, null));
            Assert.Equal(("{\"pap0\":\"Upstairs\",\"pap1\":\"Upstairs\"}", "3"), (router["DUT_SetupClientMode"], router["OperationMode"]));

            // pap0 and pap1 are reused as outputs and now carry link quality, 80 and 65.
            Assert.Equal(0, dut.linkQuality(ref pap0, ref pap1));
            Assert.Equal((80u, 65u), (pap0, pap1));
            uint radio = 0;
            Assert.Equal(0, dut.getRadioOnOff(1, ref radio));
            Assert.Equal(1u, radio);
            int rssi = 0;
            // The band-and-value pair and the JSON form are checked separately. The first reads
            // back -70 through getRoamingAssist, the second its JSON through RT_getRoamingAssist.
            Assert.Equal(0, dut.setRoamingAssist(0, -70));
            Assert.Equal(0, dut.getRoamingAssist(0, ref rssi));
            Assert.Equal(-70, rssi);
            Assert.Equal(0, dut.RT_setRoamingAssist("{\"wl0_user_rssi\":-70}"));
            Assert.Equal(0, dut.RT_getRoamingAssist(ref json));
            Assert.Equal("{\"wl0_user_rssi\":-70}", json);
        }

        [Fact]
        public void LibraryUtilities()
        {
            using var router = new RouterFile("DUTUtil_HeaderInfo={\"build_no\":\"43189\",\"extend_no\":\"4_g7af22a7\"}");
            // inetNtoA returns unmanaged ANSI text that the caller frees with FreeHGlobal. For
            // 0x2134c764 the lowest byte, 0x64 = 100, gives the first octet, then 0xc7 = 199, 0x34
            // = 52 and 0x21 = 33.
            IntPtr text = DUTUtil.inetNtoA(0x2134c764);
            try { Assert.Equal("100.199.52.33", Marshal.PtrToStringAnsi(text)); }
            finally { Marshal.FreeHGlobal(text); }
            Assert.Equal(0x2134c764u, DUTUtil.inetAtoN("100.199.52.33"));
            // 1 means valid, and JSON cut short must give any other value.
            Assert.Equal(1u, DUTUtil.isJsonValid("{\"a\":[1,2.5,null]}"));
            Assert.NotEqual(1u, DUTUtil.isJsonValid("{\"a\":"));
            Assert.False(string.IsNullOrEmpty(DUTUtil.libVersionText()));

            string log = router.Local("dututil.log");
            // The log path is set before the debug calls so their lines reach the file, and it is
            // reset to null before the file is read.
            Assert.Equal(0, DUTUtil.setMessageLogPath(log));
            var dut = Login();
            var lines = new List<string>();
            // Removing the same method group later matches this subscription, since delegates with
            // the same target and method compare equal.
            dut.DebugLogCallbackEvent += lines.Add;
            dut.setLogCallbackFunction();
            DUTUtil.debug(true);
            DUTUtil.debug(false);
            Assert.Equal(0, DUTUtil.setMessageLogPath(null));
            dut.DebugLogCallbackEvent -= lines.Add;
            Assert.Contains(lines, l => l.Contains("DUTUtil_Debug"));
            Assert.Contains("DUTUtil_Debug", File.ReadAllText(log));

            var tracked = new List<string>();
            dut.HTTPTrackEvent += (info, infotext, data, user) => tracked.Add(infotext + " " + data);
            string header = null;
            Assert.Equal(0, dut.httpTrack(true));
            Assert.Equal(0, dut.getHeaderInfo(ref header));
            Assert.Equal(0, dut.httpTrack(false));
            Assert.Equal(0, dut.getHeaderInfo(ref header));
            Assert.Equal("{\"build_no\":\"43189\",\"extend_no\":\"4_g7af22a7\"}", header);
            // Only the call made while tracking was on is recorded. The second getHeaderInfo,
            // after httpTrack(false), adds nothing.
            Assert.Equal(new[] { "DUTUtil_GetHeaderInfo result=0" }, tracked);

            // User data is a raw pointer that the library hands back unchanged. The test owns the
            // memory and frees it only after the check.
            IntPtr user = Marshal.StringToHGlobalAnsi("{\"username\":\"admin\"}");
            try
            {
                Assert.Equal(0, dut.setUserData(user));
                Assert.Equal(user, dut.getUserData());
            }
            finally { Marshal.FreeHGlobal(user); }
            Assert.Equal(0, dut.setCAInfoPath(router.Local("rootca_cloud.crt")));

            string cfg = router.Local("Settings.CFG");
            File.WriteAllText(cfg, "wl0_ssid=Home\nhttp_username=admin\n");
            string decoded = null;
            // Here the key list is given as a JSON array, while DUTUtilRuleTests passes a plain
            // key. Only the requested key is returned, and http_username is left out.
            Assert.Equal(0, DUTUtil.RT_getConfigFileDecodeData(cfg, "[\"wl0_ssid\"]", ref decoded));
            Assert.Equal("{\"wl0_ssid\":\"Home\"}", decoded);
        }
    }
}
