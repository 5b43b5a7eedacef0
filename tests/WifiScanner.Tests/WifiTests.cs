using System;
using System.IO;
using System.Linq;
using Xunit;

// The tests share the environment variables that the stand-ins read.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WifiScanner.Tests
{
    static class Radio
    {
        /// <summary>
        /// Points the ManagedWifi stand-in at a file that holds the lines.
        /// </summary>
        static readonly string file = Path.GetTempFileName();

        /// <summary>
        /// Overwrites the same temp file on every call, so no lines from an earlier test survive.
        /// </summary>
        public static void Set(params string[] lines)
        {
            File.WriteAllLines(file, lines);
            Environment.SetEnvironmentVariable("WLAN_STUB_FILE", file);
        }
    }

    public class WifiTests
    {
        [Fact]
        public void GetWifiInfoListsEachAccessPointOnceWhenDuplicatesAreRemoved()
        {
            // Two BSS lines and two network lines with one SSID. The test expects four entries
            // with duplicates kept, and two, one per MAC, with them removed.
            Radio.Set("radio|on|on", "connected|HomeNet",
                "bss|HomeNet|00:1A:2B:3C:4D:5E|2437000|-48|78", "bss|HomeNet|00:1A:2B:3C:4D:5F|5180000|-60|50",
                "network|HomeNet|81|infrastructure", "network|HomeNet|81|independent");
            Wifi wifi = new Wifi();

            Assert.Equal(4, wifi.GetWifiInfo(false).Count());
            WifiInfo[] list = wifi.GetWifiInfo(true).ToArray();
            Assert.Equal(new[] { "00:1a:2b:3c:4d:5e", "00:1a:2b:3c:4d:5f" }, list.Select(w => w.mac));
            // In these expectations 2437000 kHz maps to channel 6, while 5180000 kHz gives -1.
            Assert.Equal(new[] { 6, -1 }, list.Select(w => w.channel));
            Assert.All(list, w => Assert.True(w.isConnected));
            Assert.Equal(new uint[] { 78, 50 }, list.Select(w => w.linkQuality));
        }

        [Fact]
        public void AnUnnamedSsidMatchesTheUnnamedNetwork()
        {
            // Cafe has no network line, so only the unnamed access point remains. It sits at
            // 2412000 kHz, channel 1.
            Radio.Set("radio|on|on", "bss||00:00:00:00:00:01|2412000|-70|30",
                "bss|Cafe|00:00:00:00:00:02|2412000|-70|30", "network||40|infrastructure");

            WifiInfo hidden = new Wifi().GetWifiInfo(true).Single();
            Assert.Equal("", hidden.ssid);
            Assert.Equal(1, hidden.channel);
            Assert.False(hidden.isConnected);
        }

        [Fact]
        public void GetConnectedNetworkGivesTheConnectedAccessPointOrNull()
        {
            // Cafe comes first in the file, yet the connected entry must be found by the connected
            // SSID, with its signal quality taken from the network line.
            Radio.Set("radio|on|on", "connected|HomeNet", "bss|Cafe|00:00:00:00:00:02|2412000|-70|30",
                "bss|HomeNet|00:1A:2B:3C:4D:5E|2437000|-48|78", "network|HomeNet|81|infrastructure");
            WifiInfo connected = new Wifi().GetConnectedNetwork();
            Assert.Equal("HomeNet", connected.ssid);
            Assert.Equal("00:1a:2b:3c:4d:5e", connected.mac);
            Assert.Equal(81u, connected.signalQuality);

            Radio.Set("radio|on|on", "bss|HomeNet|00:1A:2B:3C:4D:5E|2437000|-48|78", "network|HomeNet|81|infrastructure");
            Assert.Null(new Wifi().GetConnectedNetwork());
        }

        [Fact]
        public void IsWifiEnabledOnlyWhenBothRadiosAreOn()
        {
            Radio.Set("radio|on|on");
            Assert.True(new Wifi().IsWifiEnabled());
            Radio.Set("radio|on|off");
            Assert.False(new Wifi().IsWifiEnabled());
            Radio.Set("radio|off|on");
            Assert.False(new Wifi().IsWifiEnabled());
            Environment.SetEnvironmentVariable("WLAN_STUB_FILE", null);
            Assert.False(new Wifi().IsWifiEnabled());
        }

        [Fact]
        public void AddLineAppendsToTheDatedFile()
        {
            string message = Guid.NewGuid().ToString();
            Logger.Instance.AddLine(message);

            // The file is named after today's date with "_log.txt", in the current directory, and
            // each line ends with a tab and the message.
            string file = @".\" + DateTime.Now.ToString("yyyy-MM-dd") + "_log.txt";
            Assert.EndsWith("\t" + message, File.ReadAllLines(file).Last());
        }
    }
}
