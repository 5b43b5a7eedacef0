namespace WifiScanner.WifiProvService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WifiSoapClient : System.ServiceModel.ClientBase<WifiScanner.WifiProvService.WifiSoap>, WifiScanner.WifiProvService.WifiSoap {
        
        public WifiSoapClient() {
        }
        
        public WifiSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WifiSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WifiSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WifiSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public void sendScanResult(WifiScanner.WifiProvService.WifiInfo[] wifiinfos, WifiScanner.WifiProvService.WifiChannel[] wifiChannels, string customerNumber) {
            base.Channel.sendScanResult(wifiinfos, wifiChannels, customerNumber);
        }

        public bool setChannel(string username, string password, int channel) {
            return base.Channel.setChannel(username, password, channel);
        }

        public void __construct(string ssid, int channel, int frequency, bool isConnected, int linkQuality, string mac, int signalQuality, int strength) {
            base.Channel.__construct(ssid, channel, frequency, isConnected, linkQuality, mac, signalQuality, strength);
        }
    }
}
