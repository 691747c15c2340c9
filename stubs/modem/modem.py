#!/usr/bin/python3
# Stand-in for the voice modem (an ITU V.253 voice modem on a serial line) that the program's
# VoiceModem class drives. It sits on the far end of a socat pty pair and plays the modem and
# the phone line: it answers the AT set-up and identification commands, "rings" on ATD with
# <DLE>r ringbacks, then answers and presses keys (<DLE>digit) while the program speaks; it saves
# the audio sent between AT+VTX and <DLE><ETX>; for inbound tests it sends RING with caller ID.
# Only the Python 3 standard library is needed. Every line is logged with a time stamp.
#
#   python3 modem.py /tmp/quaroza-modem --keys 1,1 --audio /tmp/modem-audio
# Lines on standard input while it runs (typed, or from a FIFO):
#   ring [NUMBER] | key DIGITS | busy | dialtone
import argparse, os, re, select, termios, time, tty

DLE, ETX, CAN = 0x10, 0x03, 0x18

p = argparse.ArgumentParser(description="voice modem stand-in")
p.add_argument("port", help="the modem end of the pty pair")
# ATI3 and AT+GMM replies; VoiceModem picks its ModemDefs profile from them.
PROFILES = {"agere": ("Agere Systems SV92P Voice Modem", "Agere SV92P"),
            "ibm": ("IBM Agere Systems Voice Modem", "IBM Agere"),
            "cx93010": ("Conexant CX93010 V.92 Modem", "CX93010-ACF"),
            "mt9234": ("Multi-Tech Systems MT9234ZBA", "MT9234ZBA-USB"),
            "mt5656": ("Multi-Tech Systems MT5656ZDX", "MT5656ZDX")}
p.add_argument("--profile", choices=sorted(PROFILES), default="agere", help="which modem it says it is")
p.add_argument("--rings", type=int, default=1, help="ringbacks before the callee answers")
p.add_argument("--ring-gap", type=float, default=2.0, help="seconds between ringbacks / RINGs")
p.add_argument("--answer", choices=["yes", "busy", "none"], default="yes", help="what the callee does")
p.add_argument("--keys", default="", help="keys pressed in the 1st, 2nd, ... audio played after answering, comma-separated "
               "(1,1 = any key for the prompt, then 1 to accept the message)")
p.add_argument("--key-delay", type=float, default=1.0, help="seconds after the audio starts before the keys")
p.add_argument("--audio", default="", help="folder for the received audio, one raw file a call")
p.add_argument("--inbound", default="", help="caller ID of an inbound call made at start")
p.add_argument("--inbound-after", type=float, default=2.0, help="seconds before that inbound call")
p.add_argument("--in-rings", type=int, default=6, help="RINGs of an inbound call before the caller gives up")
a = p.parse_args()
a.id, a.model = PROFILES[a.profile]


def log(text):
    t = time.time()
    print(time.strftime("%H:%M:%S", time.localtime(t)) + ".%03d " % (t * 1000 % 1000) + text, flush=True)


fd = os.open(a.port, os.O_RDWR | os.O_NOCTTY)
tty.setraw(fd, termios.TCSANOW)
log("modem on " + a.port)

echo = True
regs = {}            # AT+...= settings, kept for ? queries
mode = "cmd"         # cmd | vtx (taking audio) | vrx (sending events to the program)
line = b""
after_dle = False
todo = []            # (time, action) timers
call = None          # the call in progress: dict, None when on hook
calls = 0


def out(data, text=None):
    os.write(fd, data)
    log("< " + (text or data.decode("latin-1").strip()))


def reply(*lines):
    for s in lines:
        out(("\r\n" + s + "\r\n").encode(), s)


def event(c, why=""):
    out(bytes([DLE, ord(c)]), "<DLE>" + c + (" " + why if why else ""))


def later(secs, fn):
    todo.append((time.time() + secs, fn))


def new_call(kind, number):
    global call, calls
    calls += 1
    call = {"id": calls, "kind": kind, "number": number, "answered": False, "session": -1,
            "keys": a.keys.split(",") if a.keys else [], "bytes": 0, "sbytes": 0}
    if a.audio:
        os.makedirs(a.audio, exist_ok=True)
        call["file"] = open(os.path.join(a.audio, "call-%d.raw" % calls), "wb")
    log("* call %d: %s %s" % (calls, kind, number))


def end_call(why):
    global call
    if call is None:
        return
    if "file" in call:
        call["file"].close()
    log("* call %d ended (%s): %d audio bytes in all" % (call["id"], why, call["bytes"]))
    call = None


def ringback(c, n):
    if call is not c:
        return
    if a.answer == "busy":
        event("b", "busy")
        return
    if a.answer == "yes" and n >= a.rings:
        c["answered"] = True
        log("* callee answered")
        if mode == "vtx":
            start_session()
        return
    event("r", "ringback %d" % (n + 1))
    later(a.ring_gap, lambda: ringback(c, n + 1))


def inbound_ring(c, n):
    if call is not c or c["answered"]:
        return
    if n >= a.in_rings:
        end_call("caller gave up")
        return
    reply("RING")
    if n == 0:
        reply(time.strftime("DATE=%m%d"), time.strftime("TIME=%H%M"), "NMBR=" + c["number"], "NAME=STAND-IN")
    later(a.ring_gap, lambda: inbound_ring(c, n + 1))


