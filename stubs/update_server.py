# Stand-in for the update server: `update_server.py VERSIONS_FILE PORT` answers every GET with the bytes of VERSIONS_FILE.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.end_headers()
        self.wfile.write(open(sys.argv[1], 'rb').read())


HTTPServer(('127.0.0.1', int(sys.argv[2])), Handler).serve_forever()
