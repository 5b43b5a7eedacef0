using System;
using System.IO;
using Xunit;
using WifiScanner.WifiProvService;

namespace WifiScanner.Tests
{
    /// <summary>
    /// Run against the provisioning service's stand-in, started by stubs/with-wifiprov.sh.
    /// </summary>
    public class ServiceTests
    {
        [Fact]
        public void SendScanResultReachesTheServiceRecord()
        {
            // Unique per run so that older lines in the record cannot satisfy the assertions.
            string customer = Guid.NewGuid().ToString("N");
            WifiSoapClient client = Helpers.CreateWebServiceInstance();
            client.sendScanResult(new[]
            {
                new WifiProvService.WifiInfo { ssid = "HomeNet", mac = "00:1a:2b:3c:4d:5e", channel = 6, frequency = 2437000, isConnected = true, strength = -48 },
                new WifiProvService.WifiInfo { ssid = "Cafe", mac = "00:1a:2b:3c:4d:60", channel = 11, frequency = 2462000, strength = -70 }
            }, new[] { new WifiChannel { channel = 6, frequency = 2437000, strength = -48 } }, customer);
            client.Close();

            string record = File.ReadAllText(Environment.GetEnvironmentVariable("WIFIPROV_RECORD"));
            Assert.Contains("customer " + customer + " WifiInfo ssid=HomeNet channel=6 frequency=2437000 isConnected=true", record);
            Assert.Contains("customer " + customer + " WifiInfo ssid=Cafe channel=11", record);
            Assert.Contains("customer " + customer + " WifiChannel channel=6 frequency=2437000 strength=-48", record);
        }

        [Fact]
        public void SetChannelAnswersWhetherTheAccountMatches()
        {
            WifiSoapClient client = Helpers.CreateWebServiceInstance();
            // Only the password differs between the two calls, so the false answer comes from the
            // password alone.
            Assert.True(client.setChannel("customer", "wifi123", 11));
            Assert.False(client.setChannel("customer", "wrong", 11));
            client.Close();
        }
    }
}
