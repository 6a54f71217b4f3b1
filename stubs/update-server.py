#!/usr/bin/env python3
"""Stand-in for the update server: a plain static HTTP server on 127.0.0.1.

    python3 stubs/update-server.py PORT [FOLDER]

serves FOLDER (default stubs/updates), 404 for what is missing. A request that reaches it as
a proxy (an absolute URL) is answered from its path alone, so with the proxy setting pointing
here the updater's fixed version address is served from FOLDER/One.Updater/simpup.version.
"""
import functools, http.server, os, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def send_head(self):
        if "://" in self.path:
            self.path = urllib.parse.urlsplit(self.path).path or "/"
        return super().send_head()


port = int(sys.argv[1])
folder = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "updates")
server = http.server.ThreadingHTTPServer(("127.0.0.1", port), functools.partial(Handler, directory=folder))
print("serving %s on 127.0.0.1:%d" % (folder, server.server_address[1]), flush=True)
server.serve_forever()
