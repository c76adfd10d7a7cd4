#!/usr/bin/env python3
"""Stand-in for the airline B2B ordering site and the small->big record-locator converter.

Used by the B2B carrier classes (DefaultCarrier, CarrierMUG) through the app.config key
B2BSiteUrl, and by GarvenexOP.ConvertSmallToBigPNR through the key PnrConvertUrl.
Everything is computed from the requests; the orders it creates are kept (in memory, and in the
JSON file given with --store) so that later list/status/pay calls see them.

  python3 stubs/b2b/b2b_site.py [--port 18080] [--store orders.json] [--carrier CZ] [--eterm-store records.json]

Site (per carrier code, under /b2b/<code>/; replies are JSON in UTF-8, forms are UTF-8):
  POST login       user, pwd, linkphone      -> sets cookie SID; first login fixes the password
  GET  session                               -> {"flag": logged in, "user", "linkphone"}
  POST policy      pnr, vipcode, ticketprice, totaltax -> policies (2, rate +1% with a VIP code) and the
                   booking's PNR text (rt); the booking (passengers) follows from the record locator
  POST order       pnr, smallpnr, policyid (quoted in this session), passengers "name,id;name,id"
                   (empty: the booking's), linkman, linktel
  POST pay         orderno, payprice, accountno -> pays and issues the tickets
  POST ticket      orderno                   -> issues an unpaid or paid order
  POST cancel      orderno                   -> only while 等待支付
  GET  orders      state, pnr, from, end, orderno, bankno, page -> 10 rows a page
  GET  orderstatus orderno, pnr              -> status, payprice, tickets
  GET|POST web/<page> orderno                -> HTML; POST applies refund/suspend/resume/upgrade/errorrefund
Other platforms (PlatformInfo.Url = http://127.0.0.1:<port>/platform):
  GET  buy?pnr=&airline=                     -> a buyer's order for that booking (orderid)
  POST method=GetOrders, user, sign          -> the orders waiting for tickets (XML orders/order)
  POST method=ReturnTicket|UnlockOrder, user, orderid, newpnr, tickets, sign=md5(gb2312(body+key)) -> "OK"
Converter:
  GET /BWS.asmx/rPAFromDB?params=<params><code>XXXXXX</code></params>&signature=md5(gb2312(params+key))
"""
import argparse
import hashlib
import json
import os
import random
import threading
import time
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape

SIGN_KEY = "YOUR_SIGN_KEY"
PAGE_SIZE = 10
lock = threading.Lock()
state = {"accounts": {}, "orders": [], "seq": 0, "balance": {}}
sessions = {}
args = None

# The status texts are the ones the program's order list (FrmCarrierOrder.GetStatus) knows.
WAIT_PAY, WAIT_TKT, TKT_OK, CANCELLED = "等待支付", "待出票", "出票完成", "取消订单成功"
ACTIONS = {"refund": "申请退款", "suspend": "已暂停", "resume": TKT_OK, "upgrade": "shengcang", "errorrefund": "申请退款"}


def save():
    if args.store:
        with open(args.store, "w", encoding="utf-8") as f:
            json.dump(state, f, ensure_ascii=False)


def fare_of(pnr):
    # A fare that follows from the record locator, so the same PNR always prices the same.
    return 300 + (sum(ord(c) * 7 for c in pnr) % 90) * 10


NAMES = ["ZHANG/SAN", "LI/SI", "WANG/WU", "ZHAO/LIU", "CHEN/QI", "LIU/BA"]


