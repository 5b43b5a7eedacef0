using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WifiScanner.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ScanSendAndSetChannelRunFromTheWindow()
        {
            // Both access points share 2437000 kHz, so the send step expects channel 6 and a
            // single WifiChannel with the stronger RSSI, -48.
            Radio.Set("radio|on|on", "connected|HomeNet",
                "bss|HomeNet|00:1A:2B:3C:4D:5E|2437000|-48|78", "bss|Cafe|00:1A:2B:3C:4D:60|2437000|-70|40",
                "network|HomeNet|81|infrastructure", "network|Cafe|45|infrastructure");
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.scanButton.PerformClick();
                Assert.Equal(new[] { "HomeNet", "Cafe" }, form.list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // The file gives the BSSID in upper case, but the window shows it in lower case.
                Assert.Contains("connected to HomeNet (00:1a:2b:3c:4d:5e)", form.status.Text);

                // A fresh customer number picks out this run's lines in the shared record file.
                string customer = Guid.NewGuid().ToString("N");
                form.customerNumber.Text = customer;
                form.sendButton.PerformClick();
                string record = File.ReadAllText(Environment.GetEnvironmentVariable("WIFIPROV_RECORD"));
                Assert.Contains("customer " + customer + " WifiInfo ssid=HomeNet channel=6 frequency=2437000 isConnected=true linkQuality=78 mac=00:1a:2b:3c:4d:5e signalQuality=81 strength=-48", record);
                Assert.Contains("customer " + customer + " WifiInfo ssid=Cafe", record);
                Assert.Contains("customer " + customer + " WifiChannel channel=6 frequency=2437000 strength=-48", record);

                form.userName.Text = "customer";
                form.password.Text = "wifi123";
                form.channel.Text = "6";
                form.setChannelButton.PerformClick();
                Assert.Equal("The service set channel 6", form.status.Text);

                // Hardware radio off with software on counts as disabled, so the scan ends with an
                // empty list.
                Radio.Set("radio|off|on");
                form.scanButton.PerformClick();
                Assert.Empty(form.list.Items);
                Assert.Equal("Wi-Fi is off", form.status.Text);
            }
        }
    }
}
