#!/usr/bin/env python3
"""Stand-in for the card processor host that the library reaches over HTTPS
(svc/PT/SvcPayTechTIP.cs netSendRcvReq, SSLWebConn.cs). Written from the library's own
messages only: the requests as PTGen2Auth, PTGen2DebitAuth, PTGen2Settle and
PTGen2DebitSettle build them, the replies in the fixed layouts PTAuth2Gen,
PTDebitAuth2Gen and PTSettle2Gen read. Every answer is computed from the request
(merchant credentials, Luhn, expiry, amount, CVV, AVS, PIN data, settlement balance per
cookie session, duplicate batches); nothing is canned.

    python3 processor.py --port 8443 --cert CERT.pem --key KEY.pem

Runs in the foreground until killed and logs one line per request to stderr.
"""
import argparse, datetime, hashlib, itertools, re, secrets, socketserver, ssl, sys, threading, time
from decimal import Decimal
from http.server import BaseHTTPRequestHandler

STX, ETX, FS, RS, ACK, NAK = '\x02', '\x03', '\x1c', '\x1e', '\x06', '\x15'
TRAILER = STX + '000000F0000000055' + ETX          # PTGen2Settle/PTGen2DebitSettle.createSettleTrailerMsg

# MERCHNUMBER -> (USERNAME, PASSWORD), the two merchants seeded in db/tipnet.sql.
MERCHANTS = {'700000000001': ('user1', 'pass1'), '700000000002': ('user2', 'pass2')}
LIMIT = 1000000                                     # cents: amounts above 10000.00 decline
ERRORS = {'204': 'INVALID CARD NUMBER', '205': 'INVALID EXP DATE', '206': 'INVALID AMOUNT',
          '207': 'OVER LIMIT', '208': 'CVV MISMATCH', '209': 'INVALID MERCHANT',
          '210': 'INVALID PIN DATA', '211': 'NO ORIGINAL AUTH', '212': 'INVALID TRANSACTION'}
NEGATIVE = ('06', '24')                             # settlement detail codes that subtract

lock = threading.Lock()
counter = itertools.count(1)                        # retrieval reference and trace numbers
open_auths = {}                                     # (mid, pan) -> authorized cents outstanding
sessions = {}                                       # cookie SID -> open settlement batch
closed = set()                                      # (mid, batch) settled


def luhn(pan):
    if not pan.isdigit() or not 12 <= len(pan) <= 19:
        return False
    total = 0
    for i, ch in enumerate(reversed(pan)):
        d = int(ch) * (2 if i % 2 else 1)
        total += d - 9 if d > 9 else d
    return total % 10 == 0


def expired(mm, yy):
    if not (mm + yy).isdigit() or not 1 <= int(mm) <= 12:
        return True
    today = datetime.date.today()
    return (2000 + int(yy), int(mm)) < (today.year, today.month)


def cents(text):
    """'12.50', '.50', '-7.50' (PTUtils.fmtGENAmount) -> int cents, None if malformed."""
    return int(Decimal(text) * 100) if re.fullmatch(r'-?\d*\.\d\d', text or '') else None


def money(c, width):
    sign = '-' if c < 0 else ''
    return sign + ('%d.%02d' % divmod(abs(c), 100)).rjust(width - len(sign), '0')


def card_type(pan):
    if pan[:1] == '4': return 'VI', '01'
    if pan[:2] in ('51', '52', '53', '54', '55') or '2221' <= pan[:4] <= '2720': return 'MC', '02'
    if pan[:2] in ('34', '37'): return 'AX', '06'
    if pan[:4] == '6011' or pan[:2] == '65' or '644' <= pan[:3] <= '649': return 'DS', '12'
    if pan[:2] in ('36', '38') or '300' <= pan[:3] <= '305': return 'DC', '00'
    return 'XX', '00'


def code6(*parts):
    return hashlib.sha1(('|'.join(map(str, parts)) + str(time.time_ns())).encode()).hexdigest()[:6].upper()


def mask(pan):
    return 'x' + pan[-4:] if pan else '-'


def merchant_error(hdr, mid, tid):
    """Credentials of the Auth-* headers against the table, and the ids in the message."""
    m = MERCHANTS.get(hdr.get('Auth-MID', ''))
    if m is None or m != (hdr.get('Auth-User', ''), hdr.get('Auth-Password', '')):
        return True
    return mid is not None and (mid != hdr.get('Auth-MID') or tid != hdr.get('Auth-TID'))


def split_ident(body, hdr, sysind):
    """STX sysind A02000 client+MID+TID '1' ... : the part after MID+TID, located by the headers."""
    mid, tid = hdr.get('Auth-MID', ''), hdr.get('Auth-TID', '')
    head = STX + sysind
    i = body.find(mid + tid, len(head)) if mid and tid else -1
    if not body.startswith(head) or i < 0:
        return None
    return body[i + len(mid + tid):]


