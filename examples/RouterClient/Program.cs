// Finds a router at the given address with RT_getInfo, logs in, and prints its API level, its RC
// support and one setting (the time zone), or the error text of the step that failed.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using SelnoNia;

if (args.Length != 5 || !uint.TryParse(args[1], out uint port) || !uint.TryParse(args[2], out uint protocol))
{
    Console.Error.WriteLine("usage: RouterClient <address> <port> <protocol: 0 http, 1 https> <user> <password>");
    return 2;
}
string address = args[0], user = args[3], password = args[4];

var info = new DUTUtil.APP_GET_INFO();
int r = DUTUtil.RT_getInfo(address, port, protocol, 3, ref info);
if (r != 0) return Fail("find a router at " + address, r);
var pkt = info.DutPktGetInfo.pkt_get_info;
Console.WriteLine($"Found {pkt.ProductID} (firmware {pkt.FirmwareVersion}, MAC {info.LabelMac}) at {address}:{port}");

var dut = new DUTUtil();
if ((r = dut.hostAddress(address, port, protocol)) != 0 || (r = dut.authorization(user, password)) != 0)
    return Fail("log in as " + user, r);
Console.WriteLine("Logged in as " + user);

string levels = null, rc = null, timeZone = null;
if ((r = dut.RT_getAllAPILevel(ref levels)) != 0) return Fail("read the API level", r);
Console.WriteLine("API level: " + JObject.Parse(levels)["AiHOMEAPILevel"]);
if ((r = dut.RT_getRCSupport(ref rc)) != 0) return Fail("read the RC support", r);
Console.WriteLine("RC support: " + string.Join(", ", JObject.Parse(rc).Properties().Where(p => (string)p.Value == "1").Select(p => p.Name)));
if ((r = dut.RT_getTimeZoneInfo(ref timeZone)) != 0) return Fail("read the time zone", r);
Console.WriteLine("Time zone: " + timeZone);
return 0;

static int Fail(string what, int code)
{
    Console.WriteLine($"Could not {what}: {DUTUtil.strError(code)} ({code})");
    return 1;
}
