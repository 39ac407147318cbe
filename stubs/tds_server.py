#!/usr/bin/env python3
"""Stand-in for SQL Server, which cannot be had on this machine.

A small TDS 7.4 server on 127.0.0.1 for Mono's System.Data.SqlClient. When it
starts it loads src/App_Data/BookSales.sql into an in-memory SQLite database;
then it runs every statement it is sent on SQLite and answers with the rows,
the row counts, or an ERROR token when SQLite refuses the statement.
It takes only what BookSales sends: PRELOGIN without TLS, LOGIN7, SQL batches
and RPC sp_executesql with NVARCHAR parameters.

Usage: tds_server.py PORT SCHEMA.sql
"""
import re
import socketserver
import sqlite3
import struct
import sys
import threading

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General_CI_AS
db = None
lock = threading.Lock()
identity_tables = {}  # table name (lower case) -> its columns but the identity one


def to_sqlite(sql):
    """The few T-SQL forms that SQLite reads otherwise."""
    sql = re.sub(r"(?<![\w'])N'", "'", sql)
    sql = re.sub(r"\bscope_identity\s*\(\s*\)", "last_insert_rowid()", sql, flags=re.I)
    sql = re.sub(r"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)\s*primary\s+key", "integer primary key autoincrement", sql, flags=re.I)
    m = re.match(r"\s*insert\s+into\s+\[?(\w+)\]?\s+values\b", sql, re.I)
    if m and m.group(1).lower() in identity_tables:
        sql = "insert into [%s] (%s) values%s" % (m.group(1), identity_tables[m.group(1).lower()], sql[m.end():])
    return sql


def load(schema):
    global db
    db = sqlite3.connect(":memory:", check_same_thread=False, isolation_level=None)
    script = open(schema, encoding="utf-8-sig").read()
    db.executescript(to_sqlite(script))
    for name in re.findall(r"create\s+table\s+\[?(\w+)\]?\s*\([^;]*?\bidentity\b", script, re.I):
        cols = [c[1] for c in db.execute("pragma table_info([%s])" % name) if not c[5]]
        identity_tables[name.lower()] = ", ".join("[%s]" % c for c in cols)


def b_varchar(s):
    return bytes([len(s)]) + s.encode("utf-16-le")


def us_varchar(s):
    return struct.pack("<H", len(s)) + s.encode("utf-16-le")


def done(status, count=0, token=0xFD):
    return struct.pack("<BHHQ", token, status, 0, count)


def env_change(kind, new):
    body = bytes([kind, len(new)]) + new + b"\x00"
    return struct.pack("<BH", 0xE3, len(body)) + body


def error(message):
    body = struct.pack("<iBB", 50000, 1, 16) + us_varchar(message) + b_varchar("sqlite") + b_varchar("") + struct.pack("<i", 1)
    return struct.pack("<BH", 0xAA, len(body)) + body


def result_set(names, rows):
    """COLMETADATA and ROW tokens: a column of whole numbers is bigint, of numbers float, else nvarchar."""
    kinds = []
    for i in range(len(names)):
        values = [r[i] for r in rows if r[i] is not None]
        if values and all(isinstance(v, int) for v in values):
            kinds.append("int")
        elif values and all(isinstance(v, (int, float)) for v in values):
            kinds.append("float")
        else:
            kinds.append("str")
    out = struct.pack("<BH", 0x81, len(names))
    for name, kind in zip(names, kinds):
        out += struct.pack("<IH", 0, 0x0001)
        out += {"int": b"\x26\x08", "float": b"\x6D\x08"}.get(kind) or b"\xE7\x40\x1F" + COLLATION
        out += b_varchar(name)
    for r in rows:
        out += b"\xD1"
        for v, kind in zip(r, kinds):
            if v is None:
                out += b"\xFF\xFF" if kind == "str" else b"\x00"
            elif kind == "int":
                out += b"\x08" + struct.pack("<q", v)
            elif kind == "float":
                out += b"\x08" + struct.pack("<d", float(v))
            else:
                data = str(v).encode("utf-16-le")
                out += struct.pack("<H", len(data)) + data
    return out


