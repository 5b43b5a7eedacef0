"""Stand-in for the ISP's provisioning web service (the WifiSoap contract): a small HTTPS SOAP 1.1
server on 127.0.0.1.

Usage: server.py PORT CERT.pem KEY.pem NAME:PASSWORD RECORD
sendScanResult appends each WifiInfo and WifiChannel, with the customer number, to RECORD;
setChannel answers true for the account NAME:PASSWORD and a channel from 1 to 14, and records it."""
import http.server
import ssl
import sys
import xml.etree.ElementTree as ET

NS = 'http://www.isp.example/ws/wifiProv/'
ENV = 'http://schemas.xmlsoap.org/soap/envelope/'
port, cert, key, account, record = sys.argv[1:6]


def fields(element):
    return {child.tag.split('}')[-1]: child.text or '' for child in element}


def append(line):
    with open(record, 'a') as f:
        f.write(line + '\n')


def send_scan_result(call):
    customer = fields(call)['customerNumber']
    for kind in ('WifiInfo', 'WifiChannel'):
        for item in call.iter('{%s}%s' % (NS, kind)):
            append('customer %s %s %s' % (customer, kind, ' '.join('%s=%s' % f for f in fields(item).items())))
    return ''


def set_channel(call):
    f = fields(call)
    ok = f['username'] + ':' + f['password'] == account and 1 <= int(f['channel']) <= 14
    if ok:
        append('account %s channel %s' % (f['username'], f['channel']))
    return '<return>%s</return>' % str(ok).lower()


ACTIONS = {'sendScanResult': send_scan_result, 'setChannel': set_channel, '__construct': lambda call: ''}


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        body = ET.fromstring(self.rfile.read(int(self.headers['Content-Length']))).find('{%s}Body' % ENV)
        action = self.headers.get('SOAPAction', '').strip('"')[len(NS):]
        if action in ACTIONS:
            status, answer = 200, '<%sResponse xmlns="%s">%s</%sResponse>' % (action, NS, ACTIONS[action](body[0]), action)
        else:
            status, answer = 500, '<s:Fault><faultcode>s:Client</faultcode><faultstring>Unknown action %s</faultstring></s:Fault>' % action
        data = ('<?xml version="1.0" encoding="utf-8"?><s:Envelope xmlns:s="%s"><s:Body>%s</s:Body></s:Envelope>' % (ENV, answer)).encode()
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


server = http.server.ThreadingHTTPServer(('127.0.0.1', int(port)), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
