/*
 * Holds one scan result as properties that only code in the same assembly can set. Equality and
 * hashing depend on the mac string alone, so two results for the same BSSID are equal whatever
 * their signal or connection state. WifiInfoComparer delegates to these members when Wifi removes
 * duplicates.
 */
using NativeWifi;

namespace WifiScanner
{
    public class WifiInfo : System.IEquatable< WifiInfo> 
    {

        bool connected;
        public bool isConnected
        {
            get { return connected; }
            internal set { connected = value; }
        }


        string _ssid;
        public string ssid
        {
            get { return _ssid; }
            internal set { _ssid = value; }
        }

        /// <summary>
        /// Channel number from the frequency table, or -1 when the frequency is not in it.
        /// </summary>
        int _channel;
        public int channel
        {
            get { return _channel; }
            internal set { _channel = value; }

        }

        uint _frequency;
        public uint frequency
        {
            get { return _frequency; }
            internal set { _frequency = value; }
        }

        uint _linkQuality;
        public uint linkQuality
        {
            get { return _linkQuality; }
            internal set { _linkQuality = value; }
        }

        /// <summary>
        /// Raw RSSI copied from the BSS entry.
        /// </summary>
        int _strength;
        public int strength
        {
            get { return _strength; }
            internal set { _strength = value; }
        }

        uint _signalQuality;
        public uint signalQuality
        {
            get { return _signalQuality; }
            internal set { _signalQuality = value; }
        }

        Wlan.Dot11BssType _wifitype;
        public Wlan.Dot11BssType wifitype
        {
            get { return _wifitype; }
            internal set { _wifitype = value; }
        }

        string _mac;
        public string mac
        {
            get { return _mac; }
            internal set { _mac = value; }
        }

        // Members from IEquatable
        public bool Equals(WifiInfo other)
        {
            //returns true if the object is equal, otherwise false
            if (object.ReferenceEquals(other, null))
                return false;
            if (object.ReferenceEquals(this, other))
                return true;

            // Compares mac only. It throws if this instance's mac is null, while a null other.mac
            // just yields false.
            return this.mac.Equals(other.mac);

        }

        public override int GetHashCode()
        {
                    // A null mac hashes to 0, which keeps hashing consistent with Equals, since
                    // both depend only on mac.
                    return this.mac != null ? this.mac.GetHashCode() : 0;
        }
    }

   
}
