#!/usr/bin/env python3
# Stand-in for the credit-payment authorisation host (信用签约) that GARVENEX's CreditContract posts
# to (AppSettings creditContractUrl). It knows the accounts and enterprise operators given on the
# command line and answers each POST from its form fields with JSON:
#   {"success": true, "accountno": ..., "operatorname": ...} or {"success": false, "message": ...}
# Usage: python3 credit_stub.py [--port 8371] [--account LOGIN:PWD ...] [--operator USER:PWD:COMPANY ...]
import argparse
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

PERIODS = {"1", "7", "15", "30", "99999999"}


def answer(form, accounts, operators):
    f = {k: v[0] for k, v in form.items()}
    login = f.get("loginname", "")
    if not login:
        return {"success": False, "message": "登录名不能为空"}
    if f.get("period") not in PERIODS:
        return {"success": False, "message": "授权期限错误"}
    action = f.get("action")
    if action == "zh":
        if accounts.get(login) != f.get("loginpwd"):
            return {"success": False, "message": "登录名或密码错误"}
        return {"success": True, "accountno": login, "operatorname": ""}
    if action == "czy":
        op = operators.get(f.get("username", ""))
        if op is None or op[0] != f.get("userpwd"):
            return {"success": False, "message": "企业用户名或密码错误"}
        return {"success": True, "accountno": login, "operatorname": op[1]}
    return {"success": False, "message": "未知的授权类型"}


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=8371)
    ap.add_argument("--account", action="append", default=[])
    ap.add_argument("--operator", action="append", default=[])
    a = ap.parse_args()
    accounts = dict(x.split(":", 1) for x in a.account)
    operators = {}
    for x in a.operator:
        user, pwd, company = x.split(":", 2)
        operators[user] = (pwd, company)

    class Handler(BaseHTTPRequestHandler):
        def do_POST(self):
            body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
            reply = json.dumps(answer(parse_qs(body, keep_blank_values=True), accounts, operators),
                               ensure_ascii=False).encode("utf-8")
            self.send_response(200)
            self.send_header("Content-Type", "application/json; charset=utf-8")
            self.send_header("Content-Length", str(len(reply)))
            self.end_headers()
            self.wfile.write(reply)

        def log_message(self, *args):
            pass

    ThreadingHTTPServer(("127.0.0.1", a.port), Handler).serve_forever()


if __name__ == "__main__":
    main()