def execute(sql, params=None):
    """Runs a batch's statements, split at semicolons outside quotes; the answer's tokens."""
    statements = [s for s in re.findall(r"(?:'[^']*'|[^;'])+", sql) if s.strip()] or [sql]
    out = b""
    with lock:
        for i, statement in enumerate(statements):
            status = 0x10 if i == len(statements) - 1 else 0x11  # DONE_COUNT, DONE_MORE but for the last
            try:
                cur = db.execute(to_sqlite(statement), params or {})
                if cur.description is None:
                    out += done(status, max(cur.rowcount, 0))
                    continue
                rows = cur.fetchall()
                out += result_set([d[0] for d in cur.description], rows) + done(status, len(rows))
            except sqlite3.Error as e:
                return out + error(str(e)) + done(0x02)
    return out


def read_rpc(data):
    """sp_executesql: statement, declarations, then NVARCHAR parameters."""
    pos = struct.unpack_from("<I", data)[0]
    pos += 2 + 2 + 2  # 0xFFFF, procedure id 10, option flags
    values = []
    while pos < len(data):
        name = data[pos + 1:pos + 1 + 2 * data[pos]].decode("utf-16-le")
        pos += 1 + 2 * data[pos] + 1
        kind, size = data[pos], struct.unpack_from("<H", data, pos + 1)[0]
        if kind != 0xE7:
            raise ValueError("parameter type 0x%02X is not taken" % kind)
        pos += 3 + 5
        if size == 0xFFFF:  # nvarchar(max): PLP chunks
            total = struct.unpack_from("<Q", data, pos)[0]
            pos += 8
            value = b""
            while True:
                chunk = struct.unpack_from("<I", data, pos)[0]
                pos += 4
                if chunk == 0:
                    break
                value += data[pos:pos + chunk]
                pos += chunk
            value = None if total == 0xFFFFFFFFFFFFFFFF else value
        else:
            length = struct.unpack_from("<H", data, pos)[0]
            pos += 2
            value = None if length == 0xFFFF else data[pos:pos + length]
            pos += 0 if value is None else length
        values.append((name, None if value is None else value.decode("utf-16-le")))
    sql = values[0][1]
    return sql, {n.lstrip("@"): v for n, v in values[2:]}


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, data = None, b""
        while True:
            head = self.recv(8)
            if head is None:
                return None, None
            kind, status, length = head[0], head[1], struct.unpack(">H", head[2:4])[0]
            data += self.recv(length - 8) or b""
            if status & 0x01:
                return kind, data

    def recv(self, n):
        buf = b""
        while len(buf) < n:
            part = self.request.recv(n - len(buf))
            if not part:
                return None
            buf += part
        return buf

    def send(self, payload):
        size, packet_id = 4096, 1
        for i in range(0, max(len(payload), 1), size - 8):
            chunk = payload[i:i + size - 8]
            last = i + size - 8 >= len(payload)
            self.request.sendall(struct.pack(">BBHHBB", 0x04, 1 if last else 0, len(chunk) + 8, 0, packet_id % 256, 0) + chunk)
            packet_id += 1

    def handle(self):
        while True:
            kind, data = self.read_message()
            if kind is None:
                return
            if kind == 0x12:  # PRELOGIN: version, no encryption, no instance, no thread id, no MARS
                options = [(0, bytes([14, 0, 0, 0, 0, 0])), (1, b"\x02"), (2, b"\x00"), (3, b""), (4, b"\x00")]
                offset, head, body = 5 * len(options) + 1, b"", b""
                for token, value in options:
                    head += struct.pack(">BHH", token, offset + len(body), len(value))
                    body += value
                self.send(head + b"\xFF" + body)
            elif kind == 0x10:  # LOGIN7
                ack = b"\x01" + bytes([0x74, 0, 0, 4]) + b_varchar("Microsoft SQL Server") + bytes([14, 0, 0, 0])
                self.send(env_change(7, COLLATION)
                          + struct.pack("<BH", 0xAD, len(ack)) + ack + done(0))
            elif kind == 0x01:  # SQL batch after ALL_HEADERS
                skip = struct.unpack_from("<I", data)[0]
                self.send(execute(data[skip:].decode("utf-16-le")))
            elif kind == 0x03:  # RPC
                try:
                    sql, params = read_rpc(data)
                except (ValueError, IndexError, struct.error) as e:
                    self.send(error(str(e)) + done(0x02))
                    continue
                self.send(execute(sql, params))


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == "__main__":
    load(sys.argv[2])
    Server(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
