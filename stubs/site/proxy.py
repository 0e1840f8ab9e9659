#!/usr/bin/env python3
"""Stand-in for the government weather site that the program downloads from, which can't be
reached here: an HTTP proxy on 127.0.0.1 that answers each requested URL with the file
ROOT/host/path (404 when there is none). Started with --user and --password it answers 407
with Proxy-Authenticate: Basic until a request carries them. It prints the port it listens on.

    python3 stubs/site/proxy.py --root PAGES [--port 8080] [--user U --password P]
"""
import argparse
import base64
import mimetypes
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        expected = self.server.credentials
        if expected and self.headers.get("Proxy-Authorization") != expected:
            self.answer(407, b"", {"Proxy-Authenticate": 'Basic realm="weather"'})
            return
        url = urlsplit(self.path)
        root = os.path.realpath(self.server.root)
        path = os.path.realpath(os.path.join(root, url.hostname or "", unquote(url.path).lstrip("/")))
        # Only files inside the folder are served.
        if not path.startswith(root + os.sep) or not os.path.isfile(path):
            self.answer(404, b"Not found", {"Content-Type": "text/plain"})
            return
        with open(path, "rb") as f:
            body = f.read()
        self.answer(200, body, {"Content-Type": mimetypes.guess_type(path)[0] or "application/octet-stream"})

    def answer(self, code, body, headers):
        self.send_response(code)
        for name, value in headers.items():
            self.send_header(name, value)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    parser = argparse.ArgumentParser(description="Serves the weather site's pages from a folder, as a proxy.")
    parser.add_argument("--root", required=True, help="folder holding host/path files")
    parser.add_argument("--port", type=int, default=8080, help="0 picks a free port")
    parser.add_argument("--user", default="")
    parser.add_argument("--password", default="")
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.daemon_threads = True
    server.root = args.root
    server.credentials = ""
    if args.user:
        token = base64.b64encode(("%s:%s" % (args.user, args.password)).encode()).decode()
        server.credentials = "Basic " + token
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    sys.exit(0)


if __name__ == "__main__":
    main()
