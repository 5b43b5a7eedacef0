// Stand-in for the Managed Wifi API (NativeWifi) and the Wi-Fi adapter under it. The radio is the
// text file that the environment variable WLAN_STUB_FILE names, one item a line, fields split by '|':
//   radio|on|on                                   hardware and software radio state
//   connected|SSID                                the network the interface is connected to
//   bss|SSID|00:1A:2B:3C:4D:5E|2437000|-48|78     SSID, BSSID, centre frequency (kHz), RSSI, link quality
//   network|SSID|81|infrastructure                SSID, signal quality, BSS type
// No variable or no file: no interface.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

namespace NativeWifi
{
    public static class Wlan
    {
        public enum Dot11RadioState { On = 1, Off = 2 }

        public enum Dot11BssType { Infrastructure = 1, Independent = 2 }

        [Flags]
        public enum WlanGetAvailableNetworkFlags { IncludeAllAdhocProfiles = 1 }

        [Flags]
        public enum WlanAvailableNetworkFlags { Connected = 1 }

        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanBssEntry
        {
            public Dot11Ssid dot11Ssid;
            public byte[] dot11Bssid;
            public uint chCenterFrequency;
            public uint linkQuality;
            public int rssi;
        }

        public struct WlanAvailableNetwork
        {
            public Dot11Ssid dot11Ssid;
            public WlanAvailableNetworkFlags flags;
            public uint wlanSignalQuality;
            public Dot11BssType dot11BssType;
        }

        public struct WlanAssociationAttributes
        {
            public Dot11Ssid dot11Ssid;
            public Dot11BssType dot11BssType;
            public uint wlanSignalQuality;
        }

        public struct WlanConnectionAttributes
        {
            public WlanAssociationAttributes wlanAssociationAttributes;
        }

        public struct WlanPhyRadioState
        {
            public Dot11RadioState dot11SoftwareRadioState;
            public Dot11RadioState dot11HardwareRadioState;
        }

        public struct WlanRadioState
        {
            public WlanPhyRadioState[] PhyRadioState;
        }
    }

    public class WlanClient
    {
        public WlanClient()
        {
            string file = Environment.GetEnvironmentVariable("WLAN_STUB_FILE");
            Interfaces = file != null && File.Exists(file) ? new[] { new WlanInterface(file) } : new WlanInterface[0];
        }

        public WlanInterface[] Interfaces { get; private set; }

        public class WlanInterface
        {
            readonly string _file;
            string[][] _items;

            internal WlanInterface(string file)
            {
                _file = file;
                Scan();
            }

            string[][] read()
            {
                return File.ReadAllLines(_file).Select(l => l.Split('|')).ToArray();
            }

            public void Scan()
            {
                // Re-reads the file at once, so the next bss and network lists reflect it. The
                // Windows scan this imitates only starts a scan and returns before its results
                // arrive.
                _items = read();
            }

            /// <summary>
            /// The radio and the connection are read as they are now, the networks as the last scan
            /// found them.
            /// </summary>
            string[][] items(string kind)
            {
                return (kind == "radio" || kind == "connected" ? read() : _items).Where(f => f[0] == kind).ToArray();
            }

            static Wlan.Dot11Ssid ssid(string name)
            {
                // SSID holds just the name's ASCII bytes. In the Managed Wifi API it is a fixed
                // 32-byte array of which only the first SSIDLength bytes count.
                return new Wlan.Dot11Ssid { SSIDLength = (uint)name.Length, SSID = Encoding.ASCII.GetBytes(name) };
            }

            string connected()
            {
                return items("connected").Select(f => f[1]).FirstOrDefault();
            }

            public Wlan.WlanBssEntry[] GetNetworkBssList()
            {
                return items("bss").Select(f => new Wlan.WlanBssEntry
                {
                    dot11Ssid = ssid(f[1]),
                    dot11Bssid = f[2].Split(':').Select(h => Convert.ToByte(h, 16)).ToArray(),
                    chCenterFrequency = uint.Parse(f[3]),
                    rssi = int.Parse(f[4]),
                    linkQuality = uint.Parse(f[5])
                }).ToArray();
            }

            /// <summary>
            /// The flags argument is ignored here. In the Managed Wifi API it is passed to
            /// WlanGetAvailableNetworkList and decides whether ad hoc profiles are listed.
            /// </summary>
            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
            {
                string name = connected();
                return items("network").Select(f => new Wlan.WlanAvailableNetwork
                {
                    dot11Ssid = ssid(f[1]),
                    flags = f[1] == name ? Wlan.WlanAvailableNetworkFlags.Connected : 0,
                    wlanSignalQuality = uint.Parse(f[2]),
                    dot11BssType = (Wlan.Dot11BssType)Enum.Parse(typeof(Wlan.Dot11BssType), f[3], true)
                }).ToArray();
            }

            /// <summary>
            /// Throws when the interface is not connected, as the Windows call fails then.
            /// </summary>
            public Wlan.WlanConnectionAttributes CurrentConnection
            {
                get
                {
                    string name = connected();
                    if (name == null)
                        throw new Win32Exception(5023);
                    Wlan.WlanAvailableNetwork network = GetAvailableNetworkList(0).FirstOrDefault(n => n.flags != 0);
                    return new Wlan.WlanConnectionAttributes
                    {
                        wlanAssociationAttributes = new Wlan.WlanAssociationAttributes
                        {
                            dot11Ssid = ssid(name),
                            dot11BssType = network.dot11BssType,
                            wlanSignalQuality = network.wlanSignalQuality
                        }
                    };
                }
            }

            public Wlan.WlanRadioState RadioState
            {
                get
                {
                    string[] f = items("radio").FirstOrDefault() ?? new[] { "radio", "off", "off" };
                    return new Wlan.WlanRadioState
                    {
                        PhyRadioState = new[] { new Wlan.WlanPhyRadioState
                        {
                            dot11HardwareRadioState = f[1] == "on" ? Wlan.Dot11RadioState.On : Wlan.Dot11RadioState.Off,
                            dot11SoftwareRadioState = f[2] == "on" ? Wlan.Dot11RadioState.On : Wlan.Dot11RadioState.Off
                        } }
                    };
                }
            }
        }
    }
}
