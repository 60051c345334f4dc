#!/usr/bin/env python3
"""Stand-in for the AchNow ACH web service (SOAP 1.1, document/literal wrapped), written from
the library's proxy (src/ACHNOW/AchNowService*.cs, response classes in
src/ACHNOW/Reference.Types.cs) and its callers (src/lanlarix/Module1.cs, VanGuard and
ACHInputs). It answers the three web methods the library calls:

  AchNowInsertPPDTransaction(UserId, Password, AccountName, ABA, AccountNumber, AccountType,
      TransactionType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, ...)
      -> AchNowInsertTransactionResp {ResponseCode, ResponseMsg, ResponseText, TransactionId}
  AchNowDeleteTransaction(UserId, Password, TransactionId)
      -> AchNowDeleteTransactionResp {ResponseCode, ResponseMsg, ResponseText}
  AchNowProcessTransactions(UserId, Password)
      -> AchNowProcessTransactionsResp {ResponseCode, ResponseMsg, ResponseText,
                                        TransmittalRegisterXml}

Every answer is computed from the request: the credentials against the merchant table below
(the same as MERCHANT_SETTINGS ACH_USERNAME/ACH_PASSWORD in the database seed), the ABA
routing number (sent as an int's text, so it is padded back to 9 digits, then the 3-7-1
checksum), the account number, account type, transaction type and amount. Accepted entries
are kept (in memory, or in the JSON file given by --store) as open; Process submits all open
entries of that user and Delete removes an open one, refusing a processed one.
ResponseCode 0 with ResponseMsg SUCCESS is success (Module1.cs); anything else is a refusal.
Any request path is accepted, so the host config may point at
http://127.0.0.1:PORT/achnowwebservice/achnowservice.asmx.

    python3 achnow.py --port 8081 [--store FILE.json]

Binds 127.0.0.1, runs in the foreground until killed, logs one line per request to stderr.
"""
import argparse, datetime, json, os, re, sys, threading
import xml.etree.ElementTree as ET
from decimal import Decimal, InvalidOperation
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'
XSI = 'http://www.w3.org/2001/XMLSchema-instance'
NS = 'https://www.achnow.us/AchNowWebService/AchNowService'

# UserId -> Password, as seeded in MERCHANT_SETTINGS (ACH_USERNAME, ACH_PASSWORD).
MERCHANTS = {'achuser1': 'achpass1', 'achuser2': 'achpass2'}

# ResponseCode -> (ResponseMsg, ResponseText). 0 is the only success.
CODES = {
    0: ('SUCCESS', ''),
    10: ('ERROR', 'Invalid UserId or Password.'),
    20: ('ERROR', 'Invalid ABA routing number.'),
    21: ('ERROR', 'Invalid account number.'),
    22: ('ERROR', 'Invalid account type.'),
    23: ('ERROR', 'Invalid transaction type.'),
    24: ('ERROR', 'Invalid check amount.'),
    25: ('ERROR', 'Account name is required.'),
    30: ('ERROR', 'Transaction not found.'),
    31: ('ERROR', 'Transaction has already been processed and cannot be deleted.'),
    32: ('ERROR', 'Transaction has already been deleted.'),
}

lock = threading.Lock()
state = {'next_id': 100001, 'next_transmittal': 1, 'transactions': {}}
store_path = None