def booking(code, pnr):
    # What the airline's reservation system holds for a record locator (small or big code): the
    # terminal stand-in's record (--eterm-store) when it has one, else one or two passengers named
    # from the code; ID numbers from the code; and the PNR text lines the site shows with its policies.
    h = sum(ord(c) for c in pnr)
    rec = record(pnr)
    if rec:
        s = rec["segs"][0]
        names = rec["names"]
        seg = {"no": s["no"], "cabin": s["cabin"], "date": s["date"], "from": s["pair"][:3], "to": s["pair"][3:],
               "dep": s["dep"], "arr": s["arr"]}
    else:
        names = [NAMES[(h + i) % len(NAMES)] for i in range(1 + h % 2)]
        seg = {"no": "%s%d" % (code, 1000 + h % 9000), "cabin": "Y", "date": "%d-12-20" % datetime.now().year,
               "from": "CTU", "to": "PEK", "dep": "0800", "arr": "1010"}
    pax = [{"name": n, "id": "1101011990%02d%02d%04d" % (1 + h % 12, 1 + i, h % 10000)} for i, n in enumerate(names)]
    day = datetime.strptime(seg["date"], "%Y-%m-%d").strftime("%d%b").upper()
    lines = [" ".join("%d.%s" % (i + 1, p["name"]) for i, p in enumerate(pax)) + " " + pnr,
             "%d.  %s %s   %s  %s%s HK%d   %s %s" % (len(pax) + 1, seg["no"], seg["cabin"], day, seg["from"], seg["to"],
                                                   len(pax), seg["dep"], seg["arr"])]
    lines += ["%d.SSR FOID %s HK1 NI%s/P%d" % (len(pax) + 2 + i, code, p["id"], i + 1) for i, p in enumerate(pax)]
    return pax, seg, lines


def record(pnr):
    # The terminal stand-in's booking record of a small code or of its big code, if it knows one.
    if not args.eterm_store or not os.path.exists(args.eterm_store):
        return None
    with open(args.eterm_store, encoding="utf-8") as fh:
        records = json.load(fh)
    return next((r for k, r in records.items() if pnr in (k, big_of(k)) and r["names"] and r["segs"]), None)