# ---- authorization (PTGen2Auth.createAuthMsg -> PTAuth2Gen) ---------------------------------

def auth_reply(ok, avs, code, seq, text, ct, ic, net, src, cvvr):
    return (STX + ('A' if ok else 'E') + avs + code.ljust(6)[:6] + '000000' + '%08d' % (next(counter) % 10**8)
            + '000' + seq + text.ljust(32)[:32] + ct + FS + ic + FS + net + src + FS
            + ('CVVR' + cvvr + FS if cvvr else '') + FS + ETX)


def do_auth(body, hdr):
    after = split_ident(body, hdr, 'K.A02000')
    m = re.match(r'1000(\d+)F(\d\d)(.)(\d\d)(.*)' + ETX, after or '', re.S)
    if not m:
        return auth_reply(False, ' ', '209', '000', ERRORS['209'], 'XX', '', '00', '9', ''), 'auth ? -> E 209'
    seq, tcode, entry, rest = m.group(1)[-3:].rjust(3, '0'), m.group(2), m.group(4), m.group(5)
    f = rest.split(FS)
    if entry == '02':                                   # manual: PAN FS MMYY FS amount FS filler FS
        pan, exp, amt, k = f[0], f[1] if len(f) > 1 else '', f[2] if len(f) > 2 else '', 4
    elif entry == '03':                                 # track 2: PAN=YYMM...
        t = f[0].lstrip(';')
        pan, yymm = t.split('=')[0], t.split('=')[1][:4] if '=' in t else ''
        exp, amt, k = yymm[2:] + yymm[:2], f[1] if len(f) > 1 else '', 3
    else:                                               # track 1: B PAN ^ NAME ^ YYMM...
        t = f[0].lstrip('%').split('^')
        pan, yymm = t[0][1:], t[2][:4] if len(t) > 2 else ''
        exp, amt, k = yymm[2:] + yymm[:2], f[1] if len(f) > 1 else '', 3
    street = zipc = ''
    for i in range(k, len(f)):                          # industry block 002/003/004/007, then street, zip
        if re.match(r'00[2347]', f[i]):
            street = f[i + 3] if i + 3 < len(f) else ''
            zipc = f[i + 4] if i + 4 < len(f) else ''
            break
    cvvr, cvv_bad = '', False
    for x in f[k:]:
        if x.startswith('CVPI') and len(x) > 4:
            cv = re.match(r'CVPI1VF(\d)(.*)', x)
            if cv:
                cvv = cv.group(2)[:int(cv.group(1))]
                cvv_bad = not (cvv.isdigit() and len(cvv) == (4 if pan[:2] in ('34', '37') else 3)) or set(cvv) == {'0'}
                cvvr = 'N' if cvv_bad else 'M'
            else:
                cvvr = {'2': 'P', '9': 'S'}.get(x[4], 'U')
    zip_ok = re.fullmatch(r'\d{5}(-?\d{4})?', zipc) is not None
    addr_ok = street[:1].isdigit()
    if not street and not zipc:
        avs = 'U'
    elif addr_ok and zip_ok:
        avs = 'Y' if len(zipc) == 5 else 'X'
    elif addr_ok:
        avs = 'A'
    elif zip_ok:
        avs = 'Z' if len(zipc) == 5 else 'W'
    else:
        avs = 'N'
    c, mid = cents(amt), hdr.get('Auth-MID', '')
    ct, net = card_type(pan)
    key = (mid, pan)
    with lock:
        if merchant_error(hdr, None, None): err = '209'
        elif tcode not in ('01', '02', '08', '09'): err = '212'
        elif not luhn(pan): err = '204'
        elif expired(exp[:2], exp[2:4]) or len(exp) != 4: err = '205'
        elif c is None or c <= 0: err = '206'
        elif c > LIMIT: err = '207'
        elif cvv_bad: err = '208'
        elif tcode in ('08', '09') and key not in open_auths: err = '211'
        elif tcode == '09' and open_auths[key] < c: err = '211'
        else:
            err = None
            open_auths[key] = open_auths.get(key, 0) + (-c if tcode == '09' else c)
    line = 'auth %s %s %s %s' % (tcode, mid, mask(pan), amt)
    if err:
        return auth_reply(False, avs, err, seq, ERRORS[err], ct, '', '00', '9', cvvr), line + ' -> E ' + err
    appr = code6(mid, pan, c, seq)
    ic = str(int(hashlib.sha1((appr + pan).encode()).hexdigest(), 16))[:15] if ct == 'VI' else ''
    return auth_reply(True, avs, appr, seq, 'APPROVED', ct, ic, net, '5', cvvr), \
        line + ' -> A %s AVS=%s CVV=%s' % (appr, avs, cvvr or '-')


