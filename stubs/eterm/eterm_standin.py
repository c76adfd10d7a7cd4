#!/usr/bin/env python3
"""Stand-in reservation terminal server (黑屏) for GARVENEX tests and hand runs.

A small TCP server on 127.0.0.1 that speaks the wire format of the program's connector
(GARVENEX/BaseEtermConnector: Connector, EtermStream, the login and credit classes):

  login   first packet = credit: F1 user 00 pass (口令), F2 user 00 MD5(pass) (证书),
          F8 user 00 MD5(user+pass) (证书B2B2), F4 address (牵一直连/中转, KYClient),
          FF name FE md5hex (IPE, then an F1 credit); reply 01 FE 1E 03 = accepted,
          01 FF <reason GB2312> 1E 03 = refused (then closed).
          Account logins are checked against --account/--password, address logins against
          the peer address (--allow-ip). A second login of the same account kicks the first
          (pushed 01 FB <text> 1E 03, then closed). With --redirect-once ADDR the first login
          is answered 01 FD ADDR 1E 03 (go to that server address).
  command 01 00 LLLL + header to byte 19 (byte 19 = 1E) + GB2312 text + 1E 03, replied with a
          screen packet of the same layout; B2B2 frames (byte 4 = 4D) get 49 00 <text> 10.
  keep    01 FA 00 04 -> 01 FA 1E 03.

Screens are built from the command, 80 columns, lines separated by CR: AV (flights for the
asked city pair and date), SS/SD sell, NM/CT/TKTL, @ (stores the booking record, gives its
locator), RT <locator>, PAT:A (fare), ETDZ (issues tickets), DETR:TN/<ticket>, XEPNR (other
terminals showing that record get a pushed message 01 FC <text> 1E 03), IG,
PN/PB paging of long screens (a page ending in '+' has a next page).
With --store FILE the booking records (by locator) are read from FILE at start and written to it
as JSON when one is stored or cancelled, where the B2B site stand-in (stubs/b2b, --eterm-store)
reads them. RT shows the contact (CT) and time limit (TKTL) typed in the booking.

Run: python3 stubs/eterm/eterm_standin.py --port 8350 --account TEST01 --password pw [--store FILE]
"""
import argparse
import datetime
import hashlib
import json
import os
import socketserver
import threading

MONTHS = ["JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC"]
DAYS = ["MO", "TU", "WE", "TH", "FR", "SA", "SU"]
AIRLINES = ["CA", "MU", "CZ", "HU", "3U", "ZH", "MF", "FM"]
PAGE_LINES = 8
ARGS = None
LOCK = threading.Lock()
RECORDS = {}      # locator -> booking record
TICKETS = {}      # ticket number -> (locator, passenger index)
SESSIONS = {}     # account -> handler of the logged-in connection
REDIRECT = None   # --redirect-once address


def save_records():
    if ARGS.store:
        with LOCK, open(ARGS.store + ".tmp", "w", encoding="utf-8") as f:
            json.dump(RECORDS, f, ensure_ascii=False, default=str)
        os.replace(ARGS.store + ".tmp", ARGS.store)


def load_records():
    # the records of an earlier run, with their dates and tickets
    if ARGS.store and os.path.exists(ARGS.store):
        with open(ARGS.store, encoding="utf-8") as f:
            RECORDS.update(json.load(f))
        for locator, p in RECORDS.items():
            for seg in p["segs"]:
                seg["date"] = datetime.date.fromisoformat(seg["date"])
            for tkt, n in p["tickets"].items():
                TICKETS[tkt] = (locator, n)


def md5hex(s):
    return hashlib.md5(s.encode("gbk")).hexdigest()


def num(text):
    return int(hashlib.md5(text.encode("latin-1")).hexdigest()[:8], 16)


def parse_date(text):
    """dMMM or ddMMM -> date in the coming year; empty -> tomorrow."""
    today = datetime.date.today()
    if not text:
        return today + datetime.timedelta(days=1)
    day = text[:2] if text[1:2].isdigit() else text[:1]
    d = datetime.date(today.year, MONTHS.index(text[len(day):len(day) + 3]) + 1, int(day))
    return d if d >= today else d.replace(year=today.year + 1)


