"""Stand-in for the web time sources that Form1 reads (open.baidu.com, www.sogou.com, z.soso.com).

An HTTP proxy on 127.0.0.1: point http_proxy at it and it answers each source's URL with this
machine's current time (plus --offset seconds), in milliseconds since 1970-01-01 UTC, in the form
that Form1's parser for that source reads. Sources named in --fail answer 503; those named in
--hang answer nothing for 10 s, past the program's 5 s timeout.
It prints the port it listens on, then serves until stopped.

    python3 stubs/timeserver.py [--port 8080] [--offset 120] [--fail baidu,sogou,soso] [--hang baidu,sogou]
"""
import argparse
import http.server
import time
import urllib.parse

FORMS = {
    "open.baidu.com": ("baidu", "baidu_time_callback; window.baidu_time({});"),
    "www.sogou.com": ("sogou", "sogou_time_callback; standardtime({},8);"),
    "z.soso.com": ("soso", "\nsosoCb10002({},8);"),
}


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=0)
    parser.add_argument("--offset", type=float, default=0, help="seconds added to this machine's clock")
    parser.add_argument("--fail", default="", help="sources to leave failing: baidu, sogou, soso")
    parser.add_argument("--hang", default="", help="sources that answer nothing for 10 s")
    args = parser.parse_args()
    failing = set(filter(None, args.fail.split(",")))
    hanging = set(filter(None, args.hang.split(",")))

    class Handler(http.server.BaseHTTPRequestHandler):
        def do_GET(self):
            source, form = FORMS.get(urllib.parse.urlsplit(self.path).hostname, (None, None))
            if source in hanging:
                time.sleep(10)
                return
            if source is None or source in failing:
                self.send_error(503 if source else 404)
                return
            body = form.format(int((time.time() + args.offset) * 1000)).encode()
            self.send_response(200)
            self.send_header("Content-Type", "text/javascript; charset=utf-8")
            self.send_header("Content-Length", str(len(body)))
            self.end_headers()
            self.wfile.write(body)

    server = http.server.ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