def big_of(small):
    # The converter's big code: each letter/digit moved on by 3 within its own range.
    out = []
    for c in small.upper():
        if c.isdigit():
            out.append(str((int(c) + 3) % 10))
        elif "A" <= c <= "Z":
            out.append(chr((ord(c) - 65 + 3) % 26 + 65))
        else:
            out.append(c)
    return "".join(out)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"

    def log_message(self, fmt, *a):
        if not args.quiet:
            super().log_message(fmt, *a)

    def reply(self, code, body, ctype="application/json; charset=utf-8", cookies=None, enc="utf-8"):
        if not isinstance(body, (bytes, str)):
            body = json.dumps(body, ensure_ascii=False)
        data = body.encode(enc) if isinstance(body, str) else body
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        for c in cookies or []:
            self.send_header("Set-Cookie", c)
        self.end_headers()
        self.wfile.write(data)

    def form(self):
        n = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(n).decode("utf-8", "replace") if n else ""
        self.raw = raw
        q = {k: v[0] for k, v in parse_qs(urlparse(self.path).query, keep_blank_values=True).items()}
        q.update({k: v[0] for k, v in parse_qs(raw, keep_blank_values=True).items()})
        return q

    def session(self, code):
        for part in (self.headers.get("Cookie") or "").split(";"):
            k, _, v = part.strip().partition("=")
            if k == "SID" and v in sessions and sessions[v]["code"] == code:
                return sessions[v]
        return None

    def do_GET(self):
        self.route("GET")

    def do_POST(self):
        self.route("POST")

    def route(self, method):
        url = urlparse(self.path)
        parts = [p for p in url.path.split("/") if p]
        f = self.form()
        if len(parts) >= 2 and parts[0] == "BWS.asmx" and parts[1] == "rPAFromDB":
            return self.convert(f)
        if parts and parts[0] == "platform":
            return self.platform(method, f)
        if len(parts) < 3 or parts[0] != "b2b":
            return self.reply(404, {"flag": False, "message": "not found"})
        code, action = parts[1].upper(), "/".join(parts[2:])
        with lock:
            if action == "login":
                return self.login(code, f)
            s = self.session(code)
            if action == "session":
                return self.reply(200, {"flag": s is not None, "user": s and s["user"], "linkphone": s and s["linkphone"]})
            if s is None:
                if action.startswith("web/"):
                    return self.reply(200, "<html><body>请先登录</body></html>", "text/html; charset=utf-8")
                return self.reply(200, {"flag": False, "message": "未登录"})
            handler = getattr(self, "a_" + action.replace("/", "_"), None)
            if action.startswith("web/"):
                return self.web(code, s, action[4:], f, method)
            if handler is None:
                return self.reply(404, {"flag": False, "message": "unknown " + action})
            return self.reply(200, handler(code, s, f))

    def convert(self, f):
        params = f.get("params", "")
        sig = hashlib.md5((params + SIGN_KEY).encode("gb2312")).hexdigest()
        if sig != f.get("signature", "").lower():
            return self.reply(200, '<?xml version="1.0" encoding="gb2312"?><r error="签名错误"/>', "text/xml; charset=gb2312", enc="gb2312")
        try:
            small = ET.fromstring(params).findtext("code").strip().upper()
        except Exception:
            return self.reply(200, '<?xml version="1.0" encoding="gb2312"?><r error="参数错误"/>', "text/xml; charset=gb2312", enc="gb2312")
        rec = record(small)
        carrier = rec["segs"][0]["no"][:2] if rec else args.carrier
        body = '<?xml version="1.0" encoding="gb2312"?><r nPnrCode="%s" sCarrierName="%s航空"/>' % (big_of(small), carrier)
        return self.reply(200, body, "text/xml; charset=gb2312", enc="gb2312")

    def platform(self, method, f):
        # Other platforms (Y8/B5/JR): a buyer's GET buy?pnr=&airline= places an order for a booking;
        # GetOrders lists the orders waiting for tickets, ReturnTicket records the tickets of one,
        # UnlockOrder releases it. GET ?orderid= shows what was returned.
        orders = state.setdefault("platform", {})
        if method == "GET" and self.path.startswith("/platform/buy"):
            return self.reply(200, self.buy(orders, f))
        if method == "GET":
            return self.reply(200, orders.get(f.get("orderid", ""), {}))
        data, _, sign = self.raw.rpartition("&sign=")
        if hashlib.md5((data + args.platform_key).encode("gb2312")).hexdigest() != sign:
            return self.reply(200, "签名错误", "text/plain; charset=utf-8")
        if f.get("method") == "GetOrders":
            rows = "".join("<order>%s</order>" % "".join("<%s>%s</%s>" % (k, escape(v), k) for k, v in r["order"].items())
                           for r in orders.values() if "order" in r and not r["tickets"])
            return self.reply(200, "<r><resultInfo><resultCode>00000</resultCode></resultInfo><orders>%s</orders></r>" % rows,
                              "text/xml; charset=utf-8")
        orderid = f.get("orderid", "")
        if not orderid:
            return self.reply(200, "订单号为空", "text/plain; charset=utf-8")
        with lock:
            rec = orders.setdefault(orderid, {"tickets": "", "locked": True})
            if f.get("method") == "ReturnTicket":
                if not f.get("tickets"):
                    return self.reply(200, "没有票号", "text/plain; charset=utf-8")
                rec["tickets"] = f["tickets"]
                rec["newpnr"] = f.get("newpnr", "")
            elif f.get("method") == "UnlockOrder":
                rec["locked"] = False
            else:
                return self.reply(200, "未知操作", "text/plain; charset=utf-8")
            save()
        return self.reply(200, "OK", "text/plain; charset=utf-8")

    def buy(self, orders, f):
        # A platform order for the booking of a record locator, priced as the site prices it.
        pnr = f.get("pnr", "").strip().upper()
        if len(pnr) < 5:
            return {"flag": False, "message": "PNR格式错误"}
        pax, seg, _ = booking(f.get("airline") or args.carrier, pnr)
        with lock:
            state["seq"] += 1
            orderid = "PL%s%04d" % (datetime.now().strftime("%Y%m%d"), state["seq"])
            fare = str(fare_of(pnr))
            orders[orderid] = {"tickets": "", "locked": False, "order": {
                "orderNo": orderid, "priceDue": fare, "SmallPnrNo": pnr, "bigPNR": big_of(pnr), "status": "待出票",
                "ticketType": "B2B", "airLineCode": seg["no"][:2], "flightNo": seg["no"], "departureAirport": seg["from"],
                "arrivalAirport": seg["to"], "departureTime": "%s %s" % (seg["date"], seg["dep"]),
                "arrivalTime": "%s %s" % (seg["date"], seg["arr"]), "cabin": seg["cabin"], "cabinPrice": fare,
                "passengers": ",".join(p["name"] for p in pax)}}
            save()
        return {"flag": True, "orderid": orderid}

    def login(self, code, f):
        user, pwd = f.get("user", ""), f.get("pwd", "")
        key = code + ":" + user
        if not user or not pwd:
            return self.reply(200, {"flag": False, "message": "用户名或密码为空"})
        known = state["accounts"].get(key)
        if known is not None and known["pwd"] != pwd:
            return self.reply(200, {"flag": False, "message": "密码错误"})
        if known is None:
            known = state["accounts"][key] = {"pwd": pwd, "linkphone": f.get("linkphone", "")}
            save()
        sid = hashlib.md5(("%s%s%f" % (key, pwd, time.time())).encode()).hexdigest()
        sessions[sid] = {"code": code, "user": user, "linkphone": known["linkphone"]}
        return self.reply(200, {"flag": True, "message": "", "linkphone": known["linkphone"]}, cookies=["SID=%s; Path=/" % sid])

    def find(self, code, s, orderno):
        for o in state["orders"]:
            if o["code"] == code and o["user"] == s["user"] and o["orderID"] == orderno:
                return o
        return None

    def a_policy(self, code, s, f):
        pnr = f.get("pnr", "").strip().upper()
        if len(pnr) < 5:
            return {"flag": False, "message": "PNR格式错误"}
        fare = int(float(f.get("ticketprice") or 0)) or fare_of(pnr)
        tax = int(float(f.get("totaltax") or 0)) or 50
        bonus = 1.0 if f.get("vipcode") else 0.0
        policies = []
        for i, rate in enumerate((3.0 + bonus, 5.5 + bonus)):
            fee = round(fare * rate / 100)
            policies.append({"policyid": "%s%s%d" % (code, pnr, i + 1), "agentrate": "%.1f" % rate,
                             "ticketprice": str(fare), "allticket": str(fare), "alltax": str(tax),
                             "agentfee": str(fee), "payprice": str(fare - fee + tax),
                             "note": "%s政策%d 返点%.1f%%" % (code, i + 1, rate)})
        # The quote is kept in the session, so the order is made at the price quoted.
        s.setdefault("quotes", {}).update({p["policyid"]: p for p in policies})
        pax, _, rt = booking(code, pnr)
        if code in ("CZ", "KN"):
            # These airlines' sites list the booking's passenger names, one a line.
            rt = [p["name"] for p in pax]
        return {"flag": True, "message": "", "isInternet": False, "PolicyDataList": policies, "rt": rt}

    def a_order(self, code, s, f):
        pnr = f.get("pnr", "").strip().upper()
        p = s.get("quotes", {}).get(f.get("policyid", ""))
        if p is None or not p["policyid"].startswith(code + pnr):
            return {"flag": False, "message": "政策不存在"}
        pax = [x.split(",") for x in f.get("passengers", "").split(";") if x.strip()]
        known, seg, _ = booking(code, pnr)
        if not pax:
            # Without a passenger list the site takes the passengers of the booking.
            pax = [[p["name"], p["id"]] for p in known]
        n = len(pax)
        state["seq"] += 1
        orderno = "%s%s%04d" % (code, datetime.now().strftime("%Y%m%d"), state["seq"])
        o = {"code": code, "user": s["user"], "orderID": orderno, "ordersPNR": pnr, "smallPNR": f.get("smallpnr", ""),
             "orderTime": datetime.now().strftime("%Y-%m-%d %H:%M:%S"), "status": WAIT_PAY,
             "OPay": str(int(p["payprice"]) * n), "payPeople": "", "bankOrderNum": "", "agentID": s["user"],
             "humanCount": str(n), "agentFee": str(int(p["agentfee"]) * n), "allPay": str(int(p["allticket"]) * n),
             "tax": str(int(p["alltax"]) * n), "fltNum": seg["no"], "from": seg["from"], "dest": seg["to"],
             "startTime": "%s %s:%s" % (seg["date"], seg["dep"][:2], seg["dep"][2:]), "cab": seg["cabin"],
             "refundstatus": "", "refundMoney": "0",
             "agentrate": p["agentrate"], "passengers": [{"name": x[0], "id": x[1] if len(x) > 1 else ""} for x in pax],
             "tickets": []}
        state["orders"].append(o)
        save()
        reply = {"flag": True, "message": "", "b2borderno": orderno, "payprice": o["OPay"], "allticket": o["allPay"],
                 "totaltax": o["tax"], "agentrate": p["agentrate"]}
        reply.update({k: o[k] for k in ("fltNum", "from", "dest", "startTime", "cab")})
        return reply

    def issue(self, o):
        base = int(hashlib.md5(o["orderID"].encode()).hexdigest()[:8], 16) % 10 ** 9
        o["tickets"] = [{"seq": str(i + 1), "name": p["name"], "id": p["id"], "tktno": "784-%010d" % (base * 10 + i)}
                        for i, p in enumerate(o["passengers"])]
        o["status"] = TKT_OK

    def charge(self, s, o, account):
        if not account:
            return "没有支付账号"
        bal = state["balance"].get(account, 100000.0)
        pay = float(o["OPay"])
        if bal < pay:
            return "余额不足"
        state["balance"][account] = bal - pay
        o["bankOrderNum"] = "P" + o["orderID"]
        o["payTime"] = datetime.now().strftime("%Y-%m-%d %H:%M:%S")
        o["payPeople"] = account
        return None

    def paid_reply(self, o, account):
        return {"flag": True, "message": "", "lcti": o["tickets"], "accountno": account, "PayType": "信用支付",
                "available_balance": "%.2f" % state["balance"].get(account, 0), "payprice": o["OPay"],
                "PayOrderNO": o["bankOrderNum"], "PayTime": o.get("payTime", "")}

    def a_pay(self, code, s, f):
        o = self.find(code, s, f.get("orderno", ""))
        if o is None:
            return {"flag": False, "message": "订单不存在"}
        if o["status"] != WAIT_PAY:
            return {"flag": False, "message": "订单状态为" + o["status"] + "，不能支付"}
        # The site charges the amount of the order it holds, whatever amount the client names.
        err = self.charge(s, o, f.get("accountno", ""))
        if err:
            return {"flag": False, "message": err}
        self.issue(o)
        save()
        return self.paid_reply(o, f.get("accountno", ""))

    def a_ticket(self, code, s, f):
        o = self.find(code, s, f.get("orderno", ""))
        if o is None or o["status"] not in (WAIT_PAY, WAIT_TKT):
            return {"flag": False, "message": "锁定失败"}
        if o["status"] == WAIT_PAY:
            err = self.charge(s, o, f.get("accountno", ""))
            if err:
                return {"flag": False, "message": err}
        self.issue(o)
        save()
        return self.paid_reply(o, f.get("accountno", ""))

    def a_cancel(self, code, s, f):
        o = self.find(code, s, f.get("orderno", ""))
        if o is None:
            return {"flag": False, "message": "订单不存在"}
        if o["status"] != WAIT_PAY:
            return {"flag": False, "message": "订单状态为" + o["status"] + "，不能取消"}
        o["status"] = CANCELLED
        save()
        return {"flag": True, "message": "取消订单成功"}

    def a_orders(self, code, s, f):
        rows = [o for o in state["orders"] if o["code"] == code and o["user"] == s["user"]]
        if f.get("state"):
            rows = [o for o in rows if o["status"] == f["state"]]
        for key, col in (("pnr", "ordersPNR"), ("orderno", "orderID"), ("bankno", "bankOrderNum")):
            if f.get(key):
                rows = [o for o in rows if o[col] == f[key].strip().upper() or o[col] == f[key].strip()]
        if f.get("from"):
            rows = [o for o in rows if o["orderTime"][:10] >= f["from"][:10]]
        if f.get("end"):
            rows = [o for o in rows if o["orderTime"][:10] <= f["end"][:10]]
        count = len(rows)
        pages = (count + PAGE_SIZE - 1) // PAGE_SIZE
        page = max(1, int(f.get("page") or 1))
        cols = ["orderID", "ordersPNR", "orderTime", "status", "OPay", "payPeople", "bankOrderNum", "agentID",
                "humanCount", "agentFee", "allPay", "tax", "fltNum", "from", "dest", "startTime", "refundstatus",
                "refundMoney"]
        out = [{c: o[c] for c in cols} for o in rows[(page - 1) * PAGE_SIZE: page * PAGE_SIZE]]
        return {"flag": True, "count": count, "pages": pages, "rows": out}

    def a_orderstatus(self, code, s, f):
        o = self.find(code, s, f.get("orderno", ""))
        if o is None:
            return {"flag": False, "message": "订单不存在"}
        return {"flag": True, "status": o["status"], "payprice": o["OPay"], "pnr": o["ordersPNR"], "lcs": o["tickets"]}

    def web(self, code, s, page, f, method):
        o = self.find(code, s, f.get("orderno", ""))
        msg = ""
        if page in ACTIONS and method == "POST":
            if o is None:
                msg = "订单不存在"
            else:
                o["status"] = ACTIONS[page]
                if page in ("refund", "errorrefund"):
                    o["refundstatus"] = ACTIONS[page]
                    o["refundMoney"] = str(int(float(o["allPay"]) * 0.9))
                save()
                msg = "操作成功：" + ACTIONS[page]
        if page == "refunddetail" and o is not None:
            msg = "退票费用：%d 元" % int(float(o["allPay"]) * 0.1)
        rows = "" if o is None else "".join("<tr><td>%s</td><td>%s</td></tr>" % (k, o[k]) for k in
                                            ("orderID", "ordersPNR", "status", "OPay", "refundMoney"))
        html = "<html><head><title>%s B2B %s</title></head><body><p>%s</p><p>%s</p><table>%s</table></body></html>" % (
            code, page, s["user"], msg, rows)
        return self.reply(200, html, "text/html; charset=utf-8")


def main():
    global args, state
    p = argparse.ArgumentParser()
    p.add_argument("--port", type=int, default=18080)
    p.add_argument("--store", default="")
    p.add_argument("--carrier", default="CZ", help="airline the converter names for a code the terminal stand-in does not know")
    p.add_argument("--quiet", action="store_true")
    p.add_argument("--platform-key", default="PLATKEY", help="sign key of the other-platform interface")
    p.add_argument("--eterm-store", default="", help="booking records of the terminal stand-in (its --store)")
    args = p.parse_args()
    if args.store and os.path.exists(args.store):
        with open(args.store, encoding="utf-8") as fh:
            state = json.load(fh)
    srv = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("b2b stand-in on 127.0.0.1:%d" % args.port, flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
