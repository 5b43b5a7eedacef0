/*
 * Builds a SOAP client for the provisioning web service: a basic HTTP binding using transport
 * security, with one-minute send, open and close timeouts and a ten-minute receive timeout. It
 * targets the address in the WIFIPROV_ADDRESS environment variable, or a built-in default.
 */
using System;
using System.ServiceModel;
using System.Text;
using WifiScanner.WifiProvService;

namespace WifiScanner
{
    class Helpers
    {
        internal static WifiSoapClient CreateWebServiceInstance()
        {
            BasicHttpBinding _basicHttpBinding = new BasicHttpBinding();
            // Transport mode requires an https address; with this binding, WCF rejects an http
            // endpoint.
            _basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            _basicHttpBinding.SendTimeout = TimeSpan.FromMinutes(1);
            _basicHttpBinding.OpenTimeout = TimeSpan.FromMinutes(1);
            _basicHttpBinding.CloseTimeout = TimeSpan.FromMinutes(1);
            _basicHttpBinding.ReceiveTimeout = TimeSpan.FromMinutes(10);
            _basicHttpBinding.AllowCookies = false;
            _basicHttpBinding.BypassProxyOnLocal = false;
            _basicHttpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            _basicHttpBinding.MessageEncoding = WSMessageEncoding.Text;
            _basicHttpBinding.TextEncoding = Encoding.UTF8;
            _basicHttpBinding.TransferMode = TransferMode.Buffered;
            _basicHttpBinding.UseDefaultWebProxy = true;

            // The default address is used only when the environment variable is not set at all.
            return new WifiSoapClient(_basicHttpBinding, new EndpointAddress(Environment.GetEnvironmentVariable("WIFIPROV_ADDRESS") ?? "https://www.isp.example/ws/wifiProv/"));
        }
    }
}
