#!/usr/bin/python3
# Stand-in for the program's three web peers, on 127.0.0.1 (Python 3 standard library only):
#  /call          the web phone service WebPhone.cs calls through GenericHttp: POST a call (JSON
#                 phone/guid/message/user/password), GET /call?guid= its status, DELETE it;
#  /service-api/monitor-records.php   the service records endpoint ServiceRecords.cs posts to;
#  /upload        the farm web server HttpUploader posts its multipart batches of file actions to,
#                 carried out against a folder.
# Each request is logged with a time stamp.
#
#   python3 webstub.py 8081 --folder /tmp/quaroza-web --result answered
import argparse, email.parser, email.policy, json, os, threading, time, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

p = argparse.ArgumentParser(description="web phone / service records / upload stand-in")
p.add_argument("port", type=int)
p.add_argument("--folder", default="/tmp/quaroza-web", help="upload folder; records.jsonl goes here too")
p.add_argument("--result", choices=["answered", "no-answer", "busy"], default="answered", help="how each call ends")
p.add_argument("--polls", type=int, default=2, help="status polls answered 'calling', then as many 'ringing'")
p.add_argument("--records-status", type=int, default=200, help="status for service records posts (e.g. 500)")
p.add_argument("--user", default="", help="when set, user and password must match (else 401 / Error)")
p.add_argument("--password", default="")
a = p.parse_args()
os.makedirs(a.folder, exist_ok=True)
calls = {}           # guid -> polls answered so far
lock = threading.Lock()


def log(text):
    t = time.time()
    print(time.strftime("%H:%M:%S", time.localtime(t)) + ".%03d " % (t * 1000 % 1000) + text, flush=True)


def allowed(user, password):
    return not a.user or (user == a.user and password == a.password)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        pass

    def answer(self, code, text, ctype="application/json"):
        body = text.encode()
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)
        log("  -> %d %s" % (code, text.strip().replace("\n", " | ")[:300]))

    def body(self):
        n = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(n)

    def route(self):
        url = urllib.parse.urlsplit(self.path)
        data = self.body()
        log("%s %s %s" % (self.command, self.path, "(%d bytes)" % len(data) if url.path == "/upload" else data.decode("utf-8", "replace")))
        if url.path == "/call":
            self.phone(url, data)
        elif url.path == "/service-api/monitor-records.php" and self.command == "POST":
            self.records(data)
        elif url.path == "/upload" and self.command == "POST":
            self.upload(data)
        else:
            self.answer(404, '{"error":"not found"}')

    do_GET = do_POST = do_DELETE = route

    def phone(self, url, data):
        if self.command == "GET":
            guid = urllib.parse.parse_qs(url.query).get("guid", [""])[0]
            with lock:
                if guid not in calls:
                    return self.answer(404, '{"status":"unknown"}')
                n = calls[guid]
                calls[guid] = n + 1
            status = "calling" if n < a.polls else "ringing" if n < 2 * a.polls else a.result
            return self.answer(200, json.dumps({"status": status}))
        try:
            call = json.loads(data)
        except ValueError:
            return self.answer(400, '{"error":"bad json"}')
        if not allowed(call.get("user"), call.get("password")):
            return self.answer(401, '{"error":"unauthorized"}')
        guid = str(call.get("guid", ""))
        with lock:
            if self.command == "POST":
                calls[guid] = 0
                log("  call %s to %s: %s" % (guid, call.get("phone"), call.get("message")))
                return self.answer(200, json.dumps({"status": "calling", "guid": guid}))
            if self.command == "DELETE" and calls.pop(guid, None) is not None:
                return self.answer(200, '{"status":"deleted"}')
        self.answer(404, '{"error":"no such call"}')

    def records(self, data):
        try:
            rec = json.loads(data)
        except ValueError:
            return self.answer(400, '{"error":"bad json"}')
        if not allowed(rec.get("user"), rec.get("password")):
            return self.answer(401, '{"error":"unauthorized"}')
        if a.records_status != 200:
            return self.answer(a.records_status, '{"error":"server error"}')
        with lock, open(os.path.join(a.folder, "records.jsonl"), "a") as f:
            f.write(json.dumps(rec) + "\n")
        self.answer(200, '{"result":"ok"}')

    def upload(self, data):
        head = "Content-Type: " + self.headers.get("Content-Type", "") + "\r\n\r\n"
        msg = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(head.encode() + data)
        form = {}
        for part in msg.iter_parts():
            form[part.get_param("name", header="content-disposition")] = part.get_payload(decode=True) or b""
        text = lambda k: form.get(k, b"").decode("utf-8", "replace")
        if not allowed(text("user"), text("password")):
            return self.answer(200, "\n".join(["Error: login"] * int(text("count") or 1)) + "\n", "text/plain")
        lines = []
        with lock:
            for i in range(int(text("count") or 0)):
                lines.append(self.action(text("action_%d" % i), text("name_%d" % i), text("to_%d" % i),
                                         text("overwrite_%d" % i) == "1", form.get("file_%d" % i), text("user")))
        self.answer(200, "\n".join(lines) + "\n", "text/plain")

    def action(self, kind, name, to, overwrite, content, user):
        if kind == "link":
            return "farms/" + urllib.parse.quote(user or "farm")
        for n in (name, to) if kind == "rename" else (name,):
            if not n or os.path.basename(n) != n or n.startswith("."):
                return "Error: bad name '%s'" % n
        path = os.path.join(a.folder, name)
        if kind == "query":
            return str(os.path.getsize(path)) if os.path.isfile(path) else "-1"
        if kind == "upload":
            if content is None:
                return "Error: no file for " + name
            if os.path.exists(path) and not overwrite:
                return "Error: %s exists" % name
            with open(path, "wb") as f:
                f.write(content)
            return "OK"
        if not os.path.isfile(path):
            return "Error: %s not found" % name
        if kind == "delete":
            os.remove(path)
            return "OK"
        if kind == "rename":
            os.replace(path, os.path.join(a.folder, to))
            return "OK"
        return "Error: unknown action " + kind


log("web stand-in on http://127.0.0.1:%d (/call, /service-api/monitor-records.php, /upload), folder %s" % (a.port, a.folder))
ThreadingHTTPServer(("127.0.0.1", a.port), Handler).serve_forever()