def log(msg):
    print('%s %s' % (datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S'), msg), file=sys.stderr, flush=True)


def save():
    if store_path:
        tmp = store_path + '.tmp'
        with open(tmp, 'w') as f:
            json.dump(state, f, indent=1)
        os.replace(tmp, store_path)


def aba_ok(text):
    """9 digits after padding the leading zeros back, and the ABA 3-7-1 checksum."""
    if not re.fullmatch(r'\d{1,9}', text or ''):
        return False
    d = [int(c) for c in text.zfill(9)]
    return sum(w * x for w, x in zip((3, 7, 1) * 3, d)) % 10 == 0 and any(d)


def amount(text):
    """CheckAmount is float.ToString("f2") in the host's culture: '12.50', '-3.00' or '12,50'."""
    t = (text or '').strip()
    if not re.fullmatch(r'-?\d+([.,]\d{1,2})?', t):
        return None
    try:
        return Decimal(t.replace(',', '.'))
    except InvalidOperation:
        return None


def login(p):
    return p.get('UserId') in MERCHANTS and MERCHANTS[p.get('UserId')] == p.get('Password')


def insert(p):
    if not login(p):
        return 10, {'TransactionId': '0'}
    amt = amount(p.get('CheckAmount'))
    ttype = p.get('TransactionType')
    if not (p.get('AccountName') or '').strip():
        code = 25
    elif not aba_ok(p.get('ABA')):
        code = 20
    elif not re.fullmatch(r'\d{4,17}', p.get('AccountNumber') or ''):
        code = 21
    elif p.get('AccountType') not in ('C', 'S', 'B', 'R'):
        code = 22
    elif ttype not in ('Debit', 'Credit'):
        code = 23
    elif amt is None or amt == 0 or (ttype == 'Debit' and amt < 0):
        code = 24
    else:
        code = 0
    if code:
        return code, {'TransactionId': '0'}
    tid = str(state['next_id'])
    state['next_id'] += 1
    state['transactions'][tid] = {
        'UserId': p['UserId'], 'Status': 'open', 'AccountName': p['AccountName'],
        'ABA': p['ABA'].zfill(9), 'AccountNumber': p['AccountNumber'], 'AccountType': p['AccountType'],
        'TransactionType': ttype, 'CheckAmount': '%.2f' % abs(amt), 'CheckNumber': p.get('CheckNumber') or '',
        'CheckDate': p.get('CheckDate') or '', 'Reference': p.get('Reference') or '',
        'ConsumerInHouseId': p.get('ConsumerInHouseId') or '', 'Entered': datetime.datetime.now().isoformat(timespec='seconds')}
    save()
    return 0, {'TransactionId': tid, 'ResponseText': 'Transaction %s accepted.' % tid}


def delete(p):
    if not login(p):
        return 10, {}
    tid = (p.get('TransactionId') or '').strip()
    t = state['transactions'].get(tid)
    if t is None or t['UserId'] != p['UserId']:
        return 30, {}
    if t['Status'] == 'processed':
        return 31, {}
    if t['Status'] == 'deleted':
        return 32, {}
    t['Status'] = 'deleted'
    save()
    return 0, {'ResponseText': 'Transaction %s deleted.' % tid}


def process(p):
    if not login(p):
        return 10, {'TransmittalRegisterXml': ''}
    items = sorted((int(k), k, t) for k, t in state['transactions'].items()
                   if t['UserId'] == p['UserId'] and t['Status'] == 'open')
    number = state['next_transmittal']
    now = datetime.datetime.now().isoformat(timespec='seconds')
    totals = {'Debit': [0, Decimal(0)], 'Credit': [0, Decimal(0)]}
    rows = []
    for _, tid, t in items:
        t['Status'] = 'processed'
        t['Transmittal'] = number
        totals[t['TransactionType']][0] += 1
        totals[t['TransactionType']][1] += Decimal(t['CheckAmount'])
        rows.append('<Transaction TransactionId="%s" AccountName=%s ABA="%s" AccountNumber="%s" '
                    'AccountType="%s" TransactionType="%s" CheckAmount="%s" CheckNumber=%s Reference=%s/>'
                    % (tid, q(t['AccountName']), t['ABA'], 'X' * (len(t['AccountNumber']) - 4) + t['AccountNumber'][-4:],
                       t['AccountType'], t['TransactionType'], t['CheckAmount'], q(t['CheckNumber']), q(t['Reference'])))
    if items:
        state['next_transmittal'] += 1
    save()
    register = ('<TransmittalRegister TransmittalNumber="%d" UserId=%s Processed="%s">%s'
                '<Totals EntryCount="%d" DebitCount="%d" DebitAmount="%.2f" CreditCount="%d" CreditAmount="%.2f"/>'
                '</TransmittalRegister>'
                % (number if items else 0, q(p['UserId']), now, ''.join(rows), len(items),
                   totals['Debit'][0], totals['Debit'][1], totals['Credit'][0], totals['Credit'][1]))
    text = ('%d transaction(s) processed in transmittal %d.' % (len(items), number)) if items \
        else 'No open transactions to process.'
    return 0, {'ResponseText': text, 'TransmittalRegisterXml': register}


def q(v):
    return '"%s"' % escape(v or '', {'"': '&quot;'})


# Web method -> (handler, name of the returned element, fields of the returned class in order).
METHODS = {
    'AchNowInsertPPDTransaction': (insert, 'AchNowInsertTransactionResp',
                                   ('ResponseCode', 'ResponseMsg', 'ResponseText', 'TransactionId')),
    'AchNowDeleteTransaction': (delete, 'AchNowDeleteTransactionResp',
                                ('ResponseCode', 'ResponseMsg', 'ResponseText')),
    'AchNowProcessTransactions': (process, 'AchNowProcessTransactionsResp',
                                  ('ResponseCode', 'ResponseMsg', 'ResponseText', 'TransmittalRegisterXml')),
}


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" xmlns:xsi="%s" '
            'xmlns:xsd="http://www.w3.org/2001/XMLSchema"><soap:Body>%s</soap:Body></soap:Envelope>'
            % (SOAP, XSI, body))


def fault(code, text):
    return envelope('<soap:Fault><faultcode>soap:%s</faultcode><faultstring>%s</faultstring><detail /></soap:Fault>'
                    % (code, escape(text)))


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        try:
            call = ET.fromstring(data).find('{%s}Body' % SOAP)[0]
        except (ET.ParseError, TypeError, IndexError):
            return self.reply(500, fault('Client', 'The request is not a SOAP envelope.'), 'malformed request -> fault')
        name = call.tag.split('}')[-1]
        if not call.tag.startswith('{%s}' % NS) or name not in METHODS:
            return self.reply(500, fault('Client', 'Web method %s is not served by this stand-in.' % name), '%s -> fault (unknown method)' % name)
        params = {}
        for child in call:
            if child.get('{%s}nil' % XSI) != 'true':
                params[child.tag.split('}')[-1]] = child.text or ''
        handler, resp, fields = METHODS[name]
        with lock:
            code, extra = handler(params)
        values = {'ResponseCode': str(code), 'ResponseMsg': CODES[code][0], 'ResponseText': CODES[code][1]}
        values.update(extra)
        inner = ''.join('<%s>%s</%s>' % (f, escape(values.get(f, '')), f) for f in fields)
        body = '<%sResponse xmlns="%s"><%s>%s</%s></%sResponse>' % (name, NS, resp, inner, resp, name)
        self.reply(200, envelope(body), '%s user=%s%s -> %d %s %s' % (
            name, params.get('UserId', ''), (' id=' + params['TransactionId']) if 'TransactionId' in params else '',
            code, values['ResponseMsg'], values['ResponseText']))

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
    ap = argparse.ArgumentParser(description='AchNow ACH web service stand-in')
    ap.add_argument('--port', type=int, default=8081)
    ap.add_argument('--store', help='JSON file that keeps the transactions between runs')
    a = ap.parse_args()
    store_path = a.store
    if store_path and os.path.exists(store_path):
        with open(store_path) as f:
            state.update(json.load(f))
    srv = ThreadingHTTPServer(('127.0.0.1', a.port), Handler)
    srv.daemon_threads = True
    log('achnow stand-in listening on http://127.0.0.1:%d' % a.port)
    try:
        srv.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