# ---- debit (PTGen2DebitAuth.createAuthMsg -> PTDebitAuth2Gen, 103 bytes) --------------------

def do_debit(body, hdr):
    after = split_ident(body, hdr, body[1:3] + 'A02000')
    m = re.match(r'1(?P<seq>\d{6})F(?P<code>\d\d).\d\d(?P<track>[^\x1c]*)\x1c(?P<amt>[^\x1c]*)\x1c[^\x1c]*\x1c'
                 r'(?P<pin>[^\x1c]*)\x1c(?P<cb>[^\x1c]*)\x1c\x03', after or '')
    g = m.groupdict() if m else dict(seq='000000', code='', track='', amt='', pin='', cb='')
    seq, tcode, track, amt, pinblk, cashback = g['seq'], g['code'], g['track'], g['amt'], g['pin'], g['cb']
    track = track.lstrip(';')
    pan, yymm = track.split('=')[0], track.split('=')[1][:4] if '=' in track else ''
    c, cb, mid = cents(amt), cents(cashback) if cashback else 0, hdr.get('Auth-MID', '')
    with lock:
        trace = '%08d' % (next(counter) % 10**8)
    if not m or merchant_error(hdr, None, None): err = '209'
    elif tcode not in ('21', '22', '24'): err = '212'
    elif not luhn(pan): err = '204'
    elif expired(yymm[2:], yymm[:2]) or len(yymm) != 4: err = '205'
    elif c is None or c <= 0 or cb is None or (tcode == '22' and not 0 < cb <= c): err = '206'
    elif c > LIMIT: err = '207'
    elif not (len(pinblk) > 16 and re.fullmatch(r'[0-9A-Fa-f]{16}', pinblk[-16:])): err = '210'
    else: err = None
    code, text = (err + '   ', ERRORS[err]) if err else (code6(mid, pan, c, seq), 'APPROVED')
    reply = (STX + ('E' if err else 'A') + ' ' + code + '000000' + '%08d' % int(trace) + seq + text.ljust(32)
             + 'DB' + FS + trace + FS + ('00' if err else '03') + ('9' if err else '5') + '00000000' + FS
             + '0' * 16 + FS + ETX)
    return reply, 'debit %s %s %s %s -> %s %s trace %s' % (tcode, mid, mask(pan), amt, 'E' if err else 'A',
                                                           err or code, trace)


# ---- settlement (PTGen2Settle / PTGen2DebitSettle -> PTSettle2Gen, 101 bytes) ---------------

def settle_reply(ok, text, batch, cnt, net, opened, auth='      '):
    now = datetime.datetime.now().strftime('%m%d%y%H%M')
    return (STX + ('A' if ok else 'E') + ' ' + auth + batch + '%08d' % (next(counter) % 10**8) + '000000'
            + text.ljust(32)[:32] + FS + 'N' + 'N' + (opened or now) + now + '%06d' % cnt + money(net, 10) + ETX)


def do_header(body, hdr, code):
    after = split_ident(body, hdr, 'K.A02000')
    m = re.match(r'1000\d+F(\d\d)(\d{6})0000(\d{6})(-?\d*\.\d\d)' + FS, after or '')
    mid = hdr.get('Auth-MID', '')
    sid = re.search(r'SID=([0-9a-f]+)', hdr.get('Cookie', '') or '')
    with lock:
        if code == '54':                                  # header 2: ACK if the cookie names an open batch
            s = sessions.get(sid.group(1)) if sid else None
            ok = s is not None and m is not None and s['mid'] == mid and s['batch'] == m.group(2)
            return (ACK if ok else NAK), None, 'header2 %s -> %s' % (mid, 'ACK' if ok else 'NAK')
        if not m or merchant_error(hdr, None, None):
            return settle_reply(False, ERRORS['209'], '000000', 0, 0, None), None, 'header1 %s -> E 209' % mid
        batch, cnt, net = m.group(2), int(m.group(3)), cents(m.group(4))
        if (mid, batch) in closed:
            return settle_reply(False, 'DUPLICATE BATCH', batch, cnt, net, None), None, \
                'header1 %s batch %s -> DUPLICATE' % (mid, batch)
        sid = secrets.token_hex(12)
        opened = datetime.datetime.now().strftime('%m%d%y%H%M')
        sessions[sid] = dict(mid=mid, batch=batch, count=cnt, net=net, got=0, sum=0, opened=opened)
        return settle_reply(True, 'OK BATCH OPEN', batch, cnt, net, opened), sid, \
            'header1 %s batch %s count %d net %s -> OK session %s' % (mid, batch, cnt, m.group(4), sid)


