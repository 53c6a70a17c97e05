#!/usr/bin/env python3
"""Stand-in for the vendor's licence web service (ProductLicenseValidationServiceSoap,
SOAP 1.1, namespace http://licensing.example/), used by LicenseUtility.

It ALWAYS REFUSES: CheckLicenseKey/ActivateLicense false, GetDuration 0, GetActivationDate empty,
GetLicenseType 1 (trial, the code a fresh install gets), GetCustomerInfo an empty customer table,
ReportError false. It listens on 127.0.0.1 only.  Usage: license_server.py [port]  (default 18080)
"""
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

NS = "http://licensing.example/"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
CUSTOMER_COLUMNS = ["CustomerID", "Title", "FirstName", "LastName", "City", "State", "Country", "CompanyName", "LoginID"]


def empty_table(name="CustomerInfo"):
    # DataTable as XmlSerializer reads it: an inline XSD, then an empty diffgram (no rows).
    cols = "".join('<xs:element name="%s" type="xs:string" minOccurs="0" />' % c for c in CUSTOMER_COLUMNS)
    return ('<xs:schema id="NewDataSet" xmlns="" xmlns:xs="http://www.w3.org/2001/XMLSchema" '
            'xmlns:msdata="urn:schemas-microsoft-com:xml-msdata">'
            '<xs:element name="NewDataSet" msdata:IsDataSet="true" msdata:MainDataTable="%s" msdata:UseCurrentLocale="true">'
            '<xs:complexType><xs:choice minOccurs="0" maxOccurs="unbounded"><xs:element name="%s"><xs:complexType>'
            '<xs:sequence>%s</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>'
            '<diffgr:diffgram xmlns:msdata="urn:schemas-microsoft-com:xml-msdata" '
            'xmlns:diffgr="urn:schemas-microsoft-com:xml-diffgram-v1" />') % (name, name, cols)


# operation -> (parameters it takes, refusing result as the XML content of <OpResult>)
OPERATIONS = {
    "GetActivationDate": (["licenseKey"], ""),
    "GetDuration": (["licenseKey"], "0"),
    "GetLicenseType": (["licenseKey"], "1"),
    "ActivateLicense": (["licenseKey", "processorNo", "OSNo", "HDDNo", "MacAddress", "_OSName", "_OSBitSize",
                         "_HDDSizeGB", "_RamSizeMB", "_InstallationLocation", "_DataFileLocation", "_ScreenSize"], "false"),
    "CheckLicenseKey": (["licenseKey", "processorNo", "OSNo"], "false"),
    "GetCustomerInfo": (["licenseKey"], empty_table()),
    "ReportError": (["licenseKey", "errorMessage", "stackTrace", "source", "innerException", "workLog", "errorLog"], "false"),
}


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" '
            'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
            '<soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP, body)).encode("utf-8")


def fault(code, text):
    return envelope('<soap:Fault><faultcode>soap:%s</faultcode><faultstring>%s</faultstring></soap:Fault>' % (code, text))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, status, data):
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        action = (self.headers.get("SOAPAction") or "").strip('"')
        op = action[len(NS):] if action.startswith(NS) else ""
        if op not in OPERATIONS:
            return self.reply(500, fault("Client", "Unknown SOAPAction: %s" % action))
        try:
            req = ET.fromstring(raw).find("{%s}Body/{%s}%s" % (SOAP, NS, op))
        except ET.ParseError as e:
            return self.reply(500, fault("Client", "Malformed request: %s" % e))
        if req is None:
            return self.reply(500, fault("Client", "Body does not hold %s" % op))
        params, result = OPERATIONS[op]
        args = {p: (req.findtext("{%s}%s" % (NS, p)) or "") for p in params}
        self.log_message("%s(licenseKey=%r) refused", op, args["licenseKey"])
        self.reply(200, envelope('<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>' % (op, NS, op, result, op, op)))


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 18080
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("licence stand-in (always refuses) on http://127.0.0.1:%d/" % port, flush=True)
    server.serve_forever()
