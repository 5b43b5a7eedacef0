namespace WifiScanner.WifiProvService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="WifiChannel", Namespace="http://www.isp.example/ws/wifiProv/")]
    public partial class WifiChannel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int channelField;
        
        private int frequencyField;
        
        private int strengthField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
                this.RaisePropertyChanged("channel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int frequency {
            get {
                return this.frequencyField;
            }
            set {
                this.frequencyField = value;
                this.RaisePropertyChanged("frequency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int strength {
            get {
                return this.strengthField;
            }
            set {
                this.strengthField = value;
                this.RaisePropertyChanged("strength");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="WifiInfo", Namespace="http://www.isp.example/ws/wifiProv/")]
    public partial class WifiInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ssidField;
        
        private int channelField;
        
        private int frequencyField;
        
        private bool isConnectedField;
        
        private int linkQualityField;
        
        private string macField;
        
        private int signalQualityField;
        
        private int strengthField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ssid {
            get {
                return this.ssidField;
            }
            set {
                this.ssidField = value;
                this.RaisePropertyChanged("ssid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
                this.RaisePropertyChanged("channel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int frequency {
            get {
                return this.frequencyField;
            }
            set {
                this.frequencyField = value;
                this.RaisePropertyChanged("frequency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isConnected {
            get {
                return this.isConnectedField;
            }
            set {
                this.isConnectedField = value;
                this.RaisePropertyChanged("isConnected");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int linkQuality {
            get {
                return this.linkQualityField;
            }
            set {
                this.linkQualityField = value;
                this.RaisePropertyChanged("linkQuality");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mac {
            get {
                return this.macField;
            }
            set {
                this.macField = value;
                this.RaisePropertyChanged("mac");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int signalQuality {
            get {
                return this.signalQualityField;
            }
            set {
                this.signalQualityField = value;
                this.RaisePropertyChanged("signalQuality");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int strength {
            get {
                return this.strengthField;
            }
            set {
                this.strengthField = value;
                this.RaisePropertyChanged("strength");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace WifiScanner.WifiProvService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.isp.example/ws/wifiProv/", ConfigurationName="WifiProvService.WifiSoap")]
    public interface WifiSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.isp.example/ws/wifiProv/sendScanResult", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownType(typeof(WifiChannel))]
        [System.ServiceModel.ServiceKnownType(typeof(WifiInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded, SupportFaults=true)]
        void sendScanResult(WifiInfo[] wifiinfos, WifiChannel[] wifiChannels, string customerNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.isp.example/ws/wifiProv/setChannel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownType(typeof(WifiChannel))]
        [System.ServiceModel.ServiceKnownType(typeof(WifiInfo))]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        bool setChannel(string username, string password, int channel);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.isp.example/ws/wifiProv/__construct", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style = System.ServiceModel.OperationFormatStyle.Rpc, Use = System.ServiceModel.OperationFormatUse.Encoded, SupportFaults = true)]
        [System.ServiceModel.ServiceKnownType(typeof(WifiChannel))]
        [System.ServiceModel.ServiceKnownType(typeof(WifiInfo))]
        void __construct(string ssid, int channel, int frequency, bool isConnected, int linkQuality, string mac, int signalQuality, int strength);
    }

}
