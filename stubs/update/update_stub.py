#!/usr/bin/env python3
# Stand-in for GARVENEX's update host (AppSettings autoUpdateUrl) and its public-IP lookup page
# (AppSettings clientIpUrl, in place of iframe.ip138.com/ic.asp), on 127.0.0.1.
#   GET <any>/index.html  the update description, one item a line: name, version, date, package
#                         file, notes; the version is --version, the notes list the package files
#   GET <any>/<package>   a zip made on request from the files under --package (default: one
#                         file VERSION holding the version)
#   GET <any>/ic.asp      gb2312 page with the caller's address, as the lookup page gives it
# Usage: python3 update_stub.py [--port 8372] [--version 1.0] [--package DIR]
import argparse
import datetime
import io
import os
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PACKAGE = "garvenex-update.zip"


def package_files(args):
    files = {}
    if args.package and os.path.isdir(args.package):
        for root, _, names in os.walk(args.package):
            for n in names:
                p = os.path.join(root, n)
                with open(p, "rb") as f:
                    files[os.path.relpath(p, args.package)] = f.read()
    else:
        files["VERSION"] = args.version.encode()
    return files


def make_handler(args):
    class Handler(BaseHTTPRequestHandler):
        def send(self, body, ctype):
            self.send_response(200)
            self.send_header("Content-Type", ctype)
            self.send_header("Content-Length", str(len(body)))
            self.end_headers()
            self.wfile.write(body)

        def do_GET(self):
            path = self.path.split("?")[0]
            name = path.rsplit("/", 1)[-1].lower()
            if name == "index.html":
                files = package_files(args)
                lines = ["GARVENEX", args.version, datetime.date.today().isoformat(), PACKAGE,
                         "升级文件：" + "、".join(sorted(files))]
                self.send(("\n".join(lines) + "\n").encode("utf-8"), "text/html; charset=utf-8")
            elif name == PACKAGE:
                buf = io.BytesIO()
                with zipfile.ZipFile(buf, "w") as z:
                    for n, data in sorted(package_files(args).items()):
                        z.writestr(n, data)
                self.send(buf.getvalue(), "application/zip")
            elif name == "ic.asp":
                ip = self.client_address[0]
                page = "<html><body><center>您的IP是：[%s] 来自：本机</center></body></html>" % ip
                self.send(page.encode("gb2312"), "text/html; charset=gb2312")
            else:
                self.send_error(404)

        def log_message(self, fmt, *a):
            pass

    return Handler


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=8372)
    ap.add_argument("--version", default="1.0")
    ap.add_argument("--package", default="")
    args = ap.parse_args()
    ThreadingHTTPServer(("127.0.0.1", args.port), make_handler(args)).serve_forever()


if __name__ == "__main__":
    main()