def ring(number):
    if call is not None:
        log("* busy with a call, no ring")
        return
    new_call("inbound", number)
    inbound_ring(call, 0)


def start_session():
    # An audio (AT+VTX) session after the answer: its keys go after key_delay.
    c = call
    c["session"] += 1
    s = c["session"]
    c["pending"] = c["keys"][s] if s < len(c["keys"]) else ""
    if c["pending"]:
        later(a.key_delay, lambda: send_keys(c, s))


def send_keys(c, s):
    if call is c and c["session"] == s and c.get("pending"):
        for k in c["pending"]:
            event(k, "key")
        c["pending"] = ""


def command(cmd):
    global echo, mode
    u = cmd.upper().replace(" ", "")
    if not u.startswith("AT"):
        return
    body = u[2:]
    if body.startswith("Z") or body == "&F":
        echo = True
        regs.clear()
        end_call("reset")
        reply("OK")
    elif re.fullmatch(r"(E[01]|V[01]|Q[01]|&[A-Z]\d*|S\d+=\d+|[XLM]\d)+", body):
        m = re.search(r"E([01])", body)
        if m:
            echo = m.group(1) == "1"
        reply("OK")
    elif body in ("I3", "+GMI", "I"):
        reply(a.id, "OK")
    elif body == "+GMM":
        reply(a.model, "OK")
    elif body == "+FCLASS=?":
        reply("0,1,2,8", "OK")
    elif body.endswith("?") and body[:-1] in regs:
        reply(regs[body[:-1]], "OK")
    elif body.startswith("D"):
        number = cmd.strip()[3:].rstrip(";").strip()
        if regs.get("+FCLASS") != "8":
            reply("NO CARRIER")
            return
        new_call("outbound", number)
        reply("OK")
        later(1.0, lambda c=call: ringback(c, 0))
    elif body == "A" or body == "+VLS=1":
        regs["+VLS"] = body[-1] if body != "A" else "1"
        if call is not None and call["kind"] == "inbound":
            call["answered"] = True
            log("* answered the inbound call")
        elif call is None:
            new_call("off hook", "")
        reply("VCON" if body == "A" else "OK")
    elif body in ("H", "H0", "+VLS=0"):
        end_call("hung up by the program")
        reply("OK")
    elif body == "+VTX" or body == "+VRX":
        if call is None:
            reply("ERROR")
            return
        reply("CONNECT")
        mode = body[1:].lower()
        if mode == "vtx":
            call["sbytes"] = 0
            if call["answered"]:
                start_session()
    elif re.fullmatch(r"\+(V[A-Z]+|IFC|FCLASS)=[\d,.]+", body):
        key, value = body.split("=", 1)
        regs[key] = value
        reply("OK")
    elif body == "":
        reply("OK")
    else:
        reply("ERROR")


def end_vtx():
    global mode
    mode = "cmd"
    c = call
    log("* audio ended: %d bytes (%.1f s at 8 kHz)" % (c["sbytes"], c["sbytes"] / 8000.0))
    if c.get("pending"):
        send_keys(c, c["session"])
    reply("OK")


def take(data):
    global line, after_dle, mode
    for b in data:
        if mode == "vtx":
            if after_dle:
                after_dle = False
                if b == DLE:
                    audio(b)
                elif b == ETX:
                    log("> <DLE><ETX>")
                    end_vtx()
                elif b == CAN:
                    log("> <DLE><CAN> (the program stopped the audio)")
                else:
                    log("> <DLE>%c" % b)
            elif b == DLE:
                after_dle = True
            else:
                audio(b)
        elif mode == "vrx":
            if after_dle:
                after_dle = False
                log("> <DLE>%c" % b)
                if b in (ord("!"), ord("^")):
                    mode = "cmd"
                    out(bytes([DLE, ETX]), "<DLE><ETX>")
                    reply("OK")
            elif b == DLE:
                after_dle = True
        elif b == 0x0D:
            cmd = line.decode("latin-1").strip()
            line = b""
            if cmd:
                log("> " + cmd)
                if echo:
                    os.write(fd, cmd.encode("latin-1") + b"\r")
                command(cmd)
        elif b != 0x0A and b != DLE:
            line += bytes([b])


def audio(b):
    call["bytes"] += 1
    call["sbytes"] += 1
    if "file" in call:
        call["file"].write(bytes([b]))


def stdin_command(text):
    w = text.split()
    if not w:
        return
    log("* stdin: " + text.strip())
    if w[0] == "ring":
        ring(w[1] if len(w) > 1 else "")
    elif w[0] == "key" and len(w) > 1:
        for k in w[1]:
            event(k, "key")
    elif w[0] == "busy":
        event("b", "busy")
    elif w[0] == "dialtone":
        event("d", "dial tone")


if a.inbound:
    later(a.inbound_after, lambda: ring(a.inbound))
watch = [fd, 0]
while True:
    ready, _, _ = select.select(watch, [], [], 0.05)
    if fd in ready:
        try:
            data = os.read(fd, 4096)
        except OSError:
            data = b""
        if not data:
            time.sleep(0.2)   # the program's end is closed; socat keeps the pair
        take(data)
    if 0 in ready:
        text = os.read(0, 1024).decode(errors="replace")
        for cmd in text.splitlines():
            stdin_command(cmd)
        if not text:
            watch.remove(0)
    now = time.time()
    due = [t for t in todo if t[0] <= now]
    todo = [t for t in todo if t[0] > now]
    for _, fn in due:
        fn()
