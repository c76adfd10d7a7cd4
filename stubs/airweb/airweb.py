#!/usr/bin/env python3
# Stand-in for the airline web sites the booking code (SolleLin, Carrier) talks to, for
# the pay service (GARVENEXService.asmx), the platform service (PlatFormService.asmx) and the
# GARVENEX query API. One HTTP server on 127.0.0.1 that is also used as http_proxy/https_proxy:
# absolute-URI requests and CONNECT tunnels are answered here (https tunnels with a certificate
# signed by a local CA made in ./certs, which it adds at start to Mono's user trust store
# ~/.config/.mono/new-certs/Trust as <subject hash>.N, next to what is there already); requests
# for other 127.0.0.1 ports that come through it are passed on unchanged.
# Every reply is computed from the request: flights for the asked route and date, orders kept in
# memory, ticket numbers issued for the passengers of an order once the pay service is called.
# Usage: python3 airweb.py [port]   (default 8791)
import base64, hashlib, json, os, random, re, ssl, struct, subprocess, sys, threading, zlib
from datetime import datetime, timedelta, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, unquote_plus, quote

HERE = os.path.dirname(os.path.abspath(__file__))
CERTS = os.path.join(HERE, "certs")
HTTPS_HOSTS = ["passport.ceair.com", "biz.travelsky.com", "www.airchina.com.cn", "b2c.csair.com", "www.sichuanair.com"]
USERS = dict(p.split(":", 1) for p in os.environ.get("AIRWEB_USERS", "u1:p1").split(","))
LOCK = threading.Lock()
SESSIONS = {}   # sid -> {"user":..}
SEARCHES = {}   # sessionId -> {"flights": [...], "dt":..., "sel": (r,p), "pax":[...], "contact":{...}}
ORDERS = {}     # orderNo -> {...}
PREBILLS = {}   # travelsky order id -> {...}
CALLBACKS = []  # platform ticket callbacks received
LOG = []


def ensure_certs():
    os.makedirs(CERTS, exist_ok=True)
    ca, leaf = os.path.join(CERTS, "ca.crt"), os.path.join(CERTS, "leaf.crt")
    if os.path.exists(ca) and os.path.exists(leaf):
        return
    run = lambda *a: subprocess.run(a, cwd=CERTS, check=True, capture_output=True)
    run("openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", "ca.key", "-out", "ca.crt",
        "-days", "3650", "-subj", "/CN=airweb stand-in CA %08x" % random.getrandbits(32))
    with open(os.path.join(CERTS, "san.cnf"), "w") as f:
        f.write("subjectAltName=" + ",".join("DNS:" + h for h in HTTPS_HOSTS) + "\nbasicConstraints=CA:FALSE\n")
    run("openssl", "req", "-newkey", "rsa:2048", "-nodes", "-keyout", "leaf.key", "-out", "leaf.csr", "-subj", "/CN=" + HTTPS_HOSTS[0])
    run("openssl", "x509", "-req", "-in", "leaf.csr", "-CA", "ca.crt", "-CAkey", "ca.key", "-CAcreateserial",
        "-out", "leaf.crt", "-days", "3650", "-extfile", "san.cnf")


def trust_ca():
    """Adds the CA to Mono's btls trust directory (cert-sync --user would replace the whole store)."""
    d = os.path.expanduser("~/.config/.mono/new-certs/Trust")
    os.makedirs(d, exist_ok=True)
    pem = open(os.path.join(CERTS, "ca.crt")).read()
    for f in os.listdir(d):  # CAs of earlier stand-in runs: a second CA of one name breaks the lookup
        subj = subprocess.run(["openssl", "x509", "-noout", "-subject", "-in", os.path.join(d, f)], capture_output=True, text=True).stdout
        if "airweb stand-in CA" in subj and open(os.path.join(d, f)).read() != pem:
            os.remove(os.path.join(d, f))
    for opt in ("-subject_hash", "-subject_hash_old"):
        hsh = subprocess.run(["openssl", "x509", "-noout", opt, "-in", os.path.join(CERTS, "ca.crt")], capture_output=True, text=True).stdout.strip()
        i = 0
        while os.path.exists(os.path.join(d, "%s.%d" % (hsh, i))) and open(os.path.join(d, "%s.%d" % (hsh, i))).read() != pem:
            i += 1
        with open(os.path.join(d, "%s.%d" % (hsh, i)), "w") as f:
            f.write(pem)


def png(w=60, h=20):
    raw = b"".join(b"\x00" + b"\xff\xff\xff" * w for _ in range(h))
    chunk = lambda t, d: struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d) & 0xffffffff)
    return b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 2, 0, 0, 0)) + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b"")


def h(s):
    return int(hashlib.md5(s.encode()).hexdigest(), 16)


CITY = {"SHA": ("上海", "虹桥机场"), "PEK": ("北京", "首都机场"), "BJS": ("北京", "首都机场"), "CAN": ("广州", "白云机场"),
        "CTU": ("成都", "双流机场"), "SZX": ("深圳", "宝安机场"), "KMG": ("昆明", "长水机场"), "XIY": ("西安", "咸阳机场")}


def cname(c):
    return CITY.get(c, (c, c + "机场"))


def flights_for(carrier, dep, arr, date):
    """Two flights a day per route: numbers, times and fares follow from the route and the date."""
    out = []
    base = 600 + h(dep + arr) % 900
    for i in range(2):
        no = carrier + str(5100 + (h(dep + arr + carrier) + i * 7) % 800)
        dh = 8 + i * 6 + h(date + str(i)) % 3
        dur = 2 + h(dep + arr) % 2
        y = (base + i * 100) // 10 * 10
        out.append({"flightNo": no, "dep": dep, "arr": arr, "date": date, "deptTime": "%02d:%02d" % (dh, 5 * (i + 1)),
                    "arrTime": "%02d:%02d" % (dh + dur, 5 * (i + 1)), "plane": "320",
                    "products": [{"cabin": "Y", "price": y, "min": True, "name": "经济舱"},
                                 {"cabin": "B", "price": y + 300, "min": False, "name": "经济舱全价"}]})
    return out


