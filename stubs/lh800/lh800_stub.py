#!/usr/bin/env python3
# Stand-in for the joint ticket-issuing platform (联合出票) that SupplierTicket talks to at the
# app setting lh800Url. It is not the real service: a small HTTP server on 127.0.0.1 that answers
#   POST Service/SupplierTicketService.asmx  SOAP 1.1, namespace http://tempuri.org/, one string
#        parameter <xml> holding a <tRequest> document, reply <OpResult> holding XML text;
#   GET/POST UserLogin/Login.aspx            a login form; a good login redirects to
#        x/showTicket.jsp with the hidden inputs loginMark, userName, xtToken, fAuthType;
#   GET/POST index.aspx                      a page echoing the query and POST body.
# Replies are computed from the requests and a small in-memory order store. Every request's sign
# is recomputed from machinecode/keyCode/userName and the client's own key constant; a wrong sign
# is refused. Each request is logged as one line on stdout ("OP <name> <request>").
# Usage: python3 lh800_stub.py PORT   (127.0.0.1:PORT; lh800Url = http://127.0.0.1:PORT/; PORT 0 takes a free
# port, named in the first line printed)
import hashlib
import html
import sys
import threading
import urllib.parse
import xml.etree.ElementTree as ET
from datetime import datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

EKEY = "YOUR_SIGN_KEY"
NS = "http://tempuri.org/"
STATE = {"0": "预定失败", "1": "等待支付", "2": "等待出票", "3": "出票成功", "4": "取消成功",
         "50": "申请拒单", "51": "同意拒单", "52": "继续出票"}
# status filter codes sent by the buyer panel: 20 待支付, 50 待出票, 80 拒单
FILTER = {"20": {"1"}, "50": {"2", "52"}, "80": {"50", "51"}}
lock = threading.Lock()
accounts = {}  # key -> user name, issued by the login page


def now(delta_min=0):
    return (datetime.now() - timedelta(minutes=delta_min)).strftime("%Y-%m-%d %H:%M")


def order(no, pnr, status, price, psg, ago):
    return {"orderNo": no, "pnr": pnr, "bigPNR": "N" + pnr[1:], "status": status, "orderPrice": price,
            "ticketPrice": price + ",", "airline": "CA", "flightNo": "CA1501", "cabin": "Y",
            "departureTime": now(-60 * 24 * 7), "voyage": "PEKSHA", "passenger": psg,
            "reservationTime": now(ago), "payTime": now(ago - 5) if status != "1" else "1900-01-01 00:00",
            "locked": False, "tickets": [], "remarks": []}


orders = {o["orderNo"]: o for o in [
    order("T1", "HX3K9P", "1", "800", "张三", 90),
    order("T2", "JQ7M2N", "2", "1130", "李四,王五", 10),
    order("T3", "KP4R8S", "2", "650", "赵六", 45),
]}


def sign(mc, key, name):
    text = "Machinecode=" + mc + "&KeyCode=" + key + "&UserName=" + name
    return hashlib.md5((text + EKEY).encode("gb2312")).hexdigest().upper()


def field(req, tag):
    n = req.find(tag)
    return (n.text or "").strip() if n is not None else ""


def signed(req):
    return field(req, "sign") == sign(field(req, "machinecode"), field(req, "keyCode"), field(req, "userName")) \
        and field(req, "keyCode") != ""


def ok_flag(success, msg):
    return "<root><isSuccess>%s</isSuccess><message>%s</message></root>" % ("true" if success else "false", escape(msg))


def result_info(code, desc, body=""):
    return "<root><resultInfo><resultCode>%s</resultCode><description>%s</description></resultInfo>%s</root>" % (
        code, escape(desc), body)


def global_info(success, cause):
    return "<root><globalInfo><loginFlag>%s</loginFlag><cause>%s</cause></globalInfo><error>%s</error></root>" % (
        "Y" if success else "N", escape(cause), "N" if success else "Y")


def order_xml(o):
    keys = ["orderNo", "pnr", "bigPNR", "status", "orderPrice", "ticketPrice", "airline", "flightNo", "cabin",
            "departureTime", "voyage", "passenger", "reservationTime", "payTime"]
    parts = ["<%s>%s</%s>" % (k, escape(o[k]), k) for k in keys]
    parts.append("<state>%s</state><pptime>%s</pptime>" % (STATE.get(o["status"], o["status"]), o["reservationTime"]))
    return "<order>" + "".join(parts) + "</order>"


