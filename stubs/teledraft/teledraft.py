#!/usr/bin/env python3
"""Stand-in for the Teledraft ACH web service (SOAP 1.1, rpc/encoded, SOAPAction ""), written
from the library's proxy (src/TELEDRAFT_PROD/Reference.cs, Reference.Types.cs) and its caller
(src/lanlarix/Teledraft.cs). It answers the four web methods the library calls:

  enterTransaction2(EnterTransaction2Input)     -> enterTransaction2Return
      EnterTransaction2Response {TransactionID, ResponseCD, ResponseDesc}
  cancelTransaction(CancelTransactionInput)     -> cancelTransactionReturn
      CancelTransactionResponse {Code, Description}
  getTransaction(GetTransactionInput)           -> getTransactionReturn  GetTransactionResponse
  listTransactionIDs(ListTransactionIDsInput)   -> transactionIDs  soapenc:Array of xsd:string

The request's parts arrive as href/id multi-references (as SoapHttpClientProtocol encodes
them), which are resolved; the replies are encoded the same way. Every answer is computed from
the request: the Credentials against the merchant table below (the same as MERCHANT_SETTINGS
ACH_USERNAME/ACH_PASSWORD in the database seed), the RoutingNumber (9 digits, ABA 3-7-1
checksum), AccountNumber, AcctTypeCD, CheckAmount and CreditDebit. Entered transactions are
kept (in memory, or in the JSON file given by --store), so cancel, get and list answer from
them. ResponseCD "0000" is approval and cancel Code "0" success (Teledraft.cs).
Any request path is accepted, so the host config may point at
http://127.0.0.1:PORT/soapv2/services/TeledraftEnc.

    python3 teledraft.py --port 8082 [--store FILE.json]

Binds 127.0.0.1, runs in the foreground until killed, logs one line per request to stderr.
"""
import argparse, datetime, json, os, re, sys, threading
import xml.etree.ElementTree as ET
from decimal import Decimal, InvalidOperation
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'
ENC = 'http://schemas.xmlsoap.org/soap/encoding/'
XSI = 'http://www.w3.org/2001/XMLSchema-instance'
NS = 'http://capitalpath.com/teledraft/soapv2'
TYPES = 'http://capitalpath.com/teledraft/soapv2/types'

# username -> password, as seeded in MERCHANT_SETTINGS (ACH_USERNAME, ACH_PASSWORD).
MERCHANTS = {'achuser1': 'achpass1', 'achuser2': 'achpass2'}

# ResponseCD of enterTransaction2 (and getTransaction); "0000" is the only approval.
ENTER = {
    '0000': 'Approved',
    '1001': 'Invalid credentials',
    '1101': 'Invalid routing number',
    '1102': 'Invalid account number',
    '1103': 'Invalid check amount',
    '1104': 'Invalid credit/debit indicator',
    '1105': 'Invalid account type',
    '1106': 'Name is required',
    '2001': 'Transaction not found',
}
# Code of cancelTransaction; "0" is the only success.
CANCEL = {
    '0': 'Transaction cancelled',
    '1001': 'Invalid credentials',
    '2001': 'Transaction not found',
    '2002': 'Transaction already cancelled',
}

lock = threading.Lock()
state = {'next_id': 5000001, 'transactions': {}}
store_path = None


class Fault(Exception):
    pass