def tkt_no(orderno, i):
    return "781-%010d" % ((h(orderno) + i) % 10 ** 10)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    scheme = "http"
    host_override = None

    def log_message(self, fmt, *args):
        pass

    # ---- plumbing -------------------------------------------------------------------------
    def do_CONNECT(self):
        host = self.path.split(":")[0]
        self.send_response(200, "Connection Established")
        self.end_headers()
        ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        ctx.load_cert_chain(os.path.join(CERTS, "leaf.crt"), os.path.join(CERTS, "leaf.key"))
        try:
            conn = ctx.wrap_socket(self.connection, server_side=True)
        except Exception:
            self.close_connection = True
            return
        sub = type("TlsHandler", (Handler,), {"scheme": "https", "host_override": host})
        try:
            sub(conn, self.client_address, self.server)
        except Exception:
            pass
        self.close_connection = True

    def do_GET(self):
        self.dispatch("GET")

    def do_POST(self):
        self.dispatch("POST")

    def dispatch(self, method):
        u = urlsplit(self.path)
        host = (u.hostname or self.host_override or self.headers.get("Host", "").split(":")[0]).lower()
        n = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(n) if n else b""
        self.req = {"method": method, "host": host, "path": u.path, "query": u.query, "body": body,
                    "cookie": self.headers.get("Cookie", ""), "scheme": self.scheme}
        with LOCK:
            LOG.append("%s %s://%s%s" % (method, self.scheme, host, u.path))
            if os.environ.get("AIRWEB_LOG"):
                with open(os.environ["AIRWEB_LOG"], "a") as lf:
                    lf.write(LOG[-1] + "\n")
        self.set_cookies = []
        if host in ("127.0.0.1", "localhost") and u.port and u.port != self.server.server_address[1]:
            return self.forward(method, u, body)
        try:
            r = route(self, host, u.path, method, body)
        except Exception as e:
            r = (500, "text/plain", str(e))
        status, ctype, content = r[0], r[1], r[2]
        extra = r[3] if len(r) > 3 else {}
        data = content if isinstance(content, bytes) else content.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        for c in self.set_cookies:
            self.send_header("Set-Cookie", c)
        for k, v in extra.items():
            self.send_header(k, v)
        # one request per connection: Mono otherwise reuses proxy connections across hosts
        self.send_header("Connection", "close")
        self.close_connection = True
        self.end_headers()
        self.wfile.write(data)

    def forward(self, method, u, body):
        """Other local stand-ins reached through this proxy get the request passed on unchanged."""
        import http.client
        c = http.client.HTTPConnection(u.hostname, u.port, timeout=120)
        hdrs = {k: v for k, v in self.headers.items() if k.lower() not in ("proxy-connection", "connection")}
        c.request(method, u.path + ("?" + u.query if u.query else ""), body=body or None, headers=hdrs)
        r = c.getresponse()
        data = r.read()
        self.send_response(r.status)
        for k, v in r.getheaders():
            if k.lower() not in ("transfer-encoding", "connection", "content-length"):
                self.send_header(k, v)
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")
        self.close_connection = True
        self.end_headers()
        self.wfile.write(data)

    # ---- request helpers --------------------------------------------------------------------
    def form(self, enc="utf-8"):
        return {k: v[0] for k, v in parse_qs(self.req["body"].decode(enc, "replace"), keep_blank_values=True).items()}

    def qs(self):
        return {k: v[0] for k, v in parse_qs(self.req["query"], keep_blank_values=True).items()}

    def cookie(self, name):
        m = re.search(r"(?:^|;\s*)" + re.escape(name) + r"=([^;]*)", self.req["cookie"])
        return m.group(1) if m else None

    def user(self):
        sid = self.cookie("sid")
        return SESSIONS.get(sid, {}).get("user") if sid else None


def html_form(name, action, fields):
    inputs = "".join('<input type="hidden" name="%s" value="%s">\n' % (k, v) for k, v in fields.items())
    return '<form name="%s" action="%s" method="post">\n%s</form>' % (name, action, inputs)


def soap_values(body):
    text = body.decode("utf-8", "replace")
    return {m.group(1): m.group(2) for m in re.finditer(r"<(?:\w+:)?(\w+)(?:\s[^>]*)?>([^<]*)</(?:\w+:)?\1>", text)}, text


def soap_reply(method, result):
    esc = result.replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;")
    return (200, "text/xml; charset=utf-8",
            '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body><%sResponse xmlns="http://tempuri.org/"><%sResult>%s</%sResult></%sResponse></soap:Body></soap:Envelope>'
            % (method, method, esc, method, method))


def issue_tickets(o):
    if o["status"] != "10054":
        o["status"] = "10054"
        for i, p in enumerate(o["pax"]):
            p["tktNo"] = tkt_no(o["orderNo"], i)