OPS = {"SelectOrderRemark", "SetOutTicket", "AddOrderRemark", "SelectAllOrders", "GetWaitOutTicketList",
       "SelectOrderNotice", "LockOrders", "UnlockOrders", "OutTicketByOrderNo", "RefuseOutTicketByOrder"}


def wait_order_xml(o):
    # the supplier's waiting list carries the platform order fields the client's PlatformOrder has
    vals = {"orderNo": o["orderNo"], "priceDue": o["orderPrice"], "payTime": o["payTime"], "SmallPnrNo": o["pnr"],
            "bigPNR": o["bigPNR"], "status": o["status"], "ticketType": "B2B", "airLineCode": o["airline"],
            "flightNo": o["flightNo"], "departureAirport": o["voyage"][:3], "arrivalAirport": o["voyage"][3:],
            "departureTime": o["departureTime"], "arrivalTime": o["departureTime"], "cabin": o["cabin"],
            "cabinPrice": o["orderPrice"], "passengers": o["passenger"]}
    return "<order>" + "".join("<%s>%s</%s>" % (k, escape(v), k) for k, v in vals.items()) + "</order>"


def operate(op, req):
    if op not in OPS:
        raise KeyError(op)
    if op == "SelectOrderRemark":
        if not signed(req):
            return "<root><Result>fail</Result><ResultMsg>签名错误</ResultMsg></root>"
        o = orders.get(field(req, "orderNo"))
        if o is None:
            return "<root><Result>fail</Result><ResultMsg>订单不存在</ResultMsg></root>"
        items = "".join("<resultItems><createtime>%s</createtime><suppearname>%s</suppearname><name>%s</name>"
                        "<msg>%s</msg></resultItems>" % tuple(escape(x) for x in r) for r in o["remarks"])
        return "<root><Result>success</Result><ResultMsg></ResultMsg><DataResult>%s</DataResult></root>" % items
    if op in ("SetOutTicket", "AddOrderRemark"):
        if not signed(req):
            return global_info(False, "签名错误")
        o = orders.get(field(req, "orderNo"))
        if o is None:
            return global_info(False, "订单不存在")
        if op == "SetOutTicket":
            o["status"] = "52" if field(req, "setOrderStatus") == "Y" else "51"
            o["remarks"].append((now(), "", field(req, "userName"), field(req, "noOutTicketReason")))
        else:
            o["remarks"].append((now(), field(req, "userName"), field(req, "userName"), field(req, "remark")))
        return global_info(True, "")
    if op in ("SelectAllOrders", "GetWaitOutTicketList", "SelectOrderNotice"):
        if not signed(req):
            return result_info("10001", "签名错误")
        if op == "SelectOrderNotice":
            wait = [o for o in orders.values() if o["status"] in ("2", "52")]
            late = [o for o in wait if datetime.strptime(o["payTime"], "%Y-%m-%d %H:%M") < datetime.now() - timedelta(minutes=30)]
            count = "%d;%d;%d" % (len([o for o in wait if not o["locked"]]), len([o for o in wait if o["locked"]]), len(late))
            return result_info("00000", "ok", "<noticeCount>%s</noticeCount>" % count)
        if op == "GetWaitOutTicketList":
            found = [o for o in orders.values() if o["status"] in ("2", "52") and not o["locked"]]
            return result_info("00000", "ok", "<orders>%s</orders>" % "".join(wait_order_xml(o) for o in found))
        wanted = set()
        for code in field(req, "status").split(","):
            wanted |= FILTER.get(code.strip(), {code.strip()})
        found = [o for o in orders.values() if o["status"] in wanted]
        count = field(req, "count")
        found = found[:int(count)] if count.isdigit() else found
        return result_info("00000", "ok", "<orders>%s</orders>" % "".join(order_xml(o) for o in found))
    # LockOrders, UnlockOrders, OutTicketByOrderNo, RefuseOutTicketByOrder
    if not signed(req):
        return ok_flag(False, "签名错误")
    o = orders.get(field(req, "orderNo"))
    if o is None:
        return ok_flag(False, "订单不存在")
    if op == "LockOrders":
        if o["locked"] or o["status"] not in ("2", "52"):
            return ok_flag(False, "订单已锁定或不是等待出票")
        o["locked"] = True
    elif op == "UnlockOrders":
        if not o["locked"]:
            return ok_flag(False, "订单未锁定")
        o["locked"] = False
    elif op == "OutTicketByOrderNo":
        tickets = [(field(t, "pname"), field(t, "tno")) for t in req.iter("ticketno")]
        if not o["locked"] or not tickets or any(not tno for _, tno in tickets):
            return ok_flag(False, "订单未锁定或票号为空")
        o["tickets"], o["status"] = tickets, "3"
    else:  # RefuseOutTicketByOrder
        o["status"] = "50"
        o["remarks"].append((now(), field(req, "userName"), field(req, "userName"), field(req, "remark")))
    return ok_flag(True, "")


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, ctype="text/html; charset=utf-8", headers=()):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        for k, v in headers:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        n = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(n) if n else b""

    def log_message(self, fmt, *args):
        pass

    def do_GET(self):
        self.route(b"")

    def do_POST(self):
        self.route(self.body())

    def route(self, data):
        url = urllib.parse.urlsplit(self.path)
        path = url.path.lower()
        print("%s %s %s" % (self.command, self.path, data.decode("utf-8", "replace")), flush=True)
        if path.endswith("/service/supplierticketservice.asmx"):
            return self.soap(data)
        if path.endswith("/userlogin/login.aspx"):
            return self.login(url, data)
        if path.endswith("/showticket.jsp"):
            q = urllib.parse.parse_qs(url.query)
            vals = {k: html.escape(q.get(k, [""])[0]) for k in ("key", "name", "token", "auth")}
            return self.reply(200, "<html><body>授权成功<input type=hidden id=loginMark value=\"%(key)s\">"
                                   "<input type=hidden id=userName value=\"%(name)s\"><input type=hidden id=xtToken "
                                   "value=\"%(token)s\"><input type=hidden id=fAuthType value=\"%(auth)s\"></body></html>" % vals)
        if path.endswith("/index.aspx"):
            q = urllib.parse.parse_qs(url.query)
            title = html.escape(q.get("TitleType", [""])[0])
            return self.reply(200, "<html><head><title>%s</title></head><body><h3>%s</h3><pre>%s\n%s</pre></body></html>" % (
                title, title, html.escape(url.query), html.escape(data.decode("utf-8", "replace"))))
        self.reply(404, "not found")

    def login(self, url, data):
        # The client appends its own query after Machinecode, so read every key=value in the raw query.
        q = urllib.parse.parse_qs(url.query.replace("?", "&"))
        auth = q.get("supplierInfo", [""])[0]
        form = urllib.parse.parse_qs(data.decode("utf-8", "replace"))
        user, pwd = form.get("user", [""])[0], form.get("pwd", [""])[0]
        if user and pwd:
            key = hashlib.md5(("key:" + user + ":" + auth).encode("utf-8")).hexdigest().upper()[:16]
            accounts[key] = user
            token = hashlib.md5(("xt:" + key).encode("utf-8")).hexdigest()[:8]
            loc = "/x/showTicket.jsp?" + urllib.parse.urlencode({"key": key, "name": user, "token": token, "auth": auth})
            return self.reply(302, "", headers=[("Location", loc)])
        msg = "请输入用户名和密码" if data else ""
        return self.reply(200, "<html><body><form method=post>%s用户名<input name=user> 密码<input name=pwd type=password>"
                               "<input type=submit value=登录></form></body></html>" % msg)

    def soap(self, data):
        try:
            env = ET.fromstring(data)
            call = env.find("{http://schemas.xmlsoap.org/soap/envelope/}Body")[0]
            op = call.tag.split("}")[1]
            text = call.find("{%s}xml" % NS).text or ""
            req = ET.fromstring(text.split("?>", 1)[1] if text.startswith("<?xml") else text)
            print("OP %s %s" % (op, text), flush=True)
            with lock:
                result = operate(op, req)
        except KeyError as e:
            return self.fault("Server did not recognize the value of HTTP Header SOAPAction: %s" % e)
        except Exception as e:
            return self.fault("%s: %s" % (type(e).__name__, e))
        self.reply(200, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/'
                        'soap/envelope/"><soap:Body><%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>'
                        '</soap:Body></soap:Envelope>' % (op, NS, op, escape(result), op, op), "text/xml; charset=utf-8")

    def fault(self, msg):
        self.reply(500, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/'
                        'soap/envelope/"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s'
                        '</faultstring></soap:Fault></soap:Body></soap:Envelope>' % escape(msg), "text/xml; charset=utf-8")


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8800
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("lh800 stand-in on http://127.0.0.1:%d/" % server.server_address[1], flush=True)
    server.serve_forever()