def log(msg):
    print('%s %s' % (datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S'), msg), file=sys.stderr, flush=True)


def save():
    if store_path:
        tmp = store_path + '.tmp'
        with open(tmp, 'w') as f:
            json.dump(state, f, indent=1)
        os.replace(tmp, store_path)


def aba_ok(text):
    """Exactly 9 digits and the ABA 3-7-1 checksum."""
    if not re.fullmatch(r'\d{9}', text or ''):
        return False
    d = [int(c) for c in text]
    return sum(w * x for w, x in zip((3, 7, 1) * 3, d)) % 10 == 0 and any(d)


def login(p):
    c = p.get('Credentials') or {}
    return isinstance(c, dict) and c.get('username') in MERCHANTS and MERCHANTS[c.get('username')] == c.get('password')


def user(p):
    c = p.get('Credentials') if isinstance(p, dict) else None
    return c.get('username') or '' if isinstance(c, dict) else ''


def enter(p):
    if not login(p):
        return {'TransactionID': '', 'ResponseCD': '1001'}
    try:
        amt = Decimal(p.get('CheckAmount') or '')
    except InvalidOperation:
        amt = None
    cd = p.get('CreditDebit')
    if not (p.get('Name') or '').strip():
        code = '1106'
    elif not aba_ok(p.get('RoutingNumber')):
        code = '1101'
    elif not re.fullmatch(r'\d{4,17}', p.get('AccountNumber') or ''):
        code = '1102'
    elif p.get('AcctTypeCD') not in ('C', 'S', 'B', 'R'):
        code = '1105'
    elif cd not in ('D', 'C'):
        code = '1104'
    elif amt is None or amt == 0 or (cd == 'D' and amt < 0):
        code = '1103'
    else:
        code = '0000'
    if code != '0000':
        return {'TransactionID': '', 'ResponseCD': code}
    tid = str(state['next_id'])
    state['next_id'] += 1
    state['transactions'][tid] = {
        'username': user(p), 'Status': 'Pending', 'Name': p['Name'], 'RoutingNumber': p['RoutingNumber'],
        'AccountNumber': p['AccountNumber'], 'AcctTypeCD': p['AcctTypeCD'], 'CheckAmount': '%.2f' % abs(amt),
        'CreditDebit': cd, 'MerchantTransactionID': p.get('MerchantTransactionID') or '',
        'ValidationType': p.get('ValidationType') or '', 'Entered': datetime.datetime.now().isoformat(timespec='seconds')}
    save()
    return {'TransactionID': tid, 'ResponseCD': '0000'}


def find(p):
    t = state['transactions'].get((p.get('TransactionID') or '').strip())
    return t if t is not None and t['username'] == user(p) else None


def cancel(p):
    if not login(p):
        return {'Code': '1001'}
    t = find(p)
    if t is None:
        return {'Code': '2001'}
    if t['Status'] == 'Cancelled':
        return {'Code': '2002'}
    t['Status'] = 'Cancelled'
    save()
    return {'Code': '0'}


def get(p):
    if not login(p):
        return {'ResponseCD': '1001'}
    t = find(p)
    if t is None:
        return {'ResponseCD': '2001'}
    return {'TransactionID': p['TransactionID'].strip(), 'MerchantTransactionID': t['MerchantTransactionID'],
            'Name': t['Name'], 'RoutingNumber': t['RoutingNumber'],
            'AccountNumber': 'X' * (len(t['AccountNumber']) - 4) + t['AccountNumber'][-4:],
            'AcctTypeCD': t['AcctTypeCD'], 'CheckAmount': Decimal(t['CheckAmount']), 'CreditDebit': t['CreditDebit'],
            'StatusCD': t['Status'], 'EnteredDate': t['Entered'], 'ResponseCD': '0000'}


def list_ids(p):
    if not login(p):
        raise Fault('Invalid credentials')
    ref = p.get('MerchantTransID') or ''
    return sorted((k for k, t in state['transactions'].items()
                   if t['username'] == user(p) and t['MerchantTransactionID'] == ref), key=int)


# Web method -> (handler, return part name, xsi:type of the returned struct, order of its fields).
METHODS = {
    'enterTransaction2': (enter, 'enterTransaction2Return', 'EnterTransaction2Response',
                          ('TransactionID', 'ResponseCD', 'ResponseDesc')),
    'cancelTransaction': (cancel, 'cancelTransactionReturn', 'CancelTransactionResponse', ('Code', 'Description')),
    'getTransaction': (get, 'getTransactionReturn', 'GetTransactionResponse',
                       ('TransactionID', 'MerchantTransactionID', 'Name', 'RoutingNumber', 'AccountNumber', 'AcctTypeCD',
                        'CheckAmount', 'CreditDebit', 'StatusCD', 'EnteredDate', 'ResponseCD', 'ResponseDesc')),
    'listTransactionIDs': (list_ids, 'transactionIDs', None, None),
}


def local(tag):
    return tag.split('}')[-1]


def value(el, ids):
    """Decode one encoded element: follow href="#id", xsi:nil gives None, a struct gives a dict."""
    href = el.get('href')
    if href:
        el = ids.get(href.lstrip('#'))
        if el is None:
            raise Fault('Unresolved reference %s' % href)
    if el.get('{%s}nil' % XSI) in ('true', '1'):
        return None
    if len(el):
        return {local(k.tag): value(k, ids) for k in el}
    return el.text or ''


def envelope(body, encoded=True):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" xmlns:soapenc="%s" '
            'xmlns:tns="%s" xmlns:types="%s" xmlns:xsi="%s" xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
            '<soap:Body%s>%s</soap:Body></soap:Envelope>'
            % (SOAP, ENC, NS, TYPES, XSI, ' soap:encodingStyle="%s"' % ENC if encoded else '', body))


def fault(code, text):
    return envelope('<soap:Fault><faultcode>soap:%s</faultcode><faultstring>%s</faultstring><detail /></soap:Fault>'
                    % (code, escape(text)), encoded=False)


def encode(name, ret, rtype, fields, result):
    """The wrapper holds the return part as href="#id1"; the value follows as a multi-reference."""
    if rtype is None:
        items = ''.join('<Item>%s</Item>' % escape(s) for s in result)
        ref = '<soapenc:Array id="id1" soapenc:arrayType="xsd:string[%d]">%s</soapenc:Array>' % (len(result), items)
    else:
        parts = []
        for f in fields:
            if f in result:
                v = result[f]
                xtype = 'xsd:decimal' if isinstance(v, Decimal) else 'xsd:string'
                parts.append('<%s xsi:type="%s">%s</%s>' % (f, xtype, escape(str(v)), f))
        ref = '<types:%s id="id1" xsi:type="types:%s">%s</types:%s>' % (rtype, rtype, ''.join(parts), rtype)
    return '<tns:%sResponse><%s href="#id1" /></tns:%sResponse>%s' % (name, ret, name, ref)


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        try:
            body = ET.fromstring(data).find('{%s}Body' % SOAP)
            ids = {el.get('id'): el for el in body.iter() if el.get('id')}
            call = next(el for el in body if el.get('id') is None)
        except (ET.ParseError, AttributeError, StopIteration):
            return self.reply(500, fault('Client', 'The request is not a SOAP envelope.'), 'malformed request -> fault')
        name = local(call.tag)
        if not call.tag.startswith('{%s}' % NS) or name not in METHODS:
            return self.reply(500, fault('Client', 'No such operation: %s' % name), '%s -> fault (unknown method)' % name)
        handler, ret, rtype, fields = METHODS[name]
        params = None
        try:
            params = value(call[0], ids) if len(call) else None
            if not isinstance(params, dict):
                raise Fault('Missing %sInput' % name)
            with lock:
                result = handler(params)
        except Fault as e:
            return self.reply(500, fault('Server', str(e)), '%s user=%s -> fault: %s' % (name, user(params), e))
        if rtype is None:
            line = '%d id(s) for %s' % (len(result), params.get('MerchantTransID') or '')
        else:
            if 'ResponseCD' in fields:
                result['ResponseDesc'] = ENTER[result['ResponseCD']]
                line = '%s %s' % (result['ResponseCD'], result['ResponseDesc'])
            else:
                result['Description'] = CANCEL[result['Code']]
                line = '%s %s' % (result['Code'], result['Description'])
            if result.get('TransactionID') or params.get('TransactionID'):
                line += ' id=%s' % (result.get('TransactionID') or params.get('TransactionID'))
        self.reply(200, envelope(encode(name, ret, rtype, fields, result)), '%s user=%s -> %s' % (name, user(params), line))

    def reply(self, status, text, line):
        out = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(out)))
        self.end_headers()
        self.wfile.write(out)
        log('%s %s' % (self.path, line))

    def log_message(self, fmt, *args):
        pass


def main():
    global store_path
    ap = argparse.ArgumentParser(description='Teledraft ACH web service stand-in')
    ap.add_argument('--port', type=int, default=8082)
    ap.add_argument('--store', help='JSON file that keeps the transactions between runs')
    a = ap.parse_args()
    store_path = a.store
    if store_path and os.path.exists(store_path):
        with open(store_path) as f:
            state.update(json.load(f))
    srv = ThreadingHTTPServer(('127.0.0.1', a.port), Handler)
    srv.daemon_threads = True
    log('teledraft stand-in listening on http://127.0.0.1:%d' % a.port)
    try:
        srv.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