def ddmmm(d):
    return "%02d%s" % (d.day, MONTHS[d.month - 1])


def flights_for(pair, d):
    """Flights of a city pair on a date, fixed by the pair and the date."""
    seed = num(pair + ddmmm(d))
    result = []
    for i in range(10):
        s = seed // (i + 1) + i * 7919
        al = AIRLINES[s % len(AIRLINES)]
        no = "%s%d" % (al, 1000 + (s // 8) % 8999)
        dep = 6 * 60 + 75 * i + s % 30
        arr = dep + 95 + (num(pair) % 120)
        seats = "".join(c + ("A" if (s >> k) % 3 else str((s >> k) % 9)) + " "
                        for k, c in enumerate("FYBMHKLQ"))
        result.append({"no": no, "pair": pair, "date": d,
                       "dep": "%02d%02d" % (dep // 60 % 24, dep % 60),
                       "arr": "%02d%02d" % (arr // 60 % 24, arr % 60), "seats": seats.strip()})
    return result


def fare_for(pair, cabin):
    base = 500 + num(pair) % 1500
    factor = {"F": 3.0, "C": 2.2, "Y": 1.0}.get(cabin, 0.8)
    return int(base * factor / 10) * 10


def segment_line(idx, seg):
    d = seg["date"]
    return "%2d.  %-6s %s   %-7s  %s %s%d   %s %s          E" % (
        idx, seg["no"], seg["cabin"], ddmmm(d), seg["pair"],
        seg["status"], seg["count"], seg["dep"], seg["arr"])


class Session(socketserver.BaseRequestHandler):
    def setup(self):
        self.pages = []
        self.page = 0
        self.av = []
        self.pnr = None          # working booking record (not yet ended with @)
        self.current = None      # locator of the last displayed record
        self.b2b2 = False
        self.account = None
        self.wlock = threading.Lock()

    # ---------- framing ----------
    def recv_exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                raise EOFError()
            data += chunk
        return data

    def send(self, data):
        with self.wlock:
            self.request.sendall(data)

    def send_screen(self, text):
        body = text.encode("latin-1")
        if self.b2b2:
            self.send(b"\x49\x00" + body + b"\x10")
            return
        size = 19 + len(body) + 2
        head = bytearray(19)
        head[0] = 1
        head[2], head[3] = size >> 8, size & 0xFF
        head[18] = 0x1E
        self.send(bytes(head) + body + b"\x1e\x03")

    def push(self, kind, text):
        self.send(bytes([1, kind]) + text.encode("gbk") + b"\x1e\x03")

    # ---------- login ----------
    def refuse(self, reason):
        self.push(0xFF, reason)
        print("login refused:", reason, flush=True)

    def check_login(self, credit):
        global REDIRECT
        with LOCK:
            target, REDIRECT = REDIRECT, None
        if target:
            # the first login is sent on to another server address (same port)
            self.push(0xFD, target)
            print("login redirected to", target, flush=True)
            return False
        flag = credit[0]
        if flag == 0xFF:
            if self.peer_allowed():
                self.send(b"\x01\xfe\x1e\x03")
                return self.check_login(self.request.recv(4096))
            self.refuse("地址未授权")
            return False
        if flag == 0xF4:
            if self.peer_allowed():
                self.account = credit[1:].decode("latin-1")
                return True
            self.refuse("地址未授权")
            return False
        if flag in (0xF1, 0xF2, 0xF8):
            user, _, pwd = credit[1:].partition(b"\x00")
            user, pwd = user.decode("gbk"), pwd.decode("gbk")
            want = {0xF1: ARGS.password, 0xF2: md5hex(ARGS.password).upper(),
                    0xF8: md5hex(user + ARGS.password).upper()}[flag]
            if user in ARGS.account.split(",") and pwd == want:
                self.account = user
                self.b2b2 = flag == 0xF8
                return True
            self.refuse("账号或密码错误")
            return False
        self.refuse("未知的认证方式")
        return False

    def peer_allowed(self):
        return self.client_address[0] in ARGS.allow_ip.split(",")

    def handle(self):
        try:
            credit = self.request.recv(4096)
            if not credit or not self.check_login(credit):
                return
            with LOCK:
                old = SESSIONS.get(self.account)
                SESSIONS[self.account] = self
            if old is not None:
                try:
                    old.push(0xFB, "账号%s已在其它地方登录" % self.account)
                    old.request.close()
                except OSError:
                    pass
            self.send(b"\x01\xfe\x1e\x03")
            print("login", self.account, "from", self.client_address[0], flush=True)
            while True:
                head = self.recv_exact(4)
                if head == b"\x01\xfa\x00\x04":
                    print("keep-alive", flush=True)
                    self.send(b"\x01\xfa\x1e\x03")
                    continue
                size = head[2] << 8 | head[3]
                packet = head + self.recv_exact(size - 4)
                if packet[4] == 0x4D:
                    n = int(packet[37:39].decode("ascii").strip() or "0")
                    cmd = packet[42:42 + n] if n < 10 else packet[52:-1]
                else:
                    cmd = packet[19:-2]
                text = cmd.decode("latin-1")
                print("command:", text, flush=True)
                self.send_screen(self.run(text))
        except (EOFError, OSError):
            pass
        finally:
            with LOCK:
                if self.account and SESSIONS.get(self.account) is self:
                    del SESSIONS[self.account]
            print("closed", self.client_address[0], flush=True)

    # ---------- commands ----------
    def run(self, text):
        if text.strip().upper() in ("PN", "PB"):
            return self.one(text.strip())
        out = []
        for line in text.replace("\n", "\r").split("\r"):
            line = line.strip()
            if line:
                out.append(self.one(line))
        return self.paged("\r".join(out)) if out else ">"

    def paged(self, screen):
        lines = screen.split("\r")
        if len(lines) <= PAGE_LINES + 1:
            self.pages = [screen]
            self.page = 0
            return screen
        self.pages = ["\r".join(lines[i:i + PAGE_LINES]) for i in range(0, len(lines), PAGE_LINES)]
        self.page = 0
        return self.show_page()

    def show_page(self):
        text = self.pages[self.page]
        if self.page < len(self.pages) - 1:
            text += "\r+"
        if self.page > 0:
            text += "\r-"
        return text

    def one(self, cmd):
        up = cmd.upper()
        if up == "PN":
            if self.page + 1 >= len(self.pages):
                return "NO MORE PAGE"
            self.page += 1
            return self.show_page()
        if up == "PB":
            if self.page == 0:
                return "NO PREVIOUS PAGE"
            self.page -= 1
            return self.show_page()
        for prefix, fn in (("AV", self.cmd_av), ("SD", self.cmd_sd), ("SSR", self.cmd_item), ("SS", self.cmd_ss),
                           ("NM", self.cmd_nm), ("CT", self.cmd_ct), ("OSI", self.cmd_item),
                           ("TKTL", self.cmd_tktl), ("@", self.cmd_end),
                           ("\\", self.cmd_end), ("IG", self.cmd_ig), ("RT", self.cmd_rt),
                           ("PAT", self.cmd_pat), ("ETDZ", self.cmd_etdz), ("DETR", self.cmd_detr),
                           ("XEPNR", self.cmd_xe), ("DA", self.cmd_da)):
            if up.startswith(prefix):
                return fn(cmd[len(prefix):].strip(" :/"))
        return "INVALID FORMAT"

    def cmd_da(self, _):
        return "A* %s     %s" % (self.account, datetime.datetime.now().strftime("%d%b%H%M").upper())

    def cmd_av(self, arg):
        arg = arg.lstrip("H/: ")
        pair = arg[:6]
        if len(pair) != 6 or not pair.isalpha():
            return "CITY PAIR"
        rest = arg[6:].strip("/ ")
        d = parse_date(rest if rest[:1].isdigit() else "")
        self.av = flights_for(pair, d)
        lines = [" %s(%s) %s" % (ddmmm(d), DAYS[d.weekday()], pair)]
        for i, f in enumerate(self.av, 1):
            lines.append(("%d  %-7s DS# %-41s %s %s   %s" % (i, f["no"], f["seats"], pair, f["dep"], f["arr"]))[:80])
        return "\r".join(lines)

    def working(self):
        if self.pnr is None:
            self.pnr = {"names": [], "segs": [], "items": [], "tickets": {}}
        return self.pnr

    def add_seg(self, seg):
        self.working()["segs"].append(seg)
        return segment_line(len(self.pnr["segs"]), seg).replace("%s%d" % (seg["status"], seg["count"]),
                                                                 "DK%d" % seg["count"])

    def cmd_sd(self, arg):
        # SD<line><cabin><count>, e.g. SD1Y1
        try:
            line, cabin, count = int(arg[:-2]), arg[-2], int(arg[-1])
            f = self.av[line - 1]
        except (ValueError, IndexError):
            return "NO AVAILABILITY DISPLAY"
        seg = dict(f, cabin=cabin, status="HK", count=count)
        return self.add_seg(seg)

    def cmd_ss(self, arg):
        # SS CA1501/Y/15MAY/PEKSHA/1 or SS CA1501 Y 15MAY PEKSHA 1
        parts = arg.replace("/", " ").split()
        try:
            no, cabin, date, pair, count = parts[0], parts[1], parse_date(parts[2]), parts[3], int(parts[4].strip("NN"))
        except (ValueError, IndexError):
            return "FORMAT"
        match = [f for f in flights_for(pair, date) if f["no"] == no]
        f = match[0] if match else {"no": no, "pair": pair, "date": date, "dep": "0800", "arr": "1000"}
        return self.add_seg(dict(f, cabin=cabin, status="HK", count=count))

    def cmd_nm(self, arg):
        # NM1ZHANG/SAN1LI/SI (each name follows its count)
        import re
        names = [n for n in re.split(r"\d", arg) if n]
        self.working()["names"].extend(names)
        return " ".join("%d.%s" % (i + 1, n) for i, n in enumerate(self.pnr["names"]))

    def cmd_item(self, _arg):
        return "OK"

    def cmd_ct(self, arg):
        self.working()["contact"] = arg
        return "OK"

    def cmd_tktl(self, arg):
        # TKTL/1200/15JUL/BJS001 -> TL/1200/15JUL/BJS001
        self.working()["tl"] = arg
        return "OK"

    def cmd_ig(self, _):
        self.pnr = None
        return "IGNORED"

    def cmd_end(self, _):
        p = self.pnr
        if p is None or not p["names"] or not p["segs"]:
            return "CHECK NAME/SEGMENT"
        with LOCK:
            code = num(repr(p) + str(len(RECORDS)))
            locator = "ABCDEFGHJKLMNPQRSTUVWXYZ"[code % 24] + "".join(
                "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[(code >> (5 * k)) % 32] for k in range(1, 6))
            RECORDS[locator] = p
        save_records()
        self.pnr = None
        self.current = locator
        return "%s -EOT SUCCESSFUL, BUT ASR UNUSED FOR 1 OR MORE SEGMENTS\r%s" % (
            p["segs"][0]["no"], locator)

    def record_screen(self, locator):
        p = RECORDS[locator]
        names = " ".join("%d.%s" % (i + 1, n) for i, n in enumerate(p["names"]))
        lines = [" " + names + " " + locator]
        idx = len(p["names"])
        for seg in p["segs"]:
            idx += 1
            lines.append(segment_line(idx, seg))
        idx += 1
        lines.append("%2d.%s" % (idx, p.get("contact") or "BJS/T BJS/T 010-12345678/STAND-IN AGENCY/ABCDEFG"))
        if p["tickets"]:
            for tkt, n in sorted(p["tickets"].items()):
                idx += 1
                lines.append("%2d.SSR TKNE %s HK1 %s %s %s/1/P%d" % (
                    idx, p["segs"][0]["no"][:2], p["segs"][0]["pair"], p["segs"][0]["no"][2:],
                    tkt.replace("-", ""), n))
        else:
            idx += 1
            lines.append("%2d.TL/%s" % (idx, p.get("tl") or "1200/%s/BJS001" % ddmmm(p["segs"][0]["date"] - datetime.timedelta(days=1))))
        idx += 1
        lines.append("%2d.BJS001" % idx)
        return "\r".join(lines)

    def cmd_rt(self, arg):
        locator = arg.strip()
        if locator not in RECORDS:
            return "NO PNR"
        self.current = locator
        return self.record_screen(locator)

    def cmd_pat(self, _):
        p = RECORDS.get(self.current)
        if p is None:
            return "NO PNR"
        fare = sum(fare_for(s["pair"], s["cabin"]) for s in p["segs"])
        tax = 50 * len(p["segs"])
        return (">PAT:A\r01 %s FARE:CNY%d.00 TAX:CNY%d.00 YQ:TEXEMPTYQ  TOTAL:%d.00\r\x1dSFC:01   \x1dSFN:01"
                % ("+".join(s["cabin"] for s in p["segs"]), fare, tax, fare + tax))

    def cmd_etdz(self, _):
        locator = self.current
        p = RECORDS.get(locator)
        if p is None:
            return "NO PNR"
        if not p["tickets"]:
            with LOCK:
                for i, _name in enumerate(p["names"], 1):
                    tkt = "999-%010d" % ((num(locator + str(i)) + len(TICKETS)) % 10 ** 10)
                    p["tickets"][tkt] = i
                    TICKETS[tkt] = (locator, i)
        return "CNY%d.00      %s\r" % (sum(fare_for(s["pair"], s["cabin"]) for s in p["segs"]) + 50 * len(p["segs"]), locator) + \
            "\r".join("%s  %s" % (t, p["names"][n - 1]) for t, n in sorted(p["tickets"].items()))

    def cmd_detr(self, arg):
        tkt = arg.upper().replace("TN/", "").strip()
        if len(tkt) == 13 and "-" not in tkt:
            tkt = tkt[:3] + "-" + tkt[3:]
        if tkt not in TICKETS:
            return "TICKET NUMBER NOT FOUND"
        locator, n = TICKETS[tkt]
        p = RECORDS[locator]
        seg = p["segs"][0]
        fare = fare_for(seg["pair"], seg["cabin"])
        lines = ["ISSUED BY: STAND-IN AIRLINE           ORG/DST: %s/%s              BSP-D" % (seg["pair"][:3], seg["pair"][3:]),
                 "E/R: NON-END",
                 "TOUR CODE:",
                 "PASSENGER: %s" % p["names"][n - 1],
                 "EXCH:                               CONJ TKT:"]
        for i, s in enumerate(p["segs"]):
            lines.append("%s %s %-6s %s %s %s %s %s    %sOK %-8s        OPEN FOR USE" % (
                "O FM:" if i == 0 else "  TO:", i + 1, s["pair"][:3], s["no"][:2], s["no"][2:], s["cabin"],
                ddmmm(s["date"]), s["dep"], s["cabin"], s["cabin"] + "Y"))
        lines.append("  TO: %s" % p["segs"][-1]["pair"][3:])
        lines.append("FC: %s %s %s CNY%d.00END" % (seg["pair"][:3], seg["no"][:2], seg["pair"][3:], fare))
        lines.append("FARE:           CNY %8.2f|FOP:CASH" % fare)
        lines.append("TAX:            CNY   50.00CN|OI:")
        lines.append("TOTAL:          CNY %8.2f|TKTN: %s" % (fare + 50, tkt))
        return "\r".join(lines)

    def cmd_xe(self, _):
        locator = self.current
        with LOCK:
            if locator not in RECORDS:
                return "NO PNR"
            del RECORDS[locator]
            others = [h for h in SESSIONS.values() if h is not self and h.current == locator]
        save_records()
        # the other terminals that show this record are told
        for h in others:
            try:
                h.push(0xFC, "订座记录%s已被%s取消" % (locator, self.account))
            except OSError:
                pass
        return "PNR CANCELLED %s" % locator


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    global ARGS
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    ap.add_argument("--port", type=int, default=8350)
    ap.add_argument("--account", default="TEST01", help="comma list of accounts")
    ap.add_argument("--password", default="pw")
    ap.add_argument("--allow-ip", default="127.0.0.1", help="comma list of peers allowed by address logins")
    ap.add_argument("--redirect-once", default=None, help="send the first login on to this server address")
    ap.add_argument("--store", default=None, help="file the booking records are written to (JSON)")
    ARGS = ap.parse_args()
    global REDIRECT
    REDIRECT = ARGS.redirect_once
    load_records()
    with Server(("127.0.0.1", ARGS.port), Session) as srv:
        print("eterm stand-in on 127.0.0.1:%d" % srv.server_address[1], flush=True)
        srv.serve_forever()


if __name__ == "__main__":
    main()
