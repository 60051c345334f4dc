#!/usr/bin/env python3
"""Stand-in SMTP receiver for the library's receipt e-mail (lanlarix/SmtpEmail.cs, called by
Receipt.sendEmail). The library sends with System.Net.Mail.SmtpClient to mail.example:25
(mapped to 127.0.0.1 in /etc/hosts), with a NetworkCredential and without EnableSsl, so this
speaks plain SMTP: EHLO/HELO, AUTH PLAIN/LOGIN (any credentials are accepted), MAIL FROM,
RCPT TO, DATA, RSET, NOOP, QUIT. No STARTTLS, since the library never asks for it.

Each message is stored as DIR/<n>.eml (n = 1, 2, ...): X-Envelope-From and X-Envelope-To
header lines, then the DATA text as received (dot-unstuffed, CRLF line ends).

    python3 smtp.py --port 25 --dir DIR

Binds 127.0.0.1, runs in the foreground until killed, logs one line per event to stderr.
"""
import argparse, base64, os, re, socketserver, sys, threading

lock = threading.Lock()
args = None


def log(msg):
    print(msg, file=sys.stderr, flush=True)


def store(sender, rcpts, data):
    """Write the message to the next free <n>.eml in the directory and return its path."""
    with lock:
        used = [int(m.group(1)) for m in (re.fullmatch(r'(\d+)\.eml', f) for f in os.listdir(args.dir)) if m]
        path = os.path.join(args.dir, '%d.eml' % (max(used, default=0) + 1))
        with open(path, 'wb') as f:
            f.write(b'X-Envelope-From: ' + sender.encode() + b'\r\n')
            f.write(b'X-Envelope-To: ' + ', '.join(rcpts).encode() + b'\r\n')
            f.write(data)
    return path


class Handler(socketserver.StreamRequestHandler):
    def send(self, line):
        self.wfile.write(line.encode() + b'\r\n')
        self.wfile.flush()

    def readline(self):
        line = self.rfile.readline()
        if not line:
            raise ConnectionError('client closed')
        return line.rstrip(b'\r\n').decode('utf-8', 'replace')

    def handle(self):
        self.sender, self.rcpts = None, []
        self.send('220 localhost stand-in SMTP ready')
        try:
            while True:
                line = self.readline()
                verb, _, arg = line.partition(' ')
                verb = verb.upper()
                if verb == 'EHLO':
                    self.send('250-localhost')
                    self.send('250-AUTH PLAIN LOGIN')
                    self.send('250 8BITMIME')
                elif verb == 'HELO':
                    self.send('250 localhost')
                elif verb == 'AUTH':
                    self.auth(arg)
                elif verb == 'MAIL':
                    m = re.match(r'FROM:\s*<?([^>\s]*)>?', arg, re.I)
                    if not m:
                        self.send('501 Syntax: MAIL FROM:<address>')
                        continue
                    self.sender, self.rcpts = m.group(1), []
                    self.send('250 OK')
                elif verb == 'RCPT':
                    m = re.match(r'TO:\s*<?([^>\s]*)>?', arg, re.I)
                    if self.sender is None:
                        self.send('503 Need MAIL first')
                    elif not m:
                        self.send('501 Syntax: RCPT TO:<address>')
                    else:
                        self.rcpts.append(m.group(1))
                        self.send('250 OK')
                elif verb == 'DATA':
                    if not self.rcpts:
                        self.send('503 Need RCPT first')
                        continue
                    self.send('354 End data with <CR><LF>.<CR><LF>')
                    data = b''
                    while True:
                        raw = self.rfile.readline()
                        if not raw:
                            raise ConnectionError('client closed in DATA')
                        if raw.rstrip(b'\r\n') == b'.':
                            break
                        if raw.startswith(b'.'):
                            raw = raw[1:]
                        data += raw
                    path = store(self.sender, self.rcpts, data)
                    log('stored %s from %s to %s' % (path, self.sender, ', '.join(self.rcpts)))
                    self.sender, self.rcpts = None, []
                    self.send('250 OK queued')
                elif verb == 'RSET':
                    self.sender, self.rcpts = None, []
                    self.send('250 OK')
                elif verb == 'NOOP':
                    self.send('250 OK')
                elif verb == 'QUIT':
                    self.send('221 Bye')
                    return
                else:
                    self.send('502 Command not implemented')
        except ConnectionError:
            pass

    def auth(self, arg):
        mech, _, initial = arg.partition(' ')
        mech = mech.upper()
        if mech == 'PLAIN':
            if not initial:
                self.send('334 ')
                initial = self.readline()
            user = base64.b64decode(initial).split(b'\0')[1].decode('utf-8', 'replace')
        elif mech == 'LOGIN':
            if initial:
                user = base64.b64decode(initial).decode('utf-8', 'replace')
            else:
                self.send('334 VXNlcm5hbWU6')          # "Username:"
                user = base64.b64decode(self.readline()).decode('utf-8', 'replace')
            self.send('334 UGFzc3dvcmQ6')              # "Password:"
            self.readline()
        else:
            self.send('504 Unrecognized authentication type')
            return
        log('AUTH %s user %s' % (mech, user))
        self.send('235 Authentication successful')


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    global args
    p = argparse.ArgumentParser(description='Stand-in SMTP receiver for the receipt e-mail.')
    p.add_argument('--port', type=int, default=25)
    p.add_argument('--dir', required=True, help='directory for the <n>.eml files')
    args = p.parse_args()
    os.makedirs(args.dir, exist_ok=True)
    with Server(('127.0.0.1', args.port), Handler) as srv:
        log('smtp stand-in listening on 127.0.0.1:%d, storing in %s' % (args.port, args.dir))
        srv.serve_forever()


if __name__ == '__main__':
    main()
