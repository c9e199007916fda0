#!/usr/bin/env python3
"""Stand-in for the game's two web services: the announcement page server and the web time service.

Usage: python3 stubs/web.py PORT PAGES
GET /cgi-bin/time5a.pr answers "0=" and the current time in milliseconds since the Unix epoch;
any other path is served from the PAGES folder (IsAds.html holds True, or False to turn ads off).
Listens on 127.0.0.1 only.
"""
import http.server
import os
import sys
import time


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = self.path.split("?", 1)[0]
        if path == "/cgi-bin/time5a.pr":
            self.answer(200, ("0=%d" % int(time.time() * 1000)).encode())
            return
        file = os.path.join(self.server.pages, os.path.normpath(path).lstrip("/\\"))
        if os.path.isfile(file) and os.path.realpath(file).startswith(os.path.realpath(self.server.pages)):
            with open(file, "rb") as f:
                self.answer(200, f.read())
        else:
            self.answer(404, b"not found")

    def answer(self, status, body):
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


def main():
    port, pages = int(sys.argv[1]), sys.argv[2]
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.pages = os.path.abspath(pages)
    print("web stand-in on http://127.0.0.1:%d serving %s" % (server.server_address[1], server.pages), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
