"""Small working replacement of the DaltaVio web service of orders, which can't be had here.

Serves what MainFunction asks, from the table files beside this script (first line the column
names, '~' between fields), read on each request:
  GET  /userLogin.html?uid=..&pwd=..   -> userID~name~sessionID~userType~fullname (spaces as '+')
  POST /list(TABLE)?fields=A,B,..&indexes=COL[:VALUE]  (form fields sessId, useHdrs)
Usage: python3 server.py PORT
"""
import os
import re
import secrets
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
sessions = set()


def read_table(name):
    with open(os.path.join(HERE, name + ".txt"), encoding="utf-8") as f:
        lines = f.read().splitlines()
    columns = lines[0].split("~")
    return [dict(zip(columns, line.split("~"))) for line in lines[1:] if line]


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path != "/userLogin.html":
            return self.answer(404, "Not found")
        uid, pwd = query.get("uid", [""])[0], query.get("pwd", [""])[0]
        for user in read_table("users"):
            if user["name"] == uid and user["pwd"] == pwd:
                session = secrets.token_hex(16)
                sessions.add(session)
                fields = [user["id"], user["name"], session, user["userType"], user["fullname"]]
                return self.answer(200, "~".join(fields).replace(" ", "+"))
        self.answer(401, "Unauthorized")

    def do_POST(self):
        url = urlsplit(self.path)
        form = parse_qs(self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8"))
        if form.get("sessId", [""])[0] not in sessions:
            return self.answer(401, "Unauthorized")
        table = re.fullmatch(r"/list\((\w+)\)", url.path)
        if not table or not os.path.exists(os.path.join(HERE, table.group(1) + ".txt")):
            return self.answer(404, "Not found")
        query = parse_qs(url.query)
        fields = [f for f in query.get("fields", [""])[0].split(",") if f]
        rows = read_table(table.group(1))
        index = re.fullmatch(r"(\w+)\[:(.*)\]", query.get("indexes", [""])[0])
        if index:
            rows = [row for row in rows if row.get(index.group(1)) == index.group(2)]
        lines = ["~".join(row.get(f, "").replace(" ", "%20") for f in fields) for row in rows]
        self.answer(200, "\n".join(lines))


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