# ---- routes -------------------------------------------------------------------------------
def route(hd, host, path, method, body):
    if path.endswith("GARVENEXService.asmx"):
        return pay_service(hd, body)
    if path.endswith("PlatFormService.asmx"):
        return platform_service(hd, body)
    if path.endswith("/api/query"):
        return garvenex_api(hd)
    if path.endswith("/LanZhouAirServ.asmx/GetPriceRule"):
        pol = hd.form().get("wspol", "")
        rules = [{"psgType": t, "rule": "运价%s：退票收取%d%%手续费" % (pol, 5 if t == "ADT" else 0)} for t in ("ADT", "CHD")]
        return (200, "application/json", json.dumps([{"RULEINFO": rules}], ensure_ascii=False))
    if path.startswith("/callback"):
        with LOCK:
            CALLBACKS.append(hd.form("gb18030").get("ticketinfo", ""))
        return (200, "text/plain", "T")
    if path == "/__log":
        return (200, "application/json", json.dumps({"log": LOG, "callbacks": CALLBACKS, "orders": ORDERS}, ensure_ascii=False, default=str))
    if host.endswith("ceair.com"):
        return ceair(hd, host, path, method)
    if host in B2C_HOSTS:
        return b2c(hd, B2C_HOSTS[host], path)
    if host == "biz.travelsky.com":
        return travelsky(hd, path)
    if host == "chinapay.stand-in":
        return (200, "text/html", "gateway")
    return (404, "text/plain", "unknown host " + host)


