#!/usr/bin/python3
# Stand-in for the mail server the program's alarm e-mail uses, on 127.0.0.1: an SMTP server
# (Debian's python3-aiosmtpd) that takes any login (AUTH PLAIN/LOGIN, no TLS) and stores each
# message as an .eml file in FOLDER/sent, and a POP3 server (standard library) that serves the
# .eml files in FOLDER/inbox to any USER/PASS (STAT, LIST, UIDL, RETR, DELE, RSET, QUIT).
# Drop a request mail into FOLDER/inbox to have the program read it. Every step is logged.
#
#   python3 mailstub.py --smtp 2525 --pop 1110 --folder /tmp/quaroza-mail
import argparse, email, logging, os, socketserver, threading, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

p = argparse.ArgumentParser(description="SMTP + POP3 stand-in")
p.add_argument("--smtp", type=int, default=2525, help="SMTP port")
p.add_argument("--pop", type=int, default=1110, help="POP3 port")
p.add_argument("--folder", default="/tmp/quaroza-mail", help="sent/ gets the mail sent, inbox/ is served by POP3")
a = p.parse_args()
sent, inbox = os.path.join(a.folder, "sent"), os.path.join(a.folder, "inbox")
os.makedirs(sent, exist_ok=True)
os.makedirs(inbox, exist_ok=True)
inbox_lock = threading.Lock()
logging.getLogger("mail.log").setLevel(logging.ERROR)  # aiosmtpd warns of its own login_data use


def log(text):
    t = time.time()
    print(time.strftime("%H:%M:%S", time.localtime(t)) + ".%03d " % (t * 1000 % 1000) + text, flush=True)


def accept_login(server, session, envelope, mechanism, auth_data):
    log("smtp: AUTH %s as %s" % (mechanism, getattr(auth_data, "login", b"").decode(errors="replace")))
    return AuthResult(success=True)


class Store:
    async def handle_DATA(self, server, session, envelope):
        name = time.strftime("%Y%m%d-%H%M%S-") + "%06d.eml" % (time.time() * 1e6 % 1e6)
        with open(os.path.join(sent, name), "wb") as f:
            f.write(envelope.original_content)
        msg = email.message_from_bytes(envelope.original_content)
        log("smtp: stored %s (%d bytes) from %s to %s, subject %r" % (
            name, len(envelope.original_content), envelope.mail_from, ",".join(envelope.rcpt_tos), msg["Subject"]))
        return "250 OK stored"


class Pop3(socketserver.StreamRequestHandler):
    def say(self, text):
        self.wfile.write(text.encode() + b"\r\n")
        log("pop3 < " + text.split("\r\n")[0])

    def handle(self):
        log("pop3: connection from %s:%d" % self.client_address)
        self.say("+OK stand-in POP3 ready")
        msgs, deleted = None, set()
        while True:
            line = self.rfile.readline().decode("latin-1").strip()
            if not line:
                break
            w = line.split()
            cmd, arg = w[0].upper(), w[1:]
            log("pop3 > " + (cmd + " ****" if cmd == "PASS" else line))
            n = int(arg[0]) if arg and arg[0].isdigit() else 0
            ok = msgs is not None and (not arg or 0 < n <= len(msgs) and n not in deleted)
            if cmd == "CAPA":
                self.say("+OK\r\nUSER\r\nUIDL\r\n.")
            elif cmd == "USER":
                self.say("+OK")
            elif cmd == "PASS":
                with inbox_lock:
                    msgs = [(f, self.load(f)) for f in sorted(os.listdir(inbox)) if f.endswith(".eml")]
                self.say("+OK %d messages" % len(msgs))
            elif cmd == "QUIT":
                with inbox_lock:
                    for i in sorted(deleted):
                        os.remove(os.path.join(inbox, msgs[i - 1][0]))
                        log("pop3: deleted " + msgs[i - 1][0])
                self.say("+OK bye")
                break
            elif cmd == "NOOP" and msgs is not None:
                self.say("+OK")
            elif not ok:
                self.say("-ERR no such message" if msgs is not None else "-ERR log in first")
            elif cmd == "STAT":
                live = [m for i, m in enumerate(msgs, 1) if i not in deleted]
                self.say("+OK %d %d" % (len(live), sum(len(m[1]) for m in live)))
            elif cmd in ("LIST", "UIDL"):
                item = lambda i: "%d %s" % (i, len(msgs[i - 1][1]) if cmd == "LIST" else msgs[i - 1][0])
                if arg:
                    self.say("+OK " + item(n))
                else:
                    self.say("\r\n".join(["+OK"] + [item(i) for i in range(1, len(msgs) + 1) if i not in deleted] + ["."]))
            elif cmd == "RETR" and arg:
                data = msgs[n - 1][1]
                stuffed = b"\r\n".join(b"." + s if s.startswith(b".") else s for s in data.split(b"\r\n"))
                self.say("+OK %d octets" % len(data))
                self.wfile.write(stuffed + b"\r\n.\r\n")
            elif cmd == "DELE" and arg:
                deleted.add(n)
                self.say("+OK marked")
            elif cmd == "RSET":
                deleted.clear()
                self.say("+OK")
            else:
                self.say("-ERR unknown command")

    @staticmethod
    def load(name):
        with open(os.path.join(inbox, name), "rb") as f:
            data = f.read().replace(b"\r\n", b"\n").rstrip(b"\n")
        return data.replace(b"\n", b"\r\n")


Controller(Store(), hostname="127.0.0.1", port=a.smtp, authenticator=accept_login, auth_require_tls=False).start()
socketserver.ThreadingTCPServer.allow_reuse_address = True
pop = socketserver.ThreadingTCPServer(("127.0.0.1", a.pop), Pop3)
log("smtp on 127.0.0.1:%d -> %s; pop3 on 127.0.0.1:%d <- %s" % (a.smtp, sent, a.pop, inbox))
pop.serve_forever()
