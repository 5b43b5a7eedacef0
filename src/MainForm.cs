/*
 * Keeps the result of the last scan in _networks and builds every request to the provisioning
 * service from it. scan refills both that list and the list view, send turns the list into the
 * service's types and posts them with the customer number, and setChannel posts the credentials
 * and a channel. Send therefore uses whatever the most recent scan found, and nothing if no scan
 * has run. Each button goes through run, which turns any exception into a status line and log
 * entry so a failure never leaves the click handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WifiScanner.WifiProvService;

namespace WifiScanner
{
    /// <summary>
    /// The main window: scans and lists the networks, sends the last scan with a customer number
    /// to the provisioning service and asks that service to set the router's channel.
    /// </summary>
    public class MainForm : Form
    {
        readonly Wifi _wifi = new Wifi();
        /// <summary>
        /// Replaced on every scan and cleared at the start of one, so after a failed or Wi-Fi-off
        /// scan send has nothing to post.
        /// </summary>
        List<WifiInfo> _networks = new List<WifiInfo>();

        internal readonly Button scanButton = new Button { Text = "Scan" };
        /// <summary>
        /// Its state is passed to GetWifiInfo on each scan.
        /// </summary>
        internal readonly CheckBox removeDuplicates = new CheckBox { Text = "Remove duplicates", Checked = true, AutoSize = true };
        internal readonly TextBox customerNumber = new TextBox();
        internal readonly Button sendButton = new Button { Text = "Send result", AutoSize = true };
        internal readonly TextBox userName = new TextBox();
        internal readonly TextBox password = new TextBox { UseSystemPasswordChar = true };
        internal readonly TextBox channel = new TextBox { Width = 40 };
        internal readonly Button setChannelButton = new Button { Text = "Set channel", AutoSize = true };
        internal readonly ListView list = new ListView { View = View.Details, Dock = DockStyle.Fill };
        internal readonly Label status = new Label { Dock = DockStyle.Bottom };

        public MainForm()
        {
            Text = "WiFi Scanner";
            Size = new Size(1100, 500);
            // Nine columns, in the same order as the cells that scan builds for each row.
            foreach (string column in new[] { "SSID", "MAC", "Channel", "Frequency", "RSSI", "Link quality", "Signal quality", "Type", "Connected" })
                list.Columns.Add(column, 115);

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.AddRange(new Control[] { scanButton, removeDuplicates, label("Customer number"), customerNumber, sendButton,
                label("User name"), userName, label("Password"), password, label("Channel"), channel, setChannelButton });
            // The list is added first because docking runs from the last control added, so bar and
            // status claim their edges first and the list fills what is left.
            Controls.AddRange(new Control[] { list, bar, status });

            // The action name becomes the prefix of the failure message; on success the job
            // reports its own result.
            scanButton.Click += (s, e) => run("Scan", scan);
            sendButton.Click += (s, e) => run("Sending the result", send);
            setChannelButton.Click += (s, e) => run("Setting the channel", setChannel);
        }

        static Label label(string text)
        {
            return new Label { Text = text, AutoSize = true };
        }

        /// <summary>
        /// Shows the text on the status line and writes it to the log.
        /// </summary>
        void report(string text)
        {
            status.Text = text;
            Logger.Instance.AddLine(text);
        }

        /// <summary>
        /// Catches every exception type, so a bad channel number in setChannel shows as "Setting
        /// the channel failed: ..." instead of an unhandled error.
        /// </summary>
        void run(string action, Action job)
        {
            try
            {
                job();
            }
            catch (Exception ex)
            {
                report(action + " failed: " + ex.Message);
            }
        }

        void scan()
        {
            // Both are cleared before the radio check so that a Wi-Fi-off result shows an empty
            // list and leaves send nothing stale.
            list.Items.Clear();
            _networks.Clear();
            if (!_wifi.IsWifiEnabled())
            {
                report("Wi-Fi is off");
                return;
            }

            _wifi.Scan();
            // ToList fixes the result so send later posts exactly the rows shown.
            _networks = _wifi.GetWifiInfo(removeDuplicates.Checked).ToList();
            foreach (WifiInfo n in _networks)
                list.Items.Add(new ListViewItem(new[] { n.ssid, n.mac, n.channel.ToString(), n.frequency.ToString(), n.strength.ToString(),
                    n.linkQuality.ToString(), n.signalQuality.ToString(), n.wifitype.ToString(), n.isConnected.ToString() }));

            // A null result is reported as "not connected".
            WifiInfo connected = _wifi.GetConnectedNetwork();
            report(String.Format("Found {0} networks; ", _networks.Count) +
                (connected == null ? "not connected" : String.Format("connected to {0} ({1})", connected.ssid, connected.mac)));
        }

        void send()
        {
            // Both arrays come from the last scan. With HomeNet at -48 and Cafe at -70, both on
            // 2437000 kHz, infos gets two entries and channels gets one, with strength -48 and the
            // channel of the first network in that group.
            WifiProvService.WifiInfo[] infos = _networks.Select(n => new WifiProvService.WifiInfo
            {
                ssid = n.ssid,
                channel = n.channel,
                frequency = (int)n.frequency,
                isConnected = n.isConnected,
                linkQuality = (int)n.linkQuality,
                mac = n.mac,
                signalQuality = (int)n.signalQuality,
                strength = n.strength
            }).ToArray();
            // One entry per frequency heard, with the strongest RSSI on it.
            WifiChannel[] channels = _networks.GroupBy(n => n.frequency).Select(g => new WifiChannel
            {
                channel = g.First().channel,
                frequency = (int)g.Key,
                strength = g.Max(n => n.strength)
            }).ToArray();

            WifiSoapClient client = Helpers.CreateWebServiceInstance();
            client.sendScanResult(infos, channels, customerNumber.Text);
            client.Close();
            // The count comes from infos, so a send before any scan reports 0 networks.
            report(String.Format("Sent {0} networks for customer {1}", infos.Length, customerNumber.Text));
        }

        void setChannel()
        {
            WifiSoapClient client = Helpers.CreateWebServiceInstance();
            // int.Parse runs before the call and throws on text that is not a number. run then
            // reports the error.
            bool set = client.setChannel(userName.Text, password.Text, int.Parse(channel.Text));
            client.Close();
            // A false answer from the service is shown as "did not set", not as a failure.
            report((set ? "The service set channel " : "The service did not set channel ") + channel.Text);
        }
    }
}