def do_detail(body, hdr):
    m = re.match(r'\x02000(\d*)F(\d{8})(\d\d)([AC])(\d\d|\D)(\d+)' + FS + r'(\d{4})(-?\d*\.\d\d)' + FS, body)
    sid = re.search(r'SID=([0-9a-f]+)', hdr.get('Cookie', '') or '')
    with lock:
        s = sessions.get(sid.group(1)) if sid else None
        if not m or s is None or s['mid'] != hdr.get('Auth-MID'):
            return NAK, 'detail -> NAK (%s)' % ('no session' if s is None else 'malformed')
        code, c = m.group(3), cents(m.group(8))
        s['got'] += 1
        s['sum'] += -c if code in NEGATIVE else c
        return ACK, 'detail %s %s %s %s -> ACK (%d of %d)' % (s['mid'], code, mask(m.group(6)), m.group(8),
                                                                s['got'], s['count'])


def do_trailer(hdr):
    sid = re.search(r'SID=([0-9a-f]+)', hdr.get('Cookie', '') or '')
    with lock:
        s = sessions.pop(sid.group(1), None) if sid else None
        if s is None:
            return settle_reply(False, 'NO OPEN BATCH', '000000', 0, 0, None), 'trailer -> E no session'
        ok = s['got'] == s['count'] and s['sum'] == s['net']
        if ok:
            closed.add((s['mid'], s['batch']))
        text = 'OK BATCH ACCEPTED' if ok else 'OUT OF BALANCE'
        return settle_reply(ok, text, s['batch'], s['got'], s['sum'], s['opened'],
                            code6(s['mid'], s['batch']) if ok else '      '), \
            'trailer %s batch %s count %d/%d net %s/%s -> %s' % (s['mid'], s['batch'], s['got'], s['count'],
                                                                money(s['sum'], 1), money(s['net'], 1), text)


# ---- HTTP over TLS ---------------------------------------------------------------------------

class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.0'

    def setup(self):
        self.request.settimeout(30)
        self.request = self.server.ctx.wrap_socket(self.request, server_side=True)
        super().setup()

    def do_POST(self):
        hdr = self.headers
        body = self.rfile.read(int(hdr.get('Content-length') or 0)).decode('latin-1')
        cookie = None
        code = re.match(r'1000\d+F(\d\d)', split_ident(body, hdr, 'K.A02000') or '')
        if body == TRAILER:
            reply, line = do_trailer(hdr)
        elif body.startswith(STX + '000'):
            reply, line = do_detail(body, hdr)
        elif body.startswith(STX + 'L.'):
            reply, line = do_debit(body, hdr)
        elif body.startswith(STX + 'K.') and hdr.get('Stateless-Transaction') == 'False':
            reply, cookie, line = do_header(body, hdr, '51' if hdr.get('Header-Record') == 'True' else '54')
        elif body.startswith(STX + 'K.') and code and code.group(1) in ('21', '22', '24'):
            reply, line = do_debit(body, hdr)
        elif body.startswith(STX + 'K.'):
            reply, line = do_auth(body, hdr)
        else:
            reply, line = NAK, 'unknown message -> NAK'
        # SSLWebConn: every header line ends in CRLF, no Error-Code header, the body follows the
        # last LF and nothing after it; the connection closes after the reply.
        self.send_response(200, 'OK')
        self.send_header('Content-type', 'UTF197/TCS')
        if cookie:
            self.send_header('Set-Cookie', 'SID=%s; path=/' % cookie)
        self.send_header('Content-length', str(len(reply)))
        self.end_headers()
        self.wfile.write(reply.encode('latin-1'))
        sys.stderr.write('%s %s\n' % (datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S'), line))
        sys.stderr.flush()

    def finish(self):
        try:
            super().finish()
            self.request.settimeout(2)
            self.request.unwrap().close()                   # TLS close_notify, then close
        except (OSError, ValueError):
            pass
        finally:
            self.request.close()

    def log_message(self, fmt, *args):
        pass


class Server(socketserver.ThreadingMixIn, socketserver.TCPServer):
    daemon_threads = True
    allow_reuse_address = True

    def handle_error(self, request, client_address):
        sys.stderr.write('%s connection error: %s\n' % (datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S'),
                                                         sys.exc_info()[1]))


def main():
    ap = argparse.ArgumentParser(description='card processor host stand-in')
    ap.add_argument('--port', type=int, default=8443)
    ap.add_argument('--cert', required=True)
    ap.add_argument('--key', required=True)
    a = ap.parse_args()
    srv = Server(('127.0.0.1', a.port), Handler)
    srv.ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    srv.ctx.load_cert_chain(a.cert, a.key)
    sys.stderr.write('processor stand-in listening on https://127.0.0.1:%d\n' % a.port)
    sys.stderr.flush()
    try:
        srv.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
