/*
 * Reads wireless networks through a NativeWifi WlanClient and turns each BSS entry into a
 * WifiInfo. GetWifiInfo and GetConnectedNetwork both match an interface's BSS list against SSID
 * text. They derive the channel from the centre frequency through a fixed table and format the
 * BSSID as colon-separated hex. They can then collapse entries with equal MAC through
 * WifiInfoComparer. Scan and IsWifiEnabled act only on the first interface of the shared client,
 * while GetConnectedNetwork builds its own client. Failures inside the try blocks come back as
 * null, false or nothing rather than as exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using NativeWifi;

namespace WifiScanner 
{
    public class Wifi 
    {
        WlanClient _wc;

        /// <summary>
        /// Maps centre frequency in kHz to a 2.4 GHz channel number. Channels 1 to 13 step by 5000,
        /// and channel 14 stands apart at 2484000.
        /// </summary>
        readonly Dictionary<uint, int> _frequencyChannelMap = new Dictionary<uint, int>
        {
            {2412000, 1},
            {2417000, 2},
            {2422000, 3},
            {2427000, 4},
            {2432000, 5},
            {2437000, 6},
            {2442000, 7},
            {2447000, 8},
            {2452000, 9},
            {2457000, 10},
            {2462000, 11},
            {2467000, 12},
            {2472000, 13},
            {2484000, 14}
        };

        public Wifi()
        {
            _wc = new WlanClient();
        }

        /// <summary>
        /// A frequency outside the table yields -1: for example, 2437000 gives 6, but 5180000 gives
        /// -1.
        /// </summary>
        private int getChannelFromFrequency(UInt32 frequency)
        {
            if (_frequencyChannelMap.ContainsKey(frequency))
                return _frequencyChannelMap[frequency];

            return -1;
        }

        /// <summary>
        /// True when any of the first SSIDLength bytes is nonzero, so a zero length or all-zero
        /// bytes count as empty.
        /// </summary>
        private bool nonZeroSsid(Wlan.Dot11Ssid ssid)
        {
            for (int i = 0; i < ssid.SSIDLength; i++)
            {
                if (ssid.SSID[i] > 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Decodes the SSID bytes as ASCII, or returns an empty string when nonZeroSsid finds no
        /// nonzero byte.
        /// </summary>
        private string getStringForSSID(Wlan.Dot11Ssid ssid)
        {
            return nonZeroSsid(ssid) ? Encoding.ASCII.GetString(ssid.SSID, 0, (int)ssid.SSIDLength) : "";
        }


        public WifiInfo GetConnectedNetwork()
        {
            try
            {

                WlanClient client = new WlanClient();

                // Keeps every BSS entry whose SSID text matches the SSID the interface is
                // associated with, so all access points sharing that name are included. Each of
                // them gets the signal quality of the current connection.
                var wifis =
                    from wlanIface in client.Interfaces
                    from bssentry in wlanIface.GetNetworkBssList()
                    where (getStringForSSID(wlanIface.CurrentConnection.wlanAssociationAttributes.dot11Ssid) == getStringForSSID(bssentry.dot11Ssid))
                    select new WifiInfo()
                    {
                        ssid = getStringForSSID(bssentry.dot11Ssid),
                        channel = getChannelFromFrequency(bssentry.chCenterFrequency),
                        frequency = bssentry.chCenterFrequency,
                        linkQuality = bssentry.linkQuality,
                        strength = bssentry.rssi,
                        signalQuality = wlanIface.CurrentConnection.wlanAssociationAttributes.wlanSignalQuality,
                        wifitype = wlanIface.CurrentConnection.wlanAssociationAttributes.dot11BssType,
                        mac = getMacFromByteArray(bssentry.dot11Bssid)
                    };

                // Distinct keeps the first entry for each MAC. First throws when nothing matched,
                // and the catch turns that into null.
                return wifis.ToList<WifiInfo>().Distinct(new WifiInfoComparer()).First();


            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits joined by colons: for example, bytes 0x0A
        /// and 0xFF give "0a:ff".
        /// </summary>
        private string getMacFromByteArray(byte[] b)
        {
            int len = b.Length;
            string[] hexdump = new string[len];

            for (int i = 0; i < len; i++)
                hexdump[i] = b[i].ToString("x2");

            return String.Join(":", hexdump);
        }

        /// <summary>
        /// True only when the first interface exists and its first PHY reports both hardware and
        /// software radio On. Any exception reads as false.
        /// </summary>
        public bool IsWifiEnabled()
        {
            
            try
            {
                if (_wc.Interfaces.Count() > 0)
                {
                    if (_wc.Interfaces[0].RadioState.PhyRadioState[0].dot11HardwareRadioState == Wlan.Dot11RadioState.On)
                    {
                        if (_wc.Interfaces[0].RadioState.PhyRadioState[0].dot11SoftwareRadioState == Wlan.Dot11RadioState.On)
                            return true;
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Asks only the first interface to scan, and swallows any exception.
        /// </summary>
        public void Scan()
        {
            try
            {
                if (_wc.Interfaces.Count() > 0)
                {
                    _wc.Interfaces[0].Scan();                    
                }  
            }
            catch { }
        }

        public IEnumerable<WifiInfo> GetWifiInfo(bool removeDuplicates)
        {
            // Pairs each interface's BSS list with its available-network list and keeps the pairs
            // with equal SSID text. A BSS therefore appears once for every available-network entry
            // that has the same SSID.
            var wifis =
            from wlanIface in _wc.Interfaces
            from bssentry in wlanIface.GetNetworkBssList()
            from network in wlanIface.GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags.IncludeAllAdhocProfiles)
            where (getStringForSSID(network.dot11Ssid)  == getStringForSSID(bssentry.dot11Ssid))  
            select new WifiInfo()
            {
                // Taken from the network entry's Connected flag, so every BSS sharing the
                // connected SSID gets true.
                isConnected = (network.flags & Wlan.WlanAvailableNetworkFlags.Connected) == Wlan.WlanAvailableNetworkFlags.Connected,
                ssid = getStringForSSID(bssentry.dot11Ssid),
                channel = getChannelFromFrequency(bssentry.chCenterFrequency),
                frequency = bssentry.chCenterFrequency,
                linkQuality = bssentry.linkQuality,
                strength = bssentry.rssi,
                signalQuality = network.wlanSignalQuality,
                wifitype = network.dot11BssType,
                mac = getMacFromByteArray(bssentry.dot11Bssid)
            };
            
            // Deduplicates by MAC, keeping the first occurrence. ToList runs the query immediately
            // in both branches.
            if (removeDuplicates)
                return wifis.ToList<WifiInfo>().Distinct(new WifiInfoComparer());
            
            return wifis.ToList<WifiInfo>();
        }
    }
}