def ceair(hd, host, path, method):
    f, q = hd.form(), hd.qs()
    if path == "/cesso/kaptcha.servlet":
        return (200, "image/png", png())
    if path == "/cesso/login2!auth.shtml":
        user = f.get("user") or f.get("mobileNo")
        pwd = f.get("password") or f.get("dynamicPassword")
        if user in USERS and USERS[user] == pwd and (f.get("at") == "2" or f.get("validcode")):
            sid = "s%d" % (len(SESSIONS) + 1)
            SESSIONS[sid] = {"user": user}
            hd.set_cookies.append("sid=%s; domain=.ceair.com; path=/" % sid)
            return (302, "text/html", "", {"Location": unquote_plus(f.get("redirectUrl", "/"))})
        return (200, "text/html", "<html>用户名或密码错误</html>")
    user = hd.user()
    if path == "/member/auth!getUserInfo.shtml":
        return (200, "text/html", '<script>\n{"username":"%s"}\n</script>' % (user or ""))
    if path in ("/member/auth!loginCheck.shtml", "/flight/passenger.html", "/booking/flight-select!getSimpleTaxInfo.shtml",
                "/member/my-ceair!init.shtml", "/order/air-order!init.shtml"):
        return (200, "text/html", "ok" if user else "login")
    if path == "/booking/flight-search!doFlightSearch.shtml":
        cond = json.loads(f["searchCond"])
        seg = cond["segmentList"][0]
        dep, arr, dt = seg["deptCityCode"], seg["arrCityCode"], seg["deptDt"]
        fl = flights_for("MU", dep, arr, dt)
        sess = "S%d" % (len(SEARCHES) + 1)
        SEARCHES[sess] = {"flights": fl, "dt": dt, "user": user}
        routes = []
        for ri, x in enumerate(fl):
            prods = [{"baseCabin": p["cabin"], "cabinCode": p["cabin"], "cabinLeft": "A", "comment": "", "index": str(pi),
                      "minFlag": p["min"], "price": str(p["price"]), "productCd": "P" + p["cabin"], "productDetail": "",
                      "productNm": p["name"], "productType": "B2C", "rewardPoint": "0"} for pi, p in enumerate(x["products"])]
            routes.append({"index": str(ri), "flightList": [{
                "acfamily": x["plane"], "airlineName": "东方航空", "arrCd": arr, "arrCity": arr, "arrCityNm": cname(arr)[0],
                "arrNm": cname(arr)[1], "arrTerm": "T2", "arrTime": dt + " " + x["arrTime"], "carrier": "MU", "codeShare": False,
                "deptCd": dep, "deptCity": dep, "deptCityNm": cname(dep)[0], "deptDay": dt, "deptNm": cname(dep)[1], "deptTerm": "T1",
                "deptTime": dt + " " + x["deptTime"], "duration": "2h", "flightNo": x["flightNo"], "lingyanFlag": False,
                "mealType": "L", "segVia": "", "shareAirlineName": "", "shareCarrier": "", "shareFlightNo": ""}],
                "productInfoList": prods})
        return (200, "text/html", json.dumps({"sessionId": sess, "resultCode": "0", "resultMsg": "",
                                              "tripItemList": [{"airRoutingList": routes}]}, ensure_ascii=False))
    if path == "/booking/flight-confirm!flightConfirm.shtml":
        sel = json.loads(f["selectConds"])[0]
        s = SEARCHES.get(f.get("sessionId"))
        try:
            r, p = int(sel["airRoutingInfoIndex"]), int(sel["productInfoIndex"])
            s["flights"][r]["products"][p]
        except Exception:
            return (200, "text/html", '{"errorMess":"航班已失效"}')
        s["sel"] = (r, p)
        hd.set_cookies.append("bk=%s; domain=.ceair.com; path=/" % f.get("sessionId"))
        return (200, "text/html", "/flight/flight_booking_passenger.html")
    s = SEARCHES.get(hd.cookie("bk") or "")
    if path == "/booking/paxinfo-input!init.shtml":
        r, p = s["sel"]
        x, pr = s["flights"][r], s["flights"][r]["products"][p]
        # the site's times are epoch milliseconds; the flight times are Beijing time (UTC+8)
        ms = lambda t: int(datetime.strptime(x["date"] + " " + t, "%Y-%m-%d %H:%M").replace(tzinfo=timezone(timedelta(hours=8))).timestamp() * 1000)
        fi = {"prices": {"paxPriceList": [{"paxType": "ADT", "fee": {"price": pr["price"] - 50}, "tax": {"price": 50}, "tktprice": {"price": pr["price"]}},
                                          {"paxType": "CHD", "fee": {"price": pr["price"] // 2}, "tax": {"price": 0}, "tktprice": {"price": pr["price"] // 2}}]},
              "routingInfoList": [{"commentAdt": "", "airSegInfoList": [{
                  "airPlane": x["plane"], "arriveAirport": x["arr"], "arriveAirportName": cname(x["arr"])[1], "arriveCity": x["arr"],
                  "arriveCityName": cname(x["arr"])[0], "arriveDate": {"time": ms(x["arrTime"])}, "arriveTerm": "T2", "cabinCode": pr["cabin"],
                  "departAirport": x["dep"], "departAirportName": cname(x["dep"])[1], "departCity": x["dep"], "departCityName": cname(x["dep"])[0],
                  "departDate": {"time": ms(x["deptTime"])}, "departTerm": "T1", "marketCarrier": "MU", "marketFltNo": x["flightNo"][2:],
                  "operCarrier": "MU", "operFltNo": x["flightNo"][2:]}]}]}
        saved = [{"ffpAirline": "MU", "ffpNo": "", "id": str(i), "idNo": o["idNo"], "mobile": o["mobile"], "paxName": o["paxName"], "paxType": "ADT"}
                 for i, o in enumerate({p["paxName"]: p for od in ORDERS.values() if od["user"] == hd.user() and od.get("carrier") == "MU" for p in od["pax"]}.values())]
        return (200, "text/html", "<html><script>\nvar pax_flightInfo = %s;\nvar pax_useful_contacts = %s;\nvar contactInfoJson = %s;\n</script></html>" % (
            json.dumps(fi, ensure_ascii=False), json.dumps({"airPaxInfoList": saved}, ensure_ascii=False),
            json.dumps({"contactEmail": "", "contactMobile": "", "contactName": hd.user() or ""}, ensure_ascii=False)))
    if path == "/booking/paxinfo-input!checkDataNew.shtml":
        pax = json.loads(f["allPaxInfo"])
        bad = [{"checkMsg": "请填写乘机人姓名和证件号"}] if not pax or any(not p.get("paxName") or not p.get("idNo") for p in pax) else []
        s["pax"] = pax
        return (200, "text/html", json.dumps({"exception": "", "passCheck": not bad, "itemCheckList": [{"itemCheckList": bad}] if bad else []}, ensure_ascii=False))
    if path == "/booking/paxinfo-input!checkContactInfo.shtml":
        c = json.loads(f["contactInfo"])
        s["contact"] = c
        return (200, "text/html", json.dumps({"checkOfResult": bool(c.get("contactName") and c.get("contactMobile"))}))
    if path == "/booking/paxinfo-input!showBookingInfoNew.shtml":
        return (200, "text/html", "success" if s.get("pax") and s.get("contact") else "fail")
    if path == "/flight/flight_booking_confirm.html":
        return (200, "text/html", "<html>资料确认</html>")
    if path in ("/booking/paxinfo-input!getBooingInfojsonView.shtml", "/booking/paxinfo-input!loadDiscountDetail.shtml"):
        return (200, "text/html", "{}")
    if path == "/booking/booking!booking.shtml":
        r, p = s["sel"]
        x, pr = s["flights"][r], s["flights"][r]["products"][p]
        amount = sum(pr["price"] if pp.get("paxType") == "ADT" else pr["price"] // 2 for pp in s["pax"])
        no = str(123456 + len(ORDERS))
        ORDERS[no] = {"orderNo": no, "user": hd.user(), "status": "10050", "amount": "%.2f" % amount, "flightNo": x["flightNo"],
                      "date": x["date"], "created": datetime.now().strftime("%Y-%m-%d"), "route": x["dep"] + "-" + x["arr"],
                      "pax": [{"paxName": pp["paxName"], "idNo": pp["idNo"], "mobile": pp.get("mobile", "")} for pp in s["pax"]], "carrier": "MU"}
        return (200, "text/html", '<html>请牢记您的订单号:<i>%s</i> <span name="view_payAmount">￥%.2f</span></html>' % (no, amount))
    if path == "/order/air-order!queryOrders.shtml":
        st, no = f.get("cond.orderStatus", ""), f.get("cond.orderNo", "")
        rows = [o for o in ORDERS.values() if o["user"] == user and o.get("carrier") == "MU" and (not st or o["status"] == st) and (not no or o["orderNo"] == no)]
        size = int(f.get("cond.pageSize") or 10)
        page = int(f.get("cond.page") or 1)
        pages = max(1, (len(rows) + size - 1) // size)
        html = "".join('<tr><td class="t" colspan="5"><em>订单：%s</em><em class="r">下单日期：%s</em></td></tr>\n'
                       '<tr class="bg"><td>\n航班\n%s\n%s\n航线\n%s\n</td><td>%s</td><td>￥%s</td><td><a href="#">%s</a></td><td>%s</td></tr>\n'
                       % (o["orderNo"], o["created"], o["flightNo"], o["date"], o["route"], ",".join(p["paxName"] for p in o["pax"]),
                          o["amount"], "等待支付" if o["status"] == "10050" else "交易完成",
                          "/pay/x?orderNo=" + o["orderNo"] if o["status"] == "10050" else "") for o in rows[(page - 1) * size: page * size])
        cond = {"cond.totalOrderNum": len(rows), "cond.totalPageNum": pages, "cond.pageSize": size, "cond.page": page}
        return (200, "text/html", "<table>%s</table><script>var cond =%s;</script>" % (html, json.dumps(cond)))
    if "queryOrderDetails" in path or path == "/myceair/detailOrder.html":
        o = ORDERS.get(q.get("orderNo"))
        if not o:
            return (200, "text/html", '{"orderInfoDto":{"orderStatus":"","operationInfoDtoList":[{"name":"订单不存在","url":""}]},"paxInfoDtoList":[]}')
        ops = [{"name": "现在支付", "url": "/pay/x?orderNo=" + o["orderNo"]}] if o["status"] == "10050" else [{"name": "已出票", "url": ""}]
        pax = [{"paxDetailDto": {"idNo": p["idNo"], "paxName": p["paxName"], "airTktInfoDtoList": [{"tktNo": p.get("tktNo", "")}]}} for p in o["pax"]]
        return (200, "text/html", json.dumps({"orderInfoDto": {"orderStatus": o["status"], "operationInfoDtoList": ops}, "paxInfoDtoList": pax}, ensure_ascii=False))
    if path == "/pay/x":
        o = ORDERS[q["orderNo"]]
        return (200, "text/html", html_form("payForm", "/unipay/preparepay/pay!payInit.shtml", {"orderNo": o["orderNo"], "payAmount": o["amount"], "bankname": "", "pay_password": "",
                                                                                      "payBank.bankCode": "", "payBank.bankSubCode": "", "payBank.bankGate": ""}))
    if path == "/unipay/preparepay/pay!doPay.shtml":
        if f.get("payBank.bankCode") != "CHINAPAY":
            return (200, "text/html", "不支持的银行")
        return (200, "text/html", html_form("theForm", "http://easternmiles.ceair.com/pay/gateway", {"orderNo": f["orderNo"], "payAmount": f["payAmount"]}))
    if path == "/pay/gateway":
        o = ORDERS[f["orderNo"]]
        return (200, "text/html", html_form("chinapay", "http://chinapay.stand-in/pay/TransGet", gateway_fields(o)))
    if path == "/pay/notify":
        o = ORDERS[q["orderNo"]]
        return (200, "text/html", html_form("form1", "http://easternmiles.ceair.com/pay/pageret", {"orderNo": o["orderNo"]}))
    if path == "/pay/pageret":
        o = ORDERS[f["orderNo"]]
        return (200, "text/html", html_form("theForm", "http://easternmiles.ceair.com/pay/result", {"orderNo": o["orderNo"]}))
    if path == "/pay/result":
        o = ORDERS[f["orderNo"]]
        return (200, "text/html", "<html>支付结果：" + ("恭喜您，支付成功" if o["status"] == "10054" else "支付未完成") + "</html>")
    return (404, "text/html", "not found")


B2C_HOSTS = {"www.airchina.com.cn": "CA", "b2c.csair.com": "CZ", "www.sichuanair.com": "3U"}


def ca_items(s, x, cab):
    """国航 price items of one cabin of flight x for the searched passengers, less the coupon on Y and B (as listed)."""
    base = {"F": x["products"][0]["price"] * 3, "C": x["products"][0]["price"] * 2, "Y": x["products"][0]["price"] - s["off"], "B": x["products"][1]["price"] - s["off"]}[cab]
    return [{"item": "票价", "price": str(base * s["n"])}, {"item": "机场建设费", "price": str(50 * s["n"])}, {"item": "合计", "price": str((base + 50) * s["n"])}]


def b2c(hd, carrier, path):
    """国航/南航/川航: JSON endpoints under /b2c/ (login over https)."""
    f, q = hd.form(), hd.qs()
    user = hd.user()
    if path == "/b2c/captcha.jpg":
        return (200, "image/png", png())
    if path == "/b2c/login.do":
        if USERS.get(f.get("user")) == f.get("password") and f.get("validcode"):
            sid = "s%d" % (len(SESSIONS) + 1)
            SESSIONS[sid] = {"user": f["user"]}
            hd.set_cookies.append("sid=%s; path=/" % sid)
            return (200, "application/json", json.dumps({"success": True, "message": ""}))
        return (200, "application/json", json.dumps({"success": False, "message": "用户名或密码错误"}, ensure_ascii=False))
    if path == "/b2c/userInfo.do":
        return (200, "application/json", json.dumps({"username": user or ""}))
    if path == "/b2c/flightSearch.do" and carrier == "CA":
        fl = flights_for("CA", f["dep"], f["arr"], f["date"])
        n = int(f.get("adt") or 1) + int(f.get("chd") or 0)
        off = 50 if f.get("couponCode") else 0
        flights = [{"Flight": x["flightNo"], "Depart": x["date"] + " " + x["deptTime"], "Arrive": x["date"] + " " + x["arrTime"],
                    "Airports": cname(x["dep"])[1] + "-" + cname(x["arr"])[1], "AirportsTip": "", "isShare": False, "shareTip": "",
                    "flightType": x["plane"], "PriceF": str(x["products"][0]["price"] * 3), "SeatF": "A", "indexF": "%d,F" % i,
                    "PriceC": str(x["products"][0]["price"] * 2), "SeatC": "A", "indexC": "%d,C" % i,
                    "PriceY1": str(x["products"][0]["price"] - off), "SeatY1": "A", "indexY1": "%d,Y" % i,
                    "PriceY2": str(x["products"][1]["price"] - off), "SeatY2": "5", "indexY2": "%d,B" % i,
                    "PriceY3": "", "SeatY3": "", "indexY3": "", "Cabin": "Y"} for i, x in enumerate(fl)]
        SEARCHES["CA" + (user or "")] = {"flights": fl, "n": n, "off": off}
        items = ca_items(SEARCHES["CA" + (user or "")], fl[0], "F")  # the first fare offered: the first flight's F
        return (200, "application/json", json.dumps({"flights": flights, "resultMsg": "", "items": items, "TripName": f["dep"] + "-" + f["arr"]}, ensure_ascii=False))
    if path == "/b2c/flightSelect.do" and carrier == "CA":
        s = SEARCHES.get("CA" + (user or ""))
        try:
            i, cab = f["index"].split(",")
            x = s["flights"][int(i)]
        except Exception:
            return (200, "application/json", json.dumps({"flights": [], "resultMsg": "请重新查询", "items": []}, ensure_ascii=False))
        return (200, "application/json", json.dumps({"flights": [{"Flight": x["flightNo"], "Cabin": cab}], "resultMsg": "", "items": ca_items(s, x, cab)}, ensure_ascii=False))
    if path == "/b2c/flightSearch.do" and carrier == "CZ":
        # PricedItinerary: NO is the flight number that the cabin pick carries; Flight holds the number as text and
        # the card's attributes; each Cabin carries its class and rank (rbd) and the fare row (B2CCzCabinInfo, with the cabin's description).
        fl = flights_for("CZ", f["dep"], f["arr"], f["date"])
        hm = lambda t: t.replace(":", "")
        its = "".join("<PricedItinerary><NO>%s</NO><DepAirport>%s</DepAirport><ArriAirport>%s</ArriAirport><DepTime>%s</DepTime><ArriTime>%s</ArriTime>"
                      "<Air>%s</Air><Flight depTime='%s' arrTime='%s' flightNumber='%s' depAirport='%s' arrAirport='%s' airEquipType='%s' stopQuantity='0'"
                      " operatingAirline=''>%s<DeptTerminalBuilding/></Flight><Planes><Plane>%s</Plane></Planes><Meal>L</Meal><Stay>0</Stay><Promotion/><Cabins>%s</Cabins></PricedItinerary>"
                      % (x["flightNo"], x["dep"], x["arr"], hm(x["deptTime"]), hm(x["arrTime"]), x["plane"], hm(x["deptTime"]), hm(x["arrTime"]),
                         x["flightNo"], x["dep"], x["arr"], x["plane"], x["flightNo"], x["plane"],
                         "".join("<Cabin rbd='%d' cabinClass='Y'><Code>%s</Code><Agency>%s</Agency><Class>Y</Class><Costcode/><Rule/><SubClass>%s</SubClass><CloseHour>2</CloseHour>"
                                 "<Money>%d</Money><Printout/><Refund/><GoBackMoney/><Rd/><Rebook/><Price>%d</Price><Comment>%s</Comment><CabinCode>%s</CabinCode>"
                                 "<B2CCzCabinInfo><CabDesc>%s</CabDesc><BuyPrice>%d</BuyPrice><FlightDiscount>%d折,%s</FlightDiscount><PickSeat>可选座,余票充足</PickSeat></B2CCzCabinInfo></Cabin>"
                                 % (n, p["cabin"], p["cabin"], p["cabin"], p["price"], p["price"], p["name"], p["cabin"], p["name"], p["price"],
                                    p["price"] * 10 // x["products"][-1]["price"], p["name"]) for n, p in enumerate(x["products"])))
                      for x in fl)
        return (200, "text/xml", '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
                '<OTA_AirLowFareSearchRS><Airports><Airport><Code>%s</Code><Name>%s</Name><Name_CN>%s</Name_CN></Airport><Airport><Code>%s</Code><Name>%s</Name><Name_CN>%s</Name_CN></Airport></Airports>'
                '<Airs><Air><Code>320</Code><Name>空客320</Name><Name_CN>空客320</Name_CN><Taxs>50</Taxs><AirportFee>50</AirportFee></Air></Airs><Taxs>50</Taxs><DataSource>B2C</DataSource><SearchXML/>'
                '<PricedItineraries>%s</PricedItineraries></OTA_AirLowFareSearchRS></soap:Body></soap:Envelope>'
                % (f["dep"], cname(f["dep"])[0], cname(f["dep"])[1], f["arr"], cname(f["arr"])[0], cname(f["arr"])[1], its))
    if path == "/b2c/processOrder.do" and carrier == "CZ":
        # the name='value'; pairs are read up to the first text that is not one
        arg = dict(re.findall(r"CZArg\.(\w+)='([^']*)';", re.match(r"(CZArg\.\w+='[^']*';)*", f.get("czArg", "")).group(0)))
        if not arg.get("flightnumber") or not arg.get("cabincode"):
            return (200, "text/plain", "ERROR:请选择航班舱位")
        no = "CZ%d" % (880001 + len(ORDERS))
        ORDERS[no] = {"orderNo": no, "user": user, "status": "", "amount": "0", "flightNo": arg["flightnumber"], "date": arg.get("deaDate", ""),
                      "created": datetime.now().strftime("%Y-%m-%d"), "route": unquote_plus(arg.get("orgcity", "")) + "-" + unquote_plus(arg.get("dstcity", "")),
                      "price": int(arg.get("adultPrice1") or 0), "pax": [], "carrier": "CZ", "host": "b2c.csair.com"}
        return (200, "text/plain", "orderNo=%s&flight=%s&cabin=%s&price=%s" % (no, arg["flightnumber"], arg["cabincode"], arg.get("adultPrice1", "")))
    if path == "/b2c/orderPassengers.do" and carrier == "CZ":
        # the passengers of an order placed above: the order then waits for payment (CHD at half the fare, tax 50 each)
        o, pax = ORDERS.get(f.get("orderNo")), json.loads(f.get("passengers") or "[]")
        if not o or o.get("carrier") != "CZ" or o["status"]:
            return (200, "text/plain", "ERROR:订单不存在或已提交")
        if not pax or any(not p.get("name") or not p.get("idNo") for p in pax):
            return (200, "text/plain", "ERROR:请填写乘机人姓名和证件号")
        o["pax"] = [{"paxName": p["name"], "idNo": p["idNo"], "mobile": p.get("mobile", "")} for p in pax]
        o["amount"] = "%d" % sum((o["price"] if p.get("type") != "CHD" else o["price"] // 2) + 50 for p in pax)
        o["status"] = "10050"
        return (200, "text/plain", "orderNo=%s&amount=%s" % (o["orderNo"], o["amount"]))
    if path == "/b2c/orderQuery.do":
        st = {"W": "10050", "T": "10054"}.get(f.get("state", ""), f.get("state", ""))
        rows = [o for o in ORDERS.values() if o.get("carrier") == carrier and o["status"] and (not st or o["status"] == st)
                and (not f.get("orderNo") or o["orderNo"] == f["orderNo"])]
        size, page = 10, int(f.get("page") or 1)
        items = [{"orderno": o["orderNo"], "createtime": o["created"], "flightno": o["flightNo"], "flightdate": o["date"], "airline": o["route"],
                  "psgname": ",".join(p["paxName"] for p in o["pax"]), "priceall": o["amount"],
                  "state": ("确认" if carrier == "CZ" else "等待支付") if o["status"] == "10050" else "已出票", "payurl": ""} for o in rows[(page - 1) * size: page * size]]
        return (200, "application/json", json.dumps({"count": len(rows), "pages": max(1, (len(rows) + size - 1) // size), "orders": items}, ensure_ascii=False))
    if path == "/b2c/orderPay.do":
        o = ORDERS.get(f.get("orderNo"))
        if not o or o.get("carrier") != carrier or o["status"] != "10050":
            return (200, "text/html", "<html>订单不能支付</html>")
        return (200, "text/html", html_form("chinapay", "http://chinapay.stand-in/pay/TransGet", gateway_fields(o)))
    if path == "/b2c/payNotify.do":
        return (200, "text/html", "<html>支付成功</html>")
    if path == "/b2c/orderDetail.do":
        o = ORDERS.get(q.get("orderNo"))
        if not o:
            return (200, "application/json", json.dumps({"passengers": []}))
        return (200, "application/json", json.dumps({"status": o["status"], "passengers": [{"name": p["paxName"], "idNo": p["idNo"], "tktNo": p.get("tktNo", "")} for p in o["pax"]]}, ensure_ascii=False))
    return (404, "text/plain", "not found")


def travelsky_search(f):
    fl = flights_for("3U", f["org"], f["dst"], f["date"])
    cab = lambda p, i: {"Name": p["name"], "ProductCode": "P1", "CanBook": "1", "CabinName": p["cabin"], "SeatRate": 100, "Season": "",
                        "RealPrice": p["price"], "FareBasis": p["cabin"], "CpaVendorCode": "", "DotType": "", "NeedCertOnBook": "0",
                        "ReasonableChinese": "", "IsCombieChange": False, "IsCombieRefund": False, "HasReimbValue": False, "ReimbValue": 0,
                        "IsCheapest": i == 0, "Quantity": 9 - i}
    trips = [{"FlightNo": x["flightNo"], "PairId": str(n), "PairType": "1", "Sequence": 1, "Ditype": "D",
              "DepartingTime": x["date"] + " " + x["deptTime"], "ArrivingTime": x["date"] + " " + x["arrTime"],
              "OilTax": 0, "AirportTax": 50, "Distance": 1000, "StopCount": 0, "PlaneType": x["plane"], "DepartTerm": "T1", "ArriveTerm": "T2",
              "MinPrice": x["products"][0]["price"], "MaxPrice": x["products"][-1]["price"],
              "MoreCabinPriceReason": cab(x["products"][0], 0), "CabinPriceList": [cab(p, i) for i, p in enumerate(x["products"][1:], 1)]}
             for n, x in enumerate(fl)]
    data = {"GoTrips": trips, "Policies": {"KnowLedgePolicies": []}, "RechangePolicy": "", "FlightDate": f["date"], "Birthday": None,
            "PassengerType": "ADULT", "Mobile": "", "CertType": "1", "CertNo": "", "InsureType": 0, "BackId": ""}
    pj = json.dumps({"IsRt": False, "Data": json.dumps(data, ensure_ascii=False)}, ensure_ascii=False)
    cb = json.dumps({"Passengers": [{"Id": 1, "Name": "", "PassengerType": "ADULT", "Mobile": "", "CertType": "1", "CertNo": "", "Birthday": ""}],
                     "CustId": "C1", "NationCd": 0, "Approved": True, "HasInsurance": False, "ProductCode": "P1"})
    return (200, "application/json", json.dumps({"PassengerJson": pj, "CreateBilljson": cb}, ensure_ascii=False))


def gateway_fields(o):
    """The bank gateway request an airline pay page hands over (ChinaPay fields)."""
    return {"Version": "20070129", "MerId": "808080290000001", "OrdId": o["orderNo"].rjust(16, "0"), "GateId": "8607",
            "Priv1": o["orderNo"], "TransAmt": "%012d" % int(round(float(o["amount"]) * 100)), "CuryId": "156",
            "TransDate": datetime.now().strftime("%Y%m%d"), "TransType": "0001",
            "BgRetUrl": "http://easternmiles.ceair.com/pay/bgret", "PageRetUrl": "http://easternmiles.ceair.com/pay/pageret",
            "ChkValue": hashlib.md5(o["orderNo"].encode()).hexdigest().upper()}

def pay_result(v, paid):
    o = next((o for o in ORDERS.values() if o["orderNo"].rjust(16, "0") == v.get("OrdId") or o["orderNo"] == v.get("Priv1")), None)
    if o is None:
        return "<Result><ResultCode>F</ResultCode><Description>订单不存在</Description></Result>", None
    issue_tickets(o)
    url = ("http://%s/b2c/payNotify.do?orderNo=%s" % (o["host"], o["orderNo"])) if o.get("host") else "http://easternmiles.ceair.com/pay/notify?orderNo=" + o["orderNo"]
    notify = base64.b64encode(url.encode("gb18030")).decode()
    return ("<Result><ResultCode>T</ResultCode><AccountNo>%s</AccountNo><PayType>B</PayType><Balance>%.2f</Balance>"
            "<BalanceAccountCredit>0.00</BalanceAccountCredit><webnotifyurl>%s</webnotifyurl><PayTime>%s</PayTime>"
            "<PayOrderNO>P%s</PayOrderNO><TotalPrice>%s</TotalPrice></Result>"
            % (v.get("certSerial", "").split("|")[0], 100000 - float(o["amount"]), notify, datetime.now().strftime("%Y-%m-%d %H:%M:%S"),
               o["orderNo"], o["amount"])), o


def pay_service(hd, body):
    v, text = soap_values(body)
    m = re.search(r"<(?:\w+:)?Body>\s*<(?:\w+:)?(\w+)", text)
    method = m.group(1) if m else ""
    if method != "setGARVENEXChinaPay":
        return (500, "text/plain", "unknown method " + method)
    res, _ = pay_result(v, True)
    return soap_reply(method, res)


def platform_service(hd, body):
    v, text = soap_values(body)
    m = re.search(r"<(?:\w+:)?Body>\s*<(?:\w+:)?(\w+)", text)
    method = m.group(1) if m else ""
    if method != "setGARVENEXChinaPayByPlatForm":
        return (500, "text/plain", "unknown method " + method)
    if not v.get("PlatFormNo"):
        return soap_reply(method, "<Result><ResultCode>F</ResultCode><Description>平台号为空</Description></Result>")
    res, _ = pay_result(v, True)
    return soap_reply(method, res)


def garvenex_api(hd):
    f = hd.form()
    m = f.get("method")
    if m == "GetCouponsByCarrier":
        d = f.get("flightDate", "")
        wd = datetime.strptime(d, "%Y-%m-%d").weekday() if d else 0
        flags = "".join("1" if i in (wd, (wd + 2) % 7) else "0" for i in range(7))
        res = [{"Amount": 10 + h(f["origin"] + f["destination"]) % 90, "Cabin": "Y", "CouponCode": "C%s%s" % (f["origin"], f["destination"]),
                "FlightNO": "", "UseDayOfWeek": "1111111", "TripType": 1},
               {"Amount": 30, "Cabin": "B", "CouponCode": "W" + d.replace("-", ""), "FlightNO": "", "UseDayOfWeek": flags, "TripType": 2}]
        return (200, "application/json", json.dumps({"HasError": False, "Message": "", "Result": res}))
    if m == "GetPayTypeOrChannelForMU":
        return (200, "application/json", json.dumps({"HasError": False, "Message": "", "Result": "YSLPay" if f.get("accountNo") else ""}))
    return (200, "application/json", json.dumps({"HasError": True, "Message": "未知方法:" + str(m), "Result": None}))


def travelsky(hd, path):
    f = hd.form()
    if path.endswith("/v1/searchflight"):
        return travelsky_search(f)
    if path.endswith("/v1/sendmessage"):
        ok = bool(re.fullmatch(r"1\d{10}", f.get("mobile", "")))
        return (200, "application/json", json.dumps({"OK": ok, "DataCode": "" if ok else "手机号码格式错误"}, separators=(",", ":"), ensure_ascii=False))
    if path.endswith("/v1.1/createprebill"):
        bill = json.loads(f["CreateBilljson"])
        trips = bill.get("GoTrips") or []
        if not trips:
            return (200, "application/json", json.dumps({"Success": "2", "DataCode": "没有可预订的舱位"}, ensure_ascii=False))
        amount = sum(t["RealPrice"] + t.get("AirportTax", 0) for t in trips)
        oid = "B%d" % (len(PREBILLS) + 1)
        PREBILLS[oid] = {"amount": amount, "pax": trips[0].get("PassengerName", "")}
        pa = {"OrderNum": oid, "PaymentAmout": "%d" % amount, "TotalPayAmount": "%d" % amount, "PayKey": "K" + oid, "IsNeedAppPayAuthCode": "0",
              "OnLineBookingTips": "", "Nation": "0", "BillPayType": "1", "PayWay": "1", "PayAppType": "0", "ZoneType": "0",
              "OrderCorporation": "", "CutPrice": "0", "PomiseDepartPay": "0", "ProductCode": bill.get("ProductCode", "")}
        return (200, "application/json", json.dumps({"Success": "1", "PaymentAmount": pa, "Orderid": {"Id": oid}, "Result": {}}, ensure_ascii=False, separators=(",", ":")))
    if path.endswith("/v1.1/createbill"):
        pay = json.loads(f.get("PaymentJson") or "{}")
        oid = pay.get("Id") or json.loads(f.get("PaymentJsonAndLanguage") or "{}").get("PaymentNo", "")
        if oid not in PREBILLS:
            return (200, "application/json", json.dumps({"Success": "2", "DataCode": "预订单不存在", "Result": None}, ensure_ascii=False))
        pax = [{"paxName": t.get("Name", ""), "idNo": t.get("CertNo", "")} for t in json.loads(f.get("TravellerPassenger") or "[]")]
        ORDERS[oid] = {"orderNo": oid, "user": None, "status": "10050", "amount": "%d" % PREBILLS[oid]["amount"], "flightNo": "", "date": "",
                       "created": datetime.now().strftime("%Y-%m-%d"), "route": "", "pax": pax, "carrier": "3U", "host": "www.sichuanair.com"}
        return (200, "application/json", json.dumps({"Success": "1", "DataCode": "0", "Result": {"OrderNum": oid, "PaymentAmout": "%d" % PREBILLS[oid]["amount"]}}))
    return (404, "text/plain", "not found")


if __name__ == "__main__":
    ensure_certs()
    trust_ca()
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8791
    srv = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("airweb listening on 127.0.0.1:%d" % port, flush=True)
    srv.serve_forever()
