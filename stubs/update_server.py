#!/usr/bin/env python3
"""Stand-in for the TrackPLAN update server, which cannot be reached here.

A small HTTP server bound to 127.0.0.1. It answers the update request
(GET /service/service_trackplan_update.php, with or without ?key=...) with
<update><product version="VERSION"/></update>, VERSION being the version it is
started with; any other path gets 404.

Usage: python3 stubs/update_server.py VERSION [PORT]
PORT 0 or none takes a free port. The first line printed is the address to put
in the UpdateUrl user setting.
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit
from xml.sax.saxutils import quoteattr

PATH = "/service/service_trackplan_update.php"


class UpdateHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        if urlsplit(self.path).path != PATH:
            self.send_error(404)
            return
        body = ("<update><product version=%s/></update>" % quoteattr(self.server.version)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


def main():
    server = HTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 0), UpdateHandler)
    server.version = sys.argv[1]
    print("http://127.0.0.1:%d%s" % (server.server_address[1], PATH), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
