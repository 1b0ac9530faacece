"""Stand-in for the company's web service, not the real one: only the calls that
file_upload_v2019 makes (record search, table list, record update, MD5 check and record,
sign-in), answered from a JSON data file held in memory.

Run: /usr/bin/python3 webservice.py DATA.json [PORT]   (on 127.0.0.1, port 18905 by default)

The data file: {"users": [{"username", "password", and defines.User's fields}],
                "tables": {"name": [record, ...]}, "md5": [recorded MD5s]}
A record: {"id", "db_json": [{"db_name", ...}], "source_json": {...}, "process_json": {...},
"evaluation_json": {...}}; the search answers the four as JSON text, as DbRecord reads them.
"""
import json
import operator
import re
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

SUB_FIELDS = ("source_json", "process_json", "evaluation_json")
OPERATORS = {"=": operator.eq, "!=": operator.ne, ">=": operator.ge, "<=": operator.le,
             ">": operator.gt, "<": operator.lt}

data = {}
lock = threading.Lock()


def like(value, pattern):
    """SQL LIKE with % as the wildcard; without one it is equality."""
    regex = ".*".join(re.escape(part) for part in pattern.split("%"))
    return re.fullmatch(regex, str(value or ""), re.S) is not None


def field_value(record, name):
    if name == "db_name":
        return (record["db_json"] or [{}])[0].get("db_name")
    return record["source_json"].get(name)


def search(query):
    rows = data["tables"].get(query.get("table"), [])
    if query.get("condition_name"):
        rows = [r for r in rows if like(field_value(r, query["condition_name"]), query.get("condition_value", ""))]
    if query.get("status_name") and query.get("status_value"):
        op, value = re.fullmatch(r"(!=|>=|<=|=|>|<)(-?\d+)", query["status_value"]).groups()
        rows = [r for r in rows if OPERATORS[op](r["process_json"].get(query["status_name"], 0), int(value))]
    if query.get("start_date") and query.get("end_date"):
        rows = [r for r in rows if query["start_date"] <= r["process_json"].get("cb_time", "")[:10] <= query["end_date"]]
    return [dict(r, **{k: json.dumps(r[k], ensure_ascii=False) for k in ("db_json",) + SUB_FIELDS})
            for r in rows]


def update(body):
    rows = data["tables"].get(body.get("table_name"))
    if rows is None:
        return {"status": 404, "message": "no table %s" % body.get("table_name")}
    record = next((r for r in rows if r["id"] == body.get("id")), None)
    if record is None:
        return {"status": 404, "message": "no record %s in %s" % (body.get("id"), body.get("table_name"))}
    for name in SUB_FIELDS:
        record[name].update(body.get(name) or {})
    record["user_id"] = body.get("user_id")
    return {"status": 200, "message": "ok"}


def login(body):
    for user in data["users"]:
        if user["username"] == body.get("username") and user["password"] == body.get("password"):
            reply = {k: v for k, v in user.items() if k not in ("username", "password")}
            return dict(reply, success=True, message="ok")
    return {"success": False, "message": "用户名或密码错误"}


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, value):
        body = json.dumps(value, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        with lock:
            if url.path == "/storm/upload/search":
                return self.answer(200, search(query))
            if url.path == "/m/storm/all":
                return self.answer(200, [{"table_name": name, "table_rows": len(rows)}
                                         for name, rows in data["tables"].items()])
            match = re.fullmatch(r"/md5/(exist|add)/(\w*)", url.path)
            if match and match.group(1) == "exist":
                exist = match.group(2) in data["md5"]
                return self.answer(200, {"Md5": match.group(2), "Exist": exist,
                                         "Msg": "已存在" if exist else "不存在"})
            if match:
                data["md5"].append(match.group(2))
                return self.answer(200, None)
        self.answer(404, {"status": 404, "message": "not found: " + url.path})

    def do_POST(self):
        body = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))) or b"{}")
        with lock:
            if self.path == "/api/storm/update":
                return self.answer(200, update(body))
            if self.path == "/login/pwd":
                return self.answer(200, login(body))
        self.answer(404, {"status": 404, "message": "not found: " + self.path})


if __name__ == "__main__":
    with open(sys.argv[1], encoding="utf-8") as f:
        data = json.load(f)
    data.setdefault("md5", [])
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 18905
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
